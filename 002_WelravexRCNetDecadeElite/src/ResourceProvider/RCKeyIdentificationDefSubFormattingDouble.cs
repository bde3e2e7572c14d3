/*
 * Adds double display formatting, Increment and DecimalPlaces, to a property identification that
 * already carries a default value and qualifiers.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System.Reflection;
    using Welravex.RCNet.DecadeElite.Attributes;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;

    /// <summary>
    /// プロパティないし引数をdouble型としてアクセスさせるためのIRCKeyIdentificationを提供するクラス
    /// </summary>
    class RCKeyIdentificationDefSubFormattingDouble : RCKeyIdentificationDefSub<double>, IRCKeyIdentificationFormattingDouble
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="propertyInfo">設定値取り出し命令を実現したいプロパティ</param>
        public RCKeyIdentificationDefSubFormattingDouble(PropertyInfo propertyInfo) : base(propertyInfo)
        {
            FormattingAttribute formatAttr;
            // The whole base chain has run by this point. Without a FormattingAttribute, Increment
            // and DecimalPlaces stay 0; with one, both are copied as given with no range check.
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
