// Stand-in for the data system's SDK (declarations the driver uses): root namespace and Types.
using System;
using Agilent.RapidControl.DataInterfaces;

namespace Agilent.RapidControl
{
    public interface IRCIFBase
    {
    }
}

namespace Agilent.RapidControl.Types
{
    public class RCFatalException : Exception
    {
        public RCFatalException(string message)
            : base(message)
        {
        }

        public RCFatalException(Exception innerException)
            : base(null, innerException)
        {
        }

        public RCFatalException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class RCControlException : Exception
    {
        public enum RCActions
        {
            ReportApplicationError
        }

        public RCControlException(RCActions action, string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    // Each state has one value; the alias names used by other parts of the driver share it.
    public enum EDeviceConnectionStates
    {
        Unknown,
        Offline,
        Online,
        FullControl,
        Connected = FullControl,
        ESTABLISHED = FullControl
    }

    public enum EDeviceErrorStates
    {
        NoError,
        Error,
        NO_ERROR = NoError
    }

    public enum EDeviceReadyStates
    {
        Offline,
        Standby,
        READY = Standby
    }

    public enum EDeviceRunStates
    {
        Unknown,
        Standby,
        Prepare,
        Run,
        PostRun,
        Warmup,
        Idle = Standby,
        Settling = Prepare,
        Equilibrating = Run,
        PostTiming = PostRun
    }

    public enum EDeviceReadyForInjection
    {
        Busy,
        Ready,
        ReadyWithExternalStart
    }

    public enum EDeviceNotification
    {
        ConfigurationChanged,
        MethodChanged
    }

    public enum ERCDeviceActivityState
    {
        Activate
    }

    public enum ELogErrorCodes
    {
    }

    public enum EConsistentMethod
    {
        Consistent
    }

    public enum EResourceResult
    {
        eOK,
        eUnavailable,
        eInvalidType,
        eInvalidValue,
        eUnknownID,
        eAccessDenied,
        eInvalidArgument
    }

    public enum EItemCheckState
    {
        eNotCheckable
    }

    public delegate void ConnectionStateEventHandler(EDeviceConnectionStates state);

    public delegate void ErrorStateEventHandler(EDeviceErrorStates state);

    public delegate void ReadyStateEventHandler(EDeviceReadyStates state);

    public delegate void RunStateEventHandler(EDeviceRunStates state);

    public delegate void StateInfoChangedEventHandler(IRCBasicStateInfos stateInfos);

    public delegate void DeviceNotificationEventHandler(EDeviceNotification notificationType, string notificationData);

    public delegate void LogErrorEventHandler(ELogErrorCodes errorCode, string errorMessageLocal, string errorMessageEnglish);

    public delegate void LogEntryEventHandler(string logEntryLocal, string logEntryEnglish);

    public delegate void DriverRequestEventHandler(string[] deviceIds, ref IRCDriverRequest[] requests);

    public delegate void DirectControlEventHandler(string xmlDirectControl);

    public delegate void RequestResponseEventHandler(string xmlRequest);

    public delegate void DirtyEventHandler();

    public delegate void ObjectChangedEventHandler();

    // Parameter types are not visible from the driver, which only assigns an empty lambda.
    public delegate void UpdateExpectedTraceEventHandler(object arg1, object arg2, object arg3);
}
