using System;
using Agilent.RapidControl.Types;
using Welravex.RCNet.DecadeElite.Helper;
using TraceDataType = Welravex.RCNet.DecadeElite.Helper.TraceBase.TraceDataType;

namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// Defines constants used for signal support calculations.   
    /// </summary>
    public static class SignalSupport
    {
        /// <summary>
        /// The device short name which can be found in the configuration file and is essential
        /// for monitor and run signal unique mapping.
        /// </summary>
        public const string DEVICE_SHORT_NAME = "ECD";

        /// <summary>
        /// Defines the maximum number of the chromatogram traces.
        /// </summary>
        public const int CHROM_TRACES_COUNT = 1;

        /// <summary>
        /// Defines the number of the global auxiliary traces.
        /// </summary>
        public const int GLOBAL_AUX_TRACES_COUNT = 1;

        /// <summary>
        /// Defines the maximum number of the auxiliary traces.
        /// </summary>
        public const int AUX_TRACES_COUNT = 1;


        //
        // Internal signal index offset constants, approach ensures unique signal IDs 
        // for the signals from different sources (like TCD1 and TCD2)
        //
        private const int OFFSET_CHROM_TRACES = 0;
        private const int OFFSET_AUX_TRACES = 1;


        #region Unique signal source IDs for runtime signals

        //
        //     A      B
        //
        // 
        //     1      2
        //
        // Valid range (A1..B2) if numberOfCells = 2;
        // Offset for AUX Traces =  (numberOfCells) ie. offset for(A1, B1)
        //
        /// <summary>
        /// Determines the unique signal identifier for the run signal, 
        /// that has been raised on the detector module.
        /// </summary>
        /// <param name="forTraceDataType">The type of the trace data.</param>
        /// <param name="channel">Signal source channel, valid range 1..NumberOfCells</param>
        /// <param name="numberOfCells">The number of cells connected on the device.</param>
        /// <returns>
        /// Unique integer identifier of the run signal.
        /// </returns>
        internal static int GetUniqueTraceDataSignalIndex(TraceDataType forTraceDataType, int channel, int numberOfCells)
        {
            // A chrom trace uses the channel itself, and aux traces follow after all chrom traces.
            // Example with numberOfCells = 2: chrom channels 1..2 give 1..2, and aux channels 1..2
            // give 3..4.
            int result = 0;
            switch (forTraceDataType)
            {
                case TraceDataType.ChromTrace:
                    result = channel;
                    break;
                case TraceDataType.AuxTrace:
                    result = channel + numberOfCells;
                    break;
                default:
                    // Any other trace type is fatal.
                    throw new RCFatalException(
                        new ArgumentOutOfRangeException("forTraceDataType"));
            }
            return result;
        }

        #endregion


        #region Unique signal source IDs for monitor signals       


        //     A         B
        //
        // C   A.Hdr     B.Hdr
        // H
        // 1   A1        B1  
        //
        // A?  A.chHdr   B.chHdr   
        // H?
        // D
        //     A2        B2
        //
        //
        // Valid range  
        //   Traces - A1..B2 if numberOfCells = 2
        /// <summary>
        /// Determines the unique signal identifier for the monitor signal, 
        /// that has been raised on the detector module.
        /// </summary>
        /// <param name="forTraceDataType">The type of the trace data.</param>
        /// <param name="channel">Signal source channel, valid range 1..NumberOfCells</param>
        /// <param name="numberOfCells">The number of cells connected on the device.</param>
        /// <returns>
        /// Unique integer identifier of the monitor signal.
        /// </returns>
        public static int GetUniqueMonitorTraceSignalIndex(TraceDataType forTraceDataType, int channel, int numberOfCells)
        {
            // Numbering matches GetUniqueTraceDataSignalIndex, so the run signal and monitor
            // signal of one trace share an index.
            int result = 0;
            switch (forTraceDataType)
            {
                case TraceDataType.ChromTrace:
                    result = channel;
                    break;
                case TraceDataType.AuxTrace:
                    result = channel + numberOfCells;
                    break;
                default:
                    throw new RCFatalException(
                        new ArgumentOutOfRangeException("forTraceDataType"));
            }
            return result;
        }

        #endregion            

        #region Runtime signals calculation methods
        /// <summary>
        /// Determines if the run signal is valid according to the current configuration.
        /// </summary>
        /// <param name="traceDataType">The type of the trace data.</param>
        /// <param name="signalIndex">The run signal unique identifier.</param>
        /// <param name="numberOfCells">The number of connected cells.</param>
        /// <returns>
        /// True if the signal index parameter points to a valid run signal
        /// under current configuration settings.
        /// </returns>
        public static bool IsValidRunSignalIndex(TraceDataType traceDataType, int signalIndex, int numberOfCells)
        {
            switch (traceDataType)
            {
                case TraceDataType.ChromTrace:
                    // The chrom range is 1..numberOfCells inclusive; with 2 cells, 1 and 2 are
                    // valid.
                    return signalIndex > 0 && !(signalIndex > numberOfCells);
                case TraceDataType.AuxTrace:
                    // The aux range is numberOfCells+1 to 2*numberOfCells+1 inclusive. With 2
                    // cells that is 3..5. With 0 cells chrom accepts nothing and aux accepts only
                    // 1.
                    return signalIndex > numberOfCells && !(signalIndex > numberOfCells + GLOBAL_AUX_TRACES_COUNT + numberOfCells);
                default:
                    throw new RCFatalException(
                        new ArgumentOutOfRangeException("traceDataType"));
            }
        }

        #endregion

        #region Monitor signals calculation methods
        /// <summary>
        /// Determines if the monitor signal is valid according to the current configuration.
        /// </summary>
        /// <param name="traceDataType">The type of the trace data.</param>
        /// <param name="signalIndex">The monitor signal unique identifier.</param>
        /// <param name="numberOfCells">The number of connected cells.</param>
        /// <returns>
        /// True if the signal index parameter points to a valid monitor signal
        /// under current configuration settings.
        /// </returns>
        public static bool IsValidMonitorSignalIndex(TraceDataType traceDataType, int signalIndex, int numberOfCells)
        {
            switch (traceDataType)
            {
                case TraceDataType.ChromTrace:
                    // Same bounds as IsValidRunSignalIndex.
                    return signalIndex > 0 && !(signalIndex > numberOfCells);
                case TraceDataType.AuxTrace:
                    return signalIndex > numberOfCells && !(signalIndex > numberOfCells + GLOBAL_AUX_TRACES_COUNT + numberOfCells);
                default:
                    throw new RCFatalException(
                        new ArgumentOutOfRangeException("traceDataType"));
            }
        }

        /// <summary>
        /// Maps the monitor signal to the type of the signal trace and local (for the given signal type) signal trace number.
        /// </summary>
        /// <param name="monitorTraceNumber">The monitor trace number.</param>
        /// <param name="dataType">Type of the trace data represented by the monitor trace number.</param>
        /// <param name="signalTraceNumber">Local (for the type) signal trace number represented by the monitor trace number.</param>
        /// <param name="numberOfCells">The number of connected cells.</param>
        public static void MapMonitorTraceNumber2SignalTraceNumber(int monitorTraceNumber,
                                                                   out TraceDataType dataType,
                                                                   out int signalTraceNumber,
                                                                   int numberOfCells)
        {
            // Zero and negative numbers are not rejected; they fall into the chrom branch
            // unchanged.
            if (monitorTraceNumber <= numberOfCells)
            {
                dataType = TraceDataType.ChromTrace;
                signalTraceNumber = monitorTraceNumber;
            }
            else if (monitorTraceNumber <= numberOfCells + GLOBAL_AUX_TRACES_COUNT + numberOfCells)
            {
                dataType = TraceDataType.AuxTrace;
                // Aux traces follow the numberOfCells chrom traces. With 2 cells, monitor 3 gives
                // aux trace 1 and monitor 5 gives aux trace 3.
                signalTraceNumber = monitorTraceNumber - numberOfCells;
            }
            else
            {
                // Numbers above 2*numberOfCells+1 are fatal.
                throw new RCFatalException(
                    new NotImplementedException("monitorTraceNumber"));
            }
        }

        /// <summary>
        /// Maps the signal trace number to the unique monitor trace number.
        /// </summary>
        /// <param name="signalTraceNumber">Local (for the type) signal trace number.</param>
        /// <param name="dataType">Type of the trace data specified for the signal trace number.</param>
        /// <param name="numberOfCells">The number of connected cells.</param>
        /// <returns>
        /// Unique monitor trace number corresponding to the signal trace number and
        /// given trace data type.
        /// </returns>
        public static int MapSignalTraceNumber2MonitorTraceNumber(int signalTraceNumber, TraceDataType dataType, int numberOfCells)
        {
            switch (dataType)
            {
                case TraceDataType.ChromTrace:
                    return signalTraceNumber;
                case TraceDataType.AuxTrace:
                    // The aux shift is the cell count, the inverse of the aux branch in
                    // MapMonitorTraceNumber2SignalTraceNumber. For example, with 2 cells aux 1
                    // gives monitor 3.
                    return signalTraceNumber + numberOfCells;
                default:
                    throw new RCFatalException(
                        new ArgumentOutOfRangeException("dataType"));
            }
        }
        #endregion
    }
}
