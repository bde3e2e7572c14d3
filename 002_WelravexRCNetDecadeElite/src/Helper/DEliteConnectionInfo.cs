/*
 * Holds the settings for reaching a device, either over USB through a COM port or over TCP/IP
 * through an address and port, and formats them as a display string. New instances start as USB on
 * COM1 with TCP port 10001, and the copy constructors lay copied values over those defaults.
 * IsIPValid is a standalone check for dotted IPv4 text.
 */
using System;
using System.Net;
using System.Globalization;

//-----------------------------
namespace Welravex.RCNet.DecadeElite.Helper
{
    //---------------------------------------------
    public class DEliteConnectionInfo :
        Agilent.RapidControl.DataInterfaces.IRCConnectionInfo
    {
        #region Constants
        public const string ConnTypeUSB = "USB";
        public const string ConnTypeTCP = "TCPIP";
        public const int DefaultPort = 10001;
        public const string DefaultCOMPort = "COM1";
        #endregion

        #region Constructor
        public DEliteConnectionInfo()
        {
            SubAddress = string.Empty;// default subaddress is empty
            Details = string.Empty;
            Port = DefaultPort;
            COMPort = DefaultCOMPort;
            SharedPort = false;            //unshared port
            Type = ConnTypeUSB;            //USB by default
        }
       //---------------------------------------------
        public DEliteConnectionInfo(DEliteConnectionInfo source)
            : this((Agilent.RapidControl.DataInterfaces.IRCConnectionInfo)source)
        {
            // The interface copy has already run for the shared fields; only the two fields that
            // exist solely on this class are left to copy here.
            Port = source.Port;
            COMPort = source.COMPort;
        }
        //---------------------------------------------
        public DEliteConnectionInfo(Agilent.RapidControl.DataInterfaces.IRCConnectionInfo source)
            : this()
        {
            // Port and COMPort are not on the interface, so a copy made from a plain
            // IRCConnectionInfo keeps the defaults 10001 and COM1.
            Address = source.Address;
            SubAddress = source.SubAddress;
            Details = source.Details;
            SharedPort = source.SharedPort;
            Type = source.Type;
        }

        #endregion

        #region Standard Properties
        public string Address { get; set; }
        //---------------------------------------------
        public string Details { get; set; }
        //---------------------------------------------
        public bool SharedPort { get; set; }
        //---------------------------------------------
        public string SubAddress { get; set; }
        //---------------------------------------------
        public string Type { get; set; }
        #endregion

        #region Nova Specific Properties
        public int Port { get; set; }
        //---------------------------------------------
        public string COMPort { get; set; }
        #endregion

        #region Static Helper Methods

        public static bool IsIPValid(string tcpipAddress)
        {
            if (string.IsNullOrEmpty(tcpipAddress)) return false;
            // Accepts exactly four dot-separated groups of one to three digits, each in 0–255,
            // with leading zeros allowed: a group of 010 passes, while a group of 256 or only
            // three groups fails.
            System.Text.RegularExpressions.Regex ip_addr_rx = new System.Text.RegularExpressions.Regex(@"^(([01]?[0-9]{1,2}|2[0-4][0-9]|25[0-5])\.){3}([01]?[0-9]{1,2}|2[0-4][0-9]|25[0-5])$");
            if (!ip_addr_rx.IsMatch(tcpipAddress)) return false;
            IPAddress address;
            // TryParse checks the same text a second time, and its result is the return value.
            return IPAddress.TryParse(tcpipAddress, out address);
        }

        #endregion

        #region Overriden Methods

        public override string ToString()
        {
            // Type is compared by exact, case-sensitive equality: USB gives only the COM port
            // name, TCPIP gives Address:Port with the port in invariant digits, such as
            // host:10001, and any other value, lowercase usb included, throws.
            if (this.Type == ConnTypeUSB) return COMPort;
            else if (this.Type == ConnTypeTCP) return String.Format("{0}:{1}", Address, Port.ToString(CultureInfo.InvariantCulture));
            else throw new System.ApplicationException("Invalid NovaConnectionInfo.Type value");
        }

        #endregion // Overriden Methods

    }
    //---------------------------------------------
}
//---------------------------------------------
