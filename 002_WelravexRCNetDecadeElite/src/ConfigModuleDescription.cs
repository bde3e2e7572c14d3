using System;
using Agilent.RapidControl.ConfigInterfaces;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.KeyValueInterfaces;

namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// Describes the configured module and its devices
    /// </summary>
    internal class ConfigModuleDescription : IRCConfigModuleDescription
    {
        /// <summary>
        /// Name/Value string pair used to provide additional device information relative to the
        /// name and ID provided by the IRCConfigModuleDescription.
        /// </summary>
        private class KeyValueStringHelper : IRCKeyValueString
        {
            /// <param name="key">Name</param>
            /// <param name="value">Value</param>
            public KeyValueStringHelper(string key, string value)
            {
                ID = key;
                Value = value;
            }

            /// <summary>
            /// Name. For example, "serial number traveling".
            /// </summary>
            public string ID 
            { 
                get; 
                set; 
            }

            /// <summary>
            /// Value. For example, "HT-12346".
            /// </summary>
            public string Value
            { 
                get; 
                set; 
            }
        }

        private ConfigurationObject configuration;

        public ConfigModuleDescription(ConfigurationObject configuration)
        {
            // The properties read this object on every access instead of caching its values.
            this.configuration = configuration;
        }

        /// <summary>
        /// Provides additional information beyond what IRCConfigModuleDescription provides.
        /// </summary>
        /// <returns>returns the array with key value string containing additional information</returns>
        /// <remarks>Example of additional device information: "Letter number", "Traveling number", "Certificate level"</remarks>
        public IRCKeyValueString[] AdditionalDescriptions
        {
            get 
            {
                // A new two-entry array is built on every read. The serial numbers are passed
                // through even when null or empty.
                return new KeyValueStringHelper[2]
                {
                    new KeyValueStringHelper("Control board SN", configuration.ControlBoardSerialNumber),
                    new KeyValueStringHelper("Sensor board SN", configuration.SensorBoardSerialNumber),
                };
            }
        }

        /// <summary>
        /// Connection information for an Agilent analyzer
        /// </summary>
        /// <returns>returns the connection parameters</returns>
        public IRCConnectionInfo ConnectionInfo
        {
            get 
            {
                return configuration.ConnectionInfo;
            }
        }

        /// <summary>
        /// Provides the firmware revision.
        /// </summary>
        public string FirmwareRevision
        {
            get 
            {
                return configuration.FirmwareRev; 
            }
        }

        /// <summary>
        /// Provides a potentially more user friendly display name as well as incorporating the device name into the
        /// standard display name. The recommended format is Device Name - Module Display Name. 
        /// </summary>
        public virtual string ModuleDisplayName
        {
            get 
            {
                // Formatting with "{0}" turns a null device name into an empty string instead of
                // null.
                return string.Format("{0}", configuration.DeviceName);
            }
        }

        /// <summary>
        /// Provides a string with the module part number.
        /// </summary>
        public string ModuleID
        {
            get 
            {                
                return configuration.PartNumber; 
            }
        }

        /// <summary>
        /// Provides the module serial number.
        /// </summary>
        public string SerialNumber
        {
            get 
            {
                return configuration.DetectorSerialNumber; 
            }
        }

        /// <summary>
        /// Provides the supplier's identification in a string.
        /// </summary>
        /// <returns>vendor name as assigned in the Assembly attributes of this device module</returns>
        public string Vendor
        {
            get 
            {
                // Reads the company attribute of the assembly that holds this class, not the host
                // application's. If that attribute is absent, the cast yields null and reading
                // Company throws NullReferenceException.
                return ((System.Reflection.AssemblyCompanyAttribute)Attribute.GetCustomAttribute(System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyCompanyAttribute), false)).Company;
            }
        }
    }
}
