// Stand-in for the data system's SDK (declarations the driver uses): control, process and generic interfaces.
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.Types;

namespace Agilent.RapidControl.ControlInterfaces
{
    public interface IRCControlIFBase
    {
        event DeviceNotificationEventHandler DeviceNotification;
        event DriverRequestEventHandler DriverRequest;
        event LogErrorEventHandler LogError;

        void AbortRun();
        void DownloadConfigSettings(string xmlConfigSettings);
        void InitializeDevice();
        void SetConfigSettings(string xmlConfigSettings);
        void SetConnectionInfo(IRCConnectionInfo connectionInfo);
        void SetInstrumentInfo(string tempPath, string instId);
        void StartRun();
        void TerminateDevice();
        bool IsAutoConfigResolutionNeeded(string[] deviceId, string[] autoConfigSettings);
    }

    public interface IRCControlBasicRunStatesEvents
    {
        event ConnectionStateEventHandler SetDeviceConnectionState;
        event ErrorStateEventHandler SetDeviceErrorState;
        event ReadyStateEventHandler SetDeviceReadyState;
        event RunStateEventHandler SetDeviceRunState;
    }

    public interface IRCControlBasicStateInfoEvents
    {
        event StateInfoChangedEventHandler StateInfoChanged;
    }

    public interface IRCControlBasicStates
    {
        IRCBasicStateInfos GetBasicStateInfos();
        IRCBasicStates GetBasicStates();
    }

    public interface IRCControlDeviceStatus
    {
        void GetDeviceStatus(out string xmlStatus);
    }

    public interface IRCControlDeviceActivityState
    {
        void SetDeviceActivityState(ERCDeviceActivityState activityState);
    }

    public interface IRCControlRun
    {
        void AcquisitionIsComplete();
        void DownloadSettings(string method, IRCDownloadInfo downloadInfo);
        void InitializeDeviceForRun(IRCInitializeDeviceFlags flags);
        bool IsDeviceInitializedForRun();
        EDeviceReadyForInjection IsDeviceReadyForInjection();
        bool IsDeviceRunComplete();
        void RunHasBeenTriggered();
        void SystemIsReadyForRun();
    }

    public interface IRCControlAuxTraces
    {
        void GetAuxTraceData(int traceNumber, out double[] time, out double[] data, out IRCAuxTraceDataInfo traceDataInfo);
        void SetCollectAuxTraceInfo(int traceNum, double auxRunTime);
    }

    public interface IRCControlChromTraces
    {
        void GetChromTraceData(int traceNumber, out double[] time, out double[] chromData, out IRCChromTraceDataInfo traceDataInfo);
        void GetChromTraceDataStartOffset(int traceNumber, out double offsetTime);
    }

    public interface IRCControlMonitorTrace
    {
        void GetMonitorTraceData(int traceNumber, out IRCMonitorTraceDataInfo signalInfo, out double[] time, out double[] data);
    }

    public interface IRCControlDeviceControl
    {
        void DoDirectControl(string xmlDirectInfo);
        void DoRequestResponse(string xmlRequest, out string xmlResponse);
    }

    public interface IRCControlExtendRun
    {
        void ExtendRun(double extendTime);
    }

    public interface IRCControlMethodUpload
    {
        void UploadSettings(out string xmlMethod);
    }

    public interface IRCControlDeviceGroupRuntime
    {
        void SetDeviceRuntime(double deviceRuntime);
    }
}

namespace Agilent.RapidControl.ProcessInterfaces
{
    public interface IRCProcessIFBase
    {
    }

    public interface IRCProcessIFBaseEvents
    {
        event DriverRequestEventHandler DriverRequest;
        event LogEntryEventHandler LogEntry;
    }

    public interface IRCProcessIFMethod
    {
        void SetConfigSettings(string xmlConfigSettings);
        void GetDefaultMethodSettings(out string xmlMethodSettings);
        void GetMethodSettings(out string xmlMethodSettings);
        void SetMethodSettings(string xmlMethodSettings);
        bool ValidateEntireMethod();
    }

    public interface IRCProcessIFMethodResolution
    {
        void AutomaticallyResolveMethod(string oldMethod, out string resolvedMethod);
        EConsistentMethod IsConsistentMethod(string methodSettings, out string inconsistencies);
    }

    public interface IRCProcessIFFormatMethodSettingsXML
    {
        string FormatMethodSettingsXML();
    }

    public interface IRCProcessIFMethodSettingsAuditTrailXML
    {
        string GetMethodSettingsAuditTrailXML(string xmlOldSettings, string xmlNewSettings);
    }

    public interface IRCProcessIFChromTrace
    {
        void GetChromTraceRunInfo(int traceNumber, out IRCChromTraceRunInfo chromTraceRunInfo);
    }

    public interface IRCProcessIFAuxTrace
    {
        void GetAuxTraceRunInfo(int traceNumber, out IRCAuxTraceRunInfo auxTraceRunInfo);
    }

    public interface IRCProcessDeviceGroupRuntime
    {
        void GetDeviceRuntime(out double deviceRuntime, out string manufacturerDeviceGroupID);
        void SetDeviceRuntime(double deviceRuntime);
        double GetDeviceMaximumRunTime();
        bool IsOKToExit(string status, out string whyNot);
    }
}

namespace Agilent.RapidControl.GenericInterfaces
{
    public interface IRCGenericIF
    {
        event DriverRequestEventHandler DriverRequest;
        event LogEntryEventHandler LogEntry;
        event DirectControlEventHandler DirectControl;
        event RequestResponseEventHandler RequestResponse;

        void GetAllItems(out IRCGenericItemBase[] genericItems);
        void GetItem(string identifier, out IRCGenericItemBase genericItem);
        void SetConfigSettings(string xmlConfig);
        void ReturnedRequestResponse(string xmlResponse);
    }

    public interface IRCGenericItemBase
    {
        event ObjectChangedEventHandler Changed;

        string ID { get; }
        string Name { get; }
        string Description { get; }
        bool Enabled { get; }
        bool IsCheckStyleItem { get; }
        EItemCheckState CheckState { get; }
    }

    public interface IRCGenericItemAction : IRCGenericItemBase
    {
        void Execute();
    }

    public interface IRCGenericItemStatus
    {
        void SetDeviceStatus(string xmlStatus);
    }
}
