namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;
    using System.Reflection;
    using Welravex.RCNet.DecadeElite.Attributes;

    /// <summary>
    /// プロパティないし引数をbool型としてアクセスさせるためのIRCKeyIdentificationを提供するクラス
    /// </summary>
    class RCKeyIdentificationBoolEx : RCKeyIdentificationDefSub<bool>, IRCKeyIdentificationBool
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="propertyInfo">設定値取り出し命令を実現したいプロパティ</param>
        public RCKeyIdentificationBoolEx(PropertyInfo propertyInfo) : base(propertyInfo) { }
    }
}
