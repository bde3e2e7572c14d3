namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    using Agilent.RapidControl.KeyValueIdentificationInterfaces;

    /// <summary>
    /// string型のPossibleValueの1つを、値と表示名の組として提供するクラス
    /// </summary>
    class RCKeyIdentificationPossibleValuesNamedString : IRCKeyIdentificationPossibleValuesNamedString
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="value">値</param>
        /// <param name="name">表示名</param>
        public RCKeyIdentificationPossibleValuesNamedString(string value, string name)
        {
            Value = value;
            Name = name;
        }

        /// <summary>
        /// The value that is set to the property.
        /// </summary>
        public string Value { get; private set; }

        /// <summary>
        /// The text shown for the value; null if its resource was not found.
        /// </summary>
        public string Name { get; private set; }
    }
}
