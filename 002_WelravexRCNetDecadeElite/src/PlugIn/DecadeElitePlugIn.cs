/*
 * Connects one device to the status dashboard: it owns the header information, a status bar view
 * model and a runtime helper, and turns configuration and status XML into values the UI binds to.
 * UpdateStatus parses status XML, copies its fields into the runtime helper, rescales cell
 * currents into readable units, derives the run-state display and raises change events. Whether
 * direct control and auto-zero are offered depends on connection and run state combined with two
 * flags given at construction. The direct-control methods forward a command name and the device
 * number to the provider.
 */
using Agilent.RapidControl.Types;
using Agilent.RapidControl.UI.DashboardPlugInInterfaces;
using Agilent.RapidControl.UI.PlugInProviderInterfaces;
using Welravex.RCNet.DecadeElite.PlugInProvider;
using Welravex.RCNet.Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq.Expressions;
using System.Reflection;
using Decade.Log;
using System.Windows;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public class DecadeElitePlugIn : IInternalPlugIn, INotifyPropertyChanged, IRCStatusDashboardPlugIn
    {
        #region IRCStatusDashboardPlugIn

        /// <summary>
        /// A new resource object is created on every read.
        /// </summary>
        public object PluginResourceDictionary => new DecadeElitePlugInResources();

        #region IRCStatusDashboardPlugInHelp

        public void ShowHelp()
        {
            // The help file is expected next to this assembly; the topic id is taken from the
            // resources and opened with a null parent control.
            string helpFile = AssemblyDirectory + "\\" + Properties.Resources.HelpFileName;
            System.Windows.Forms.Help.ShowHelp(null, helpFile, System.Windows.Forms.HelpNavigator.TopicId, Properties.Resources.Help_Status_ID);
        }
        private static string AssemblyDirectory
        {
            get
            {
                // CodeBase is a URI, so its path is unescaped, turning sequences such as %20 back
                // into spaces, before the directory part is taken.
                UriBuilder uri = new UriBuilder(System.Reflection.Assembly.GetExecutingAssembly().CodeBase);
                string path = Uri.UnescapeDataString(uri.Path);
                return Path.GetDirectoryName(path);
            }
        }
        #endregion
        public IRCDeviceStatusBarInformation StatusBarInformation
        {
            get
            {
                return statusBarViewModel;
            }
        }

        public IRCDeviceHeaderInformation DeviceHeaderInformation
        {
            get
            {
                return headerInformation;
            }
        }

        #region IRCStatusDashboardPlugInPreferredPosition
        public int Column
        {
            get
            {
                // We start at 2000 so we won't overlap with alarm indicators
                return PluginColumnOffset + DeviceNumber;
            }
        }

        public int Row
        {
            get
            {
                return 0;
            }
        }
        #endregion

        #region IRCStatusDashboardPlugInPowerControl
        public bool IsControlAllowed
        {
            get
            {
                // Evaluated on every read from the current status data, so it follows the latest
                // UpdateStatus.
                return IsControlAllowedWhenIdle();
            }
        }
        #endregion
        private bool IsAutoZeroAllowed(EDeviceConnectionStates connectionState,
            EDeviceRunStates runState)
        {
            // Requires a connected device in Idle, Settling or Equilibrating; any other state
            // returns false before the flags are checked.
            bool isAutoZeroAllowed = connectionState == EDeviceConnectionStates.Connected;
            isAutoZeroAllowed &= runState == EDeviceRunStates.Idle ||
                                 runState == EDeviceRunStates.Settling ||
                                 runState == EDeviceRunStates.Equilibrating;
            if (!isAutoZeroAllowed) return false;

            // If the instrument isn't equilibrating we need to check that direct control is allowed.
            switch (runState)
            {
                // Idle needs either flag, whereas Settling and Equilibrating need the any-time
                // flag. Example: Connected, Settling, outside-run true, any-time false gives
                // false; the same in Idle gives true.
                case EDeviceRunStates.Idle:
                    isAutoZeroAllowed &= DirectControlAllowedOutsideRun || DirectControlAllowedAnyTime;
                    break;
                case EDeviceRunStates.Settling:
                case EDeviceRunStates.Equilibrating:
                    isAutoZeroAllowed &= DirectControlAllowedAnyTime;
                    break;
            }
            return isAutoZeroAllowed;
        }

        private bool IsControlAllowedWhenIdle()
        {
            // The device's own flag is the starting point; only in Idle is it narrowed further by
            // the two flags, so in any other run state it passes through unchanged.
            bool isAllowed = statusData.isControlAllowed;
            if (isAllowed && statusData.deviceRunState == EDeviceRunStates.Idle)
            {
                isAllowed &= DirectControlAllowedOutsideRun || DirectControlAllowedAnyTime;
            }
            return isAllowed;
        }
        #endregion


        #region Helper properties

        public System.Windows.Visibility PlugInStatusVisibility
        {
            get
            {
                return plugInStatusVisibility;
            }
            set
            {
                // Unlike the setters below, this one has no equality check and raises
                // PropertyChanged on every assignment.
                plugInStatusVisibility = value;
                RaisePropertyChanged(() => PlugInStatusVisibility);
            }
        }
        #endregion

        #region Dependency properties

        public System.Windows.Visibility PlugInAttributesVisibility
        {
            get { return plugInAttributesVisibility; }
            set
            {
                plugInAttributesVisibility = value;
                RaisePropertyChanged(() => PlugInAttributesVisibility);
            }
        }

        public bool[] CellIsCo
        {
            get
            {
                return cellIsCo;
            }
            set
            {
                // Arrays compare by reference, and CheckCells builds a new array on each status
                // update, so this raises the event on every UpdateStatus.
                if (value == cellIsCo) return;
                cellIsCo = value;
                RaisePropertyChanged(() => CellIsCo);
            }
        }

        public DecadeIconsObjectMinimal IconsObjects
        {
            get
            {
                return iconsObjects;
            }
            set
            {
                if (iconsObjects == value) return;
                iconsObjects = value;
                RaisePropertyChanged(() => IconsObjects);
            }
        }

        public string[] ICsUnit
        {
            get
            {
                return iCsUnit;
            }
            set
            {
                // Also a reference comparison; UpdateStatus assigns a fresh array, so a
                // notification follows each update that has cell modes.
                if (iCsUnit == value) return;
                iCsUnit = value;
                RaisePropertyChanged(() => ICsUnit);
            }
        }
        #endregion

        public IRuntimeHelper RuntimeHelper => runtimeHelper;

        public int DeviceNumber { get; set; }

        protected StatusDataObject StatusData
        {
            get
            {
                return statusData;
            }
        }

        /// <summary>
        /// Every event starts with an empty delegate, which is why they are invoked elsewhere
        /// without null checks.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged = delegate { };

        public event EventHandler<MyRuntimeChangedEventArgs> RuntimeChangedEvent = delegate { };

        public event EventHandler<EventArgs> IsControlAllowedChangedEvent = delegate { };

        public event EventHandler<EventArgs> HeaderInformationChangedEvent = delegate { };

        public event EventHandler<EventArgs> StatusBarInformationChangedEvent = delegate { };

        public DecadeElitePlugIn(int deviceId, string configurationXml, Welravex.RCNet.DecadeElite.PlugInProvider.IInternalPlugInProvider providerEvents, bool directControlAllowedOutsideRun, bool directControlAllowedAnyTime)
        {
            // Must exist before statusBarViewModel.UpdateStatus is called below, which receives
            // it.
            statusData = new StatusDataObject();
            this.providerEvents = providerEvents;
            DirectControlAllowedOutsideRun = directControlAllowedOutsideRun;
            DirectControlAllowedAnyTime = directControlAllowedAnyTime;
            this.runtimeHelper = new RuntimeHelperEx();

            RuntimeHelper helper = (this.RuntimeHelper as RuntimeHelper);
            if (helper != null)
            {
                // PropertyChanged on the helper is forwarded as RuntimeChangedEvent, so listeners
                // of that event follow every runtime value change.
                helper.PropertyChanged += delegate (object sender, PropertyChangedEventArgs args)
                {
                    var runtimeHelper = sender as RuntimeHelper;
                    if (runtimeHelper == null) return;
                    RuntimeChangedEvent(this, new MyRuntimeChangedEventArgs(runtimeHelper));
                };
            }

            this.DeviceNumber = deviceId;

            statusBarViewModel.UpdateStatus(StatusData);

            // Throws RCFatalException if the configuration XML does not parse, which aborts
            // construction of the plug-in.
            headerInformation = new DecadeEliteDeviceHeaderInformation(deviceId, configurationXml);

            // Subscribed before the assignment at the end of the constructor, so that assignment
            // (a change from Off) runs this handler once and sets status visible and attributes
            // collapsed.
            headerInformation.PlugInAreaVisibilityChanged += (sender, e) =>
            {
                // Sync the DataGrid column visibility with the help area visibility
                switch (headerInformation.PluginAreaVisibility)
                {
                    case PluginAreaVisibilityEnum.HeaderArea:
                        PlugInStatusVisibility = Visibility.Visible;
                        PlugInAttributesVisibility = Visibility.Collapsed;
                        break;
                    case PluginAreaVisibilityEnum.PlugInDataArea:
                        PlugInStatusVisibility = Visibility.Collapsed;
                        PlugInAttributesVisibility = Visibility.Visible;
                        break;
                    default:
                        PlugInStatusVisibility = Visibility.Visible;
                        PlugInAttributesVisibility = Visibility.Visible;
                        break;
                }
            };

            statusBarViewModel.StatusChangedEvent += StatusBarViewModel_StatusChangedEvent;
            DeviceHeaderInformation.PluginAreaVisibility = PluginAreaVisibilityEnum.HeaderArea;
        }

        private void StatusBarViewModel_StatusChangedEvent(object sender, EventArgs e)
        {
            StatusBarInformationChangedEvent?.Invoke(this, e);
        }

        #region Configuration
        public void UpdateConfiguration(string configXml)
        {

            DecadeLogger.Info($"DecadeElitePlugIn.UpdateConfiguration()");
            DecadeLogger.Debug($"DecadeElitePlugIn.UpdateConfiguration() configXml={configXml}");
            // If the XML is invalid this throws first and HeaderInformationChangedEvent is not
            // raised.
            headerInformation.UpdateConfiguration(configXml);
            HeaderInformationChangedEvent(this, EventArgs.Empty);
        }
        #endregion

        #region Status update
        public void UpdateStatus(string statusXml)
        {
            // The previous control, running and auto-zero values are captured before the new
            // status replaces statusData, so the flips can be detected at the end.
            bool isControlAllowedWhenIdle = StatusData.isControlAllowed;
            bool isRunning = statusData.deviceRunState == EDeviceRunStates.Equilibrating;
            bool autoZeroAllowedWhenIdle = StatusData.isAutozeroAllowed;

            // Null or empty XML leaves all state untouched and raises no events.
            if (string.IsNullOrEmpty(statusXml)) return;
            if (!SerializableHelper.SetXml(out statusData, statusXml))
                throw new RCFatalException("status data is not valid");
            RuntimeHelperEx runtimeHelper = this.RuntimeHelper as RuntimeHelperEx;
            if (runtimeHelper != null)
            {
                runtimeHelper.Runtime = statusData.runTime;
                runtimeHelper.ElapsedRuntime = statusData.elapsedRuntime;
                // Formatted with one decimal in the current culture, for example 35.04 becomes
                // 35.0.
                runtimeHelper.Temperature = string.Format("{0:F1}", statusData.ovenTemperature);
                runtimeHelper.ValveIsLoading = statusData.valveIsLoading;
                runtimeHelper.HasValcoValve = statusData.hasValcoValve;
                runtimeHelper.CellCurrentUncomp = statusData.cellCurrentUncomp;
                runtimeHelper.CellCurrentUncompUnit = statusData.cellCurrentUncompUnit;

                runtimeHelper.CellStatus = statusData.cellStatus;
                runtimeHelper.CellMode = statusData.cellMode;
                runtimeHelper.Potential = statusData.potential;
                runtimeHelper.ToolTipCell = statusData.rangeCellCurrent;
                runtimeHelper.IsControlAllowed = IsControlAllowedWhenIdle();
                // Computed from the new status data, since statusData has already been replaced
                // above.
                runtimeHelper.IsAutozeroAllowed = IsAutoZeroAllowed(StatusData.connectionState, StatusData.deviceRunState);
                runtimeHelper.ErrorMessage = statusData.errorInfo;
                runtimeHelper.WarningMessage = statusData.warningMessages;
                runtimeHelper.HasOverload = statusData.hasOverload;
                runtimeHelper.IsPulseType2 = statusData.isPulseType2;
                runtimeHelper.ProgrammedTemperature = statusData.programmedOvenTemperature;
                runtimeHelper.Outputs = statusData.outputs;
            }
            // CheckCells marks the first CellStatus.Length entries of a four-entry array as true.
            CellIsCo = this.CheckCells(runtimeHelper);


            if (runtimeHelper?.CellMode != null)
            {
                int cellCount = runtimeHelper.CellMode.Length;
                string[] iCsUnit_tmp = new string[cellCount];
                double[] cellCurrent = new double[cellCount];
                bool[] iCsOn = new bool[4];
                string warning = runtimeHelper.WarningMessage.ToLower();
                for (int i = 0; i < cellCount; i++)
                {
                    // The raw value is treated as nA; the absolute value only picks the unit, and
                    // the sign is kept. Examples: 0.0005 gives 0.5 pA, 2500 gives 2.5 µA, 1500000
                    // gives 1.5 mA; exactly 1000 gives 1 µA.
                    double value = Math.Abs(statusData.cellCurrent[i]);

                    if (value <= 0.001)
                    {
                        cellCurrent[i] = statusData.cellCurrent[i] * 1000d;
                        iCsUnit_tmp[i] = "pA";
                    }
                    else if (value < 1000)
                    {
                        cellCurrent[i] = statusData.cellCurrent[i];
                        iCsUnit_tmp[i] = "nA";
                    }
                    else if (value < 1000000)
                    {
                        cellCurrent[i] = statusData.cellCurrent[i] / 1000d;
                        iCsUnit_tmp[i] = @"µA";
                    }
                    else
                    {
                        cellCurrent[i] = statusData.cellCurrent[i] / 1000000d;
                        iCsUnit_tmp[i] = "mA";
                    }

                    // A cell counts as on unless its status text contains "off" in any letter
                    // case.
                    iCsOn[i] = !runtimeHelper.CellStatus[i].ToLower().Contains("off");
                }

                runtimeHelper.CellCurrent = cellCurrent;
                ICsUnit = iCsUnit_tmp;
                // Oven icon: a programmed temperature of 14 gives PRG. Otherwise a warning
                // mentioning "oven" or "temperature" gives Warning, and anything else gives On.
                IconsObjects = new DecadeIconsObjectMinimal(iCsOn, (runtimeHelper.ProgrammedTemperature == 14) ? DecadeIconsObjectMinimal.EOven.PRG : ((warning.ToLower().Contains("oven") || warning.ToLower().Contains("temperature")) ? DecadeIconsObjectMinimal.EOven.Warning : DecadeIconsObjectMinimal.EOven.On));
            }

            #region RuntimeState

            if (runtimeHelper != null)
            {
                runtimeHelper.IsRunning = statusData.deviceRunState == EDeviceRunStates.Equilibrating;
                switch (this.StatusData.deviceRunState)
                {
                    case EDeviceRunStates.Equilibrating:
                        // With an infinite run time the display switches to percent and always
                        // shows Running.
                        if (this.StatusData.displayInfinityRunTime)
                        {
                            runtimeHelper.TimeToCompleteModeEnum = TimeToCompleteModeEnum.Percent;
                            runtimeHelper.RuntimeStateEnum = RuntimeStateEnum.Running;
                        }
                        else
                        {
                            runtimeHelper.TimeToCompleteModeEnum = TimeToCompleteModeEnum.Time;
                            // Running only while 0 < elapsed < runTime. Example: runTime 10 with
                            // elapsed 4 gives Running, while elapsed 0 or 10 gives PreRun.
                            runtimeHelper.RuntimeStateEnum = ((this.StatusData.elapsedRuntime > 0) &&
                                                              (this.StatusData.elapsedRuntime < this.StatusData.runTime)
                                ? RuntimeStateEnum.Running
                                : RuntimeStateEnum.PreRun);
                        }
                        break;
                    case EDeviceRunStates.PostTiming:
                        if (this.StatusData.usePostTime)
                        {
                            //  show Time Down
                            runtimeHelper.TimeToCompleteModeEnum = TimeToCompleteModeEnum.Time;
                            runtimeHelper.RuntimeStateEnum = ((this.StatusData.elapsedRuntime > 0) &&
                                                              (this.StatusData.elapsedRuntime < this.StatusData.runTime)
                                ? RuntimeStateEnum.Running
                                : RuntimeStateEnum.PreRun);
                        }
                        else
                        {
                            // Only the state is set here and in the default case;
                            // TimeToCompleteModeEnum keeps whatever the previous update left.
                            runtimeHelper.RuntimeStateEnum = RuntimeStateEnum.PreRun;
                        }
                        break;
                    default:
                        runtimeHelper.RuntimeStateEnum = RuntimeStateEnum.PreRun;
                        break;
                }
                statusBarViewModel.UpdateStatus(StatusData);
                // Are we flipping states on direct control?
                if ((isControlAllowedWhenIdle != StatusData.isControlAllowed) ||
                    (runtimeHelper.IsRunning != isRunning) || StatusData.isAutozeroAllowed != autoZeroAllowedWhenIdle)
                    RaiseIsControlAllowedChanged();
            }
            #endregion
            // Raised after every successful parse, whether or not the runtime helper was updated.
            this.StatusBarInformationChangedEvent(this, EventArgs.Empty);
        }
        private bool[] CheckCells(RuntimeHelperEx runtimeHelper)
        {
            bool[] connected = new bool[4];

            // Example: two cell statuses give true, true, false, false.
            for (int i = 0; i < (runtimeHelper.CellStatus != null ? runtimeHelper.CellStatus.Length : 0); i++)
            {
                connected[i] = true;
            }

            return connected;
        }
        #endregion

        #region Direct control
        public void ReturnedRequestResponse(string response)
        {
        }

        // Control for Maintenance and Instrument section
        public void StandBy()
        {
            // Each command here is sent by name with DeviceNumber so the provider can route it to
            // this device.
            this.providerEvents.DoDirectControl("StandBy", DeviceNumber);
        }
        public void TurnOn()
        {
            this.providerEvents.DoDirectControl("Init", DeviceNumber);
        }
        public ConfigurationObject GetConfig()
        {
            // The provider returns the response already typed as ConfigurationObject.
            return this.providerEvents.DoRequestResponse<ConfigurationObject>("GetConfig", DeviceNumber);
        }
        public MethodDataObject GetMethod()
        {
            return this.providerEvents.DoRequestResponse<MethodDataObject>("GetMethod", DeviceNumber);
        }
        public void SetMethod(MethodDataObject method)
        {
            this.providerEvents.DoDirectControl("SetMethod", method, DeviceNumber);
        }
        public void AutoZero(int cellId)
        {
            this.providerEvents.DoDirectControl("AutoZero", cellId, DeviceNumber);
        }
        public void Marker(int cellId)
        {
            this.providerEvents.DoDirectControl("Marker", cellId, DeviceNumber);
        }
        public void CellOnOff(int cellId, bool onoff)
        {
            // The on/off state travels in the sign of the cell id: cell 2 on is sent as 2, and
            // cell 2 off as -2.
            int sign = onoff ? 1 : -1;

            this.providerEvents.DoDirectControl("CellOnOff", cellId * sign, DeviceNumber);
        }
        public void Valve(int mode)
        {
            this.providerEvents.DoDirectControl("Valve", mode, DeviceNumber);
        }
        #endregion

        #region Own methods

        protected void RaisePropertyChanged<T>(Expression<Func<T>> property)
        {
            // The lambda body must be a direct member access such as () => CellIsCo, which yields
            // "CellIsCo"; any other expression makes this cast throw.
            var name = ((MemberExpression)property.Body).Member.Name;
            RaisePropertyChanged(name);
        }

        protected void RaisePropertyChanged(string propertyName)
        {
            // The cache field is readonly and initialized, so in practice only a null or empty
            // name takes this branch; debug builds assert, and release builds return without
            // raising.
            if (this.propertyArgsCache == null || string.IsNullOrEmpty(propertyName))
            {
                Debug.Assert(this.propertyArgsCache != null, "Page is not initialized or was already dismissed.");
                Debug.Assert(!string.IsNullOrEmpty(propertyName), "propertyName must not be null or empty.");
                return;
            }

            PropertyChangedEventArgs eventArgs;
            // One PropertyChangedEventArgs per name is created and reused for later notifications
            // of that name.
            if (!this.propertyArgsCache.TryGetValue(propertyName, out eventArgs) || eventArgs == null)
            {
                eventArgs = new PropertyChangedEventArgs(propertyName);
                this.propertyArgsCache[propertyName] = eventArgs;
            }
            RaisePropertyChanged(eventArgs);
        }

        protected void RaisePropertyChanged(PropertyChangedEventArgs eventArgs)
        {
            this.PropertyChanged?.Invoke(this, eventArgs);
        }
        #endregion

        protected void RaiseIsControlAllowedChanged()
        {
            this.IsControlAllowedChangedEvent(this, new System.EventArgs());
        }

        #region Private members
        private const int PluginColumnOffset = 2000;
        // INotifyPropertyChanged infrastructure to reduce property change creation.
        private readonly Dictionary<string, PropertyChangedEventArgs> propertyArgsCache = new Dictionary<string, PropertyChangedEventArgs>();

        /// <summary>
        /// Before the first status update only the first cell is marked.
        /// </summary>
        private bool[] cellIsCo = new bool[] { true, false, false, false };

        private DecadeIconsObjectMinimal iconsObjects = null;
        private string[] iCsUnit = null;

        private readonly DecadeEliteDeviceHeaderInformation headerInformation;
        private readonly Welravex.RCNet.DecadeElite.PlugInProvider.IInternalPlugInProvider providerEvents = null;

        /// <summary>
        /// Created at field initialization, so it exists before the constructor body calls
        /// UpdateStatus on it.
        /// </summary>
        private readonly StatusBarViewModel statusBarViewModel = new StatusBarViewModel();
        private readonly IRuntimeHelper runtimeHelper = null;

        /// <summary>
        /// Replaced by every successful UpdateStatus; the constructor sets an empty status object
        /// first.
        /// </summary>
        private StatusDataObject statusData = null;

        /// <summary>
        /// Both flags are set once in the constructor and feed the Idle, Settling and Equilibrating
        /// checks above.
        /// </summary>
        private bool DirectControlAllowedOutsideRun { get; set; }

        private bool DirectControlAllowedAnyTime { get; set; }

        private Visibility plugInStatusVisibility;
        private Visibility plugInAttributesVisibility;

        #endregion

    }
}
