namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System.Reflection;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;

    /// <summary>
    /// プロパティ・メソッド情報を、RCNetのインターフェース(IRCKeyIdentification)に変換して提供するクラス
    /// </summary>
    /// <remarks>
    /// IRCKeyIdentificationの実装の詳細はクラスの基底を参照する。
    /// </remarks>
    class RCKeyIdentificationDouble : RCKeyIdentification, IRCKeyIdentificationDouble
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">IDプロパティの初期値</param>
        public RCKeyIdentificationDouble(string id) : base(id) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="memberInfo">設定値取り出し命令を実現したいプロパティ</param>
        /// <remarks>
        /// IRCKeyIdentificationの実装の詳細はクラスの基底を参照する。
        /// </remarks>
        public RCKeyIdentificationDouble(MemberInfo memberInfo) : base(memberInfo) { }
    }
}
