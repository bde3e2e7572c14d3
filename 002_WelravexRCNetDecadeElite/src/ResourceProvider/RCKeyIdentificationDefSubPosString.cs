/*
 * Turns allowed string values into pairs of a value and a display name. The base constructor has
 * already copied the raw entries of PossibleValuesAttribute into possibleValues. This constructor
 * reads the same attribute again for its delimiter, splits every entry and looks up the display
 * text in the assembly resources. PossibleValues then exposes the pairs, not the raw strings.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System;
    using System.Reflection;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using Welravex.RCNet.DecadeElite.Attributes;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;

    /// <summary>
    /// string型のPossibleValueを提供するRCKeyIdentification
    /// </summary>
    /// <remarks>
    /// PossibleValueはNamedStringとして提供する事を想定している。<br/>
    /// RCKeyIdentificationDefSubPosを継承している。
    /// </remarks>
    class RCKeyIdentificationDefSubPosString : RCKeyIdentificationDefSubPos<string>, IRCKeyIdentificationPossibleValuesString
    {
        /// <summary>
        /// Filled once in the constructor, with one pair per raw entry in the same order.
        /// </summary>
        List<IRCKeyIdentificationPossibleValuesNamedString> possibleStringValues;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="propertyInfo"></param>
        public RCKeyIdentificationDefSubPosString(PropertyInfo propertyInfo) : base(propertyInfo)
        {
            possibleStringValues = new List<IRCKeyIdentificationPossibleValuesNamedString>();

            PossibleValuesAttribute posValueAttr;

            // Without the attribute the base list is empty too, so no pairs are built.
            if (AttributeHelper.GetCustomAttribute<PropertyInfo, PossibleValuesAttribute>(propertyInfo, out posValueAttr))
            {
                //ここでは、文字列を区切り文字で分解して、NamedStringにする
                for (int i = 0; i < possibleValues.Count; i++)
                {
                    // The part before the first delimiter is the value and the second part is the
                    // resource key, and any further parts are ignored. With ',' as the delimiter,
                    // "dc,ModeDc" gives the value dc and the key ModeDc.
                    string[] parts = possibleValues[i].Split(posValueAttr.Delimiter);

                    string value = parts.Length > 0 ? parts[0] : string.Empty;
                    // An entry without a delimiter, such as "ac", uses its value as the resource
                    // key too. It shows the resource text for ac if there is one, and ac
                    // otherwise.
                    string resName = (parts.Length > 1) ? parts[1] : value;
                    // The display text comes from the resources for the current UI culture. An
                    // empty key, or one with no resource entry, falls back to the raw value.
                    string displayName = (!string.IsNullOrEmpty(resName) ?  Properties.Resources.ResourceManager.GetString(resName) : null) ?? value;

                    possibleStringValues.Add(new RCKeyIdentificationPossibleValuesNamedString(value, displayName));
                }                
            }
        }

        #region IRCKeyIdentificationPossibleValuesString Members

        /// <summary>
        /// PossibleValues
        /// </summary>
        public IRCKeyIdentificationPossibleValuesNamedString[] PossibleValues
        {
            get { return possibleStringValues.ToArray(); }
        }

        #endregion
    }
}
