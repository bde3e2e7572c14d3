namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;
    using System.Reflection;

    /// <summary>
    /// プロパティないし引数をdouble型としてアクセスさせるためのIRCKeyIdentificationを提供するクラス
    /// </summary>
    class RCKeyIdentificationDoubleEx : RCKeyIdentificationDefSub<double>, IRCKeyIdentificationDouble
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="propertyInfo">設定値取り出し命令を実現したいプロパティ</param>
        public RCKeyIdentificationDoubleEx(PropertyInfo propertyInfo) : base(propertyInfo) { }
    }
}
