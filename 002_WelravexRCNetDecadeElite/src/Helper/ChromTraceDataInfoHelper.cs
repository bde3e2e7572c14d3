using Agilent.RapidControl.DataInterfaces;

namespace Welravex.RCNet.DecadeElite.Helper
{
    /// <summary>
    /// Helper class for chrom trace data implementing the <see cref="IRCChromTraceDataInfo">IRCChromTraceDataInfo</see>
    /// interface.
    /// </summary>
    public class ChromTraceDataInfoHelper : IRCChromTraceDataInfo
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
        /// <summary>Indicates, wether data is complete</summary>
        public bool EndOfData { get; set; }
        #endregion Properties

        #region Constructors and Destructors
        #endregion Constructors and Destructors

        #region Creational Methods

        #endregion Creational Methods
    }
}
