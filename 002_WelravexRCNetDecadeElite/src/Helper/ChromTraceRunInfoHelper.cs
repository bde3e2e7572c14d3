using Agilent.RapidControl.DataInterfaces;

namespace Welravex.RCNet.DecadeElite.Helper
{
    /// <summary>
    /// Helper class for chrom trace run info implementing the <see cref="IRCChromTraceRunInfo">IRCChromTraceRunInfo</see>
    /// interface.
    /// </summary>
    public class ChromTraceRunInfoHelper : TraceRunInfoHelperEx, IRCChromTraceRunInfo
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
        /// Defaults to false, so no new chrom trace is created on the next run unless a caller sets
        /// this.
        /// </summary>
        private bool m_Acquire = false;

        /// <summary>
        /// IsIntegrable and IsEquidistant default to false until set.
        /// </summary>
        private bool m_IsIntegrable;

        private bool m_IsEquidistant;

        /// <summary>
        /// if true, a new chrom trace will be created while next run
        /// </summary>
        public bool Acquire
        {
            get
            {
                return m_Acquire;
            }
            set
            {
                m_Acquire = value;
            }
        }

        /// <summary>
        /// Data is e.g. peak detected and can be used for peak integration
        /// </summary>
        public bool IsIntegrable
        {
            get
            {
                return this.m_IsIntegrable;
            }
            set
            {
                this.m_IsIntegrable = value;
            }
        }

        /// <summary>
        /// Data has an equidistant time base
        /// </summary>
        public bool IsEquidistant
        {
            get
            {
                return this.m_IsEquidistant;
            }
            set
            {
                this.m_IsEquidistant = value;
            }
        }

        /// <summary>Get or Set run delay time</summary>
        /// <example>Sample PrepA needed n sec. The sequence has to waid n sec, from sample injection to valve move after run time start <see cref="RunDelayTime"/>.</example>
        public double RunDelayTime { get; set; }

        /// <summary>
        /// Get or set the post ACQ information
        /// </summary>
        public IRCTraceRunInfoPostRunACQ PostRunACQ { get; set; }

        /// <summary>
        /// Null until assigned. The -1 default of ChromTraceRunInfoSignalAssociationHelper applies
        /// only once such an instance is created and assigned here.
        /// </summary>
        private IRCChromTraceRunInfoSignalAssociation m_SignalAssociation;

        /// <summary>
        /// Singal Association property
        /// </summary>
        public IRCChromTraceRunInfoSignalAssociation SignalAssociation
        {
            get
            {
                return m_SignalAssociation;
            }
            set
            {
                m_SignalAssociation = value;
            }
        }

        #endregion Properties

        #region Constructors and Destructors

        #endregion Constructors and Destructors

        #region Creational Methods

        /// <summary>
        /// new instance of <see cref="ChromTraceRunInfoHelper">ChromTraceRunInfoHelper</see>
        /// </summary>
        public ChromTraceRunInfoHelper()
            : base(TraceBase.TraceDataType.ChromTrace)
        { }

        #endregion Creational Methods
    }
}
