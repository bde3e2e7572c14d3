/*
 * Supplies the dashboard header data for one device: an icon, a module description built from the
 * instrument configuration XML, and the plug-in area visibility. The configuration is parsed in
 * the constructor and again in UpdateConfiguration, and either one throws RCFatalException when
 * the XML does not parse. ModuleDescription is created from the stored configuration on first read
 * and cached until UpdateConfiguration replaces the configuration. Setting PluginAreaVisibility to
 * a different value raises PlugInAreaVisibilityChanged so an owner can react to area switches.
 */
using System;
using System.Reflection;
using Agilent.RapidControl.ConfigInterfaces;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.Types;
using System.Windows;
using Agilent.RapidControl.UI.DashboardPlugInInterfaces;
using Decade.Log;
using Welravex.RCNet.Helper;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public class DecadeEliteDeviceHeaderInformation : IRCDeviceHeaderInformation
    {
        public DecadeEliteDeviceHeaderInformation(int deviceId, string instrumentConfigurationXml)
        {
            this.deviceId = deviceId;
            configuration = new ConfigurationObject("config");
            // SetXml fills the field through its out parameter; when it reports failure the
            // constructor throws, so no instance is ever handed out with an unparsed
            // configuration.
            if (!SerializableHelper.SetXml(out configuration, instrumentConfigurationXml))
                throw new RCFatalException("instrument configuration xml is not valid");
        }
        private class PluginModuleDescription : ConfigModuleDescription, IRCConfigModuleDescriptionDriverVersion
        {
            public PluginModuleDescription(int deviceId, ConfigurationObject configuration)
                : base(configuration)
            {
                this.deviceId = deviceId;
            }
            #region Implementation of IRCConfigModuleDescriptionDriverVersion

            public string DriverVersion
            {
                get
                {
                    // Reports the version of the assembly that holds this code, formatted by
                    // Version.ToString with its four parts, for example 1.2.0.0.
                    return Assembly.GetExecutingAssembly().GetName().Version.ToString();
                }
            }

            #endregion

            #region
            private int deviceId;
            #endregion
        }
        #region IRCDeviceHeaderInformation

        /// <summary>
        /// Starting with an empty delegate lets the setter below invoke the event without a null
        /// check even when nobody has subscribed.
        /// </summary>
        public event EventHandler PlugInAreaVisibilityChanged = new EventHandler(delegate { });

        public object DeviceIcon
        {
            get
            {
                // A new icon object is created on every read, so two reads never return the same
                // instance.
                return new DecadeElitePlugInIcon();
            }
        }

        public IRCConfigModuleDescriptionDriverVersion ModuleDescription
        {
            get
            {
                // Built on first read and then reused; UpdateConfiguration sets this back to null
                // so the next read reflects the new configuration.
                if (moduleDescription == null)
                    moduleDescription = new PluginModuleDescription(deviceId, configuration);
                return moduleDescription;
            }
        }

        public PluginAreaVisibilityEnum PluginAreaVisibility
        {
            get
            {
                return pluginAreaVisibility;
            }
            set
            {
                // Assigning the current value again is ignored, so listeners hear only real
                // changes; the field starts at Off, so the first assignment of any other value
                // raises the event.
                if (pluginAreaVisibility == value)
                    return;
                pluginAreaVisibility = value;
                PlugInAreaVisibilityChanged(this, EventArgs.Empty);
            }
        }

        public IRCConfigModuleDescriptionDriverVersion[] SubModuleDescriptions
        {
            get
            {
                // Return null when there are no Sub Modules.
                return null;
            }
        }

        private class ConnectionInfoDataHelper : IRCConnectionInfo
        {
            public ConnectionInfoDataHelper()
            {
                Address = "234.345.123.566";
                Details = "ExampleDetails";
                SharedPort = true;
                SubAddress = "255.525.255.020";
                Type = "ExampleType (LAN)";
            }

            public string Address { get; set; }

            public string Details { get; set; }

            public bool SharedPort { get; set; }

            public string SubAddress { get; set; }

            public string Type { get; set; }
        }

        #endregion
        private class SubModuleDescriptionsType
        {
            private readonly System.Collections.ObjectModel.ObservableCollection<PluginModuleDescription> subModuleDescriptions =
                new System.Collections.ObjectModel.ObservableCollection<PluginModuleDescription>();

            public IRCConfigModuleDescription[] Descriptions
            {
                get
                {
                    // Each read copies the collection into a new array, so callers get a snapshot
                    // and changing that array leaves the collection untouched.
                    var desc = new PluginModuleDescription[subModuleDescriptions.Count];
                    subModuleDescriptions.CopyTo(desc, 0);
                    return desc;
                }
            }
        }

        #region Configuration
        public void UpdateConfiguration(string configXml)
        {
            DecadeLogger.Info($"DecadeEliteDeviceHeaderInformation.UpdateConfiguration()");
            DecadeLogger.Debug($"DecadeEliteDeviceHeaderInformation.UpdateConfiguration() configXml={configXml}");
            if (configuration == null)
            {
                configuration = new ConfigurationObject("config");
            }
            // On invalid XML this throws before the stored configuration or the cached description
            // is replaced.
            if (!SerializableHelper.SetXml(out ConfigurationObject parsed, configXml))
                throw new RCFatalException("instrument configuration xml is not valid");
            // The new configuration is stored and the cached description dropped only after a
            // successful parse, so ModuleDescription then rebuilds from the new data.
            configuration = parsed;
            moduleDescription = null;
        }
        #endregion

        #region Private members
        private ConfigurationObject configuration;
        private PluginModuleDescription moduleDescription;
        private int deviceId;
        private PluginAreaVisibilityEnum pluginAreaVisibility = PluginAreaVisibilityEnum.Off;
        #endregion
    }
}
