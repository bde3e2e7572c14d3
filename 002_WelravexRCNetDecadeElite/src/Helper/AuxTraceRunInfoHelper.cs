using Agilent.RapidControl.DataInterfaces;

namespace Welravex.RCNet.DecadeElite.Helper
{
    /// <summary>
    /// Helper class for aux trace run info implementing the <see cref="IRCAuxTraceRunInfo">IRCAuxTraceRunInfo</see>
    /// interface.
    /// </summary>
    public class AuxTraceRunInfoHelper : TraceRunInfoHelperEx, IRCAuxTraceRunInfo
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
        /// Defaults to false, so aux run time is not adjusted unless a caller sets it. Scaling and
        /// PostRunACQ have no default and stay null until assigned.
        /// </summary>
        private bool m_AdjustRunTime = false;

        /// <summary>
        /// Whether or not to adjust aux run time based on the length of the aux data.
        /// <para>Changed name due to a hierarchy change made by Agilent.</para>
        /// </summary>
        public bool AdjustRunTime
        {
            get
            {
                return m_AdjustRunTime;
            }
            set
            {
                m_AdjustRunTime = value;
            }
        }

        /// <summary>
        /// Get or set the scaling information
        /// </summary>
        public IRCTraceRunInfoScaling Scaling { get; set; }

        /// <summary>
        /// Get or set the post ACQ information
        /// </summary>
        public IRCTraceRunInfoPostRunACQ PostRunACQ { get; set; }

        #endregion Properties

        #region Constructors and Destructors

        #endregion Constructors and Destructors

        #region Creational Methods

        /// <summary>
        /// new instance of <see cref="AuxTraceRunInfoHelper">AuxTraceRunInfoHelper</see>
        /// </summary>
        public AuxTraceRunInfoHelper()
            : base(TraceBase.TraceDataType.AuxTrace)
        { }

        #endregion Creational Methods
    }
}
