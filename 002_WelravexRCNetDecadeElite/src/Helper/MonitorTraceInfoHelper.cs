using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.Modules.DECADEDriver;

namespace Welravex.RCNet.DecadeElite.Helper
{
    //---------------------------------------------
    public class MonitorTraceInfoHelper : TraceInfoBaseEx, IRCMonitorTraceInfo, IRCTraceInfoBase
    {   
	  #region Constructor
    //---------------------------------------------
    public MonitorTraceInfoHelper(TraceBase.TraceDataType traceDataType) : base(traceDataType) { }
    #endregion
    }//class MonitorTraceInfoHelper
  }
//-----------------------
