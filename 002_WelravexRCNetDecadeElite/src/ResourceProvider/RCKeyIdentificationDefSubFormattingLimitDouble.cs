/*
 * Adds minimum and maximum limits to the formatted double identification, so one object reports
 * the default, qualifiers, Increment, DecimalPlaces, MaxValue and MinValue. Constructors run from
 * DefSub through FormattingDouble before the limits are read.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System;
    using System.Reflection;
    using Welravex.RCNet.DecadeElite.Attributes;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;

    /// <summary>
    /// プロパティないし引数をdouble型としてアクセスさせるためのIRCKeyIdentificationを提供するクラス
    /// </summary>
    class RCKeyIdentificationDefSubFormattingLimitDouble : RCKeyIdentificationDefSubFormattingDouble, IRCKeyIdentificationLimitDouble
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="propertyInfo">設定値取り出し命令を実現したいプロパティ</param>
        public RCKeyIdentificationDefSubFormattingLimitDouble(PropertyInfo propertyInfo) : base(propertyInfo)
        {
            LimitAttribute limitAttr;
            if (AttributeHelper.GetCustomAttribute<PropertyInfo, LimitAttribute>(propertyInfo, out limitAttr))
            {
                MaxValue = Convert.ToDouble(limitAttr.MaxValue);
                MinValue = Convert.ToDouble(limitAttr.MinValue);
            }
        }

        #region IRCKeyIdentificationLimitDouble Members

        /// <summary>
        /// MaxValue
        /// </summary>
        public double MaxValue { get; private set; }

        /// <summary>
        /// MinValue
        /// </summary>
        public double MinValue { get; private set; }

        #endregion
    }
}
