/*
 * Extends a property's key identification with a default value and the Optional and Unique flags,
 * read from DefaultValueAttribute and QualifierAttribute. The base constructor runs first, so ID,
 * Name, Unit and AccessMode are already set when these attributes are read. CreateDefaultValue
 * turns the stored default into a new key value through KeyValueFactory, and the typed subclasses
 * fix T.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System.Reflection;
    using Welravex.RCNet.DecadeElite.Attributes;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;
    using Agilent.RapidControl.KeyValueInterfaces;
    using Agilent.RapidControl.LibraryInterfaces;

    /// <summary>
    /// RCNetのIRCKeyIdentificationを提供するクラス
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <remarks>
    /// IRCKeyIdentificationの実装の詳細はクラスの基底を参照する。
    /// </remarks>
    class RCKeyIdentificationDefSub<T> : RCKeyIdentification, IRCKeyIdentificationDefault, IRCKeyIdentificationSubItem
    {
        private T defaultValue;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="propertyInfo">設定値取り出し命令を実現したいプロパティ</param>
        public RCKeyIdentificationDefSub(PropertyInfo propertyInfo) : base(propertyInfo)
        {
            DefaultValueAttribute defValueAttr;
            if (AttributeHelper.GetCustomAttribute<PropertyInfo, DefaultValueAttribute>(propertyInfo, out defValueAttr))
            {
                // The cast unboxes the attribute's value, which must hold exactly a T. For T
                // double, a boxed int 1 throws InvalidCastException, while 1.0 works.
                defaultValue = (T)defValueAttr.Default;
            }
            else
            {
                // Without the attribute the default is default(T): false, 0, 0.0, or null for
                // string.
                defaultValue = default(T);
            }

            QualifierAttribute qualifierAttr;
            // Optional and Unique stay false unless a QualifierAttribute is present.
            if (AttributeHelper.GetCustomAttribute<PropertyInfo, QualifierAttribute>(propertyInfo, out qualifierAttr))
            {
                Optional = qualifierAttr.Optional;
                Unique = qualifierAttr.Unique;
            }
        }

        #region IRCKeyIdentificationDefault Members

        /// <summary>
        /// CreateDefaultValue
        /// </summary>
        /// <returns></returns>
        public IRCKeyValue CreateDefaultValue()
        {
            // A new key value is built on every call, and its type is chosen from the runtime type
            // of defaultValue. A double default gives an RCKeyValueDouble carrying this ID.
            return KeyValueFactory.Create(ID, defaultValue);
        }

        #endregion

        #region IRCKeyIdentificationSubItem Members

        /// <summary>
        /// Optional
        /// </summary>
        public bool Optional { get; private set; }

        /// <summary>
        /// Unique
        /// </summary>
        public bool Unique { get; private set; }

        #endregion
    }
}
