using System.Xml.Serialization;
using Agilent.RapidControl.UI.PlugInProviderInterfaces;
using Welravex.RCNet.DecadeElite.Helper;
using Decade.Log;
using Welravex.RCNet.Helper;

namespace Welravex.RCNet.DecadeElite.PlugInProvider
{ 
    /// <summary>
    /// Mechanism to handshake without direct reference to enable back to caller.
    /// </summary>
    public interface IInternalPlugInProvider
    {
        /// <summary>
        /// Blocking call to return XML string from direct-control.
        /// </summary>
        T DoRequestResponse<T>(string directControlCmd, int deviceNumber);

        /// <summary>
        /// Fire and Forget method call
        /// </summary>
        void DoDirectControl(string directControlCmd, int deviceNumber);

        /// <summary>
        /// Fire and Forget method call
        /// </summary>
        void DoDirectControl<T>(string directControlCmd, T param, int deviceNumber);
    }
}
