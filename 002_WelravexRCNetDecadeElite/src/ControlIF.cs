/*
 * Drives a multi-cell detector device through a DElite connection object and exposes it to the
 * host through the control, trace, state and resource interfaces that ControlIF implements.
 * InitializeDevice starts a run-state publishing thread and a reconnect thread; each connect
 * attempt (ConnectDElite) reads the device's identity and settings into the configuration and
 * method objects, builds the chromatogram, auxiliary and monitor channels, and subscribes
 * OnDataReceived and OnStatusReceived to feed them. A run follows a fixed order of host calls:
 * InitializeDeviceForRun allocates per-cell timetable slots, SystemIsReadyForRun arms a 200 ms
 * injection poll, StartRun starts the timetables and recording, and AcquisitionIsComplete hands
 * over to an optional post run that IsDeviceRunComplete ends. Most shared fields are read and
 * written under the static DataObjectLock. Run-state changes are only requested; a polling thread
 * publishes the latest request to the host.
 */
using Agilent.RapidControl.ControlInterfaces;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.GenericInterfaces;
using Agilent.RapidControl.ResourceInterfaces;
using Agilent.RapidControl.Types;
using Welravex.RCNet.DecadeElite.Attributes;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.DecadeElite.Properties;
using Welravex.RCNet.DecadeElite.ResourceProvider;
using Welravex.RCNet.DecadeElite.Timetable;
using Welravex.RCNet.Helper;
using Welravex.DEliteProtocol;
using Decade.Log;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Threading;
using System.Windows.Forms;

namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// Implements every host interface in one object. Connection, readiness, error and run states
    /// live in basicState and reach the host only through the RaiseSet* helpers. The helpers skip
    /// unchanged values, so the host sees each state once per change.
    /// </summary>
    public class ControlIF : IRCControlIFBase, IRCControlBasicRunStatesEvents, IRCControlDeviceStatus, IRCControlDeviceActivityState, IRCControlRun, IRCControlAuxTraces, IRCControlChromTraces, IRCControlDeviceControl, IRCControlExtendRun, IRCControlMethodUpload, IRCControlBasicStates, IRCControlBasicStateInfoEvents, IRCControlMonitorTrace, IRCResourcesProvider, IRCControlDeviceGroupRuntime
    {
        #region [Members]

        public static readonly IList<string> ReqRespCmds = new List<string>();
        /// <summary>
        /// Each event starts with an empty handler, so the Raise helpers and other callers can
        /// invoke it directly, even when the host has not subscribed, without a null check.
        /// </summary>
        public event DeviceNotificationEventHandler DeviceNotification = delegate { };
        public event DriverRequestEventHandler DriverRequest = delegate(string[] deviceId, ref IRCDriverRequest[] args) { };
        public event LogErrorEventHandler LogError = delegate { };
        public event ConnectionStateEventHandler SetDeviceConnectionState = delegate { };
        public event ErrorStateEventHandler SetDeviceErrorState = delegate { };
        public event ReadyStateEventHandler SetDeviceReadyState = delegate { };
        public event RunStateEventHandler SetDeviceRunState = delegate { };
        public event StateInfoChangedEventHandler StateInfoChanged = delegate { };

        /// <summary>
        /// Command names that DoDirectControl compares with the name returned by
        /// CommandBase.Deserialize. A name outside these cases makes it throw internally, and its
        /// catch block turns that into an error state.
        /// </summary>
        public const string DirectControlCmdInit = "Init";
        public const string DirectControlCmdStandBy = "StandBy";
        public const string DirectControlAutoZero = "AutoZero";
        public const string DirectControlMarker = "Marker";
        public const string DirectControlCellOnOff = "CellOnOff";
        public const string DirectControlValve = "Valve";

        /// <summary>
        /// The three Get names are answered by DoRequestResponse. SetMethod and Control are
        /// direct-control commands that DoDirectControl handles next to the ones above.
        /// </summary>
        public const string RequestConfig = "GetConfig";
        public const string RequestMethod = "GetMethod";
        public const string RequestRuntime = "GetRuntime";
        public const string DirectControlSetMethod = "SetMethod";
        public const string DirectControlControl = "Control";

        public const int DriverRequestIdxInstrOnl = 0;
        public const int DriverRequestIdxInstrInRun = 1;
        public const int DriverRequestIdxInstrSetupAllowed = 2;
        public const int DriverRequestIdxMethCalibAllowed = 3;
        public const int DriverRequestIdxDirectControlAllowedOutsideRun = 4;
        public const int DriverRequestIdxDirectControlAllowedAnyTime = 5;
        public const int DriverRequestIdxIsSysAdmin = 6;
        public const int DriverRequestIdxIsInstrAdmin = 7;

        /// <summary>
        /// Codes passed to RaiseLogError. Its switch writes the first two to the local log at
        /// warning level and the third at info level, and then forwards the code unchanged to the
        /// host's LogError event.
        /// </summary>
        private const ELogErrorCodes LogCodeError = unchecked((ELogErrorCodes)0x8A001001);
        private const ELogErrorCodes LogCodeWarning = unchecked((ELogErrorCodes)0x8A001004);
        private const ELogErrorCodes LogCodeInfo = unchecked((ELogErrorCodes)0x8A001005);

        /// <summary>
        /// Static, so every ControlIF instance in the process shares it. It guards the
        /// configuration, method and status objects, basicState, the channel arrays and the run
        /// flags. Monitor locks are re-entrant, so a method already holding it can call a property
        /// getter that locks it again.
        /// </summary>
        private static readonly object DataObjectLock = new object();
        /// <summary>
        /// Guards only newRunState and stopProcessRunStateThread, which are exchanged between
        /// requesters and the run-state thread.
        /// </summary>
        private static readonly object ThreadStateUpdateLock = new object();
        /// <summary>
        /// Serializes a whole connect attempt in ReconnectThread against the connection check in
        /// GetDeviceStatus, so neither sees a half-built dElite.
        /// </summary>
        private static readonly object ConnectingObjectLock = new object();

        /// <summary>
        /// Monitor used as a wake-up channel. ReconnectThread waits on it between checks, and
        /// TerminateDevice pulses it and then waits until the reconnect thread pulses back as it
        /// exits.
        /// </summary>
        private readonly object reconnectLocker = new object();
        /// <summary>
        /// Handshake object between InitializeDevice and the first connect attempt of the reconnect
        /// thread.
        /// </summary>
        private readonly object _initSync = new object();

        private readonly List<string> initDiagMessages = new List<string>();

        private readonly System.Threading.AutoResetEvent autoEvent = new AutoResetEvent(false);
        /// <summary>
        /// Created without a schedule in the constructor. StartInjectionCheckTimer makes it call
        /// CheckForInjection every 200 ms, and StopInjectionCheckTimer parks it again.
        /// </summary>
        private readonly System.Threading.Timer injectionCheckTimer;

        /// <summary>
        /// Besides bounding the TryEnter calls in the snapshot getters, this is also the base of
        /// the reconnect timing: a 1 s check interval while connected and a 5 s pause before the
        /// next attempt.
        /// </summary>
        private const int LockTimeoutInSeconds = 1;
        /// <summary>
        /// Milliseconds between two passes of ProcessRunStateChanges.
        /// </summary>
        private const int ProcessRunStateSleepTime = 10;
        /// <summary>
        /// Zero-based channel indices. The chromatogram constant plus one is the default cellId of
        /// GetElapsedRuntimeSecs. Auxiliary channel 0 carries the oven temperature.
        /// </summary>
        private const int ChromTraceChannel1 = 0;
        private const int AuxTraceChannel1 = 0;
        private const int MonitorTraceChannel1 = 0;

        /// <summary>
        /// Shared zero-length result for trace getters that have no data; callers only receive it
        /// and never write into it here.
        /// </summary>
        private static readonly double[] EmptyDoubleArray = new double[0];

        private delegate void AsyncBalancingDelegate(int milliSeconds);

        /// <summary>
        /// The configuration, method and status objects are replaced wholesale by
        /// SetConfigSettings, DownloadSettings and the Control command. Every replacement
        /// re-registers the new instance with its resource provider, because the provider holds the
        /// old one.
        /// </summary>
        private ConfigurationObject configDataObject = new ConfigurationObject("config");
        private MethodDataObject methodDataObject = MethodDataObject.GetDefaultMethod();
        private StatusDataObject statusDataObject = new StatusDataObject();
        /// <summary>
        /// Sized in ConnectDElite from NumberOfCells n: n chromatogram channels, n + 1 auxiliary
        /// channels (index 0 is oven temperature, 1..n per-cell uncompensated current), and 2n + 1
        /// monitor channels, with the chromatogram ones first. With 4 cells: 4, 5 and 9 channels.
        /// Monitor index 4 is the temperature and indices 5 to 8 are the currents.
        /// </summary>
        private Channel[] chromTraceChannels;
        private Channel[] auxTraceChannels;
        private Channel[] monitorTraceChannels;
        /// <summary>
        /// Only meaningful when isDeviceRunTimeSet is true. See the DeviceRunTimeInSeconds property
        /// for how the value is chosen.
        /// </summary>
        private double deviceRunTimeInSeconds;
        private bool isDeviceRunTimeSet;
        /// <summary>
        /// UTC start of the post run. EndPostRun sets it back to DateTime.MinValue.
        /// </summary>
        private DateTime postRunStartTime = DateTime.MinValue;
        /// <summary>
        /// Local time at which the oven first came within tolerance. OnStatusReceived measures the
        /// stabilisation window from it.
        /// </summary>
        private DateTime temperatureControlTime = DateTime.MinValue;
        private bool stopProcessRunStateThread;
        private System.Threading.Timer timeTableProcessorTimer;
        private System.Threading.Thread runStateUpdateThread;

        /// <summary>
        /// Volatile because ReconnectThread reads it in its loop condition without a lock, while
        /// TerminateDevice clears it from another thread.
        /// </summary>
        private volatile bool wantsToConnect;
        /// <summary>
        /// Replaced by every connect attempt. DownloadSettings and UploadSettings set it to null
        /// after a DEliteException, and the reconnect thread then builds a new one.
        /// </summary>
        private DElite dElite;
        /// <summary>
        /// Holds the output bits of the sensor board. In this code Aux1 to Aux4 use masks 1, 2, 16
        /// and 64, and Relay1 and Relay2 use 4 and 8. Timetable actions change one bit and send the
        /// whole mask.
        /// </summary>
        private BitMask sensorBoardOutput = new BitMask();

        private bool hasExternStart;
        private bool hasExternStop;
        /// <summary>
        /// One flag per cell, allocated in ConnectDElite. It is set when a status reports overload,
        /// cleared when the status returns to OK, and reported by GetDeviceStatus as hasOverload.
        /// </summary>
        private bool[] overloadHasBeenWarned;

        private BasicState basicState = new BasicState();
        /// <summary>
        /// Latest run state asked for by RequestRunStateChange. ProcessRunStateChanges copies it
        /// into basicState.
        /// </summary>
        private EDeviceRunStates newRunState;

        /// <summary>
        /// Error texts shown to the host. The error paths reset it and then add the exception
        /// message as the only entry.
        /// </summary>
        private BasicStateInfos basicStateInfos = new BasicStateInfos();

        /// <summary>
        /// Set by AbortRun and cleared by InitializeDeviceForRun. While set, the trace getters
        /// report end of data, and IsDeviceRunComplete returns true in the Prepare, Warmup and Run
        /// states.
        /// </summary>
        private bool aborted;
        /// <summary>
        /// True from StartRun until AbortRun, EndPostRun or StartPostRun without post time. Only
        /// while it is true do incoming samples go into the chromatogram and auxiliary channels.
        /// </summary>
        private bool runStarted;
        /// <summary>
        /// dataReadyForRun is set by SystemIsReadyForRun. deviceReadyForRun is written by
        /// IsDeviceInitializedForRun, and UpdateChannelRuntimes requires it. Both are cleared by
        /// AbortRun and AcquisitionIsComplete.
        /// </summary>
        private bool dataReadyForRun;
        private bool deviceReadyForRun;
        /// <summary>
        /// Post-incremented by each GetDeviceStatus call, so the first status reports 0.
        /// </summary>
        private int statusRequestCount;

        /// <summary>
        /// Temperature stabilisation state used by OnStatusReceived. DownloadSettings clears both
        /// flags when the programmed oven temperature changes.
        /// </summary>
        private bool temperatureControlStarted;
        private bool temperatureIsReady;

        /// <summary>
        /// Run length in seconds that the trace channels use to decide end of data.
        /// UpdateChannelRuntimes sets it and ExtendRun adds to it.
        /// </summary>
        public double runtimeInSecs;
        /// <summary>
        /// Chromatogram samples received per cell since InitializeDeviceForRun.
        /// GetElapsedRuntimeSecs divides the count by the cell's data rate.
        /// </summary>
        private int[] elapsedSamples;
        /// <summary>
        /// Allocated with one slot per cell by InitializeDeviceForRun and filled by StartRun.
        /// AbortRun sets it to null, so StartRun needs a new InitializeDeviceForRun before it can
        /// fill the slots again.
        /// </summary>
        private Processor[] timeTableProcessor;
        private RunStateThreadData runStateThreadData = new RunStateThreadData();
        private IDictionary<string, ResourceProvider.ResourceProvider> resourceProviders;
        /// <summary>
        /// Starts true so that TerminateDevice does nothing until InitializeDevice has run.
        /// </summary>
        private bool isDeviceTerminated = true;
        private bool isPostTimeComplete;
        /// <summary>
        /// Taken from the Preview flag of InitializeDeviceForRun. When set, SetDeviceRuntime
        /// ignores the host's run time and uses RUNTIME_MAX.
        /// </summary>
        private bool isMonitorBaseline;

        #endregion

        #region Constructors

        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        public ControlIF()
        {
            // The static lock is held for the whole construction, so the data objects and
            // providers are complete before any other instance's code can lock DataObjectLock.
            Monitor.Enter(DataObjectLock);

            try
            {
                // enforce culture so that no localized strings are sent to dll
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
                // Keeps the current culture's name but gives it invariant number formatting, so
                // numbers formatted on this thread use "." as the decimal separator. The change
                // affects only the current thread, which is why the same block recurs in other
                // entry points.
                culture.NumberFormat = CultureInfo.InvariantCulture.NumberFormat;

                Thread.CurrentThread.CurrentUICulture = culture;
                Thread.CurrentThread.CurrentCulture = culture;

                // Keyed by the identifiers that GetResourceInterface resolves through
                // GetCompatibleResourceInterfaceId.
                resourceProviders = new Dictionary<string, ResourceProvider.ResourceProvider>
                {
                    { "config", new ResourceProvider.ResourceProvider("config") },
                    { "method", new ResourceProvider.ResourceProvider("method") },
                    { "controling", new ResourceProvider.ResourceProvider("controling") }
                };
                resourceProviders["config"].Register(configDataObject);
                resourceProviders["method"].Register(methodDataObject);
                resourceProviders["controling"].Register(new ControlingWrapper(this));
                // A change reported by either provider reserializes the current object and raises
                // DeviceNotification through ConfigProviderChanged or MethodProviderChanged.
                resourceProviders["config"].Changed += ConfigProviderChanged;
                resourceProviders["method"].Changed += MethodProviderChanged;

                basicState.PropertyChanged += BasicStatePropertyChanged;
                basicStateInfos.PropertyChanged += BasicStateInfosPropertyChanged;

                AppDomain.CurrentDomain.UnhandledException += UnhandledExceptionsLogger;

                // No due time is given, so the callback stays idle until StartInjectionCheckTimer
                // sets one.
                injectionCheckTimer = new System.Threading.Timer(CheckForInjection);
            }
            finally
            {
                Monitor.Exit(DataObjectLock);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Copies the four inputs under the lock and decides outside it. A runtime set through
        /// SetDeviceRuntime wins; otherwise it is 0 when the method runs as pump injector, and
        /// otherwise it is the method's RunTime. For example, with nothing set,
        /// RunTimeAsPumpInjector false and RunTime 600, the result is 600. No code here clears
        /// isDeviceRunTimeSet, so once set, later method downloads no longer change the result.
        /// </summary>
        protected double DeviceRunTimeInSeconds
        {
            get
            {
                bool isRunTimeSet;
                double deviceRunTimeInSeconds;
                bool asPumpInjector;
                double methodRunTimeInSeconds;

                lock (DataObjectLock)
                {
                    isRunTimeSet = isDeviceRunTimeSet;
                    deviceRunTimeInSeconds = this.deviceRunTimeInSeconds;
                    asPumpInjector = methodDataObject.RunTimeAsPumpInjector;
                    methodRunTimeInSeconds = methodDataObject.RunTime;
                }

                double dblRunTime;

                if (isRunTimeSet)
                {
                    dblRunTime = deviceRunTimeInSeconds;
                }
                else if (asPumpInjector)
                {
                    dblRunTime = 0;
                }
                else
                {
                    dblRunTime = methodRunTimeInSeconds;
                }

                DecadeLogger.Info(string.Format("ControlIF.DeviceRunTimeInSeconds.Get({0})", dblRunTime));
                return dblRunTime;
            }
            set
            {
                DecadeLogger.Info(string.Format("ControlIF.DeviceRunTimeInSeconds.Set({0})", value));
                lock (DataObjectLock)
                {
                    isDeviceRunTimeSet = true;
                    deviceRunTimeInSeconds = value;
                }
            }
        }

        /// <summary>
        /// Returns a copy made under the lock, so callers can read it without holding
        /// DataObjectLock. If the lock is not obtained within one second, it logs and returns a
        /// default-constructed object instead. RaiseLogError then prefixes messages with that
        /// object's DeviceName.
        /// </summary>
        private ConfigurationObject ConfigDataObject
        {
            get
            {
                ConfigurationObject retVal= new ConfigurationObject();
                TimeSpan timeout = TimeSpan.FromSeconds(LockTimeoutInSeconds);
                bool lockTaken = false;
                try
                {
                    lockTaken = Monitor.TryEnter(DataObjectLock, timeout);
                    if (lockTaken)
                    {
                        retVal = new ConfigurationObject(configDataObject);
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(DataObjectLock);
                    }
                    else
                    {
                        // Failed to acquire lock
                        DecadeLogger.Info(string.Format("ControlIF.ConfigDataObject.get: could not acquire lock on configDataObject within {0} seconds.", LockTimeoutInSeconds));
                    }
                }

                return retVal;
            }
        }
 
        /// <summary>
        /// Unlike the other snapshot getters, this one returns the shared statusDataObject instance
        /// itself, not a copy. Writes made through the result change the field. Only on a lock
        /// timeout is a fresh object returned.
        /// </summary>
        private StatusDataObject StatusDataObject
        {
            get
            {
                StatusDataObject retVal = new StatusDataObject();

                TimeSpan timeout = TimeSpan.FromSeconds(LockTimeoutInSeconds);
                bool lockTaken = false;
                try
                {
                    lockTaken = Monitor.TryEnter(DataObjectLock, timeout);
                    if (lockTaken)
                    {
                        retVal = statusDataObject;
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(DataObjectLock);
                    }
                    else
                    {
                        // Failed to acquire lock
                        DecadeLogger.Info(string.Format("ControlIF.StatusDataObject.get: could not acquire lock on statusDataObject within {0} seconds.", LockTimeoutInSeconds));
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// A copy made under the lock with a one-second TryEnter. On timeout the caller gets a
        /// default BasicState and the failure is logged. The RaiseSet* helpers compare against this
        /// copy.
        /// </summary>
        private BasicState BasicState
        {
            get
            {
                BasicState basicState = new BasicState();

                TimeSpan timeout = TimeSpan.FromSeconds(LockTimeoutInSeconds);
                bool lockTaken = false;
                try
                {
                    lockTaken = Monitor.TryEnter(DataObjectLock, timeout);
                    if (lockTaken)
                    {
                        basicState = new BasicState(this.basicState);
                    }
                }
                finally
                {
                    if (lockTaken)
                    {
                        Monitor.Exit(DataObjectLock);
                    }
                    else
                    {
                        // Failed to acquire lock
                        DecadeLogger.Info(string.Format("BasicState.get: could not acquire lock on basicState within {0} seconds.", LockTimeoutInSeconds));
                    }
                }

                return basicState;
            }
        }

        /// <summary>
        /// Copies under a plain lock without a timeout, so it waits as long as the lock is held.
        /// </summary>
        private BasicStateInfos BasicStateInfos
        {
            get
            {
                BasicStateInfos basicStateInfos;
                lock (DataObjectLock)
                {
                    basicStateInfos = new BasicStateInfos(this.basicStateInfos);
                }
                return basicStateInfos;
            }
        }
        #endregion

        /// <summary>
        /// Logs why the run is aborted, then aborts through the interface method.
        /// </summary>
        private void AbortRun(string reason)
        {
            DecadeLogger.Info("ControlIF." + MethodBase.GetCurrentMethod().Name + "(" + reason + ")");
            AbortRun();
        }

        #region Implementation of IRCControlIFBase interface

        /// <summary>
        /// Injection polling is stopped and the run flags are cleared under the lock first, so
        /// OnDataReceived and OnStatusReceived stop appending run data. Then the timetable timer is
        /// disposed and the processors are dropped. The Standby request comes last, after the lock
        /// is released.
        /// </summary>
        public void AbortRun()
        {
            DecadeLogger.Info("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");
            lock (DataObjectLock)
            {
                StopInjectionCheckTimer();
                aborted = true;
                runStarted = false;
                dataReadyForRun = deviceReadyForRun = false;

                if (this.timeTableProcessorTimer != null)
                {
                    this.timeTableProcessorTimer.Dispose();
                    this.timeTableProcessor = null;
                }
            }
            RaiseLogError(LogCodeWarning, Resources.Warning_RunAborted, "Run was aborted");
            RequestRunStateChange(EDeviceRunStates.Standby, "AbortRun()");
        }

        public void DownloadConfigSettings(string xmlConfigSettings)
        {
        }

        /// <summary>
        /// Reads identity and current settings from a freshly connected device into the
        /// configuration and method objects. It does nothing while a run is started or when dElite
        /// is null. Any failure is rethrown as a plain Exception that carries only the message,
        /// which ConnectDElite catches.
        /// </summary>
        private void DEliteDeviceInit()
        {
            try
            {
                lock (DataObjectLock)
                {
                    if (runStarted)
                    {
                        return;
                    }
                }

                if (dElite != null)
                {
                    // The three arguments are passed to the device object as they stand.
                    dElite.InitDevice(4, 10, 100);
                    DecadeLogger.Debug("ControlIF.DEliteDeviceInit - Initialization of the device " + dElite.DeviceType + " complete");

                    DecadeLogger.Debug("ControlIF.DEliteDeviceInit - Setting initialization parameters...");
                    dElite.InitParameters(configDataObject.NumberOfCells);
                    dElite.DoCRCCheck(configDataObject.CRCCheck);

                    lock (DataObjectLock)
                    {
                        // The configuration is republished only if at least one identity field
                        // differs from what the device reports. A reconnect to the same unit
                        // therefore raises no ConfigurationChanged notification.
                        bool needsUpdate = false;

                        // Get device type
                        if (configDataObject.DeviceType != dElite.DeviceType
                            || configDataObject.DeviceFullType != dElite.DeviceFullType
                            || configDataObject.DetectorSerialNumber != dElite.DetectorSN
                            || configDataObject.ControlBoardSerialNumber != dElite.ControlSN
                            || configDataObject.SensorBoardSerialNumber != dElite.SensorSN
                            || configDataObject.PartNumber != dElite.PartNumber
                            || configDataObject.Vendor != dElite.Vendor
                            || configDataObject.BootVersion != dElite.BootVersion
                            || configDataObject.FirmwareRev != dElite.FirmwareRevision
                            || configDataObject.ElValcoValve != dElite.ValcoValve
                            || configDataObject.NumberOfBoards != dElite.NumberOfBoards)
                        {
                            configDataObject.DeviceType = dElite.DeviceType;
                            configDataObject.DeviceFullType = dElite.DeviceFullType;
                            configDataObject.DetectorSerialNumber = dElite.DetectorSN;
                            configDataObject.ControlBoardSerialNumber = dElite.ControlSN;
                            configDataObject.SensorBoardSerialNumber = dElite.SensorSN;
                            configDataObject.PartNumber = dElite.PartNumber;
                            configDataObject.Vendor = dElite.Vendor;
                            configDataObject.BootVersion = dElite.BootVersion;
                            configDataObject.FirmwareRev = dElite.FirmwareRevision;
                            configDataObject.ElValcoValve = dElite.ValcoValve;
                            configDataObject.NumberOfBoards = dElite.NumberOfBoards;

                            needsUpdate = true;
                        }

                        // Versions are compared as integers after the dots are removed, so "1.2.3"
                        // becomes 123. An older firmware or an inactive license only logs a
                        // warning and does not stop initialization.
                        int currentDeviceFirmwareRevision = Convert.ToInt32(dElite.FirmwareRevision.Replace(".", ""));
                        int firstSupportedFirmwareRevision = Convert.ToInt32(FW.First_Supported_FW.Replace(".", ""));
                        DecadeLogger.Info(string.Format("currentDeviceFirmwareRevision={0}, firstSupportedFirmwareRevision={1}", currentDeviceFirmwareRevision, firstSupportedFirmwareRevision));
                        if (currentDeviceFirmwareRevision < firstSupportedFirmwareRevision)
                        {
                            RaiseLogError(LogCodeWarning, Resources.Warning_FW_Version2, "ECD has incompatible firmware, contact supplier for upgrade and license");
                        }
                        if (!dElite.LicenseIsValid)
                        {
                            RaiseLogError(LogCodeWarning, Resources.Warning_NoLicense, "The license is not activated");
                        }

                        if (needsUpdate)
                        {
                            configDataObject.ResourceId = "config";
                            resourceProviders["config"].Register(configDataObject);
                            ConfigProviderChanged();
                        }

                        DecadeLogger.Debug("ControlIF.DEliteDeviceInit - Uploading current parameters...");
                        // Reads the device's current settings into dElite.deviceSettings. The loop
                        // below copies them into the method object, so the method starts from what
                        // the device actually holds.
                        dElite.UploadDeviceSettings(null);

                        DecadeLogger.Debug("ControlIF.DEliteDeviceInit - Setting method object...");
                        methodDataObject.NumberOfAvailableCells = configDataObject.NumberOfCells;
                        methodDataObject.OvenTemperature = dElite.deviceSettings.Actual_ProgrammedTemperature;

                        for (int i = 0; i < methodDataObject.NumberOfAvailableCells; i++)
                        {
                            methodDataObject.CellObjects[i].Mode = dElite.deviceSettings.cellSettings[i].Actual_Mode;
                            methodDataObject.CellObjects[i].IsPulseType2 = dElite.deviceSettings.cellSettings[i].Actual_IsPulseType2;

                            // Only DC and Pulse copy mode-specific values. A cell in any other
                            // mode keeps the method's previous values for them.
                            switch (methodDataObject.CellObjects[i].Mode)
                            {
                                case "DC":
                                    methodDataObject.CellObjects[i].DataRate = dElite.deviceSettings.cellSettings[i].Actual_DCDataRate;
                                    methodDataObject.CellObjects[i].CellPotential =
                                        dElite.deviceSettings.cellSettings[i].Actual_DCPotential;
                                    break;

                                case "Pulse":
                                    if (!dElite.deviceSettings.cellSettings[i].Actual_IsPulseType2)
                                    {
                                        methodDataObject.CellObjects[i].PulsePotentials =
                                            dElite.deviceSettings.cellSettings[i].Actual_PulsePotential;
                                        methodDataObject.CellObjects[i].PulseTimes =
                                            dElite.deviceSettings.cellSettings[i].Actual_PulseTime;
                                        methodDataObject.CellObjects[i].SampleTime =
                                            dElite.deviceSettings.cellSettings[i].Actual_SampleTime;
                                    }
                                    else
                                    {
                                        DElite.DeviceSettings.DeviceCellSettings.DevicePulse2Settings pulse2Settings = dElite.deviceSettings.cellSettings[i].Actual_Pulse2Settings;

                                        methodDataObject.CellObjects[i].PulsePotentials2 =
                                            pulse2Settings.Potentials;
                                        methodDataObject.CellObjects[i].PulseTimes2 =
                                            pulse2Settings.Times;
                                        methodDataObject.CellObjects[i].SampleTimeBegin =
                                            pulse2Settings.Begin;
                                        methodDataObject.CellObjects[i].SampleTimeEnd =
                                            pulse2Settings.End;
                                    }
                                    break;
                            }
                        }

                        methodDataObject.ValvePosition = dElite.deviceSettings.Actual_ValvePosition;

                        // The output mask is read from cell 0's settings and split into the four
                        // Aux and two Relay flags with the same bit values the timetable actions
                        // use.
                        this.sensorBoardOutput.bitMask = dElite.deviceSettings.cellSettings[0].Actual_OutputMask;
                        this.methodDataObject.Aux[0] = this.sensorBoardOutput.GetBit(1);
                        this.methodDataObject.Aux[1] = this.sensorBoardOutput.GetBit(2);
                        this.methodDataObject.Aux[2] = this.sensorBoardOutput.GetBit(16);
                        this.methodDataObject.Aux[3] = this.sensorBoardOutput.GetBit(64);
                        this.methodDataObject.Relays[0] = this.sensorBoardOutput.GetBit(4);
                        this.methodDataObject.Relays[1] = this.sensorBoardOutput.GetBit(8);
                    }

                    this.basicStateInfos.Reset();
                    
                    string driverVersion = System.Diagnostics.FileVersionInfo.GetVersionInfo(Assembly.GetExecutingAssembly().Location).FileVersion;

                    DecadeLogger.Debug("ControlIF.DEliteDeviceInit - DECADE parameters init done.");

                    RaiseLogError(LogCodeInfo, string.Format(Resources.Info_DeviceInitialized, dElite.FirmwareRevision, driverVersion), string.Format("Device initialized (FW {0} - Driver {1})", dElite.FirmwareRevision, driverVersion));

                    // The check runs after the success message. A device without a control, sensor
                    // or detector serial number therefore logs "initialized" and then fails the
                    // connect attempt through the catch below.
                    if (dElite.ControlSN == "" || dElite.SensorSN == "" || dElite.DetectorSN == "")
                    {
                        throw new DEliteException(Resources.Error_MissingSN, new Exception());
                    }
                }
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Called only by ReconnectThread while it holds ConnectingObjectLock. Returns true when
        /// the link is up, the device is initialized, the channels are built and monitoring has
        /// started. On any failure it closes the link, sets the states to Offline, Unknown and
        /// Error, and returns false, and the reconnect thread tries again after its 5 s pause.
        /// </summary>
        private bool ConnectDElite()
        {
            RaiseLogError(LogCodeInfo, Resources.Info_DeviceInitStarted, "Initialization started");
            try
            {
                if (dElite != null && dElite.isMonitoring)
                {
                    DecadeLogger.Debug("ControlIF.ConnectDElite - Monitoring stopping");
                    dElite?.StopMonitoring();
                    DecadeLogger.Debug("ControlIF.ConnectDElite - Monitoring stopped");
                }
                // An instance left from a lost link is released before it is replaced.
                if (dElite != null)
                {
                    dElite.DataReceivedEvent -= OnDataReceived;
                    dElite.StatusReceivedEvent -= OnStatusReceived;
                    dElite.Dispose();
                }
                // A new DElite is created for every attempt, so fields cached on the previous
                // object, such as StatusReady, start fresh.
                dElite = new DElite();

                DecadeLogger.Debug("ControlIF.ConnectDElite - DECADE connecting...");
                // USB connections go through the COM port; every other connection type uses
                // address and port.
                if (configDataObject.ConnectionInfo.Type == DEliteConnectionInfo.ConnTypeUSB)
                {
                    dElite.DoConnect(configDataObject.ConnectionInfo.COMPort);
                }
                else
                {
                    dElite.DoConnect(configDataObject.ConnectionInfo.Address, configDataObject.ConnectionInfo.Port);
                }
                DecadeLogger.Debug("ControlIF.ConnectDElite - DECADE connected.");

                // FullControl is announced before initialization, but readiness stays Offline.
                // Only a later status report in OnStatusReceived can move it to Standby.
                RaiseSetDeviceConnectionState(EDeviceConnectionStates.FullControl, "ConnectDElite()");
                RaiseSetDeviceReadyState(EDeviceReadyStates.Offline, "Initial state before connecting");
                RequestRunStateChange(EDeviceRunStates.Standby, "Initial state before connecting");
                RaiseSetDeviceErrorState(EDeviceErrorStates.NoError, "Initial state before connecting");
                statusDataObject.warningMessages = string.Empty;
                
                DEliteDeviceInit();

                lock (DataObjectLock)
                {
                    DecadeLogger.Debug("ControlIF.ConnectDElite - Init of channels...");

                    // Channels are built after DEliteDeviceInit, because the chromatogram channels
                    // take each cell's data rate from the method object that initialization has
                    // just filled.
                    statusDataObject.NumberOfCells = configDataObject.NumberOfCells;
                    overloadHasBeenWarned = new bool[configDataObject.NumberOfCells];
                    for (int i = 0; i < overloadHasBeenWarned.Length; i++)
                    {
                        overloadHasBeenWarned[i] = false;
                    }

                    elapsedSamples = new int[configDataObject.NumberOfCells];

                    int nChromTraces = configDataObject.NumberOfCells;
                    int nAuxTraces = configDataObject.NumberOfCells + 1;
                    int nMonitorTraces = nChromTraces + nAuxTraces;

                    chromTraceChannels = new Channel[nChromTraces];
                    for (int i = 0; i < nChromTraces; i++)
                    {
                        // Channel numbers are 1-based; array indices are 0-based.
                        chromTraceChannels[i] = new Channel(TraceBase.TraceDataType.ChromTrace, i + 1, this.methodDataObject.CellObjects[i].DataRate);
                    }

                    auxTraceChannels = new Channel[nAuxTraces];
                    for (int i = 0; i < nAuxTraces; i++)
                    {
                        auxTraceChannels[i] = new Channel(TraceBase.TraceDataType.AuxTrace, i + 1);
                    }

                    monitorTraceChannels = new Channel[nMonitorTraces];
                    for (int i = 0; i < nMonitorTraces; i++)
                    {
                        // The first n monitor entries mirror the chromatogram channels with the
                        // cell data rates. The rest are auxiliary channels at rate 1.
                        monitorTraceChannels[i] = new Channel(
                            (i < chromTraceChannels.Length) ? TraceBase.TraceDataType.ChromTrace : TraceBase.TraceDataType.AuxTrace,
                            i + 1,
                            (i < chromTraceChannels.Length) ? methodDataObject.CellObjects[i].DataRate : 1);
                    }

                    DecadeLogger.Debug("ControlIF.ConnectDElite - Init of channels succeeded");
                }

                // The handlers are attached only after the channel arrays exist, so the first
                // callbacks find them in place.
                dElite.DataReceivedEvent += OnDataReceived;
                dElite.StatusReceivedEvent += OnStatusReceived;

                InitializeChannels();
                // The argument is passed to the device object as it stands. Monitoring is what
                // makes DElite raise the data and status events.
                dElite.StartMonitoring(500);
                DecadeLogger.Debug("ControlIF.ConnectDElite completed with success");
            }
            catch (Exception ex)
            {
                DecadeLogger.Debug("Exception in ConnectDElite: " + ex.Message);
                DecadeLogger.Debug("Closing DECADE connection");

                dElite?.DoClose();
                RaiseLogError(LogCodeInfo, Resources.Error_OpeningDecadeDevice + ": " + ex.Message, "Error opening device: " + ex.Message, ex);
                RaiseSetDeviceConnectionState(EDeviceConnectionStates.Offline, "ConnectDElite() Exception");
                RaiseSetDeviceReadyState(EDeviceReadyStates.Offline, "Connection failed");
                RequestRunStateChange(EDeviceRunStates.Unknown, "Connection failed");
                RaiseSetDeviceErrorState(EDeviceErrorStates.Error, "Connection failed");

                DecadeLogger.Debug(ex, "ControlIF.ConnectDElite completed with failure");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Blocks the host's call until the first connect attempt has finished, whether it
        /// succeeded or failed. Later reconnects run in the background. isDeviceTerminated is
        /// cleared before the wait, so a TerminateDevice issued from another thread during the wait
        /// takes effect.
        /// </summary>
        public void InitializeDevice()
        {
            DecadeLogger.Info("ControlIF.InitializeDevice");

            // enforce culture so that no localized strings are sent to dll
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            culture.NumberFormat = CultureInfo.InvariantCulture.NumberFormat;

            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;

            DecadeLogger.Debug(string.Format("Current culture is {0}", Thread.CurrentThread.CurrentCulture.Name));
            
            // Start RunState updating thread
            runStateUpdateThread =
                new Thread(ProcessRunStateChanges)
                {
                    Name = "RunStateUpdateThread",
                    Priority = ThreadPriority.Normal,
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentCulture
                };
            // The thread keeps running until TerminateDevice sets stopProcessRunStateThread.
            runStateUpdateThread.Start();

            // Start Device Reconnect thread
            this.wantsToConnect = true;
            var reconnectThread = new Thread(ReconnectThread)
            {
                Name = "DecadeReconnectThread",
                Priority = ThreadPriority.Normal,
                CurrentCulture = Thread.CurrentThread.CurrentCulture,
                CurrentUICulture = Thread.CurrentThread.CurrentCulture
            };

            this.isDeviceTerminated = false;

            // Monitor.Wait only returns after a PulseAll that comes later. The reconnect thread is
            // started while this thread holds _initSync, so it can only pulse once this wait is
            // entered.
            lock (this._initSync)
            {
                reconnectThread.Start();
                Monitor.Wait(this._initSync);
            }
        }

        /// <summary>
        /// Replaces the whole configuration from XML. Invalid XML raises RCFatalException after the
        /// connection state has already become Unknown. The host is notified with the XML it passed
        /// in, after the lock is released.
        /// </summary>
        public void SetConfigSettings(string xmlConfigSettings)
        {
            DecadeLogger.Info("ControlIF.SetConfigSettings");
            RaiseSetDeviceConnectionState(EDeviceConnectionStates.Unknown, "SetConfigSettings()");
            lock (DataObjectLock)
            {
                if (!SerializableHelper.SetXml(out configDataObject, xmlConfigSettings))
                {
                    throw new RCFatalException("configuration settings are invalid. could not set the configuration settings");
                }

                configDataObject.ResourceId = "config";
                resourceProviders["config"].Register(configDataObject);
            }
            RaiseDeviceNotification(EDeviceNotification.ConfigurationChanged, xmlConfigSettings);
        }

        /// <summary>
        /// Read by the next ConnectDElite to choose between a COM port and an address with port. A
        /// later SetConfigSettings replaces the whole configuration object, this connection info
        /// included.
        /// </summary>
        public void SetConnectionInfo(IRCConnectionInfo connectionInfo)
        {
            DecadeLogger.Info("ControlIF.SetConnectionInfo");
            configDataObject.ConnectionInfo = new DEliteConnectionInfo(connectionInfo);
        }

        public void SetInstrumentInfo(string tempPath, string instId)
        {
        }

        /// <summary>
        /// The sender is only a caller label for the log. Injection polling is stopped first, so a
        /// second injection signal cannot start the run again. InitializeDeviceForRun must have
        /// allocated timeTableProcessor, or the loop fails on the null array.
        /// </summary>
        private void StartRun(object sender)
        {
            DecadeLogger.Info("ControlIF." + MethodBase.GetCurrentMethod().Name + "(" + (string)sender + ")");
            StopInjectionCheckTimer();

            lock (DataObjectLock)
            {
                for (int i = 0; i < configDataObject.NumberOfCells; i++)
                {
                    if (this.methodDataObject.CellObjects[i].TimeTable.Length != 0)
                    {
                        this.timeTableProcessor[i] = new Processor();

                        // Callback adapters exist for the first four cells. Each binds its cell
                        // number, because the processor callback carries no cell argument.
                        switch(i)
                        {
                            case 0:
                                this.timeTableProcessor[i].Start(this.methodDataObject.CellObjects[i].TimeTable, new Processor.ActionProcessor(OnTimeTableActionCell1));
                                break;

                            case 1:
                                this.timeTableProcessor[i].Start(this.methodDataObject.CellObjects[i].TimeTable, new Processor.ActionProcessor(OnTimeTableActionCell2));
                                break;

                            case 2:
                                this.timeTableProcessor[i].Start(this.methodDataObject.CellObjects[i].TimeTable, new Processor.ActionProcessor(OnTimeTableActionCell3));
                                break;

                            case 3:
                                this.timeTableProcessor[i].Start(this.methodDataObject.CellObjects[i].TimeTable, new Processor.ActionProcessor(OnTimeTableActionCell4));
                                break;
                        }
                    }
                    else
                    {
                        this.timeTableProcessor[i] = null;
                    }
                }

                // Polls every processor every 100 ms from the thread pool. Actions therefore fire
                // up to about 100 ms after their scheduled time. The previous run's timer is
                // stopped first, so no two timers process the same timetable.
                this.timeTableProcessorTimer?.Dispose();
                this.timeTableProcessorTimer = new System.Threading.Timer(this.ProcessTimeTable, autoEvent, 0, 100);
            }

            // Channels are cleared before runStarted becomes true. Data that arrives during the
            // reset is still not recorded as run data.
            InitializeChannels();

            RaiseLogError(LogCodeInfo, Resources.Info_RunStarted, "Run started");
            runStarted = true;
            RequestRunStateChange(EDeviceRunStates.Run, "StartRun()");
        }

        /// <summary>
        /// Host entry point. A run that has already started, for example through CheckForInjection,
        /// is not started twice.
        /// </summary>
        public void StartRun()
        {
            DecadeLogger.Info("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");
            if (!runStarted)
            {
                StartRun("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");
            }
        }

        /// <summary>
        /// Event handler called by DElite with one status frame. It updates temperature, valve,
        /// cell mode, range, on/off state and uncompensated current in the status object, feeds the
        /// monitor channels and, during a run, the auxiliary channels. It then recomputes readiness
        /// from cell warnings and oven stabilisation. Field positions come from
        /// Commands.Helper.GetStatusIndex(field, cell), where cell 0 marks device-wide fields.
        /// </summary>
        public void OnStatusReceived(object sender, Args args)
        {
            // Starts from the current ready state, so the state changes only when the checks below
            // decide so.
            EDeviceReadyStates newReadyState = this.BasicState.ReadyState;
            try
            {
                if (args != null && args.Exc != null)
                {
                    // An error reported by the device object is rethrown into the catch blocks
                    // below, which decide how severe it is.
                    throw args.Exc;
                }

                // An empty first field skips all processing, but the error-state clearing after
                // this block still runs.
                if (args != null && args.Data != null && !string.IsNullOrEmpty(args.Data[0]))
                {
                    string[] results = args.Data;

                    int index = Commands.Helper.GetStatusIndex(Commands.ACTUAL_OVEN_TEMP_2, 0);
                    // Parsed with the current thread's decimal separator. This handler runs on a
                    // DElite thread whose culture this class may not have set.
                    double ovenTemperature = Commands.Helper.TempToDouble(results[index], Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator);
                    string readinessReason = string.Empty;
                    lock (DataObjectLock)
                    {
                        if (runStarted)
                        {
                            DecadeLogger.Trace(string.Format("ControlIF.OnStatusReceived - AUX DATA added (T): {0}", ovenTemperature));
                            auxTraceChannels[AuxTraceChannel1].Add(ovenTemperature);
                        }
                        // Monitor channels always receive data, even outside a run; index
                        // NumberOfCells is the temperature slot.
                        monitorTraceChannels[statusDataObject.NumberOfCells].Add(ovenTemperature);

                        this.statusDataObject.ovenTemperature = ovenTemperature;

                        index = Commands.Helper.GetStatusIndex(Commands.ELECTRIC_VALVE, 0);
                        // Only the exact text "+0" counts as the valve in its loading position.
                        this.statusDataObject.valveIsLoading = (results[index] == "+0");

                        for (int c = 0; c < configDataObject.NumberOfCells; c++)
                        {
                            index = Commands.Helper.GetStatusIndex(Commands.MAIN_MESUREMENT_MODE, c + 1);
                            // Unknown mode codes fall back to "DC", so the range lookup below
                            // always has a field to read.
                            if (Commands.Modes.TryGetValue(results[index], out string mode))
                            {
                                statusDataObject.cellMode[c] = mode;
                            }
                            else
                            {
                                statusDataObject.cellMode[c] = "DC";
                            }

                            switch (statusDataObject.cellMode[c])
                            {
                                case "DC":
                                    index = Commands.Helper.GetStatusIndex(Commands.DC_CURRENT_RANGE, c + 1);
                                    break;
                                case "Pulse":
                                    index = Commands.Helper.GetStatusIndex(Commands.PULSE_CURR_RANGE, c + 1);
                                    break;
                                case "Scan":
                                    index = Commands.Helper.GetStatusIndex(Commands.SCAN_CURR_RANGE, c + 1);
                                    break;
                                default:
                                    index = Commands.Helper.GetStatusIndex(Commands.DC_CURRENT_RANGE, c + 1);
                                    break;
                            }

                            string rangeField = results[index];
                            // Drops the first character of the range field, so "xABC" becomes
                            // "ABC".
                            statusDataObject.rangeCellCurrent[c] = rangeField.Substring(1, rangeField.Length - 1);

                            index = Commands.Helper.GetStatusIndex(Commands.CELL_ONOFF, 0);
                            // Every cell reads the same device-wide on/off field. A trimmed value
                            // of "0" is stored as the cell being on.
                            statusDataObject.cellsOn[c] = (results[index].Trim() == "0");

                            index = Commands.Helper.GetStatusIndex(Commands.CELL_CURRENT_LCD, c + 1);
                            // The last argument is true when the firmware revision, with its dots
                            // removed, is lower than that of SpecialValues_Update_FW. It tells
                            // SetUncompensatedCurrent which encoding to expect.
                            statusDataObject.SetUncompensatedCurrent(c, results[index], (Convert.ToInt32(dElite.FirmwareRevision.Replace(".", "")) < Convert.ToInt32(FW.SpecialValues_Update_FW.Replace(".", ""))));
                            if (statusDataObject.cellStatus[c] != Resources.IC_Status_OK)
                            {
                                if(statusDataObject.cellStatus[c] == Resources.IC_Status_Overload)
                                {
                                    overloadHasBeenWarned[c] = true;
                                }
                                string driverWarning = string.Empty;
                                // IC cannot be red during CellOff
                                if(statusDataObject.cellStatus[c] != Resources.IC_Status_CellOff
                                    || (statusDataObject.cellStatus[c] == Resources.IC_Status_CellOff && methodDataObject.CellObjects[c].CellOn))
                                {
                                    driverWarning = string.Format(Resources.Info_DecadeStatus, c + 1, statusDataObject.cellStatus[c]);
                                    readinessReason += (string.IsNullOrEmpty(readinessReason) ? string.Empty : "\n") + driverWarning;
                                }
                                // A warning is logged only in the frame where the cell status
                                // changed, so a status that persists is not logged again with
                                // every frame.
                                if (statusDataObject.statusChanged[c] && !string.IsNullOrEmpty(driverWarning))
                                {
                                    string warningMessageEn = "Status cell " + (c + 1).ToString() + ": " + statusDataObject.cellStatus[c];
                                    if (!runStarted || (basicState.RunState != EDeviceRunStates.Run))
                                    {
                                        RaiseLogError(LogCodeWarning, driverWarning, warningMessageEn);
                                    }
                                    else if (statusDataObject.cellStatus[c] == Resources.IC_Status_CalcIC)
                                    {
                                        RaiseLogError(LogCodeWarning, driverWarning, warningMessageEn);
                                    }
                                    else
                                    {
                                        RaiseLogError(LogCodeWarning, driverWarning, warningMessageEn);
                                    }
                                }
                            }
                            else
                            {
                                overloadHasBeenWarned[c] = false;
                            }

                            int tracenum = c + 1;
                            if (!string.IsNullOrEmpty(statusDataObject.cellCurrentUncompUnit[c]))
                            {
                                double currUncompValueInUnit = statusDataObject.cellCurrentUncomp[c];
                                string origCurrUncompUnit;
                                // For overload statuses, the unit is taken from the last two
                                // characters of the range text instead of the reported unit.
                                // Values are then converted to nA. With 4 cells, cell index 0 goes
                                // to auxiliary channel 1 and monitor channel 5.
                                if (statusDataObject.cellStatus[c] == Resources.IC_Status_PAD_Overload || statusDataObject.cellStatus[c] == Resources.IC_Status_Overload)
                                {
                                    origCurrUncompUnit = statusDataObject.rangeCellCurrent[c].Substring(statusDataObject.rangeCellCurrent[c].Length - 2, 2);
                                }
                                else
                                {
                                    origCurrUncompUnit = statusDataObject.cellCurrentUncompUnit[c];
                                }
                                double currUncompValueInNanoAmp = UnitsConverter.Convert(currUncompValueInUnit, origCurrUncompUnit, "nA");
                                if (runStarted)
                                {
                                    auxTraceChannels[tracenum].Add(currUncompValueInNanoAmp);
                                    DecadeLogger.Trace(string.Format("ControlIF.OnStatusReceived - AUX DATA added (IC): {0}", statusDataObject.cellCurrentUncomp[c]));
                                }
                                monitorTraceChannels[tracenum + statusDataObject.NumberOfCells].Add(currUncompValueInNanoAmp);
                            }
                        }

                        // Basic device ready for run?
                        if (basicState.ConnectionState == EDeviceConnectionStates.FullControl && methodDataObject.OvenTemperature != 14 && methodDataObject.UseTemperatureControl && readinessReason == string.Empty)
                        {
                            double currentDifference = ovenTemperature - Convert.ToDouble(methodDataObject.OvenTemperature);

                            if (currentDifference < -methodDataObject.TemperatureDifference)
                            {
                                readinessReason = Resources.Info_OvenHeatingUp;
                                temperatureIsReady = temperatureControlStarted = false;
                            }
                            else if (currentDifference > methodDataObject.TemperatureDifference)
                            {
                                readinessReason = Resources.Info_OvenCoolingDown;
                                temperatureIsReady = temperatureControlStarted = false;
                            }
                            else
                            {
                                // The window has to run without interruption: any reading outside
                                // the tolerance clears both flags. With ControlDuration 300,
                                // readiness comes with the first in-tolerance frame after more
                                // than 300 s. The message shows elapsed and required minutes.
                                if (!temperatureIsReady)
                                {
                                    if (!temperatureControlStarted)
                                    {
                                        temperatureControlStarted = true;
                                        this.temperatureControlTime = DateTime.Now;
                                        readinessReason = string.Format(Resources.Info_StabilisationChecking, 0, methodDataObject.ControlDuration / 60);
                                    }
                                    else
                                    {
                                        double elapsedSecondsSinceTemperatureControlStart = (DateTime.Now - this.temperatureControlTime).TotalSeconds;
                                        if (elapsedSecondsSinceTemperatureControlStart > methodDataObject.ControlDuration)
                                        {
                                            temperatureControlStarted = false;
                                            temperatureIsReady = true;
                                        }
                                        else
                                        {
                                            readinessReason = string.Format(Resources.Info_StabilisationChecking, elapsedSecondsSinceTemperatureControlStart / 60, methodDataObject.ControlDuration / 60);
                                        }
                                    }
                                }
                            }
                        }

                        // The ready state is recomputed when the reason text changed, or when the
                        // state is not Standby while no reason remains. An empty reason gives
                        // Standby and any reason gives Offline. The same test decides whether the
                        // stored warning and not-ready texts are replaced.
                        if (readinessReason != statusDataObject.warningMessages
                            || (basicState.ReadyState != EDeviceReadyStates.Standby && string.IsNullOrEmpty(readinessReason)))
                        {
                            newReadyState = string.IsNullOrEmpty(readinessReason) ? EDeviceReadyStates.Standby : EDeviceReadyStates.Offline;
                        }

                        if (readinessReason != statusDataObject.warningMessages
                            || (basicState.ReadyState != EDeviceReadyStates.Standby && string.IsNullOrEmpty(readinessReason)))
                        {
                            statusDataObject.warningMessages = readinessReason;
                            statusDataObject.notReadyInfo = readinessReason;
                        }
                    }

                    // Raised outside the lock. RaiseSetDeviceReadyState can still turn Standby
                    // into Offline when the license is invalid.
                    if (newReadyState != basicState.ReadyState)
                    {
                        RaiseSetDeviceReadyState(newReadyState, "OnStatusReceived()");
                    }
                }

                // Outside a run, any good or empty status frame clears an earlier error state and
                // its info. During a run an error stays until the run ends.
                if (!runStarted && (this.basicState.ErrorState != EDeviceErrorStates.NoError))
                {
                    RaiseSetDeviceErrorState(EDeviceErrorStates.NoError, "basicState.ErrorState == eNoError");
                    this.basicStateInfos.Reset();
                }
            }
            catch (NullReferenceException nullRefEx)
            {
                DecadeLogger.Error(string.Format("Exception in OnStatusReceived:{0}", nullRefEx));
            }
            catch (ApplicationException ex)
            {
                RaiseLogError(LogCodeWarning, Resources.Error_StatusAcquisitionError + ex.Message, "Error during status acquisition: " + ex.Message, ex);
            }
            catch (Exception ex)
            {
                dElite.ResetStatusWatch();

                RaiseLogError(LogCodeWarning, Resources.Error_StatusAcquisitionError + ex.Message, "Error during status acquisition: " + ex.Message, ex);
                RaiseSetDeviceErrorState(EDeviceErrorStates.Error, "Error during status acquisition: " + ex.Message);
                basicStateInfos.Reset();
                basicStateInfos.AddErrorInfo(ex.Message);
            }
        }

        /// <summary>
        /// Event handler called by DElite with samples for one 1-based cell. Each entry has the
        /// current value before an underscore, and after it a 3-digit count followed by a further
        /// 3-digit field. Every sample goes to the cell's monitor channel, converted from nA to the
        /// configured unit, and during a run also unconverted to its chromatogram channel.
        /// </summary>
        public void OnDataReceived(object sender, Args args)
        {
            try
            {
                if (args.Exc != null)
                {
                    // throw the generated exception into the catch block below
                    throw args.Exc;
                }

                string[] data = args.Data;
                int cellIndex = args.Cell - 1;

                if (data != null)
                {
                    lock (DataObjectLock)
                    {
                        // Starts from the last stored value. While the cell status is CalcIC,
                        // which DownloadSettings sets, every sample repeats that value until a
                        // status frame replaces the status.
                        double cellCurrent = this.statusDataObject.cellCurrent[cellIndex];

                        foreach (string input in data)
                        {
                            string[] parts = input.Split('_');
                            
                            if (this.statusDataObject.cellStatus[cellIndex] != Resources.IC_Status_CalcIC)
                            {
                                cellCurrent = Convert.ToDouble(parts[0].Trim().Replace(".", Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                            }

                            int count = Convert.ToInt32(parts[1].Trim().Substring(0, 3));
                            int c_3x3 = Convert.ToInt32(parts[1].Trim().Substring(3, 3));

                            if (runStarted && (basicState.RunState == EDeviceRunStates.Run || basicState.RunState == EDeviceRunStates.Prepare))
                            {
                                if (dataReadyForRun && count == 1)
                                {
                                    DecadeLogger.Debug("ControlIF.OnDataReceived - DECADE is ready for run (count 1 received).");
                                }
                            }

                            if (runStarted)
                            {
                                chromTraceChannels[cellIndex].Add(cellCurrent);
                                // Counts only run samples; GetElapsedRuntimeSecs turns the count
                                // into seconds.
                                elapsedSamples[cellIndex]++;
                                DecadeLogger.Trace(string.Format("ControlIF.OnDataReceived - CHROM DATA added: {0} [elapsed samples: {1}] [counts: {2}]", cellCurrent, elapsedSamples[cellIndex], chromTraceChannels[cellIndex].Counts));
                            }
                            monitorTraceChannels[cellIndex].Add(UnitsConverter.Convert(cellCurrent, "nA", configDataObject.ICUnits[cellIndex]));
                        }

                        // Stored after the loop, so the status object keeps the last value of the
                        // batch.
                        this.statusDataObject.cellCurrent[cellIndex] = cellCurrent;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any parse or channel error marks the device as errored. Later samples are still
                // handled, because the handler stays attached.
                dElite.ResetStatusWatch();
                
                RaiseLogError(LogCodeWarning, Resources.Error_DataAcquisitonError + ex.Message, "Error during data acquisition: " + ex.Message, ex);
                RaiseSetDeviceErrorState(EDeviceErrorStates.Error, "Error during data acquisition: " + ex.Message);
                basicStateInfos.Reset();
                basicStateInfos.AddErrorInfo(ex.Message);
            }
        }

        private void OnTimeTableActionCell1(int index, string actionID, string actionValue)
        {
            OnTimeTableAction(index, actionID, actionValue, 1);
        }

        private void OnTimeTableActionCell2(int index, string actionID, string actionValue)
        {
            OnTimeTableAction(index, actionID, actionValue, 2);
        }

        private void OnTimeTableActionCell3(int index, string actionID, string actionValue)
        {
            OnTimeTableAction(index, actionID, actionValue, 3);
        }

        private void OnTimeTableActionCell4(int index, string actionID, string actionValue)
        {
            OnTimeTableAction(index, actionID, actionValue, 4);
        }

        /// <summary>
        /// Runs on a thread-pool thread of the timetable timer. The elapsed time of the cell is
        /// taken first for the log line. Failures, including an unknown action, are logged as
        /// warnings and not rethrown, so one bad entry does not stop the remaining ones.
        /// </summary>
        private void OnTimeTableAction(int index, string actionID, string actionValue, int cellId)
        {
            int outputMask = -1;

            double currentTime = GetElapsedRuntimeSecs(cellId);
            
            try
            {
                bool result = false;
                string mode = methodDataObject.CellObjects[cellId - 1].Mode;

                switch (actionID)
                {
                    case "SensorAutozero":
                        result = dElite.DoAutozero(cellId);
                        break;

                    case "SensorECell":
                        result = dElite.DoECell(cellId, Convert.ToDouble(actionValue), mode);
                        break;

                    case "SensorRange":
                        result = dElite.DoRange(cellId, actionValue, mode);
                        break;

                    case "SensorFilter":
                        // Filter values lose their "Hz" suffix, and a decimal comma becomes a
                        // point, before they are sent.
                        result = dElite.DoFilter(cellId, actionValue.Replace("Hz", "").Trim().Replace(",", "."), mode);
                        break;

                    case "SensorOffset":
                        result = dElite.DoOffset(cellId, actionValue.Replace("%", "").Trim(), mode);
                        break;

                    case "ValvePosition":
                        result = dElite.DoValve(Convert.ToInt32(DecadeActions.DecadeTimetableInterpreter(actionID, actionValue, true)));
                        break;

                    case "SensorOutputAux1":
                        outputMask = 1;
                        break;

                    case "SensorOutputAux2":
                        outputMask = 2;
                        break;

                    case "SensorOutputAux3":
                        outputMask = 16;
                        break;

                    case "SensorOutputAux4":
                        outputMask = 64;
                        break;

                    case "SensorOutputRelay1":
                        outputMask = 4;
                        break;

                    case "SensorOutputRelay2":
                        outputMask = 8;
                        break;

                    default:
                        throw new RCFatalException("Not supported action");
                }

                // Output actions change a single bit in the shared mask and then send the whole
                // mask, so the other outputs keep their state. Starting from mask 0, switching
                // Aux1 on sends 1, logged as "00000001".
                if (outputMask != -1)
                {
                    this.sensorBoardOutput.SetBit(outputMask, (bool)DecadeActions.DecadeTimetableInterpreter(actionID, actionValue, true));
                    result = dElite.DoSensorBoardOutput(cellId, this.sensorBoardOutput.bitMask);
                    DecadeLogger.Debug(string.Format("Time table action >> Binary mask sent: {0}", Convert.ToString(this.sensorBoardOutput.bitMask, 2).PadLeft(8, '0')));
                }
                // Only commands the device accepted are logged as executed.
                if (result)
                {
                    RaiseLogError(LogCodeInfo, string.Format(Resources.Info_TimeTableAction, index + 1, actionID, cellId, actionValue, currentTime), string.Format("Time table action #{0}: ID={1}, cell={2} value={3} executed at {4:F2}", index + 1, actionID, cellId, actionValue, currentTime));
                }
            }
            catch (Exception e)
            {
                RaiseLogError(LogCodeWarning, string.Format(Resources.Err_TimeTableAction, index + 1, actionID, cellId, actionValue, e.Message), string.Format("Error during time table action #{0}: ID={1}, cell={2} value={3}: {4}", index + 1, actionID, cellId, actionValue, e.Message));
            }
        }

        /// <summary>
        /// Shuts down in a set order: it stops the run-state thread, aborts a running run, stops
        /// monitoring, stops reconnecting, closes the link, and only then publishes the Offline
        /// states. The run state is raised directly instead of through RequestRunStateChange,
        /// because the thread that would publish a request is stopping. A second call does nothing
        /// until InitializeDevice runs again.
        /// </summary>
        public void TerminateDevice()
        {
            if (!isDeviceTerminated)
            {
                DecadeLogger.Debug("ControlIF.TerminateDevice - Terminating device...");
                lock (ThreadStateUpdateLock)
                {
                    stopProcessRunStateThread = true;
                }

                if (runStarted)
                {
                    AbortRun("Device is Terminated");
                }

                // dElite is null after a communication error until the reconnect thread builds a
                // new one.
                if (dElite != null && dElite.isMonitoring)
                {
                    dElite.StopMonitoring();
                }

                lock (reconnectLocker)
                {
                    wantsToConnect = false;

                    if (dElite != null && dElite.IsConnected)
                    {
                        try
                        {
                            dElite.DataReceivedEvent -= OnDataReceived;
                            dElite.StatusReceivedEvent -= OnStatusReceived;

                            dElite.DoClose();
                            dElite.Dispose();
                        }
                        catch
                        {
                            // No need to log anything, this is a cleanup.
                        }
                    }

                    // PulseAll wakes the reconnect thread from its timed wait so it can see that
                    // wantsToConnect is false. Wait then releases the lock until that thread
                    // pulses back from its finally block as it ends.
                    Monitor.PulseAll(reconnectLocker);
                    Monitor.Wait(reconnectLocker);
                }
                
                runStateThreadData.StopThread();
                
                RaiseSetDeviceReadyState(EDeviceReadyStates.Offline, "Device is Terminated");
                RaiseSetDeviceRunState(EDeviceRunStates.Standby, "Device is Terminated");
                RaiseSetDeviceErrorState(EDeviceErrorStates.NoError, "Device is Terminated");
                RaiseSetDeviceConnectionState(EDeviceConnectionStates.Offline, "TerminateDevice()");
                RaiseLogError(LogCodeInfo, Resources.Info_DeviceTerminated, "Terminated");

                statusDataObject.warningMessages = string.Empty;

                isDeviceTerminated = true;
            }
        }

        /// <summary>
        /// Runs until wantsToConnect is cleared. Each attempt connects under ConnectingObjectLock
        /// and then pulses _initSync for InitializeDevice. While the link is up, it checks
        /// IsConnected every second or whenever it is pulsed. After a failed attempt or a lost
        /// link, it waits 5 s before the next attempt.
        /// </summary>
        private void ReconnectThread()
        {
            bool isConnectedThreadSafe = false;
            try
            {
                DecadeLogger.Debug("ControlIF.ReconnectThread - Thread started");
                while (this.wantsToConnect)
                {
                    DecadeLogger.Debug("ControlIF.ReconnectThread - Trying to connect the Decade...");
                    isConnectedThreadSafe = false;

                    lock (ConnectingObjectLock)
                    {
                        if (dElite != null)
                        {
                            // IsRemote is false while an attempt is in progress and true only
                            // after a successful one. GetDeviceStatus derives FullControl from it.
                            dElite.IsRemote = false;
                        }
                        isConnectedThreadSafe = ConnectDElite();
                        if (dElite != null)
                        {
                            dElite.IsRemote = isConnectedThreadSafe;
                        }

                        // Signal InitializeDevice that the connection attempt has finished.
                        lock (this._initSync)
                        {
                            Monitor.PulseAll(this._initSync);
                        }
                    }

                    while (isConnectedThreadSafe)
                    {
                        lock (reconnectLocker)
                        {
                            Monitor.Wait(reconnectLocker, LockTimeoutInSeconds * 1000); // milliseconds
                            // A null dElite, left by DownloadSettings or UploadSettings after a
                            // communication error, counts as a lost link and leads to a new
                            // connect attempt.
                            if (dElite == null || !dElite.IsConnected)
                            {
                                isConnectedThreadSafe = false;
                            }
                        }
                    }

                    if (this.wantsToConnect)
                    {
                        lock (reconnectLocker)
                        {
                            Monitor.Wait(reconnectLocker, 5 * LockTimeoutInSeconds * 1000); // milliseconds
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DecadeLogger.Debug(e, string.Format("ControlIF.ReconnectThread - Unexpected error [{0}]", e.GetType().Name));
            }
            finally
            {
                // Pulses on every exit path, including an exception, so TerminateDevice's Wait
                // returns.
                lock (reconnectLocker)
                {
                    Monitor.PulseAll(reconnectLocker);
                }

                DecadeLogger.Debug("ControlIF.ReconnectThread - Terminated");
            }
        }

        /// <summary>
        /// Builds the host's status XML. It takes snapshots first, then, under
        /// ConnectingObjectLock, settles the connection state and fills the states, run times and
        /// live readings. It serializes the result and copies it back into the shared status
        /// object. Any failure becomes RCFatalException. When dElite is null, only the request
        /// count changes before serializing.
        /// </summary>
        public void GetDeviceStatus(out string xmlStatus)
        {
            try
            {
                // This getter returns the shared instance, so the fields written below change the
                // stored status directly.
                StatusDataObject statusDataObject = this.StatusDataObject;
                BasicState basicState = this.BasicState;
                DateTime postRunStartTime;
                double dblDeviceRunTimeSeconds = this.DeviceRunTimeInSeconds;
                double runtimeSecs = GetRuntimeSecs();
                double elapsedRuntimeSecs = GetElapsedRuntimeSecs();

                lock (DataObjectLock)
                {
                    postRunStartTime = this.postRunStartTime;
                }

                if (dElite != null)
                {
                    lock (ConnectingObjectLock)
                    {
                        // An existing connection is confirmed from IsRemote once a status has
                        // arrived. If the state is Offline while the link is still up, the device
                        // is terminated and initialized again, which restarts its threads.
                        if (basicState.ConnectionState != EDeviceConnectionStates.Offline)
                        {
                            if (dElite.StatusReady)
                            {
                                EDeviceConnectionStates retriedConnectionState = (this.dElite == null) ? EDeviceConnectionStates.Offline : (this.dElite.IsRemote ? EDeviceConnectionStates.FullControl : EDeviceConnectionStates.Offline);
                                RaiseSetDeviceConnectionState(retriedConnectionState, "dElite (!)= null");
                            }
                        }
                        else if (dElite.IsConnected)
                        {
                            // The restart is queued to the thread pool so this call does not block
                            // in InitializeDevice's wait for the first connect attempt.
                            TerminateDevice();
                            ThreadPool.QueueUserWorkItem(state => InitializeDevice());
                        }
                        else
                        {
                            // Clears the flag so that the next status report sets it again before
                            // the connection is judged.
                            dElite.StatusReady = false;
                        }

                        statusDataObject.connectionState = basicState.ConnectionState;
                        statusDataObject.deviceErrorState = basicState.ErrorState;
                        statusDataObject.deviceRunState = basicState.RunState;
                        statusDataObject.deviceReadyState = basicState.ReadyState;

                        if (basicStateInfos.OfflineInfo.Length != 0)
                        {
                            statusDataObject.offlineInfo = basicStateInfos.OfflineInfo[0];
                        }

                        if (basicStateInfos.NotReadyInfo.Length != 0)
                        {
                            statusDataObject.notReadyInfo = basicStateInfos.NotReadyInfo[0];
                        }

                        if (basicStateInfos.ErrorInfo.Length != 0)
                        {
                            statusDataObject.errorInfo = basicStateInfos.ErrorInfo[0];
                        }

                        if (basicState.RunState == EDeviceRunStates.PostRun)
                        {
                            double totalRunMinutes = 0;
                            double elapsedPostRunMinutes = (DateTime.UtcNow - postRunStartTime).TotalMinutes;

                            double postTimeRunMinutes = totalRunMinutes - elapsedPostRunMinutes;
                            statusDataObject.usePostTime = methodDataObject.UsePostTime;
                            statusDataObject.runTime = totalRunMinutes;
                            statusDataObject.elapsedRuntime = postTimeRunMinutes;
                        }
                        else
                        {
                            // A run time of 0 or at least RUNTIME_MAX is shown as endless.
                            statusDataObject.displayInfinityRunTime = dblDeviceRunTimeSeconds == 0 || dblDeviceRunTimeSeconds >= MethodDataObject.RUNTIME_MAX;

                            // Converts seconds to minutes: a run time of 900 s is reported as
                            // 15.0.
                            statusDataObject.runTime = runtimeSecs / 60.0;
                            statusDataObject.elapsedRuntime = elapsedRuntimeSecs / 60.0;
                        }

                        statusDataObject.deviceReadyState = basicState.ReadyState;
                        statusDataObject.isControlAllowed = IsDirectControlAllowed(basicState.ConnectionState, basicState.RunState);
                        statusDataObject.isAutozeroAllowed = IsAutozeroAllowed(basicState.ConnectionState, basicState.RunState);
                        statusDataObject.NumberOfCells = this.configDataObject.NumberOfCells;

                        // Live readings are copied only with an established link and full control.
                        // Otherwise the earlier values stay in the object.
                        if (dElite.IsRemote && basicState.ConnectionState == EDeviceConnectionStates.FullControl)
                        {
                            statusDataObject.ovenTemperature = this.statusDataObject.ovenTemperature;
                            statusDataObject.cellCurrentUncomp = this.statusDataObject.cellCurrentUncomp;
                            statusDataObject.cellCurrentUncompUnit = this.statusDataObject.cellCurrentUncompUnit;
                            statusDataObject.cellCurrent = this.statusDataObject.cellCurrent;
                            statusDataObject.warningMessages = this.statusDataObject.warningMessages;
                            statusDataObject.valveIsLoading = this.statusDataObject.valveIsLoading;
                            statusDataObject.hasValcoValve = this.configDataObject.ElValcoValve;
                            statusDataObject.potential = this.statusDataObject.potential;
                            statusDataObject.hasOverload = overloadHasBeenWarned;

                            statusDataObject.programmedOvenTemperature = this.methodDataObject.OvenTemperature;

                            if (this.configDataObject.ShowOutpus)
                            {
                                statusDataObject.outputs = Convert.ToString(this.sensorBoardOutput.bitMask, 2).PadLeft(8, '0');
                            }
                            else
                            {
                                statusDataObject.outputs = "";
                            }

                            statusDataObject.isPulseType2 = new bool[configDataObject.NumberOfCells];
                            statusDataObject.potential = new double[configDataObject.NumberOfCells];
                            for (int cellIndex = 0; cellIndex < configDataObject.NumberOfCells; cellIndex++)
                            {
                                statusDataObject.isPulseType2[cellIndex] = this.methodDataObject.CellObjects[cellIndex].IsPulseType2;
                                if (statusDataObject.cellMode[cellIndex] == "DC")
                                {
                                    statusDataObject.potential[cellIndex] = this.methodDataObject.CellObjects[cellIndex].CellPotential;
                                }
                                else
                                {
                                    if (!statusDataObject.isPulseType2[cellIndex])
                                    {
                                        statusDataObject.potential[cellIndex] = this.methodDataObject.CellObjects[cellIndex].PulsePotentials[0];
                                    }
                                    else
                                    {
                                        // For pulse type 2, the potential reported is the element
                                        // at index SampleTimeBegin divided by 1000, so a stored
                                        // 500 is reported as 0.5.
                                        statusDataObject.potential[cellIndex] = (double)this.methodDataObject.CellObjects[cellIndex].PulsePotentials2[this.methodDataObject.CellObjects[cellIndex].SampleTimeBegin]/1000;
                                    }
                                }
                            }
                        }
                    }
                }

                statusDataObject.statusRequestCount = statusRequestCount++;

                SerializableHelper.GetXml(statusDataObject, out xmlStatus);

                lock (DataObjectLock)
                {
                    this.statusDataObject.CopyFrom(statusDataObject);
                }
            }
            catch (Exception ex)
            {
                throw new RCFatalException(string.Format("ControlIF.GetDeviceStatus failed. Exception ({0}) {1}", ex.GetType(), ex), ex);
            }
        }

        /// <summary>
        /// Called by the host when acquisition ends. It clears both ready flags and either enters
        /// the post run or goes back to Standby.
        /// </summary>
        public void AcquisitionIsComplete()
        {
            DecadeLogger.Trace("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");
            this.dataReadyForRun = this.deviceReadyForRun = false;
            RaiseLogError(LogCodeInfo, Resources.Info_AcquisitionIsComplete, "Acquisition complete");
            StartPostRun();
        }

        /// <summary>
        /// Timer callback every 200 ms while waiting for an injection. When the device reports one,
        /// StartRun stops the timer and starts the run. Errors, including a missing dElite, are
        /// only logged, and the next tick tries again.
        /// </summary>
        private void CheckForInjection(object state)
        {
            DecadeLogger.Info("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");
            try
            {
                if (dElite.IsInjected())
                {
                    StartRun("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");
                }
            }
            catch (Exception e)
            {
                DecadeLogger.Info(string.Format("{0}", e));
            }
        }

        /// <summary>
        /// Stores the method from XML, then writes it into the device's settings cell by cell and
        /// updates the channel data rates. The method is registered before the device is checked,
        /// so a download while offline still replaces the stored method and then throws. A
        /// DEliteException drops the device object so that the reconnect thread builds a new one.
        /// Every failure ends in RCFatalException after the error state has been set.
        /// </summary>
        public void DownloadSettings(string method, IRCDownloadInfo downloadInfo)
        {
            DecadeLogger.Info((downloadInfo != null) ? string.Format("ControlIF.DownloadSettings(downloadInfo.DownloadOnly={0}, downloadInfo.InjectionLocation={1})", downloadInfo.DownloadOnly, downloadInfo.InjectionLocation) : "ControlIF.DownloadSettings(downloadInfo=null)");
            DecadeLogger.Debug("ControlIF.DownloadSettings: method=" + method);

            bool memoryHasChanged = false;

            // enforce culture so that no localized strings are sent to dll
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            culture.NumberFormat = CultureInfo.InvariantCulture.NumberFormat;

            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;

            // Readiness goes Offline for the whole download. The next status frame recomputes it.
            RaiseSetDeviceReadyState(EDeviceReadyStates.Offline, "DownloadSettings()");

            MethodDataObject tempMethodDataObject;

            lock (DataObjectLock)
            {
                if (!SerializableHelper.SetXml(out this.methodDataObject, method))
                {
                    throw new RCFatalException("method xml is invalid. could not create the method");
                }
                this.methodDataObject.ResourceId = "method";
                resourceProviders["method"].Register(this.methodDataObject);

                // A copy taken under the lock, so the device writes below can run without holding
                // DataObjectLock.
                tempMethodDataObject = new MethodDataObject(this.methodDataObject);
            }

            if (dElite == null)
            {
                throw new RCFatalException("Device is offline, failed to download method");
            }

            try
            {
                bool[] pulse2Cells = new bool[configDataObject.NumberOfCells];
                for (int cellIndex = 0; cellIndex < configDataObject.NumberOfCells; cellIndex++)
                {
                    pulse2Cells[cellIndex] = ((tempMethodDataObject.CellObjects[cellIndex].Mode == "Pulse") && tempMethodDataObject.CellObjects[cellIndex].IsPulseType2);
                }

                // Reads the current device settings first, passing which cells use pulse type 2,
                // so that the assignments below change only the listed values.
                dElite.UploadDeviceSettings(pulse2Cells);

                if (this.configDataObject.ShowValve)
                {
                    dElite.deviceSettings.Actual_ValvePosition = tempMethodDataObject.ValvePosition;
                }

                if (this.configDataObject.ShowOutpus)
                {
                    this.sensorBoardOutput.SetBit(1, tempMethodDataObject.Aux[0]);
                    this.sensorBoardOutput.SetBit(2, tempMethodDataObject.Aux[1]);
                    this.sensorBoardOutput.SetBit(16, tempMethodDataObject.Aux[2]);
                    this.sensorBoardOutput.SetBit(64, tempMethodDataObject.Aux[3]);

                    this.sensorBoardOutput.SetBit(4, tempMethodDataObject.Relays[0]);
                    this.sensorBoardOutput.SetBit(8, tempMethodDataObject.Relays[1]);

                    dElite.deviceSettings.cellSettings[0].Actual_OutputMask = this.sensorBoardOutput.bitMask;
                }

                // A new oven set point restarts temperature stabilisation from scratch.
                if (dElite.deviceSettings.Actual_ProgrammedTemperature != tempMethodDataObject.OvenTemperature)
                {
                    temperatureControlStarted = false;
                    temperatureIsReady = false;
                }
                dElite.deviceSettings.Actual_ProgrammedTemperature = tempMethodDataObject.OvenTemperature;

                for (int cellIndex = 0; cellIndex < configDataObject.NumberOfCells; cellIndex++)
                {
                    dElite.deviceSettings.cellSettings[cellIndex].Actual_Mode = tempMethodDataObject.CellObjects[cellIndex].Mode;

                    dElite.deviceSettings.cellSettings[cellIndex].Actual_Range = tempMethodDataObject.CellObjects[cellIndex].Range;
                    dElite.deviceSettings.cellSettings[cellIndex].Actual_Offset = tempMethodDataObject.CellObjects[cellIndex].Offset;
                    dElite.deviceSettings.cellSettings[cellIndex].Actual_Filter = tempMethodDataObject.CellObjects[cellIndex].Filter;

                    dElite.deviceSettings.cellSettings[cellIndex].Actual_Compensation = tempMethodDataObject.CellObjects[cellIndex].Compensation;

                    switch (tempMethodDataObject.CellObjects[cellIndex].Mode)
                    {
                        case "DC":
                            dElite.deviceSettings.cellSettings[cellIndex].Actual_DCDataRate = tempMethodDataObject.CellObjects[cellIndex].DataRate;
                            dElite.deviceSettings.cellSettings[cellIndex].Actual_DCPotential = tempMethodDataObject.CellObjects[cellIndex].CellPotential;
                            dElite.deviceSettings.cellSettings[cellIndex].Actual_Polarity = tempMethodDataObject.CellObjects[cellIndex].Polarity;
                            break;

                        case "Pulse":
                            dElite.deviceSettings.cellSettings[cellIndex].Actual_PulsePolarity = tempMethodDataObject.CellObjects[cellIndex].PulsePolarity;

                            if (!tempMethodDataObject.CellObjects[cellIndex].IsPulseType2)
                            {
                                dElite.deviceSettings.cellSettings[cellIndex].Actual_PulsePotential = tempMethodDataObject.CellObjects[cellIndex].PulsePotentials;
                                dElite.deviceSettings.cellSettings[cellIndex].Actual_PulseTime = tempMethodDataObject.CellObjects[cellIndex].PulseTimes;
                                dElite.deviceSettings.cellSettings[cellIndex].Actual_SampleTime = tempMethodDataObject.CellObjects[cellIndex].SampleTime;
                            }
                            else
                            {
                                dElite.deviceSettings.cellSettings[cellIndex].Actual_Pulse2Settings = new DElite.DeviceSettings.DeviceCellSettings.DevicePulse2Settings(tempMethodDataObject.CellObjects[cellIndex].PulsePotentials2, tempMethodDataObject.CellObjects[cellIndex].PulseTimes2, tempMethodDataObject.CellObjects[cellIndex].SampleTimeBegin, tempMethodDataObject.CellObjects[cellIndex].SampleTimeEnd);
                            }
                            dElite.deviceSettings.cellSettings[cellIndex].Actual_IsPulseType2 = tempMethodDataObject.CellObjects[cellIndex].IsPulseType2;
                            break;
                    }

                    dElite.deviceSettings.cellSettings[cellIndex].Actual_CellOn = tempMethodDataObject.CellObjects[cellIndex].CellOn;
                    // Auxiliary channel 1 + cellIndex carries that cell's current and follows the
                    // cell's on/off setting. Index 0 is the temperature channel.
                    auxTraceChannels[1 + cellIndex].Enabled = dElite.deviceSettings.cellSettings[cellIndex].Actual_CellOn;

                    if (tempMethodDataObject.CellObjects[cellIndex].AutozeroAtStart)
                    {
                        // Autozero is sent on every download that asks for it, but it is logged
                        // only when the device has been reported initialized for a run.
                        if (deviceReadyForRun)
                        {
                            RaiseLogError(LogCodeInfo, string.Format(Resources.Info_AutozeroAtStart, cellIndex + 1), "Autozero at start sent to cell " + (cellIndex + 1));
                        }
                        dElite.DoAutozero(cellIndex + 1);
                    }
                }

                int i = 0;
                foreach (Channel chromChannel in this.chromTraceChannels)
                {
                    chromChannel.UpdateDataRate(tempMethodDataObject.CellObjects[i].DataRate);
                    i++;
                }

                i = 0;
                foreach (Channel monitorChannel in this.monitorTraceChannels)
                {
                    // Monitor entries of chromatogram type take the data rates of consecutive
                    // cells. The others keep their rate.
                    if(monitorChannel.TraceType == TraceBase.TraceDataType.ChromTrace)
                    {
                        monitorChannel.UpdateDataRate(tempMethodDataObject.CellObjects[i].DataRate);
                        i++;
                    }
                }

                if (memoryHasChanged)
                {
                    this.configDataObject.ResourceId = "config";
                    resourceProviders["config"].Register(this.configDataObject);
                    ConfigProviderChanged();
                }

                // Every cell is marked CalcIC, so OnDataReceived holds the last current until
                // status frames bring fresh cell states.
                for (int cellIndex = 0; cellIndex < statusDataObject.NumberOfCells; cellIndex++)
                {
                    this.statusDataObject.cellStatus[cellIndex] = Resources.IC_Status_CalcIC;
                }

                RaiseLogError(LogCodeInfo, Resources.Info_DeviceDownload, "Settings downloaded");
            }
            catch (DEliteException ex)
            {
                // Without a device object, the reconnect thread treats the link as lost and builds
                // a new one.
                lock (reconnectLocker)
                {
                    DecadeLogger.Debug("Disposing DECADE object in DownloadSettings...");
                    dElite.StopMonitoring();
                    dElite.Dispose();
                    dElite = null;
                }

                RaiseLogError(LogCodeError, Resources.Error_DecadeCommunicationError, "Communication error: " + ex.Message, ex);
                RaiseSetDeviceErrorState(EDeviceErrorStates.Error, "Communication error: " + ex.Message);
                basicStateInfos.Reset();
                basicStateInfos.AddErrorInfo(ex.Message);
                throw new RCFatalException("Failed to download the DECADE method");
            }
            catch (Exception ex)
            {
                RaiseLogError(LogCodeError, Resources.Error_DecadeCommunicationError, "Communication error: " + ex.Message, ex);
                RaiseSetDeviceErrorState(EDeviceErrorStates.Error, "Communication error: " + ex.Message);
                basicStateInfos.Reset();
                basicStateInfos.AddErrorInfo(ex.Message);
                throw new RCFatalException("Failed to download the DECADE method");
            }
        }

        /// <summary>
        /// Timeout.Infinite for both due time and period parks the timer without disposing it, so
        /// it can be started again.
        /// </summary>
        private void StopInjectionCheckTimer()
        {
            DecadeLogger.Info("ControlIF." + System.Reflection.MethodBase.GetCurrentMethod().Name + "()");
            try
            {
                this.injectionCheckTimer.Change(System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);
            }
            catch(Exception ex)
            {
                DecadeLogger.Info(string.Format("{0}", ex));
            }
        }

        private void StartInjectionCheckTimer()
        {
            DecadeLogger.Info("ControlIF." + System.Reflection.MethodBase.GetCurrentMethod().Name + "()");
            try
            {
                // Fires immediately, then every 200 ms.
                this.injectionCheckTimer.Change(0, 200); // ms
            }
            catch (Exception ex)
            {
                DecadeLogger.Info(string.Format("{0}", ex));
            }
        }

        /// <summary>
        /// First step of a run. Under the lock it stops injection polling, clears the run flags,
        /// makes readiness Offline, allocates one timetable slot per cell, and zeroes the overload
        /// flags and sample counts. ConnectDElite must have run before, or those arrays are null.
        /// Prepare is requested last.
        /// </summary>
        public void InitializeDeviceForRun(IRCInitializeDeviceFlags flags)
        {
            DecadeLogger.Info(string.Format("ControlIF.InitializeDeviceForRun(BaselineCheck={0}, Preview={1}, Shutdown={2})", flags.BaselineCheck, flags.Preview, flags.Shutdown));

            lock (DataObjectLock)
            {
                StopInjectionCheckTimer();

                this.isMonitorBaseline = flags.Preview;
                runStarted = false;
                aborted = false;
                hasExternStart = false;
                hasExternStop = false;
                dataReadyForRun = false;
                
                RaiseSetDeviceReadyState(EDeviceReadyStates.Offline, "InitializeDeviceForRun");

                this.timeTableProcessor = new Processor[configDataObject.NumberOfCells];

                for (int i = 0; i < configDataObject.NumberOfCells; i++)
                {
                    overloadHasBeenWarned[i] = false;
                    elapsedSamples[i] = 0;
                }
            }

            isPostTimeComplete = false;

            RequestRunStateChange(EDeviceRunStates.Prepare, "InitializeDeviceForRun()");
        }

        /// <summary>
        /// Reports readiness only while no run is started, none is aborted and SystemIsReadyForRun
        /// has not yet succeeded. The result is also stored in deviceReadyForRun, which
        /// UpdateChannelRuntimes requires. Any exception gives false.
        /// </summary>
        public bool IsDeviceInitializedForRun()
        {
            bool result = false;
            try
            {
                BasicState basicState = this.BasicState;
                bool runStarted;
                bool aborted;

                lock (DataObjectLock)
                {
                    runStarted = this.runStarted;
                    aborted = this.aborted;
                }

                result = deviceReadyForRun = (!runStarted && !aborted && !dataReadyForRun);
                DecadeLogger.Info(string.Format("ControlIF.IsDeviceInitializedForRun()={0}", result));
            }
            catch
            {
                // ignored
            }

            return result;
        }

        /// <summary>
        /// Busy when readiness is not Standby, when a cell is off although the method wants it on,
        /// when a cell shows any status other than OK or CellOff, or when warnings are pending.
        /// Otherwise, with external control the result is ReadyWithExternalStart if an external
        /// start was seen and Ready if not; without external control it is always
        /// ReadyWithExternalStart.
        /// </summary>
        public EDeviceReadyForInjection IsDeviceReadyForInjection()
        {
            bool isReady = (basicState.ReadyState == EDeviceReadyStates.Standby);
            bool useExternControl;
            
            lock (DataObjectLock)
            {
                useExternControl = methodDataObject.UseExternControl;
            }

            int i = 0;
            foreach (string cellStatus in statusDataObject.cellStatus)
            {
                if ((cellStatus == Resources.IC_Status_CellOff && methodDataObject.CellObjects[i].CellOn)
                    || (cellStatus != Resources.IC_Status_CellOff && cellStatus != Resources.IC_Status_OK))
                {
                    DecadeLogger.Debug(string.Format("ControlIF.IsDeviceReadyForInjection: statusDataObject.cellStatus[{0}]={1}, methodDataObject.CellObjects[{2}].CellOn={3}", i, cellStatus, i, methodDataObject.CellObjects[i].CellOn));
                    isReady = false;
                }
                i++;
            }

            EDeviceReadyForInjection result;
            if (isReady && string.IsNullOrEmpty(statusDataObject.warningMessages))
            {
                if(useExternControl)
                {
                    DecadeLogger.Debug("ControlIF.IsDeviceReadyForInjection: MethodDataObject.UseExternControl=true");
                    DecadeLogger.Debug(string.Format("ControlIF.IsDeviceReadyForInjection: hasExternStart={0}", hasExternStart));
                    result = (hasExternStart ? EDeviceReadyForInjection.ReadyWithExternalStart : EDeviceReadyForInjection.Ready);
                }
                else
                {
                    result = EDeviceReadyForInjection.ReadyWithExternalStart;
                }
            }
            else
            {
                DecadeLogger.Debug("ControlIF.IsDeviceReadyForInjection: statusDataObject.warningMessages=" + statusDataObject.warningMessages);
                result = EDeviceReadyForInjection.Busy;
            }

            DecadeLogger.Info(string.Format("ControlIF.IsDeviceReadyForInjection()=={0}", result));
            return result;
        }

        /// <summary>
        /// Decides by run state: Standby and unknown states are complete, Prepare and Warmup only
        /// when aborted, PostRun once IsPostRunComplete says so. Run is complete when aborted, or,
        /// with post time, when the last post-run check found it complete; without post time it is
        /// never complete here. A complete result also requests Standby.
        /// </summary>
        public bool IsDeviceRunComplete()
        {
            bool result;
            BasicState basicState = this.BasicState;

            bool isAborted;
            bool isComplete;
            bool usePostTime;
            lock (DataObjectLock)
            {
                isAborted = aborted;
                isComplete = isPostTimeComplete;
                usePostTime = methodDataObject.UsePostTime;
            }

            switch (basicState.RunState)
            {
                case EDeviceRunStates.PostRun:
                    isComplete = IsPostRunComplete();
                    result = isComplete;
                    lock (DataObjectLock)
                    {
                        isPostTimeComplete = isComplete;
                    }
                    break;

                case EDeviceRunStates.Standby:
                    result = true;
                    break;

                case EDeviceRunStates.Prepare:
                case EDeviceRunStates.Warmup:
                    result = isAborted;
                    break;

                case EDeviceRunStates.Run:
                    result = isAborted;
                    if (!result)
                    {
                        if (usePostTime)
                        {
                            result = isComplete;
                        }
                    }
                    break;

                default:
                    result = true;
                    break;
            }

            if (result)
            {
                RequestRunStateChange(EDeviceRunStates.Standby, "IsDeviceRunComplete() == True");
            }

            DecadeLogger.Info(string.Format("ControlIF.IsDeviceRunComplete({0})", result));
            return result;
        }

        /// <summary>
        /// Same as StartRun(), but any exception is swallowed so the host's trigger call always
        /// returns.
        /// </summary>
        public void RunHasBeenTriggered()
        {
            DecadeLogger.Info("ControlIF." + System.Reflection.MethodBase.GetCurrentMethod().Name + "()");
            try
            {
                if (!this.runStarted)
                {
                    StartRun("ControlIF." + System.Reflection.MethodBase.GetCurrentMethod().Name + "()");
                }
            }
            catch { }
        }

        /// <summary>
        /// Thread-pool callback of the 100 ms timetable timer. The culture is set on every tick
        /// because each tick may run on a different pool thread. Empty slots, cells without a
        /// timetable, are skipped.
        /// </summary>
        private void ProcessTimeTable(object stateInfo)
        {
            // enforce culture so that no localized strings are sent to dll
            System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
            culture.NumberFormat = CultureInfo.InvariantCulture.NumberFormat;

            Thread.CurrentThread.CurrentUICulture = culture; 
            Thread.CurrentThread.CurrentCulture = culture; 

            if (this.timeTableProcessor != null)
            {
                foreach (Processor processor in this.timeTableProcessor)
                {
                    processor?.Process();
                }
            }
        }

        /// <summary>
        /// Resets monitoring, then checks every 50 ms for up to 10 s until acquisition has
        /// restarted and readiness is Standby. After 200 checks without success it returns, leaving
        /// dataReadyForRun false and injection polling off. On success it arms the injection timer.
        /// </summary>
        public void SystemIsReadyForRun()
        {
            DecadeLogger.Info("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");

            dElite.ResetMonitoring();

            int readinessTestDurationMs = 0;
            while ((!dElite.IsAcquisitionReset || this.basicState.ReadyState != EDeviceReadyStates.Standby) && readinessTestDurationMs < 10000)
            {
                Thread.Sleep(50);
                readinessTestDurationMs += 50;
                if (readinessTestDurationMs == 10000)
                {
                    DecadeLogger.Trace($"ControlIF.SystemIsReadyForRun - Acquisition timeout [{dElite.IsAcquisitionReset}]");
                    return;
                }
            }

            this.dataReadyForRun = true;

            this.StartInjectionCheckTimer();
        }

        /// <summary>
        /// traceNumber is 1-based: 1 is the oven temperature and 2 to n + 1 are the cell currents.
        /// Before a run or after an abort, empty arrays are returned, with end of data equal to the
        /// abort flag. Otherwise the channel returns its data and decides end of data from
        /// runtimeInSecs; an external stop also ends the data.
        /// </summary>
        public void GetAuxTraceData(int traceNumber, out double[] time, out double[] data, out IRCAuxTraceDataInfo traceDataInfo)
        {
            DecadeLogger.Info(string.Format("ControlIF.{0}(traceNumber={1})", MethodBase.GetCurrentMethod().Name, traceNumber));

            bool _runStarted;
            bool _aborted;

            lock (DataObjectLock)
            {
                _runStarted = this.runStarted;
                _aborted = this.aborted;
            }
            
            time = EmptyDoubleArray;
            data = EmptyDoubleArray;
            Channel auxTrace = null;
            traceDataInfo = null;

            try
            {
                traceDataInfo = new AuxTraceDataInfoHelper();
                traceDataInfo.EndOfData = _aborted;

                // The non-short-circuit | gives the same result as || for these two bools.
                if (!_runStarted | _aborted)
                {
                    return;
                }

                lock (DataObjectLock)
                {
                    auxTrace = auxTraceChannels[traceNumber - 1];
                    traceDataInfo.EndOfData = auxTrace.GetDataAsArrays(out time, out data, runtimeInSecs);
                    traceDataInfo.EndOfData |= this.hasExternStop;
                }
            }
            finally
            {
                // Logs every returned value and time point at trace level, which grows with the
                // amount of data returned per call.
                DecadeLogger.Trace(string.Format("ControlIF.GetAuxTraceData - {0} [{1}]) - EOD={2}:", auxTrace == null ? "Null trace" : auxTrace.TraceType.ToString(), data == null ? 0 : data.Count(), traceDataInfo != null && traceDataInfo.EndOfData) + "\n\tData: [" + string.Join(";", Array.ConvertAll(data, x => { return x.ToString(); })) + "]" + "\n\tTime: [" + string.Join(";", Array.ConvertAll(time, x => { return x.ToString(); })) + "]");
            }
        }

        public void SetCollectAuxTraceInfo(int traceNum, double auxRunTime)
        {
            DecadeLogger.Info(string.Format("ControlIF.{0}(traceNum={1}, auxRunTime={2})", MethodBase.GetCurrentMethod().Name, traceNum, auxRunTime));
        }

        /// <summary>
        /// Same contract as GetAuxTraceData, for the 1-based cell chromatogram channels.
        /// </summary>
        public void GetChromTraceData(int traceNumber, out double[] time, out double[] chromData, out IRCChromTraceDataInfo traceDataInfo)
        {
            DecadeLogger.Info(string.Format("ControlIF.{0}(traceNumber={1})", MethodBase.GetCurrentMethod().Name, traceNumber));
            
            bool _runStarted;
            bool _aborted;

            lock (DataObjectLock)
            {
                _runStarted = this.runStarted;
                _aborted = this.aborted;
            }

            Channel chromTrace = null;
            time = null;
            chromData = null;
            traceDataInfo = null;
            try
            {
                time = EmptyDoubleArray;
                chromData = EmptyDoubleArray;
                traceDataInfo = new ChromTraceDataInfoHelper();
                traceDataInfo.EndOfData = _aborted;

                if (!_runStarted | _aborted)
                {
                    return;
                }

                lock (DataObjectLock)
                {
                    chromTrace = chromTraceChannels[traceNumber - 1];
                    traceDataInfo.EndOfData = chromTrace.GetDataAsArrays(out time, out chromData, runtimeInSecs);
                    traceDataInfo.EndOfData |= this.hasExternStop;
                }
            }
            finally
            {
                DecadeLogger.Trace(string.Format("ControlIF.GetChromTraceData - {0} [{1}]) - EOD={2}:", chromTrace == null ? "Null trace" : chromTrace.TraceType.ToString(), chromData == null ? 0 : chromData.Count(), traceDataInfo != null && traceDataInfo.EndOfData) + "\n\tData: [" + string.Join(";", Array.ConvertAll(chromData, x => { return x.ToString(); })) + "]" + "\n\tTime: [" + string.Join(";", Array.ConvertAll(time, x => { return x.ToString(); })) + "]");
            }
        }

        /// <summary>
        /// The start offset is the channel's data time interval, so the first point lies one sample
        /// interval after the run start.
        /// </summary>
        public void GetChromTraceDataStartOffset(int traceNumber, out double offsetTime)
        {
            DecadeLogger.Info("ControlIF.GetChromTraceDataStartOffset()");

            offsetTime = Convert.ToDouble(this.chromTraceChannels[traceNumber - 1].DataTimeInterval);
        }

        /// <summary>
        /// Maps the monitor trace number to a chromatogram or auxiliary trace and fills the
        /// metadata from a configuration copy. Auxiliary axis values use the number minus the
        /// chromatogram count. The data is read without a run-time limit. Any read failure,
        /// including channels not built yet, gives empty arrays, while the metadata is still
        /// returned.
        /// </summary>
        public void GetMonitorTraceData(int traceNumber, out IRCMonitorTraceDataInfo signalInfo, out double[] time, out double[] data)
        {
            DecadeLogger.Info(string.Format("ControlIF.{0}(traceNumber={1})", MethodBase.GetCurrentMethod().Name, traceNumber));

            ConfigurationObject configData = ConfigDataObject;

            SignalSupport.MapMonitorTraceNumber2SignalTraceNumber(traceNumber, out TraceBase.TraceDataType traceType, out int chromOrAUXTraceNumber, this.configDataObject.NumberOfCells);
            
            signalInfo = new MonitorTraceDataInfoHelper()
            {
                TraceName = configData.GetMonitorTraceName(traceNumber),
                DeviceShortName = configData.DeviceShortName,
                SignalID = configData.GetMonitorSignalID(traceNumber),
                SignalIndex = configData.GetMonitorSignalIndex(traceNumber)
            };

            switch (traceType)
            {
                case TraceBase.TraceDataType.ChromTrace:
                    signalInfo.YAxisMult = configData.GetChromatogramYAxisMultiplier(traceNumber);
                    signalInfo.YAxisTitle = configData.GetChromatogramYAxisTitle(traceNumber);
                    break;
                case TraceBase.TraceDataType.AuxTrace:
                    signalInfo.YAxisMult = configData.GetAuxYAxisMultiplier(traceNumber - configData.NumChromTraces);
                    signalInfo.YAxisTitle = configData.GetAuxYAxisTitle(traceNumber - configData.NumChromTraces);
                    break;
                default:
                    throw new RCFatalException(new ArgumentOutOfRangeException("traceType"));
            }

            signalInfo.ResetData = false;
            signalInfo.ContainsStart = false;

            Channel monitorTrace = null;
            data = null;
            time = null;
            try
            {
                lock (DataObjectLock)
                {
                    if (monitorTraceChannels == null)
                    {
                        throw new Exception();
                    }
                    monitorTrace = monitorTraceChannels[traceNumber - 1];
                    monitorTrace.GetDataAsArrays(out time, out data, 0);

                    // The run start is flagged only during a run, and only when the time stored at
                    // the channel's start index equals one data interval, within 0.0001, so that
                    // the point is the first sample of the run.
                    if (time.Length > monitorTrace.StartIndex && runStarted && monitorTrace.StartIndex != -1 && Math.Abs(time[monitorTrace.StartIndex] - (double)monitorTrace.DataTimeInterval) < 0.0001)
                    {
                        signalInfo.StartIndex = monitorTrace.StartIndex;
                        signalInfo.ContainsStart = true;
                    }
                }
            }
            catch (Exception)
            {
                data = EmptyDoubleArray;
                time = EmptyDoubleArray;
            }
            finally
            {
                DecadeLogger.Trace(string.Format("ControlIF.GetMonitorTraceData - {0} [{1}] - SOD={2}(at index {3}):", monitorTrace == null ? "Null trace" : monitorTrace.TraceType.ToString(), data == null ? 0 : data.Count(), signalInfo.ContainsStart, signalInfo.StartIndex) + "\n\tData: [" + string.Join(";", Array.ConvertAll(data, x => { return x.ToString(); })) + "]" + "\n\tTime: [" + string.Join(";", Array.ConvertAll(time, x => { return x.ToString(); })) + "]");
            }
        }

        /// <summary>
        /// Executes one command named in the XML. Standby and Init return silently when the device
        /// is not connected. Numeric commands outside the accepted range do nothing and log
        /// nothing. Every exception is caught, logged, and turned into the error state; none is
        /// passed to the host.
        /// </summary>
        public void DoDirectControl(string xmlDirectInfo)
        {
            DecadeLogger.Info(string.Format("ControlIF.DoDirectControl()"));

            string command = CommandBase.Deserialize(xmlDirectInfo);
            string logMessage = null; // al log message as in Resources.resx
            string driMessage = null; // al message sent to driver
            int commandValue = 0;

            try
            {
                switch (command)
                {
                    case DirectControlCmdStandBy:
                        if (dElite == null || !dElite.IsConnected)
                        {
                            return;
                        }

                        if (runStarted)
                        {
                            AbortRun("DirectControlCmdStandBy");
                        }

                        // A cell number above the cell count addresses every cell, as the "all
                        // cells" wording of the other commands shows. 14 is the oven value sent
                        // for standby.
                        dElite.DoCellOnOff(this.configDataObject.NumberOfCells + 1, false);
                        dElite.DoOvenTemp(14);

                        logMessage = Resources.Info_Standby_Executed;
                        driMessage = "Device set to standby by direct control command";
                        break;

                    case DirectControlCmdInit:
                        if (dElite == null || !dElite.IsConnected)
                        {
                            return;
                        }
                        for (int i = 0; i < configDataObject.NumberOfCells; i++)
                        {
                            dElite.DoCellOnOff(i + 1, methodDataObject.CellObjects[i].CellOn);
                        }

                        dElite.DoOvenTemp(methodDataObject.OvenTemperature);

                        logMessage = Resources.Info_Init_Executed;
                        driMessage = "Device initialized by direct control command";
                        break;

                    case DirectControlSetMethod:

                        // The method is read from the command, serialized again and sent through
                        // the normal download path. The host is then notified with the stored
                        // method.
                        SerializableHelper.GetXml(CommandSerializer<MethodDataObject>.Deserialize(xmlDirectInfo), out string xmlMethod);
                        DownloadSettings(xmlMethod, null);

                        lock (DataObjectLock)
                        {
                            MethodProviderChanged();
                        }

                        break;

                    case DirectControlControl:

                        SerializableHelper.GetXml(CommandSerializer<ConfigurationObject>.Deserialize(xmlDirectInfo), out string xmlControl);

                        lock (DataObjectLock)
                        {
                            // The new settings replace the configuration, which is then announced.
                            SerializableHelper.SetXml(out configDataObject, xmlControl);
                            configDataObject.ResourceId = "config";
                            resourceProviders["config"].Register(configDataObject);
                            ConfigProviderChanged();
                        }

                        break;
                    case DirectControlAutoZero:
                        commandValue = CommandSerializer<int>.Deserialize(xmlDirectInfo);

                        lock (DataObjectLock)
                        {
                            // commandValue - 1 <= NumberOfCells accepts 1 to NumberOfCells + 1. The last
                            // value means all cells, and values up to 0 also pass.
                            if (commandValue - 1 <= configDataObject.NumberOfCells)
                            {
                                string cell = (commandValue > configDataObject.NumberOfCells) ? "all cells" : string.Format("cell {0}", commandValue);

                                // The range check is the only validation before the number is sent
                                // to the device.
                                dElite.DoAutozero(commandValue);
                                logMessage = string.Format(Resources.Info_AutozeroSent, cell);
                                driMessage = string.Format(CultureInfo.InvariantCulture, "Autozero has been sent to " + cell);
                            }
                        }
                        break;
                    case DirectControlMarker:
                        commandValue = CommandSerializer<int>.Deserialize(xmlDirectInfo);

                        lock (DataObjectLock)
                        {
                            if (commandValue - 1 <= configDataObject.NumberOfCells)
                            {
                                string cell = (commandValue > configDataObject.NumberOfCells) ? "all cells" : string.Format("cell {0}", commandValue);

                                dElite.DoMarker(commandValue);
                                logMessage = string.Format(Resources.Info_MarkerSent, cell);
                                driMessage = string.Format(CultureInfo.InvariantCulture, "Marker has been sent to " + cell);
                            }
                        }
                        break;
                    case DirectControlCellOnOff:
                        commandValue = CommandSerializer<int>.Deserialize(xmlDirectInfo);

                        lock (DataObjectLock)
                        {
                            if (commandValue - 1 <= configDataObject.NumberOfCells)
                            {
                                string cell = (Math.Abs(commandValue) > configDataObject.NumberOfCells) ? "All cells have" : string.Format("Cell {0} has", Math.Abs(commandValue));
                                // The sign carries the state: a positive commandValue switches the cell on,
                                // zero or negative switches it off. The absolute value selects the
                                // cell.
                                bool switchOn = commandValue > 0;
                                string state = (switchOn) ? "ON" : "OFF";

                                dElite.DoCellOnOff(Math.Abs(commandValue), switchOn);
                                logMessage = string.Format(Resources.Info_CellOnOffSent, cell, state);
                                driMessage = string.Format(CultureInfo.InvariantCulture, cell + " been switched " + state);
                            }
                        }
                        break;
                    case DirectControlValve:
                        commandValue = CommandSerializer<int>.Deserialize(xmlDirectInfo);

                        lock (DataObjectLock)
                        {
                            dElite.DoValve(commandValue);
                            // 0 is logged as the load position and any other value as inject. The
                            // value itself is sent unchanged.
                            string position =  (commandValue == 0) ? "Load" : "Inject";
                            logMessage = string.Format(Resources.Info_ValveSent, position);
                            driMessage = string.Format(CultureInfo.InvariantCulture, "Electric valve has been set to " + position);
                        }
                        break;

                    default:
                        throw new RCFatalException(string.Format("unknown direct control command '{0}'", command));
                }

                // SetMethod, Control and rejected values leave the messages null, so nothing is
                // logged for them here.
                if(logMessage != null && driMessage != null) 
                {
                    RaiseLogError(LogCodeInfo, logMessage, driMessage);
                }

            }
            catch (Exception ex)
            {
                RaiseLogError(LogCodeInfo, string.Format(Resources.Error_DirectControl, command), "Error during direct control." + "Could not execute the command [" + command + "]");
                RaiseSetDeviceErrorState(EDeviceErrorStates.Error, "Error during direct control." + "Could not execute the command [" + command + "]");
                basicStateInfos.Reset();
                basicStateInfos.AddErrorInfo(ex.Message);
                DecadeLogger.Error(string.Format("Exception in ControlIF.DoDirectControl: {0}", ex));
            }
        }

        /// <summary>
        /// Answers one named request. Configuration and method are copied under the lock and
        /// serialized outside it. The runtime property locks DataObjectLock again inside the outer
        /// lock, which Monitor's re-entrancy allows. Unknown names throw RCFatalException.
        /// </summary>
        public void DoRequestResponse(string xmlRequest, out string xmlResponse)
        {
            DecadeLogger.Info("ControlIF.DoRequestResponse()");

            xmlResponse = string.Empty;

            string reqRespCommand = CommandBase.Deserialize(xmlRequest);

            switch (reqRespCommand)
            {
                case RequestConfig:

                    ConfigurationObject requestedConfigurationObject = new ConfigurationObject();

                    lock (DataObjectLock)
                    {
                        requestedConfigurationObject.CopyFrom(this.configDataObject);
                    }

                    DecadeLogger.Debug("Configuration requested");
                    xmlResponse = ResponseSerializer<ConfigurationObject>.Serialize(reqRespCommand, requestedConfigurationObject);
                    break;

                case RequestMethod:

                    MethodDataObject requestedMethodDataObject = new MethodDataObject();

                    lock (DataObjectLock)
                    {
                        requestedMethodDataObject.CopyFrom(this.methodDataObject);
                    }

                    DecadeLogger.Debug("Method requested");
                    xmlResponse = ResponseSerializer<MethodDataObject>.Serialize(reqRespCommand, requestedMethodDataObject);
                    break;

                case RequestRuntime:

                    double runtimeInSeconds;

                    lock (DataObjectLock)
                    {
                        runtimeInSeconds = this.DeviceRunTimeInSeconds;
                    }

                    DecadeLogger.Info(string.Format("Runtime requested. Response={0}", runtimeInSeconds));
                    xmlResponse = ResponseSerializer<double>.Serialize(reqRespCommand, runtimeInSeconds);
                    break;

                default:

                    throw new RCFatalException("unknown request response command '" + reqRespCommand + "'");
            }
        }

        public bool IsAutoConfigResolutionNeeded(string[] deviceId, string[] autoConfigSettings)
        {
            return false;
        }

        /// <summary>
        /// Activate sends each cell's on/off state and the oven set point from the method, the same
        /// as the Init command, but it logs even when no device is connected. Any other activity
        /// state aborts a running run, switches all cells off, sends oven value 14, and makes
        /// readiness Offline.
        /// </summary>
        public void SetDeviceActivityState(ERCDeviceActivityState activityState)
        {
            DecadeLogger.Info("ControlIF.SetDeviceActivityState()");
            if (activityState == ERCDeviceActivityState.Activate)
            {
                if (this.dElite != null && this.dElite.IsConnected)
                {
                    for (int i = 0; i < configDataObject.NumberOfCells; i++)
                    {
                        this.dElite.DoCellOnOff(i + 1, this.methodDataObject.CellObjects[i].CellOn);
                    }
                    this.dElite.DoOvenTemp(this.methodDataObject.OvenTemperature);
                }

                RaiseLogError(LogCodeInfo, Resources.Info_Init_Executed, "Device initialized by direct control command");
            }
            else
            {
                if (runStarted)
                {
                    AbortRun("Device is Deactivated");
                }

                if (this.dElite != null && this.dElite.IsConnected)
                {
                    this.dElite.DoCellOnOff(this.configDataObject.NumberOfCells + 1, false);
                    this.dElite.DoOvenTemp(14);
                }

                RaiseSetDeviceReadyState(EDeviceReadyStates.Offline, "Device is Deactivated");
                RaiseLogError(LogCodeInfo, Resources.Info_Standby_Executed, "Device set to standby by direct control command");
            }
        }

        /// <summary>
        /// Lengthens the run that the trace channels use for end of data: 600 s extended by 120
        /// gives 720.
        /// </summary>
        public void ExtendRun(double extendTime)
        {
            DecadeLogger.Trace("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");
            lock (DataObjectLock)
            {
                runtimeInSecs += extendTime;
            }
        }

        /// <summary>
        /// Outside Prepare and Run, reads the device's settings back into the method object and the
        /// channel data rates. In every state it serializes the method. A DEliteException drops the
        /// device object for reconnection. Every failure ends in RCFatalException.
        /// </summary>
        public void UploadSettings(out string xmlMethod)
        {
            DecadeLogger.Info("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");

            try
            {
                System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo(System.Threading.Thread.CurrentThread.CurrentCulture.Name);
                culture.NumberFormat = CultureInfo.InvariantCulture.NumberFormat;

                Thread.CurrentThread.CurrentUICulture = culture;
                Thread.CurrentThread.CurrentCulture = culture;

                xmlMethod = "";

                lock (DataObjectLock)
                {
                    if (dElite != null && (basicState.RunState != EDeviceRunStates.Prepare && basicState.RunState != EDeviceRunStates.Run))
                    {
                        dElite.UploadDeviceSettings(null);

                        methodDataObject.OvenTemperature = dElite.deviceSettings.Actual_ProgrammedTemperature;

                        if (configDataObject.ShowValve)
                        {
                            methodDataObject.ValvePosition = dElite.deviceSettings.Actual_ValvePosition;
                        }

                        if (configDataObject.ShowOutpus)
                        {
                            sensorBoardOutput.bitMask = dElite.deviceSettings.cellSettings[0].Actual_OutputMask;
                            methodDataObject.Aux[0] = sensorBoardOutput.GetBit(1);
                            methodDataObject.Aux[1] = sensorBoardOutput.GetBit(2);
                            methodDataObject.Aux[2] = sensorBoardOutput.GetBit(16);
                            methodDataObject.Aux[3] = sensorBoardOutput.GetBit(64);
                            methodDataObject.Relays[0] = sensorBoardOutput.GetBit(4);
                            methodDataObject.Relays[1] = sensorBoardOutput.GetBit(8);
                        }

                        for (int i = 0; i < configDataObject.NumberOfCells; i++)
                        {
                            DElite.DeviceSettings.DeviceCellSettings tempCellSettings = dElite.deviceSettings.cellSettings[i];

                            string cellMode = tempCellSettings.Actual_Mode;

                            methodDataObject.CellObjects[i].CellOn = tempCellSettings.Actual_CellOn;

                            // For every device type except the one named in the comparison, the
                            // cell is first forced to the other mode and read. The second pass
                            // reads DataRate only for DC cells, so a cell whose mode is Pulse
                            // keeps the DC data rate read in the first pass. The cell is then
                            // forced back to its actual mode and read again.
                            if (configDataObject.DeviceType != "DECADE Lite")
                            {
                                dElite.deviceSettings.cellSettings[i].ForceSettingsMode(cellMode != "DC" ? "DC" : "Pulse");
                                methodDataObject.CellObjects[i].Mode = cellMode == "DC" ? "Pulse" : "DC";
                                methodDataObject.CellObjects[i].Offset = tempCellSettings.Actual_Offset;
                                methodDataObject.CellObjects[i].Range = tempCellSettings.Actual_Range;
                                methodDataObject.CellObjects[i].Filter = tempCellSettings.Actual_Filter;

                                if (methodDataObject.CellObjects[i].Mode == "DC")
                                {
                                    methodDataObject.CellObjects[i].DataRate = tempCellSettings.Actual_DCDataRate;
                                }
                            }

                            dElite.deviceSettings.cellSettings[i].ForceSettingsMode(cellMode);
                            methodDataObject.CellObjects[i].Mode = cellMode;
                            methodDataObject.CellObjects[i].Offset = tempCellSettings.Actual_Offset;
                            methodDataObject.CellObjects[i].Range = tempCellSettings.Actual_Range;
                            methodDataObject.CellObjects[i].Filter = tempCellSettings.Actual_Filter;

                            if (methodDataObject.CellObjects[i].Mode == "DC")
                            {
                                methodDataObject.CellObjects[i].DataRate = tempCellSettings.Actual_DCDataRate;
                            }

                            methodDataObject.CellObjects[i].Compensation = tempCellSettings.Actual_Compensation;
                            methodDataObject.CellObjects[i].CellPotential = tempCellSettings.Actual_DCPotential;
                            methodDataObject.CellObjects[i].Polarity = tempCellSettings.Actual_Polarity;

                            if (configDataObject.DeviceType != "DECADE Lite")
                            {
                                methodDataObject.CellObjects[i].IsPulseType2 = tempCellSettings.Actual_IsPulseType2;
                                methodDataObject.CellObjects[i].PulsePotentials = tempCellSettings.Actual_PulsePotential;
                                methodDataObject.CellObjects[i].PulseTimes = tempCellSettings.Actual_PulseTime;
                                methodDataObject.CellObjects[i].SampleTime = tempCellSettings.Actual_SampleTime;
                                methodDataObject.CellObjects[i].PulsePolarity = tempCellSettings.Actual_PulsePolarity;
                                methodDataObject.CellObjects[i].PulseTimes2 = tempCellSettings.Actual_Pulse2Settings.Times;
                                methodDataObject.CellObjects[i].PulsePotentials2 = tempCellSettings.Actual_Pulse2Settings.Potentials;
                                methodDataObject.CellObjects[i].SampleTimeBegin = tempCellSettings.Actual_Pulse2Settings.Begin;
                                methodDataObject.CellObjects[i].SampleTimeEnd = tempCellSettings.Actual_Pulse2Settings.End;
                            }
                        }

                        int cellIndex = 0;
                        foreach (Channel chromChannel in this.chromTraceChannels)
                        {
                            chromChannel.UpdateDataRate(methodDataObject.CellObjects[cellIndex].DataRate);
                            cellIndex++;
                        }

                        cellIndex = 0;
                        foreach (Channel monitorChannel in this.monitorTraceChannels)
                        {
                            if (monitorChannel.TraceType == TraceBase.TraceDataType.ChromTrace)
                            {
                                monitorChannel.UpdateDataRate(methodDataObject.CellObjects[cellIndex].DataRate);
                                cellIndex++;
                            }
                        }
                    }

                    // Runs in every run state, so during Prepare or Run the host receives the
                    // stored method without reading from the device.
                    SerializableHelper.GetXml(methodDataObject, out xmlMethod);

                    DecadeLogger.Debug("ControlIF.UploadSettings: method=" + xmlMethod);

                    RaiseLogError(LogCodeInfo, Resources.Info_DeviceUpload, "Settings uploaded");
                }
            }
            catch (DEliteException ex)
            {
                lock (reconnectLocker)
                {
                    DecadeLogger.Debug("Disposing DECADE object in UploadSettings...");
                    dElite?.StopMonitoring();
                    dElite?.Dispose();
                    dElite = null;
                }
                RaiseLogError(LogCodeError, Resources.Error_DecadeCommunicationError, "Communication error: " + ex.Message, ex);
                RaiseSetDeviceErrorState(EDeviceErrorStates.Error, "Communication error: " + ex.Message);
                basicStateInfos.Reset();
                basicStateInfos.AddErrorInfo(ex.Message);
                throw new RCFatalException("Failed to upload the DECADE method");
            }
            catch (Exception ex)
            {
                RaiseLogError(LogCodeError, Resources.Error_DecadeCommunicationError, "Communication error: " + ex.Message, ex);
                RaiseSetDeviceErrorState(EDeviceErrorStates.Error, "Communication error: " + ex.Message);
                basicStateInfos.Reset();
                basicStateInfos.AddErrorInfo(ex.Message);
                throw new RCFatalException("Failed to upload the DECADE method");
            }
        }

        /// <summary>
        /// Returns a copy, so later state changes do not alter what the host holds.
        /// </summary>
        public IRCBasicStateInfos GetBasicStateInfos()
        {
            DecadeLogger.Info("ControlIF.GetBasicStateInfos()");
            return this.BasicStateInfos;
        }

        public IRCBasicStates GetBasicStates()
        {
            DecadeLogger.Info("ControlIF.GetBasicStates()");
            return this.BasicState;
        }

        /// <summary>
        /// Unknown identifiers and lookup failures both give null instead of an exception.
        /// </summary>
        public void GetResourceInterface(string identifier, out IRCResources resources)
        {
            DecadeLogger.Info("ControlIF.GetResourceInterface()");
            try
            {
                ResourceProvider.ResourceProvider provider;
                if (resourceProviders.TryGetValue(ResourceProvider.ResourceProvider.GetCompatibleResourceInterfaceId(identifier), out provider))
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
        /// In preview mode the host's value is replaced by RUNTIME_MAX, so the online trace never
        /// reaches end of data. The value becomes the run length only when UpdateChannelRuntimes
        /// finds deviceReadyForRun set; called before IsDeviceInitializedForRun, it is only stored.
        /// </summary>
        public void SetDeviceRuntime(double deviceRuntime)
        {
            DecadeLogger.Info("ControlIF." + MethodBase.GetCurrentMethod().Name + "(deviceRuntime=" + deviceRuntime + ")");
            if (this.isMonitorBaseline)
            {
                // make online chrom run forever
                this.DeviceRunTimeInSeconds = MethodDataObject.RUNTIME_MAX;
            }
            else
            {
                this.DeviceRunTimeInSeconds = deviceRuntime;
            }
            UpdateChannelRuntimes();
        }

        private void UpdateChannelRuntimes()
        {
            DecadeLogger.Info("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");

            BasicState basicState = this.BasicState;

            // Returns before copying unless IsDeviceInitializedForRun last returned true.
            if (!this.deviceReadyForRun)
            {
                return;
            }

            this.runtimeInSecs = DeviceRunTimeInSeconds;
        }

        /// <summary>
        /// Serializes the current configuration and announces it. Callers that replaced the object
        /// register it with the provider first.
        /// </summary>
        private void ConfigProviderChanged()
        {
            DecadeLogger.Info("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");

            string xmlConfigSettings;
            SerializableHelper.GetXml(configDataObject, out xmlConfigSettings);
            RaiseDeviceNotification(EDeviceNotification.ConfigurationChanged, xmlConfigSettings);
        }

        private void MethodProviderChanged()
        {
            DecadeLogger.Info("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");

            string xmlMethodSettings;
            SerializableHelper.GetXml(methodDataObject, out xmlMethodSettings);
            RaiseDeviceNotification(EDeviceNotification.MethodChanged, xmlMethodSettings);
        }

        private void BasicStateInfosPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DecadeLogger.Info("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");

            // Passes a copy of the infos to the host on every property change.
            this.StateInfoChanged(this.BasicStateInfos);
        }

        private void BasicStatePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            DecadeLogger.Info("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");

            BasicState basicState = this.BasicState;

            // Accepts all four known connection states. Any other value throws.
            switch (e.PropertyName)
            {
                case "ConnectionState":

                    switch (basicState.ConnectionState)
                    {
                        case EDeviceConnectionStates.Unknown:
                            break;

                        case EDeviceConnectionStates.FullControl:
                            break;

                        case EDeviceConnectionStates.Offline:
                            break;

                        case EDeviceConnectionStates.Online:
                            break;

                        default:
                            throw new RCFatalException(new ArgumentOutOfRangeException("ConnectionState"));
                    }
                    break;
            }
        }

        /// <summary>
        /// Publishes the latest requested run state every 10 ms until stopped. Because only the
        /// newest request is kept, requests that follow each other within one pass collapse: if
        /// Standby and then Run are requested in the same 10 ms, the host sees only Run.
        /// </summary>
        private void ProcessRunStateChanges()
        {
            while (true)
            {
                bool stop;

                lock (ThreadStateUpdateLock)
                {
                    stop = stopProcessRunStateThread;
                }

                if (stop)
                {
                    break;
                }

                EDeviceRunStates localNewRunState;
                lock (ThreadStateUpdateLock)
                {
                    localNewRunState = newRunState;
                }
                RaiseSetDeviceRunState(localNewRunState, MethodBase.GetCurrentMethod().Name);
                
                Thread.Sleep(ProcessRunStateSleepTime);
            }
        }

        /// <summary>
        /// Compares against a snapshot, sets the state under the lock, then raises the host event
        /// outside the lock with a fresh snapshot, so host handlers run without DataObjectLock
        /// held. An unchanged value raises nothing.
        /// </summary>
        private void RaiseSetDeviceConnectionState(EDeviceConnectionStates state, string reason)
        {
            BasicState basicState = this.BasicState;

            if (basicState.ConnectionState == state)
            {
                return;
            }

            DecadeLogger.Debug(string.Format("ControlIF.{0} ({1} -> {2}, {3})", MethodBase.GetCurrentMethod().Name, basicState.ConnectionState, state, reason));
            lock (DataObjectLock)
            {
                this.basicState.ConnectionState = state;
            }

            SetDeviceConnectionState(this.BasicState.ConnectionState);
        }

        private void RaiseSetDeviceErrorState(EDeviceErrorStates state, string reason)
        {
            BasicState basicState = this.BasicState;

            if (basicState.ErrorState == state)
            {
                return;
            }

            DecadeLogger.Info(string.Format("ControlIF.{0} ({1} -> {2}, {3})", MethodBase.GetCurrentMethod().Name, basicState.ErrorState, state, reason));
            lock (DataObjectLock)
            {
                this.basicState.ErrorState = state;
            }

            SetDeviceErrorState(this.BasicState.ErrorState);
        }

        /// <summary>
        /// Standby is turned into Offline with a license note whenever the license is invalid, so
        /// no other path can report the device as ready. dElite must exist whenever Standby is
        /// passed in, because the license check reads it.
        /// </summary>
        private void RaiseSetDeviceReadyState(EDeviceReadyStates state, string reason)
        {
            if (state == EDeviceReadyStates.Standby && !dElite.LicenseIsValid)
            {
                state = EDeviceReadyStates.Offline;
                statusDataObject.notReadyInfo = Resources.Warning_NoLicense;
            }

            BasicState basicState = this.BasicState;

            if (basicState.ReadyState == state)
            {
                return;
            }

            DecadeLogger.Info(string.Format("ControlIF.{0} {1} -> {2}, {3})", MethodBase.GetCurrentMethod().Name, basicState.ReadyState, state, reason));
            lock (DataObjectLock)
            {
                this.basicState.ReadyState = state;
            }

            SetDeviceReadyState(this.BasicState.ReadyState);
        }

        /// <summary>
        /// Hands the state both to runStateThreadData and to newRunState. The host sees it only
        /// after ProcessRunStateChanges publishes it.
        /// </summary>
        private void RequestRunStateChange(EDeviceRunStates state, string reason)
        {
            DecadeLogger.Info($"ControlIF.{MethodBase.GetCurrentMethod().Name}(state={state}, reason={reason})");
            runStateThreadData.RaiseStateEvent(state);
            lock (ThreadStateUpdateLock)
            {
                this.newRunState = state;
            }
        }

        private void RaiseSetDeviceRunState(EDeviceRunStates state, string reason)
        {
            BasicState basicState = this.BasicState;

            if (basicState.RunState == state)
            {
                return;
            }

            DecadeLogger.Info(string.Format("ControlIF.{0} ({1} -> {2}, {3})", MethodBase.GetCurrentMethod().Name, basicState.RunState, state, reason));
            lock (DataObjectLock)
            {
                this.basicState.RunState = state;
            }

            SetDeviceRunState(this.BasicState.RunState);
        }

        /// <summary>
        /// Direct control needs full control and Standby.
        /// </summary>
        private bool IsDirectControlAllowed(EDeviceConnectionStates connectionState, EDeviceRunStates runState)
        {
            bool allowed = (connectionState == EDeviceConnectionStates.FullControl);
            allowed &= (runState == EDeviceRunStates.Standby);

            DecadeLogger.Info(string.Format("ControlIF.{0}()=={1}", MethodBase.GetCurrentMethod().Name, allowed));
            return allowed;
        }

        /// <summary>
        /// Autozero needs full control and is allowed in Standby, Prepare and Run.
        /// </summary>
        private bool IsAutozeroAllowed(EDeviceConnectionStates connectionState, EDeviceRunStates runState)
        {
            return (connectionState == EDeviceConnectionStates.FullControl) && ((runState == EDeviceRunStates.Standby) || (runState == EDeviceRunStates.Prepare) || (runState == EDeviceRunStates.Run));
        }

        /// <summary>
        /// Clears all channels and sets their data rates: chromatogram channels take their cell's
        /// rate, auxiliary channels rate 1, and monitor channels follow the same split in their
        /// order. ConnectDElite must have built the arrays first.
        /// </summary>
        private void InitializeChannels()
        {
            DecadeLogger.Trace("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");
            lock (DataObjectLock)
            {
                int i = 0;
                foreach (Channel chromChannel in this.chromTraceChannels)
                {
                    chromChannel.UpdateDataRate(methodDataObject.CellObjects[i].DataRate);
                    chromChannel.Reset(false);
                    i++;
                }

                foreach (Channel auxChannel in this.auxTraceChannels)
                {
                    auxChannel.UpdateDataRate(1);
                    auxChannel.Reset(false);
                }

                i = 0;
                foreach (Channel monitorChannel in this.monitorTraceChannels)
                {
                    if(monitorChannel.TraceType == TraceBase.TraceDataType.ChromTrace)
                    {
                        monitorChannel.UpdateDataRate(methodDataObject.CellObjects[i].DataRate);
                        i++;
                    }
                    else
                    {
                        monitorChannel.UpdateDataRate(1);
                    }
                    monitorChannel.Reset(true);
                }
            }
        }

        /// <summary>
        /// With post time, the run enters PostRun and its UTC start is recorded for
        /// IsPostRunComplete. Without it, recording stops and Standby is requested at once.
        /// </summary>
        private void StartPostRun()
        {
            DecadeLogger.Trace("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");

            bool usePostTime;
            lock (DataObjectLock)
            {
                usePostTime = methodDataObject.UsePostTime;
            }

            if (usePostTime)
            {
                RaiseLogError(LogCodeInfo, Resources.Info_StartingPostRun, "Starting post run");
                RequestRunStateChange(EDeviceRunStates.PostRun, "StartPostRun() methodDataObject.UsePostTime == True");

                lock (DataObjectLock)
                {
                    postRunStartTime = DateTime.UtcNow;
                }
            }
            else
            {
                runStarted = false;
                RequestRunStateChange(EDeviceRunStates.Standby, "StartPostRun() methodDataObject.UsePostTime == False");
            }
        }

        /// <summary>
        /// Complete when not in PostRun, when aborted, when post time is off, or when the post time
        /// has elapsed: with PostTime 120 and a start at T, completion comes once the UTC clock
        /// reaches T + 120 s. Only the last three cases end the post run through EndPostRun.
        /// </summary>
        private bool IsPostRunComplete()
        {
            DecadeLogger.Trace("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");

            bool usePostTime;
            double postTime;
            lock (DataObjectLock)
            {
                usePostTime = methodDataObject.UsePostTime;
                postTime = methodDataObject.PostTime;
            }

            if (this.BasicState.RunState != EDeviceRunStates.PostRun)
            {
                return true;
            }

            bool isComplete;
            lock (DataObjectLock)
            {
                isComplete = aborted || !usePostTime;

                if (!isComplete && postRunStartTime.AddSeconds(postTime) <= DateTime.UtcNow)
                {
                    isComplete = true;
                }
            }

            if(isComplete)
            {
                EndPostRun();
                return true;
            }

            return false;
        }

        private void EndPostRun()
        {
            DecadeLogger.Trace("ControlIF." + MethodBase.GetCurrentMethod().Name + "()");
            RaiseLogError(LogCodeInfo, Resources.Info_PostRunComplete, "Post run complete");
            RequestRunStateChange(EDeviceRunStates.Standby, "EndPostRun()");

            lock (DataObjectLock)
            {
                runStarted = false;
                postRunStartTime = DateTime.MinValue;
            }
        }

        /// <summary>
        /// 0 unless a run is started and its length is positive.
        /// </summary>
        private double GetRuntimeSecs()
        {
            double dblRuntimeSecs = 0;

            lock (DataObjectLock)
            {
                if (runStarted && runtimeInSecs > dblRuntimeSecs)
                {
                    dblRuntimeSecs = runtimeInSecs;
                }
            }

            return dblRuntimeSecs;
        }

        /// <summary>
        /// Elapsed run time of one cell from its sample count and data rate: 250 samples at a data
        /// rate of 10 give 25. Outside a run it is 0.
        /// </summary>
        private double GetElapsedRuntimeSecs(int cellId = ChromTraceChannel1 + 1)
        {
            double dblElapsedSecs = 0;

            lock (DataObjectLock)
            {
                if (runStarted)
                {
                    dblElapsedSecs = this.elapsedSamples[cellId - 1] / this.methodDataObject.CellObjects[cellId - 1].DataRate;
                }
            }

            return dblElapsedSecs;
        }

        private void RaiseDeviceNotification(EDeviceNotification notificationType, string notificationData)
        {
            DecadeLogger.Debug(string.Format("ControlIF.{0} (Type = {1}, Data = {2})", MethodBase.GetCurrentMethod().Name, notificationType, notificationData));
            DeviceNotification(notificationType, notificationData);
        }

        /// <summary>
        /// Writes the local log at a level chosen by the code, then raises LogError with the device
        /// name as prefix. If the configuration lock times out, that name comes from an empty
        /// default object. Any exception in here is caught and logged, so the catch blocks that
        /// call it are not interrupted.
        /// </summary>
        private void RaiseLogError(ELogErrorCodes errorCode, string errorMessageInLocalLanguage, string errorMessageInEnglish, Exception e = null)
        {
            try
            {
                switch (unchecked((uint)errorCode))
                {
                    case 0x8A001001:
                    case 0x8A001002:
                    case 0x8A001003:
                    case 0x8A001004:
                    case 0x8A001007:
                        DecadeLogger.Warn(string.Format("ControlIF.RaiseLogError (ErrorCode = {0}, MessageEnglish = {1})", errorCode, errorMessageInEnglish));
                        break;

                    case 0x8A001005:
                    case 0x8A001006:
                        DecadeLogger.Info(string.Format("ControlIF.RaiseLogError (ErrorCode = {0}, MessageEnglish = {1})", errorCode, errorMessageInEnglish));
                        break;

                    default:
                        DecadeLogger.Error(string.Format("ControlIF.RaiseLogError (ErrorCode = {0}, MessageEnglish = {1})", errorCode, errorMessageInEnglish));
                        break;
                }

                LogError(errorCode, ConfigDataObject.DeviceName + " - " + errorMessageInLocalLanguage, errorMessageInEnglish);

                if(e != null)
                {
                    DecadeLogger.Debug(e, string.Format("Exception [{0}] caught", e.GetType().Name));
                }
            }
            catch (Exception eX)
            {
                DecadeLogger.Error(string.Format("ControlIF.RaiseLogError Exception [{0}]: {1}", eX.GetType().Name, eX.ToString()));
                if (e != null)
                {
                    DecadeLogger.Error(string.Format("ControlIF.RaiseLogError InnerException [{0}]: {1}", e.GetType().Name, e.ToString()));
                }
            }
        }

        /// <summary>
        /// Logs unhandled exceptions of the whole AppDomain. Thrown objects that are not Exception
        /// instances are ignored.
        /// </summary>
        private static void UnhandledExceptionsLogger(object sender, UnhandledExceptionEventArgs args)
        {
            Exception e = args.ExceptionObject as Exception;
            if (e == null)
            {
                return;
            }

            DecadeLogger.Debug(e, string.Format("Unhandled exception [{0}] caught", e.GetType().Name));
            DecadeLogger.Trace($"Runtime terminating: {args.IsTerminating}");
        }

        #endregion

        /// <summary>
        /// Keeps the last requested state with a cause and pulses any thread waiting on this object
        /// under its own monitor. Done resets the cause to NoCause.
        /// </summary>
        private class RunStateThreadData
        {
            #region Constructor

            public RunStateThreadData()
            {
            }

            #endregion

            #region Properties

            public Causes Cause { get; private set; }

            public EDeviceRunStates State { get; private set; }

            #endregion

            #region Public methods

            public void StopThread()
            {
                lock (this)
                {
                    Cause = Causes.StopThread;
                    Monitor.PulseAll(this);
                }
            }

            public void RaiseStateEvent(EDeviceRunStates newState)
            {
                lock (this)
                {
                    State = newState;
                    Cause = Causes.RaiseEvent;
                    Monitor.PulseAll(this);
                }
            }

            public void Done()
            {
                lock (this)
                {
                    Cause = Causes.NoCause;
                }
            }
            #endregion

            #region Public types

            public enum Causes
            {
                NoCause,
                RaiseEvent,
                StopThread
            }

            #endregion
        }

        /// <summary>
        /// Registered as the "controling" resource. It keeps a reference to the ControlIF it was
        /// created with. Its ResourceId carries DriverResourceIgnore.
        /// </summary>
        private class ControlingWrapper : IResourceMethodProvider
        {
            #region Constructor

            public ControlingWrapper(ControlIF controlInterface)
            {
                this.controlInterface = controlInterface;
                ResourceId = "controling";
            }
            #endregion

            #region Properties

            [DriverResourceIgnore]
            public string ResourceId { get; private set; }
            #endregion

            #region Implementation fields

            private readonly ControlIF controlInterface;

            #endregion
        }
    }
}
