/*
 * Adds integer minimum and maximum limits to the formatted int identification, so one object
 * reports the default, qualifiers, Increment, MaxValue and MinValue. Constructors run from DefSub
 * through FormattingInt before the limits are read.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System;
    using System.Reflection;
    using Welravex.RCNet.DecadeElite.Attributes;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;

    /// <summary>
    /// プロパティないし引数をint型としてアクセスさせるためのIRCKeyIdentificationを提供するクラス
    /// </summary>
    class RCKeyIdentificationDefSubFormattingLimitInt : RCKeyIdentificationDefSubFormattingInt, IRCKeyIdentificationLimitInt
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="propertyInfo">設定値取り出し命令を実現したいプロパティ</param>
        public RCKeyIdentificationDefSubFormattingLimitInt(PropertyInfo propertyInfo) : base(propertyInfo)
        {
            LimitAttribute limitAttr;
            if (AttributeHelper.GetCustomAttribute<PropertyInfo, LimitAttribute>(propertyInfo, out limitAttr))
            {
                // Convert.ToInt32 rounds fractional limits to the nearest integer with halves to
                // even, so 9.5 becomes 10 and 8.5 becomes 8. It throws OverflowException outside
                // the int range, and without a LimitAttribute both limits stay 0.
                MaxValue = Convert.ToInt32(limitAttr.MaxValue);
                MinValue = Convert.ToInt32(limitAttr.MinValue);
            }
        }

        #region IRCKeyIdentificationLimitInt Members

        /// <summary>
        /// MaxValue
        /// </summary>
        public int MaxValue { get; private set; }

        /// <summary>
        /// MinValue
        /// </summary>
        public int MinValue { get; private set; }

        #endregion
    }
}
