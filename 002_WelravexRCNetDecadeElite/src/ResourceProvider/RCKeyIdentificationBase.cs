/*
 * Holds the identity shared by the key identifications here: an ID that only derived classes can
 * change, plus a settable Name and Unit.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;

    /// <summary>
    /// プロパティ・メソッド情報を、RCNetのインターフェース(IRCKeyIdentification)として提供するクラスの基底クラス
    /// </summary>
    abstract class RCKeyIdentificationBase : IRCKeyIdentification, IRCKeyIdentificationUnit
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">IDプロパティの初期値</param>
        public RCKeyIdentificationBase(string id)
        {
            // Name and Unit start as empty strings, not null, so a derived constructor that finds
            // no attribute still leaves readable empty text.
            ID = id;
            Name = string.Empty;
            Unit = string.Empty;
        }

        #region IRCKeyIdentification Members

        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; protected set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        #endregion

        #region IRCKeyIdentificationUnit Members

        /// <summary>
        /// Unit
        /// </summary>
        public string Unit { get; set; }

        #endregion
    }
}
