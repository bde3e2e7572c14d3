namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;
    using System.Reflection;

    /// <summary>
    /// プロパティないし引数をbool型としてアクセスさせるためのIRCKeyIdentificationを提供するクラス
    /// </summary>
    /// <remarks>
    /// IRCKeyIdentificationの実装の詳細はクラスの基底を参照する。
    /// </remarks>
    class RCKeyIdentificationBool : RCKeyIdentification, IRCKeyIdentificationBool
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">IDプロパティの初期値</param>
        public RCKeyIdentificationBool(string id) : base(id) { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="memberInfo">設定値取り出し命令を実現したいプロパティ</param>
        /// <remarks>
        /// IRCKeyIdentificationの実装の詳細はクラスの基底を参照する。
        /// </remarks>
        public RCKeyIdentificationBool(MemberInfo memberInfo) : base(memberInfo) { }
    }
}
