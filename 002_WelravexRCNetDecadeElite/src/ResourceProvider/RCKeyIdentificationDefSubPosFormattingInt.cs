/*
 * Combines the int allowed-value list with an integer Increment from FormattingAttribute.
 * DecimalPlaces is not read.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System;
    using System.Reflection;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;
    using Welravex.RCNet.DecadeElite.Attributes;

    /// <summary>
    /// フォーマットを持ち、Int型のPossibleValueを提供するクラス
    /// </summary>
    /// <remarks>
    /// RCKeyIdentificationDefSubPosIntを継承している。
    /// </remarks>
    class RCKeyIdentificationDefSubPosFormattingInt : RCKeyIdentificationDefSubPosInt, IRCKeyIdentificationFormattingInt
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="propertyInfo"></param>
        public RCKeyIdentificationDefSubPosFormattingInt(PropertyInfo propertyInfo) : base(propertyInfo)
        {
            FormattingAttribute formatAttr;
            if (AttributeHelper.GetCustomAttribute<PropertyInfo, FormattingAttribute>(propertyInfo, out formatAttr))
            {
                // Convert.ToInt32 rounds a fractional increment with halves to even, so 1.5
                // becomes 2 and 0.5 becomes 0. Without the attribute Increment stays 0.
                Increment = Convert.ToInt32(formatAttr.Increment);
            }
        }

        #region IRCKeyIdentificationFormattingInt Members

        /// <summary>
        /// Increment
        /// </summary>
        public int Increment { get; private set; }

        #endregion
    }
}
