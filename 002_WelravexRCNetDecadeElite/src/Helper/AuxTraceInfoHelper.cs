/*
 * Supplies the aux-trace info object. Its constructor passes TraceBase.TraceDataType.AuxTrace to
 * the TraceInfoBaseEx base, which holds the rest of the trace info. The only member declared here
 * is ChemStationTraceInfo. Because it is marked Obsolete with the error flag set, any code that
 * references it directly fails to compile.
 */
using Agilent.RapidControl.DataInterfaces;
using System;

namespace Welravex.RCNet.DecadeElite.Helper
{
    /// <summary>
    /// Helper class for aux trace info implementing the <see cref="IRCAuxTraceInfo">IRCAuxTraceInfo</see>
    /// interface.
    /// </summary>
    public class AuxTraceInfoHelper : TraceInfoBaseEx, IRCAuxTraceInfo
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

        /// <summary>Type of the data, the trace is containing</summary>
        [Obsolete("please use IRCTraceInfoEx methods instead", true)]
        public IRCChemStationTraceInfo ChemStationTraceInfo
        {
            // Reading the property throws NotImplementedException, so it cannot return a value
            // even when reached through reflection.
            get
            {
                throw new NotImplementedException("obsolete property used");
            }
            // Assigning the property also throws, so no value is ever stored.
            set
            {
                throw new NotImplementedException("obsolete property used");
            }
        }
        #endregion Properties

        #region Constructors and Destructors
        #endregion Constructors and Destructors

        #region Creational Methods

        /// <summary>
        /// new instance of <see cref="AuxTraceInfoHelper">AuxTraceInfoHelper</see>
        /// </summary>
        public AuxTraceInfoHelper()
            : base(TraceBase.TraceDataType.AuxTrace)
        { }

        #endregion Creational Methods
    }
}
