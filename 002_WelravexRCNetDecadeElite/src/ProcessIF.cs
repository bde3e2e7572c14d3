using System;
using System.Collections.Generic;
using Agilent.RapidControl;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.GenericInterfaces;
using Agilent.RapidControl.ProcessInterfaces;
using Agilent.RapidControl.ResourceInterfaces;
using Agilent.RapidControl.Types;
using Decade.Log;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.DecadeElite.ResourceProvider;
using Welravex.RCNet.Helper;

namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// The process module interface for the detector.
    /// The Method Module is responsible for
    /// Method: entire Method support (set/get/validate/autoResolve/isConsistent)
    /// Chromatogram: provide for each trace, the relevant parameters.
    ///               * automatic linking of the detector chromatogram with the signal
    ///               * setting the className for reporting purposes
    ///
    /// </summary>
    class ProcessIF : IRCProcessIFBase, IRCProcessIFBaseEvents, IRCIFBase, IRCProcessIFMethodResolution, IRCProcessIFMethod, IRCProcessIFFormatMethodSettingsXML,
                      IRCProcessIFMethodSettingsAuditTrailXML, IRCProcessIFChromTrace, IRCProcessDeviceGroupRuntime, IRCProcessIFAuxTrace, IRCResourcesProvider
    {
        /// <summary>
        /// Resource interface identifier for the method
        /// </summary>
        private IDictionary<string, ResourceProvider.ResourceProvider> resourceProviders;

        /// <summary>
        /// GUID that identifies this module as drift component provider.
        /// </summary>
        private readonly string manufacturerDeviceGroupId = new Guid("{C9CC604D-C8A3-445F-9874-CB886FF34791}").ToString();

        /// <summary>
        /// Configuration object shared by all modules
        /// </summary>
        private ConfigurationObject configDataObject = new ConfigurationObject("config");

        /// <summary>
        /// Default config. required for audit trail
        /// </summary>
        private MethodDataObject methodDataObject = MethodDataObject.GetDefaultMethod(); /* required for audittrail */

        /// <summary>
        /// Variable holding the method run time
        /// </summary>
        private double deviceRunTimeInSeconds;

        #region Implementation of interface IRCProcessIFBase

        /// <summary>
        /// Constructor
        /// </summary>
        public ProcessIF()
        {
            // Only a "method" provider is created, so GetResourceInterface finds nothing under any
            // other identifier.
            DecadeLogger.Info("ProcessIF.ctor");
            this.resourceProviders = new Dictionary<string, ResourceProvider.ResourceProvider>();
            this.resourceProviders.Add("method", new ResourceProvider.ResourceProvider("method"));

            /* The resource position will not be changed */
            this.resourceProviders["method"].Register(this.methodDataObject);   

            /* Register the event notification handler */
            this.resourceProviders["method"].Changed += new ObjectChangedEventHandler(this.MethodProviderChanged);
            // No runtime is granted at start. The getter also reports 0 while
            // RunTimeAsPumpInjector is set.
            this.DeviceRunTimeInSeconds = 0.0;
        }

        /// <summary>
        /// Run-time driver request event
        /// </summary>
        public event DriverRequestEventHandler DriverRequest = delegate { };

        /// <summary>
        /// Log entry event
        /// </summary>
        public event LogEntryEventHandler LogEntry = delegate { };

        #endregion

        #region Implement IRCProcessIFMethodResolution
        /// <summary>
        /// Query current device runtime. The Device runtime is also referred to as "Pump clock". The run time must
        /// be at least as long as the longest lasting scheduled analysis and maintenance related activity.
        /// To avoid confusion and inconsistency anticipated actions and changes that lead to an ongoing analysis exceeding
        /// the device runtime limit must be projected as informational feedback to the user (i.e. resulting from a string
        /// method modification or trivial list change).
        ///
        /// Agilent TL/TLD device must return device run time of zero and a manufacturerID GUID.
        /// </summary>
        /// <param name="deviceRuntime">the device run time in sec</param>
        /// <param name="manufacturerDeviceGroupID">a string GUID value to identify TL device</param>
        public void GetDeviceRuntime(out double deviceRuntime, out string manufacturerDeviceGroupID)
        {
            DecadeLogger.Info("ProcessIF.GetDeviceRuntime()");
            // Assigned before the try so this out value is always set, even if reading the method
            // throws.
            manufacturerDeviceGroupID = this.manufacturerDeviceGroupId;
            // Stays 0.0 if reading the method throws; the exception is logged and not passed on.
            deviceRuntime = 0.0;

            try
            {
                // Reports the method's own RunTime, or 0 while RunTimeAsPumpInjector is set. This
                // ignores the value stored by SetDeviceRuntime.
                deviceRuntime = (methodDataObject.RunTimeAsPumpInjector ? 0.0 : methodDataObject.RunTime);
                DecadeLogger.Info(string.Format("ProcessIF.GetDeviceRuntime(deviceRuntime={0} sec), RunTimeAsPumpInjector={1}", deviceRuntime, methodDataObject.RunTimeAsPumpInjector));
            }
            catch(Exception ex)
            {
                DecadeLogger.Error(string.Format("{0}", ex));
            }
        }

        /// <summary>
        /// Set device runtime as determined by the timetable scheduler (currently in seconds).
        /// The scheduler calls this method if the runtime needs to be extended. Throw an error
        /// if it cannot be extended or no further runtime is supported.
        /// the listed steps:</summary>
        /// <param name="deviceRuntime">the requested (sched) device run time in sec</param>
        public void SetDeviceRuntime(double deviceRuntime)
        {
            DecadeLogger.Info(string.Format("ProcessIF.SetDeviceRuntime deviceRuntime={0}", deviceRuntime));

            // Values below 0.01, including zero and negatives, store the limit, as do values at or
            // above the limit. The limit equals GetDeviceMaximumRunTime. Examples: 0 gives
            // 5999940.0, 7200.0 stays 7200.0, 6000000.0 gives 5999940.0.
            if (deviceRuntime < 0.01 || deviceRuntime >= MethodDataObject.RUNTIME_MAX)
            {
                this.DeviceRunTimeInSeconds = MethodDataObject.RUNTIME_MAX;
                return;
            }

            DeviceRunTimeInSeconds = deviceRuntime;
        }
        #endregion

        #region Implement interface IRCProcessIFMethod
        /// <summary>
        /// Determines the method settings.
        /// </summary>
        /// <param name="xmlConfigSettings">configuration settings in XML format</param>
        public void SetConfigSettings(string xmlConfigSettings)
        {
            // The field is passed as out, so it is replaced even when parsing fails; what it then
            // holds depends on SetXml.
            if (!SerializableHelper.SetXml<ConfigurationObject>(out this.configDataObject, xmlConfigSettings))
            {
                throw new RCFatalException("configuration settings are invalid. could not set the configuration settings");
            }
        }

        /// <summary>
        /// Query string with factory default method settings.
        /// </summary>
        /// <param name="xmlMethodSettings">string with method settings in XML format</param>
        public void GetDefaultMethodSettings(out string xmlMethodSettings)
        {
            // A fresh default object is built on each call, so the current method is left
            // untouched.
            MethodDataObject defaultMethodObject = MethodDataObject.GetDefaultMethod();
            SerializableHelper.GetXml<MethodDataObject>(defaultMethodObject, out xmlMethodSettings);
        }

        /// <summary>
        /// Query current method settings.
        /// </summary>
        /// <param name="xmlMethodSettings">string with method settings in XML format</param>
        public void GetMethodSettings(out string xmlMethodSettings)
        {
            DecadeLogger.Info("ProcessIF.GetMethodSettings");

            SerializableHelper.GetXml<MethodDataObject>(methodDataObject, out xmlMethodSettings);
        }

        /// <summary>
        /// Determines the method settings.
        /// </summary>
        /// <param name="xmlMethodSettings">method settings in XML format</param>
        public void SetMethodSettings(string xmlMethodSettings)
        {
            DecadeLogger.Info("ProcessIF.SetMethodSettings");

            // check method settings
            if (!SerializableHelper.SetXml<MethodDataObject>(out this.methodDataObject, xmlMethodSettings))
            {
                // The field was an out argument, so the current method is already replaced when
                // this throws.
                throw new RCFatalException("method settings are invalid. could not create the method");
            }

            // A newly loaded method drops any runtime granted by SetDeviceRuntime. Trace run info
            // reports 0 until the scheduler sets it again.
            this.DeviceRunTimeInSeconds = 0;
        }

        /// <summary>
        /// Validate method on run
        ///
        /// </summary>
        /// <returns>true or RCConsistencyException</returns>
        public bool ValidateEntireMethod()
        {
            // No validation required
            return true;
        }
        #endregion

        #region Implement IRCProcessIFChromTrace
        /// <summary>
        /// GetChromTraceRunInfo is called once per chromatogram before the method is started.
        /// package the required Chrom trace settings in its <see cref="IRCChromTraceRunInfo"/> container.
        /// </summary>
        /// <param name="traceNumber">particular trace to get info for</param>
        /// <param name="chromTraceRunInfo">value to be set with this trace's run info</param>
        public void GetChromTraceRunInfo(int traceNumber, out IRCChromTraceRunInfo chromTraceRunInfo)
        {
            DecadeLogger.Debug(string.Format("[GetChromTraceRunInfo] traceNumber={0}", traceNumber));
            // Copies the configured cell count into the method object before its values are read;
            // FormatMethodSettingsXML does the same.
            this.methodDataObject.NumberOfAvailableCells = this.configDataObject.NumberOfCells;
            // traceNumber is 1-based, because the data rate comes from CellObjects[traceNumber -
            // 1]. Zero, or a number beyond the cell objects, throws. RunTime is 0 whenever
            // RunTimeAsPumpInjector is set.
            chromTraceRunInfo = new ChromTraceRunInfoHelper
                                    {
                                        NumberOfCells = this.configDataObject.NumberOfCells,
                                        DetectorName = this.configDataObject.DeviceName,
                                        DeviceShortName = this.configDataObject.DeviceShortName,
                                        SignalIndex = this.configDataObject.GetChromatogramSignalIndex(traceNumber),
                                        YAxisMult = this.configDataObject.GetChromatogramYAxisMultiplier(traceNumber),
                                        YAxisTitle = this.configDataObject.GetChromatogramYAxisTitle(traceNumber),
                                        IsEquidistant = true,
                                        IsIntegrable = true,
                                        RunTime = this.DeviceRunTimeInSeconds,
                                        RunDelayTime = 0.0,
                                        Acquire = this.methodDataObject.GetChromatogramTraceAcquire(traceNumber),
                                        SignalID = this.configDataObject.GetChromatogramSignalID(traceNumber),
                                        TraceName = this.configDataObject.GetChromatogramTraceName(traceNumber),
                                        SampleFreq = this.methodDataObject.CellObjects[traceNumber - 1].DataRate,
                                        PostRunACQ = new TraceRunInfoPostRunACQHelper { ClearData = false, EnablePostRunACQ = false },
                                        SignalAssociation = new ChromTraceRunInfoSignalAssociationHelper { }
                                    };
        }
        #endregion

        #region Implement IRCProcessIFAuxTrace
        /// <summary>
        /// GetAuxTraceRunInfo is called once per chromatogram before the method is started.
        /// package the required AUX trace settings in its <see cref="IRCAuxTraceRunInfo"/> container.
        /// </summary>
        /// <param name="traceNumber">particular trace to get info for</param>
        /// <param name="auxTraceRunInfo">value to be set with this trace's run info</param>
        public void GetAuxTraceRunInfo(int traceNumber, out IRCAuxTraceRunInfo auxTraceRunInfo)
        {
            DecadeLogger.Debug(string.Format("[GetAuxTraceRunInfo] traceNumber={0}", traceNumber));
            this.methodDataObject.NumberOfAvailableCells = this.configDataObject.NumberOfCells;
            // Aux traces always sample at 1.0 and use a fixed scale from 0 to 100000.0. Unlike
            // chrom traces, they read no cell object.
            auxTraceRunInfo = new AuxTraceRunInfoHelper
                              {
                                  NumberOfCells = this.configDataObject.NumberOfCells,
                                  DetectorName = this.configDataObject.DeviceName,
                                  DeviceShortName = this.configDataObject.DeviceShortName,
                                  SignalIndex = this.configDataObject.GetAuxSignalIndex(traceNumber),
                                  YAxisMult = this.configDataObject.GetAuxYAxisMultiplier(traceNumber),
                                  YAxisTitle = this.configDataObject.GetAuxYAxisTitle(traceNumber),
                                  RunTime = this.DeviceRunTimeInSeconds,
                                  SignalID = this.configDataObject.GetAuxSignalID(traceNumber),
                                  TraceName = this.configDataObject.GetAuxTraceName(traceNumber),
                                  SampleFreq = 1.0,
                                  PostRunACQ = new TraceRunInfoPostRunACQHelper { ClearData = false, EnablePostRunACQ = false },
                                  AdjustRunTime = false,
                                  Scaling = new TraceRunInfoScalingHelper
                                                {
                                                    TraceMaxScaleRange = 100000.0,
                                                    TraceMinScaleRange = 0.0,
                                                    TraceScaleType = 2
                                                }
                              };
        }
        #endregion

        #region Implement IRCProcessIFMethodResolution
        /// <summary>
        /// Intended for the driver module to modify a previously
        /// saved method if default settings need to be altered. For example a method from an
        /// earlier software version.
        /// </summary>
        /// <param name="oldMethod">contains the method to be resolved</param>
        /// <param name="resolvedMethod">contains the resolved method</param>
        public void AutomaticallyResolveMethod(string oldMethod, out string resolvedMethod)
        {
            // Old methods pass through unchanged; no settings are migrated.
            resolvedMethod = oldMethod;
        }

        /// <summary>
        /// Provides an indication if a method is consistent to be run with the driver and path configuration.
        /// </summary>
        /// <param name="inconsistencies">returns string with inconsistencies</param>
        /// <returns>returns the consistency value</returns>
        public EConsistentMethod IsConsistentMethod(string methodSettings, out string inconsistencies)
        {
            // Every method is reported consistent, whatever its content.
            inconsistencies = string.Empty;
            return EConsistentMethod.Consistent;
        }
        #endregion

        #region Implement IRCProcessIFFormatMethodSettingsXML
        /// <summary>
        /// Format method settings for reporting.
        /// When this method is called, focus is in the driver and the module has ownership of the configuration object
        /// and the method settings. Non Agilent driver modules can call their methods in a specific order OR
        /// use the method settings argument instead. XML representation of the analysis module method that is needed to start and
        /// describe a run.
        /// </summary>
        /// <returns>summary XML containing detailed parameters about method/configuration <see cref="FormatMethodSettingsXML"/> for details.</returns>
        public string FormatMethodSettingsXML()
        {
            /* Set required parameters */
            this.methodDataObject.NumberOfAvailableCells = this.configDataObject.NumberOfCells;
            // The cell count is copied first so the report shows the configured number of cells.
            return ReportingHelper.CreateReportingXml<MethodDataObject>("W3465", this.configDataObject.DeviceName, this.methodDataObject);
        }
        #endregion

        #region Implement IRCProcessIFMethodSettingsAuditTrailXML
        /// <summary>
        /// Create an audit trail XML with two method settings.
        /// Audit trail contains two sets, with parent/child relationships.
        /// </summary>
        /// <param name="xmlOldSettings">method settings in XML format</param>
        /// <param name="xmlNewSettings">method settings in XML format</param>
        /// <returns>process fact string in XML. </returns>
        public string GetMethodSettingsAuditTrailXML(string xmlOldSettings, string xmlNewSettings)
        {
            MethodDataObject oldSettings = new MethodDataObject();
            MethodDataObject newSettings = new MethodDataObject();
            // The old settings are parsed first. A failure in either set aborts with
            // RCFatalException, and no audit trail is produced.
            if (!SerializableHelper.SetXml<MethodDataObject>(out oldSettings, xmlOldSettings))
            {
                throw new RCFatalException("old method settings are invalid. could not create the audittrail");
            }

            if (!SerializableHelper.SetXml<MethodDataObject>(out newSettings, xmlNewSettings))
            {
                throw new RCFatalException("new method settings are invalid. could not create the audittrail");
            }

            return AuditTrailHelper.CreateAuditTrailXml<MethodDataObject>(oldSettings,newSettings);
        }

        #endregion

        #region Implement ResourcesProvider
        /// <summary>
        /// Get the resources interface
        /// </summary>
        /// <param name="identifier">resource identifier</param>
        /// <param name="resources">resources object</param>
        public void GetResourceInterface(string identifier, out IRCResources resources)
        {
            try
            {
                ResourceProvider.ResourceProvider provider;
                // The identifier is first mapped to a compatible id. An unknown id, or any
                // exception, yields null instead of throwing, so callers must check for null.
                if (this.resourceProviders.TryGetValue(ResourceProvider.ResourceProvider.GetCompatibleResourceInterfaceId(identifier), out provider))
                {
                    resources = provider;
                }
                else
                {
                    resources = null;
                }
            }
            catch (Exception)
            {
                resources = null;
            }
        }

        /// <summary>
        /// This method is triggered when the method object is raising the change event
        /// </summary>
        private void MethodProviderChanged()
        {
            // Hooked to the "method" provider's Changed event in the constructor.
            string newMethodSettings;
            SerializableHelper.GetXml<MethodDataObject>(methodDataObject, out newMethodSettings);
        }
        #endregion

        #region Implementation of interface IRCProcessDeviceGroupRuntime
        /// <summary>
        /// Retrieve the device maximum run time possible on this device in seconds
        /// </summary>
        /// <returns>The device maximum run time in seconds</returns>
        public double GetDeviceMaximumRunTime() 
        {
            // This is the same limit SetDeviceRuntime clamps to; change both together.
            return MethodDataObject.RUNTIME_MAX;
        }

        /// <summary>
        /// Find out from the processIF if it is okay for this Analysis to be exited.
        /// </summary>
        /// <param name="status">the value of the status argument tells the following: PREPARING: preparing for run 
        ///            RUNNING_IN_PROGRESS: analysis running; cycling ON 
        ///            RUNNING_NOT_IN_PROGRESS: analysis running; cycling OFF
        ///            NOT_PREPARING_OR_RUNNING: not preparing or running
        ///            ERROR: error state</param>
        /// <param name="whyNot">the aThyNot. empty if process if is okay to exit (that is, if the return value is true);
        /// otherwise, text which indicates why process cannot exit</param>
        /// <returns>okay to exit</returns>
        public bool IsOKToExit(string status, out string whyNot)
        {
            // Exit is never blocked, whatever the status.
            whyNot = string.Empty;
            return true;
        }

        #endregion

        #region Properties
        public double DeviceRunTimeInSeconds
        {
            get
            {
                double returnValue = 0.0;
                // While RunTimeAsPumpInjector is set, the stored value is kept but hidden. It
                // shows again once the flag is cleared.
                if (!this.methodDataObject.RunTimeAsPumpInjector)
                {
                    returnValue = this.deviceRunTimeInSeconds;
                }

                DecadeLogger.Info(string.Format("ProcessIF.SetDeviceRuntime.get returnValue={0}", returnValue));

                return returnValue;
            }
            set
            {
                DecadeLogger.Info(string.Format("ProcessIF.DeviceRunTimeInSeconds.set value={0}", value));
                // Stores the value as given; clamping happens only in SetDeviceRuntime.
                this.deviceRunTimeInSeconds = value;
            }
    }
    #endregion
    }
}
