/*
 * Groups key identifications under an ID and Name of its own and exposes them to RapidControl as
 * the Entries array. Callers fill it with Add and empty it with Clear. ID and Name are plain
 * settable properties and stay null until assigned.
 */
namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using System.Collections.Generic;
    using System.Linq;
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;

    /// <summary>
    /// RCNetのKeyIdentificationを提供するクラス、複数のKeyIdentificationを提供する
    /// </summary>
    class RCKeyIdentificationCollection : IRCKeyIdentificationCollection
    {
        /// <summary>
        /// Keeps entries in insertion order, and duplicates and null are accepted as given.
        /// </summary>
        private List<IRCKeyIdentification> keyIdentifications;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public RCKeyIdentificationCollection()
        {
            keyIdentifications = new List<IRCKeyIdentification>();
        }

        /// <summary>
        /// 保持しているIKeyIdentificationを全て削除する
        /// </summary>
        public void Clear()
        {
            keyIdentifications.Clear();
        }

        /// <summary>
        /// IKeyIdentificationを追加する
        /// </summary>
        /// <param name="keyIdentification"></param>
        public void Add(IRCKeyIdentification keyIdentification)
        {
            keyIdentifications.Add(keyIdentification);
        }

        #region IRCKeyIdentificationCollection Members

        /// <summary>
        /// Entries
        /// </summary>
        public IRCKeyIdentification[] Entries
        {
            // Each read returns a new array copy, so a caller holding an earlier array does not
            // see later Add or Clear calls.
            get { return keyIdentifications.ToArray(); }
        }

        #endregion

        #region IRCKeyIdentification Members

        /// <summary>
        /// ID
        /// </summary>
        public string ID { get; set; }

        /// <summary>
        /// Name
        /// </summary>
        public string Name { get; set; }

        #endregion
    }
}
