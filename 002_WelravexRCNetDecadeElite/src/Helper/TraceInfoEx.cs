namespace Welravex.RCNet.DecadeElite.Helper
{
    /// <summary>
    /// Extended trace description: identifies the signal a trace belongs to, so that the host can
    /// associate it with the device. It supplies the signal members of IRCTraceInfoEx to
    /// TraceRunInfoHelperEx, whose name, title and multiplier come from TraceInfoBaseEx. It does
    /// not implement the interface itself, because those three members live in the derived class.
    /// Every value stays at its default (0 or null) until the caller sets it.
    /// </summary>
    public abstract class TraceInfoEx : TraceBase
    {
        /// <summary>
        /// Used as basis for inheritance and used by higher-level classes.
        /// </summary>
        /// <param name="traceDataType">See base class enum TraceDataType.</param>
        protected TraceInfoEx(TraceDataType traceDataType) : base(traceDataType)
        {
        }

        /// <summary>
        /// Index of the signal within the device.
        /// </summary>
        public int SignalIndex { get; set; }

        /// <summary>
        /// Identifier of the signal, unique within the device.
        /// </summary>
        public string SignalID { get; set; }

        /// <summary>
        /// Short name of the device that delivers the trace.
        /// </summary>
        public string DeviceShortName { get; set; }

        /// <summary>
        /// Position of the detector within the device, if it has several.
        /// </summary>
        public string DetectorPositionID { get; set; }

        /// <summary>
        /// Number of cells of the device the trace was configured for.
        /// </summary>
        public int NumberOfCells { get; set; }
    }
}
