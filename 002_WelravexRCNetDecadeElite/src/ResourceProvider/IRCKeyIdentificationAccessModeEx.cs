using Agilent.RapidControl.KeyValueIdentificationInterfaces;

namespace Welravex.RCNet.DecadeElite.ResourceProvider 
{
    /// <summary>
    /// Basic collection of Properties one may interact with a given resoure element key.
    /// </summary>
    internal interface IRCKeyIdentificationAccessModeEx : IRCKeyIdentificationAccessMode
    {
        /// <summary>
        /// Adds a setter to the access mode, so a provider can change how a key may be accessed.
        /// </summary>
        eKeyIdentificationAccessModeTypes AccessMode { get; set; }
    }

}
