/*
 * Adds MaxValue and MinValue from LimitAttribute to an int property identification that has a
 * default value and qualifiers but no formatting data.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System.Reflection;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;
    using Welravex.RCNet.DecadeElite.Attributes;

    /// <summary>
    /// プロパティないし引数をint型としてアクセスさせるためのIRCKeyIdentificationを提供するクラス
    /// </summary>
    class RCKeyIdentificationDefSubLimitInt : RCKeyIdentificationDefSub<int>, IRCKeyIdentificationLimitInt
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="propertyInfo">設定値取り出し命令を実現したいプロパティ</param>
        public RCKeyIdentificationDefSubLimitInt(PropertyInfo propertyInfo) : base(propertyInfo)
        {
            LimitAttribute limitAttr;
            if (AttributeHelper.GetCustomAttribute<PropertyInfo, LimitAttribute>(propertyInfo, out limitAttr))
            {
                // This uses a direct cast, not the rounding Convert.ToInt32 used by the formatting
                // variant, so the stored limit must already be castable to int. Without a
                // LimitAttribute both limits stay 0.
                MaxValue = (int)limitAttr.MaxValue;
                MinValue = (int)limitAttr.MinValue;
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
