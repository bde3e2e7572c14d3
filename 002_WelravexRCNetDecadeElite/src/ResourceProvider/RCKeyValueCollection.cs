namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;
    using Agilent.RapidControl.KeyValueInterfaces;
    using Agilent.RapidControl.Types;

    /// <summary>
    /// RCNetのKeyValueを提供するクラス、複数のKeyValueを提供する
    /// </summary>
    /// <remarks>
    /// AddNewEntryで生成されるKeyValueの型は、IDに該当するメンバーの型から決まる。
    /// </remarks>
    class RCKeyValueCollection : IRCKeyValueCollection
    {
        /// <summary>
        /// Resolves the id given to AddNewEntry to the property or method it names.
        /// </summary>
        private ResourceProvider.IInternalProviderAccessor providerAccessor;

        /// <summary>
        /// Entries keep the order they were added in.
        /// </summary>
        private List<IRCKeyValue> keyValues;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="providerAccessor">IDからプロパティ・メソッドを検索するアクセサ</param>
        public RCKeyValueCollection(ResourceProvider.IInternalProviderAccessor providerAccessor)
        {
            this.providerAccessor = providerAccessor;
            keyValues = new List<IRCKeyValue>();
        }

        #region IRCKeyValueCollection Members

        /// <summary>
        /// Entries
        /// </summary>
        public IRCKeyValue[] Entries
        {
            // Each read returns a new array.
            get { return keyValues.ToArray(); }
        }

        /// <summary>
        /// Adds a new key value with the given id, holding the default value of its type.
        /// </summary>
        /// <remarks>
        /// For a property the type is the property's type. For a method it is the type of its
        /// out parameters (those not marked as in, as ExecuteResourceAction counts them): the
        /// n-th entry added under the method's name gets the n-th such parameter's type, counting
        /// the entries since renamed to a parameter's name.
        /// </remarks>
        /// <exception cref="RCFatalException">the id names no property, or no further out parameter of a method</exception>
        public IRCKeyValue AddNewEntry(string id)
        {
            IRCKeyValueEx keyValue = KeyValueFactory.CreateKeyValue(GetValueType(id));
            keyValue.ID = id;
            keyValues.Add(keyValue);
            return keyValue;
        }

        #endregion

        /// <summary>
        /// Gets the type of the value that an entry with this id holds.
        /// </summary>
        private Type GetValueType(string id)
        {
            IResourceProviderBase providerObject;
            MemberInfo memberInfo = providerAccessor.GetMemberInfo(id, out providerObject);

            PropertyInfo property = memberInfo as PropertyInfo;
            if (property != null)
            {
                return property.PropertyType;
            }

            MethodInfo method = memberInfo as MethodInfo;
            if (method != null)
            {
                ParameterInfo[] outParameters = method.GetParameters().Where(p => !p.IsIn).ToArray();
                // Entries already added for the method carry its name, or their parameter's name.
                int index = keyValues.Count(k => k.ID == id || outParameters.Any(p => p.Name == k.ID));
                if (index < outParameters.Length)
                {
                    // An out or ref parameter has a by-reference type such as Int32&.
                    Type parameterType = outParameters[index].ParameterType;
                    return parameterType.IsByRef ? parameterType.GetElementType() : parameterType;
                }
            }

            throw new RCFatalException(new ArgumentException(string.Format("no property or further out parameter of a method has the id '{0}'", id), "id"));
        }
    }
}
