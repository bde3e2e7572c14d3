/*
 * Adds an integer Increment, taken from FormattingAttribute, to a property identification that has
 * a default value and qualifiers. DecimalPlaces from the attribute is not read here.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System;
    using System.Reflection;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;
    using Welravex.RCNet.DecadeElite.Attributes;

    /// <summary>
    /// プロパティないし引数をint型としてアクセスさせるためのIRCKeyIdentificationを提供するクラス
    /// </summary>
    class RCKeyIdentificationDefSubFormattingInt : RCKeyIdentificationDefSub<int>, IRCKeyIdentificationFormattingInt
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="propertyInfo">設定値取り出し命令を実現したいプロパティ</param>
        public RCKeyIdentificationDefSubFormattingInt(PropertyInfo propertyInfo) : base(propertyInfo)
        {
            FormattingAttribute formatAttr;
            if (AttributeHelper.GetCustomAttribute<PropertyInfo, FormattingAttribute>(propertyInfo, out formatAttr))
            {
                // Convert.ToInt32 rounds a fractional increment to the nearest integer with halves
                // going to the even one, so 2.5 gives 2 and 3.5 gives 4. Values outside the int
                // range throw OverflowException, and without the attribute Increment stays 0.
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
