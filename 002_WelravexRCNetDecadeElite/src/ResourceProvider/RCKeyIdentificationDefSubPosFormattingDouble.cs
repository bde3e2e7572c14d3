/*
 * Combines the double allowed-value list with Increment and DecimalPlaces from
 * FormattingAttribute. Construction runs DefSub, then DefSubPos, then DefSubPosDouble, before the
 * formatting is read.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System.Reflection;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;
    using Welravex.RCNet.DecadeElite.Attributes;

    /// <summary>
    /// フォーマットを持ち、double型のPossibleValueを提供するクラス
    /// </summary>
    /// <remarks>
    /// RCKeyIdentificationDefSubPosDoubleを継承している。
    /// </remarks>
    class RCKeyIdentificationDefSubPosFormattingDouble : RCKeyIdentificationDefSubPosDouble, IRCKeyIdentificationFormattingDouble
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="propertyInfo"></param>
        public RCKeyIdentificationDefSubPosFormattingDouble(PropertyInfo propertyInfo) : base(propertyInfo)
        {
            FormattingAttribute formatAttr;
            // Without a FormattingAttribute both values stay 0. When present they are copied as
            // given and are not checked against the allowed values.
            if (AttributeHelper.GetCustomAttribute<PropertyInfo, FormattingAttribute>(propertyInfo, out formatAttr))
            {
                Increment = formatAttr.Increment;
                DecimalPlaces = formatAttr.DecimalPlaces;
            }
        }

        #region IRCKeyIdentificationFormattingDouble Members

        /// <summary>
        /// DecimalPlaces
        /// </summary>
        public int DecimalPlaces { get; private set; }

        /// <summary>
        /// Increment
        /// </summary>
        public double Increment { get; private set; }

        #endregion
    }
}
