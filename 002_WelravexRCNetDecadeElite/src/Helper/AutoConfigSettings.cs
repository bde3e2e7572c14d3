using System;

namespace Welravex.RCNet.DecadeElite.Helper
{
    /// <summary>
    /// serial number: empty => used DeviceName or IP Address as ModuleID
    /// DeviceName: empty => used IP address as ModuleID，default is empty.
    /// DecadeEliteAutoConfigId is  prefix of generated ModuleID, generated ModuleID = DecadeEliteAutoConfigId+ "_" + connectionInfo.HashCode
    /// </summary>
    public class AutoConfigSettings
    {
        /// <summary>
        /// prefix of generated ModuleID
        /// </summary>
        internal const string DecadeEliteAutoConfigId = "DECADE Elite_1";

        /// <summary>
        /// Auto configure settings.
        /// </summary>
        public AutoConfigSettings()
        {
            // Created here so ConnectionInfo is never null after construction, unless a caller
            // later assigns null to it.
            this.ConnectionInfo = new TcpConnectionInfo();
        }

        /// <summary>
        /// Tcp connection info ( IP address and port)
        /// </summary>
        public TcpConnectionInfo ConnectionInfo { get; set; }

        /// <summary>
        /// Device name
        /// </summary>
        public String DeviceName { get; set; }

        /// <summary>
        /// Serial number of physical device, ModuleID only enabled when auto configure
        /// </summary>
        public String SerialNumber { get; set; }
    }
}
