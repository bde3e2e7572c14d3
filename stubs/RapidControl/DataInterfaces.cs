// Stand-in for the data system's SDK (declarations the driver uses): DataInterfaces and ConfigInterfaces.
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.KeyValueInterfaces;
using Agilent.RapidControl.Types;

namespace Agilent.RapidControl.DataInterfaces
{
    public enum EDriverRequestReturnValue
    {
    }

    public interface IRCDriverRequest
    {
        string Identifier { get; set; }
        EDriverRequestReturnValue ReturnValue { get; set; }
    }

    public interface IRCDriverRequestBoolean : IRCDriverRequest
    {
        bool RequestValue { get; set; }
    }

    public interface IRCConnectionInfo
    {
        string Address { get; set; }
        string Details { get; set; }
        bool SharedPort { get; set; }
        string SubAddress { get; set; }
        string Type { get; set; }
    }

    public interface IRCConfigOptions
    {
        string UniqueStorageName { get; set; }
        string TabLabel { get; set; }
        string ASTrayLabel { get; set; }
        bool WantFractionCollection { get; set; }
        bool WantPrePostSequencePhases { get; set; }
        bool WantDownloadTabSupport { get; set; }
        bool WantUploadMethodSupport { get; set; }
        bool HideExpectedTraceGraph { get; set; }
        bool EnableSystemSuitability { get; set; }
        bool EnableSEC { get; set; }
        bool EnablePDA { get; set; }
        bool EnableSystemCheck { get; set; }
        bool EnableBaselineCheck { get; set; }
        bool SampleIdentification { get; set; }
        string SerialNumber { get; set; }
        string FirmwareRevision { get; set; }
        string ModuleID { get; set; }
    }

    public interface IRCBasicStates
    {
        EDeviceConnectionStates ConnectionState { get; }
        EDeviceErrorStates ErrorState { get; }
        EDeviceReadyStates ReadyState { get; }
        EDeviceRunStates RunState { get; }
    }

    public interface IRCBasicStateInfos
    {
        string[] ErrorInfo { get; }
        string[] NotReadyInfo { get; }
        string[] OfflineInfo { get; }
    }

    public interface IRCDownloadInfo
    {
        bool DownloadOnly { get; }
        string InjectionLocation { get; }
    }

    public interface IRCInitializeDeviceFlags
    {
        bool BaselineCheck { get; }
        bool Preview { get; }
        bool Shutdown { get; }
    }

    public interface IRCChemStationTraceInfo
    {
    }

    public interface IRCTraceInfoBase
    {
        string TraceName { get; set; }
        string DetectorName { get; set; }
        string YAxisTitle { get; set; }
        double YAxisMult { get; set; }
    }

    public interface IRCTraceInfoEx
    {
        string TraceName { get; set; }
        string YAxisTitle { get; set; }
        double YAxisMult { get; set; }
        int SignalIndex { get; set; }
        string SignalID { get; set; }
        string DeviceShortName { get; set; }
        string DetectorPositionID { get; set; }
    }

    public interface IRCTraceRunInfoBase
    {
        double RunTime { get; set; }
        double SampleFreq { get; set; }
    }

    public interface IRCTraceRunInfoPostRunACQ
    {
        bool EnablePostRunACQ { get; set; }
        bool ClearData { get; set; }
    }

    public interface IRCTraceRunInfoScaling
    {
        int TraceScaleType { get; set; }
        double TraceMinScaleRange { get; set; }
        double TraceMaxScaleRange { get; set; }
    }

    public interface IRCChromTraceInfo
    {
        bool WantMultiChannnel { get; set; }
        bool IsIntegrable { get; set; }
        bool IsEquidistant { get; set; }
        IRCChemStationTraceInfo ChemStationTraceInfo { get; set; }
    }

    public interface IRCChromTraceRunInfo
    {
        bool Acquire { get; set; }
        bool IsIntegrable { get; set; }
        bool IsEquidistant { get; set; }
        double RunDelayTime { get; set; }
        IRCTraceRunInfoPostRunACQ PostRunACQ { get; set; }
        IRCChromTraceRunInfoSignalAssociation SignalAssociation { get; set; }
    }

    public interface IRCChromTraceRunInfoSignalAssociation
    {
        int SignalAssociation { get; set; }
    }

    public interface IRCChromTraceDataInfo
    {
        bool EndOfData { get; set; }
    }

    public interface IRCAuxTraceInfo
    {
        IRCChemStationTraceInfo ChemStationTraceInfo { get; set; }
    }

    public interface IRCAuxTraceRunInfo
    {
        bool AdjustRunTime { get; set; }
        IRCTraceRunInfoScaling Scaling { get; set; }
        IRCTraceRunInfoPostRunACQ PostRunACQ { get; set; }
    }

    public interface IRCAuxTraceDataInfo
    {
        bool EndOfData { get; set; }
    }

    public interface IRCMonitorTraceInfo
    {
    }

    public interface IRCMonitorTraceDataInfo : IRCTraceInfoEx
    {
        bool ContainsStart { get; set; }
        int StartIndex { get; set; }
        bool ResetData { get; set; }
    }
}

namespace Agilent.RapidControl.ConfigInterfaces
{
    public interface IRCConfigModuleDescription
    {
        IRCKeyValueString[] AdditionalDescriptions { get; }
        IRCConnectionInfo ConnectionInfo { get; }
        string FirmwareRevision { get; }
        string ModuleDisplayName { get; }
        string ModuleID { get; }
        string SerialNumber { get; }
        string Vendor { get; }
    }

    public interface IRCConfigModuleDescriptionDriverVersion : IRCConfigModuleDescription
    {
        string DriverVersion { get; }
    }
}
