using Agilent.RapidControl.KeyValueInterfaces;

namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    /// <summary>
    /// A key value whose ID can be set after it has been created.
    /// </summary>
    internal interface IRCKeyValueEx : IRCKeyValue
    {
        /// <summary>
        /// Adds a setter to the ID, so a factory can create the value first and name it afterwards.
        /// </summary>
        new string ID { get; set; }
    }
}
