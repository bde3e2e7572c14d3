/*
 * Adds MaxValue and MinValue from LimitAttribute to a double property identification that has a
 * default value and qualifiers but no formatting data.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System.Reflection;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;
    using Welravex.RCNet.DecadeElite.Attributes;

    /// <summary>
    /// プロパティないし引数をdouble型としてアクセスさせるためのIRCKeyIdentificationを提供するクラス
    /// </summary>
    class RCKeyIdentificationDefSubLimitDouble : RCKeyIdentificationDefSub<double>, IRCKeyIdentificationLimitDouble
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="propertyInfo">設定値取り出し命令を実現したいプロパティ</param>
        public RCKeyIdentificationDefSubLimitDouble(PropertyInfo propertyInfo) : base(propertyInfo)
        {
            LimitAttribute limitAttr;
            if (AttributeHelper.GetCustomAttribute<PropertyInfo, LimitAttribute>(propertyInfo, out limitAttr))
            {
                MaxValue = (double)limitAttr.MaxValue;
                MinValue = (double)limitAttr.MinValue;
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
