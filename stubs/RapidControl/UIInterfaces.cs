// Stand-in for the data system's SDK (declarations the driver uses): configuration, method and dashboard UI interfaces.
using System;
using Agilent.RapidControl.ConfigInterfaces;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.UI.DashboardPlugInInterfaces;

namespace Agilent.RapidControl.UI.ConfigInterfaces
{
    public interface IRCUIConfigControl
    {
        event DriverRequestEventHandler DriverRequest;
        event LogEntryEventHandler LogEntry;
        event DirectControlEventHandler DirectControl;
        event RequestResponseEventHandler RequestResponse;

        void GetConfigSettings(out string xmlConfigSettings);
        void GetConnectionInfo(out IRCConnectionInfo connectionInfo);
        void SetConfigSettings(string xmlConfigSettings);
        void SetConnectionInfo(IRCConnectionInfo connectionInfo);
        void ShowHelp();
        bool ValidateConfigSettings();
        void ReturnedRequestResponse(string xmlResponse);
    }

    public interface IRCUIConfigModifyState
    {
        event DirtyEventHandler DirtyEvent;

        bool IsDirty();
        void SetReadOnlyMode(bool readOnly);
    }
}

namespace Agilent.RapidControl.UI.MethodInterfaces
{
    public interface IRCUIMethodBase
    {
        void SetConfigSettings(string xmlConfigSettings);
        void GetMethodSettings(out string xmlMethodSettings);
        void SetMethodSettings(string xmlMethodSettings);
        bool ValidateMethodSettings();
        bool IsDirty();
        void SetReadOnlyMode(bool readOnly);
    }

    public interface IRCUIMethodBaseEvents
    {
        event DriverRequestEventHandler DriverRequest;
        event LogEntryEventHandler LogEntry;
        event UpdateExpectedTraceEventHandler UpdateExpectedTrace;
    }

    public interface IRCUIMethodModifyState
    {
        void ResolveMethod(string xmlMethodSettings);
    }

    public interface IRCUIMethodModifyStateEvents
    {
        event DirtyEventHandler DirtyEvent;
    }

    public interface IRCUIMethodResolution
    {
        void ActivateTab(int deviceType, int data);
        void ShowHelp();
    }

    public interface IRCUIMethodControl
    {
        void ReturnedRequestResponse(string xmlResponse);
        void SetDeviceStatus(string xmlStatus);
    }

    public interface IRCUIMethodControlEvents
    {
        event DirectControlEventHandler DirectControl;
        event RequestResponseEventHandler RequestResponse;
    }
}

namespace Agilent.RapidControl.UI.DashboardPlugInInterfaces
{
    public enum PluginAreaVisibilityEnum
    {
        Off,
        HeaderArea,
        PlugInDataArea
    }

    public interface IRCEMFInformation
    {
    }

    public interface IRCDeviceStatusBarInformation
    {
        IRCBasicStateInfos DeviceStateInfos { get; }
        IRCBasicStates DeviceStates { get; }
        string AdditionalText { get; }
        string AdditionalTextToolTip { get; }
        IRCEMFInformation EMFInformation { get; }
        bool IsAcquisitionJobExecuting { get; }
    }

    public interface IRCDeviceHeaderInformation
    {
        event EventHandler PlugInAreaVisibilityChanged;

        object DeviceIcon { get; }
        IRCConfigModuleDescriptionDriverVersion ModuleDescription { get; }
        PluginAreaVisibilityEnum PluginAreaVisibility { get; set; }
        IRCConfigModuleDescriptionDriverVersion[] SubModuleDescriptions { get; }
    }

    public interface IRCStatusDashboardPlugIn
    {
        event EventHandler<EventArgs> StatusBarInformationChangedEvent;
        event EventHandler<EventArgs> HeaderInformationChangedEvent;
        event EventHandler<EventArgs> IsControlAllowedChangedEvent;

        int DeviceNumber { get; }
        object PluginResourceDictionary { get; }
        IRCDeviceStatusBarInformation StatusBarInformation { get; }
        IRCDeviceHeaderInformation DeviceHeaderInformation { get; }
        int Column { get; }
        int Row { get; }
        bool IsControlAllowed { get; }

        void ShowHelp();
    }
}

namespace Agilent.RapidControl.UI.PlugInProviderInterfaces
{
    public enum RuntimeStateEnum
    {
        Valid,
        PreRun,
        Running,
        Complete
    }

    public enum TimeToCompleteModeEnum
    {
        CompletionInformationNotAvailable,
        Estimated,
        Time,
        Percent
    }

    public class RuntimeChangedEventArgs : EventArgs
    {
        public RuntimeChangedEventArgs(RuntimeStateEnum state, double runtimeSeconds, double elapsedTimeSeconds, string tooltip, TimeToCompleteModeEnum timeToCompleteModeEnum)
        {
        }
    }

    public delegate void UnifiedDriverRequestEventHandler(string[] requests, ref IRCDriverRequest[] results);

    public delegate void UnifiedLogEntryEventHandler(int instrument, string logEntry);

    public delegate void UnifiedDirectControlEventHandler(int instrument, string xmlDirectControl);

    public delegate void UnifiedRequestResponseEventHandler(int instrument, string xmlRequest);

    public interface IRCStatusDashboardPlugInProviderBasicStates
    {
        IRCBasicStateInfos BasicStateInfos { get; }
        IRCBasicStates BasicStates { get; }
    }

    public interface IRCStatusDashboardPlugInProviderBase
    {
        event EventHandler<EventArgs> BasicStatesChangedEvent;
        event EventHandler<RuntimeChangedEventArgs> RuntimeChangedEvent;
        event UnifiedDriverRequestEventHandler DriverRequest;
        event UnifiedLogEntryEventHandler LogEntry;
        event UnifiedDirectControlEventHandler UnifiedDirectControl;
        event UnifiedRequestResponseEventHandler UnifiedRequestResponse;

        IRCStatusDashboardPlugInProviderBasicStates BasicStates { get; }

        IRCStatusDashboardPlugIn[] GetPlugIns();
        void BeginConfiguration();
        void EndConfiguration();
        void SetConfigSettings(int deviceId, string xmlConfigSettings);
        void UpdateConfigSettings(int deviceId, string xmlConfigSettings);
        void SetDeviceStatus(int deviceId, string xmlStatus);
        void ReturnedRequestResponse(int deviceNum, string xmlResponse);
    }
}
