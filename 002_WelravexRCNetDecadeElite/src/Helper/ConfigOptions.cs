using Agilent.RapidControl.DataInterfaces;

namespace Welravex.RCNet.DecadeElite.Helper
{
    /// <summary>
    ///configuration options of the module. These options have to be retrived from
    /// the module before the Edit CONFIG UI is shown
    ///the implementation must deliver the current state of each of the elements of
    ///this structure as well as the default value for each of the elements
    /// </summary>
    public class ConfigOptions : IRCConfigOptions
    {
        /// <summary>
        /// Module ID of the decade elite
        /// </summary>
        public const string DecadeEliteModuleId = "W3465";
        /// <summary>
        /// UniqueStorageName
        /// </summary>
        public string UniqueStorageName { get; set; }
        /// <summary>
        /// Task bar label
        /// </summary>
        public string TabLabel { get; set; }
        /// <summary>
        /// Auto sampler tray label
        /// </summary>
        public string ASTrayLabel { get; set; }
        /// <summary>
        /// WantFractionCollection
        /// </summary>
        public bool WantFractionCollection { get; set; }
        /// <summary>
        /// WantPrePostSequencePhases
        /// </summary>
        public bool WantPrePostSequencePhases { get; set; }
        /// <summary>
        /// WantDownloadTabSupport
        /// </summary>
        public bool WantDownloadTabSupport { get; set; }
        /// <summary>
        /// WantUploadMethodSupport
        /// </summary>
        public bool WantUploadMethodSupport { get; set; }
        /// <summary>
        /// HideExpectedTraceGraph
        /// </summary>
        public bool HideExpectedTraceGraph { get; set; }
        /// <summary>
        /// EnableSystemSuitability
        /// </summary>
        public bool EnableSystemSuitability { get; set; }
        /// <summary>
        /// EnableSEC
        /// </summary>
        public bool EnableSEC { get; set; }
        /// <summary>
        /// EnablePDA
        /// </summary>
        public bool EnablePDA { get; set; }
        /// <summary>
        /// EnableSystemCheck
        /// </summary>
        public bool EnableSystemCheck { get; set; }
        /// <summary>
        /// EnableBaselineCheck
        /// </summary>
        public bool EnableBaselineCheck { get; set; }
        /// <summary>
        /// SampleIdentification
        /// </summary>
        public bool SampleIdentification { get; set; }
        /// <summary>
        /// SerialNumber
        /// </summary>
        public string SerialNumber { get; set; }
        /// <summary>
        /// FirmwareRevision
        /// </summary>
        public string FirmwareRevision { get; set; }
        /// <summary>
        /// M/P/D/S-1930-XXXX
        /// for decade elite, ModuleID = W3465
        /// </summary>
        public string ModuleID { get; set; }
    }
}
