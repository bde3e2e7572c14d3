/*
 * Base for identifications that offer a fixed list of allowed values. After the default value and
 * qualifiers are read, the values listed in PossibleValuesAttribute are copied into
 * possibleValues. Subclasses decide how the list is exposed: as an int or double array, or as
 * named entries for strings.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System.Collections.Generic;
    using System.Reflection;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;
    using Welravex.RCNet.DecadeElite.Attributes;

    /// <summary>
    /// PossibleValueを持つRCKeyIdentification
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <remarks>
    /// RCKeyIdentificationDefSubを継承している。
    /// </remarks>
    abstract class RCKeyIdentificationDefSubPos<T> : RCKeyIdentificationDefSub<T>, IRCKeyIdentificationPossibleValues
    {
        /// <summary>
        /// int型、double型ようにPossibleValueを格納する
        /// </summary>
        protected List<T> possibleValues;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="propertyInfo"></param>
        public RCKeyIdentificationDefSubPos(PropertyInfo propertyInfo) : base(propertyInfo)
        {
            // The list is created even without the attribute, so subclasses read an empty list
            // rather than null.
            possibleValues = new List<T>();

            PossibleValuesAttribute posValueAttr;

            if (AttributeHelper.GetCustomAttribute<PropertyInfo, PossibleValuesAttribute>(propertyInfo, out posValueAttr))
            {
                // foreach with an explicit T casts each element, so an entry that is not of type T
                // throws InvalidCastException. Order and duplicates are kept as listed.
                foreach (T curVal in posValueAttr.PossibleValues)
                {
                    possibleValues.Add(curVal);
                }
            }
        }
    }
}
