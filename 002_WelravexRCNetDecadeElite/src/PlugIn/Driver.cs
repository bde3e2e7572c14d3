/*
 * Declares the numbered request identifiers the driver can query, along with an extended
 * runtime-helper contract. IRuntimeHelperEx adds the current runtime state and the
 * time-to-complete mode to IRuntimeHelper's elapsed runtime, runtime, tooltip and control-allowed
 * members.
 */
using System.Windows.Forms;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.GenericInterfaces;
using Agilent.RapidControl.Peripherals;
using Agilent.RapidControl.PlugInResource;
using Agilent.RapidControl.Providers;
using Agilent.RapidControl.ResourceInterfaces;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.UI.PlugInProviderInterfaces;
using Decade.Log;
using Welravex.RCNet.DecadeElite.Attributes;
using Welravex.RCNet.DecadeElite.Generic;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.DecadeElite.Properties;
using Welravex.RCNet.DecadeElite.ResourceProvider;
using Welravex.RCNet.Helper;
using System.Net.Sockets;

#pragma warning disable 1591  // disable warning for no comment for public
namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public enum DriverRequestIdentifier
    {
        InstrumentOnline = 1,
        InstrumentInRun = 2,
        InstrumentSetupAllowed = 3,
        MethodCalibrationAllowed = 4,
        DirectControlAllowedOutsideRun = 5,
        DirectControlAllowedAnyTime = 6,
        IsSysAdmin = 7,
        IsInstrumentAdmin = 8,
        /// <summary>
        /// Numbering jumps from 8 to 11, so casting 9 or 10 to this enum yields a value that
        /// matches no member.
        /// </summary>
        ManualTuningAllowed = 11,
        AutoTuningAllowed = 12
    }

    /// <summary>
    /// Each added property has the same name as its enum type, so inside implementers that name can
    /// mean either the property or the type.
    /// </summary>
    public interface IRuntimeHelperEx : IRuntimeHelper
    {
        /// <summary>One of: None,Idle, Initializing, Preparing, Prepared, InRun, InPostRunACQ, Terminated, CompleteWithErrors, Complete, Faulted</summary>
        RuntimeStateEnum RuntimeStateEnum { get; }
        
        /// <summary>DefaultCalculator (estimate by Plug-In provider), DriverCalculates (total expected), ReportsRemainderOfRunTime (ElapsedRunTime combined with "ReportsRemainderOfRunTime")</summary>
        TimeToCompleteModeEnum TimeToCompleteModeEnum { get; }
    }

}
