/*
 * A plain settable property bag that satisfies both the monitor trace data interface and the
 * extended trace info interface; it holds no logic, so each value reads back exactly as the caller
 * stored it.
 */
using Agilent.RapidControl.DataInterfaces;



namespace Welravex.RCNet.DecadeElite.Helper
{
    public class MonitorTraceDataInfoHelper : IRCMonitorTraceDataInfo, IRCTraceInfoEx
    {
        #region IRCMonitorTraceDataInfo Members

        public bool ContainsStart { get; set; }
        public int StartIndex { get; set; }
        public bool ResetData { get; set; }

        #endregion

        #region IRCTraceInfoEx Members

        public string TraceName { get; set; }
        public string YAxisTitle { get; set; }
        public double YAxisMult { get; set; }
        public int SignalIndex { get; set; }
        public string SignalID { get; set; }
        public string DeviceShortName { get; set; }
        public string DetectorPositionID { get; set; }

        #endregion

    }
}
