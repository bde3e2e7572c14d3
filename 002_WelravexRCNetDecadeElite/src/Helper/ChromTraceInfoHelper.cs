using Agilent.RapidControl.DataInterfaces;
using System;

namespace Welravex.RCNet.DecadeElite.Helper
{
    /// <summary>
    /// Helper class for chrom trace data implementing the <see cref="IRCChromTraceInfo">IRCChromTraceInfo</see>
    /// interface.
    /// </summary>
    public class ChromTraceInfoHelper : TraceInfoBaseEx, IRCChromTraceInfo
    {
        #region Public Events

        #endregion Public Events

        #region Private Methods

        #endregion Private Methods

        #region Protected Methods

        #endregion Protected Methods

        #region Internal Methods

        #endregion Internal Methods

        #region Public Methods

        #endregion Public Methods

        #region Private Members

        #endregion Private Members

        #region Protected Members

        #endregion Protected Members

        #region Internal Members

        #endregion Internal Members

        #region Public Members

        #endregion Public Members

        #region Properties
        /// <summary>
        /// if true, the trace will contain multiple channels, this
        /// should be done, if the sequence method reuqests more than one
        /// ADC attached to the module
        /// </summary>
        public bool WantMultiChannnel { get; set; }

        /// <summary>
        /// Data is e.g. peak detected and can be used for peak integration
        /// </summary>
        public bool IsIntegrable { get; set; }

        /// <summary>
        /// Data has an equidistant time base
        /// </summary>
        public bool IsEquidistant { get; set; }

        /// <summary>Type of the data, the trace is containing</summary>
        [Obsolete("obsolete property used", true)]
        public IRCChemStationTraceInfo ChemStationTraceInfo
        {
            // Obsolete with error=true, so compiled access fails. The getter and setter throw
            // NotImplementedException for reflection or late-bound callers too.
            get
            {
                throw new NotImplementedException("obsolete property used");
            }
            set
            {
                // Any assignment throws.
                throw new NotImplementedException("obsolete property used");
            }
        }
        #endregion Properties

        #region Constructors and Destructors
        #endregion Constructors and Destructors

        #region Creational Methods

        /// <summary>
        /// new instance of <see cref="ChromTraceInfoHelper">ChromTraceInfoHelper</see>
        /// </summary>
        public ChromTraceInfoHelper()
          : base(TraceBase.TraceDataType.ChromTrace)
        { }
        #endregion Creational Methods
    }
}
