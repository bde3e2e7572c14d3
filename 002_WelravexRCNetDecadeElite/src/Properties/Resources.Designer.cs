namespace Welravex.RCNet.DecadeElite.Properties {
    /// <summary>
    ///   Třída prostředku je přísně typovaný prostředek pro vyhledávání lokalizovaných řetězců atd.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Vrací zpět ukládanou instanci ResourceManager použitou touto třídou.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Welravex.RCNet.DecadeElite.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Přepíše vlastnost CurrentUICulture aktuálního vlákna pro všechna
        ///   prohledání prostředků za použítí této třídy přísně typovaného prostředku.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap CymetraLogo {
            get {
                object obj = ResourceManager.GetObject("CymetraLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        public static string Attribute_Name_Method_AutozeroAtStart {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_AutozeroAtStart", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_Aux {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_Aux", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_CellOn {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_CellOn", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_CellPotential {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_CellPotential", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_Compensation {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_Compensation", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_ControlDuration {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_ControlDuration", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_DataRate {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_DataRate", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_DataRateIndex {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_DataRateIndex", resourceCulture);
            }
        }

        public static string Attribute_Name_Method_Filter {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_Filter", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_FilterIndex {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_FilterIndex", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_FilterPulseIndex {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_FilterPulseIndex", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_IsPulseType2 {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_IsPulseType2", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_Mode {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_Mode", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_Offset {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_Offset", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_OffsetIndex {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_OffsetIndex", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_OffsetPulseIndex {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_OffsetPulseIndex", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_OvenTemperature {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_OvenTemperature", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_Polarity {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_Polarity", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_Posttime {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_Posttime", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_PulsePolarity {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_PulsePolarity", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_PulsePotentials {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_PulsePotentials", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_PulsePotentials2 {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_PulsePotentials2", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_PulseTimes {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_PulseTimes", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_PulseTimes2 {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_PulseTimes2", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_Range {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_Range", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_RangeIndex {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_RangeIndex", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_RangePulseIndex {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_RangePulseIndex", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_Relays {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_Relays", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_Runtime {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_Runtime", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_RunTimeAsPumpInjector {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_RunTimeAsPumpInjector", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_SampleFrequency {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_SampleFrequency", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_SampleTime {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_SampleTime", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_SampleTimeBegin {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_SampleTimeBegin", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_SampleTimeEnd {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_SampleTimeEnd", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_TemperatureDifference {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_TemperatureDifference", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_TimeTable {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_TimeTable", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_UseExternControl {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_UseExternControl", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_UsePostTime {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_UsePostTime", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_UseTemperatureControl {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_UseTemperatureControl", resourceCulture);
            }
        }
        
        public static string Attribute_Name_Method_ValvePosition {
            get {
                return ResourceManager.GetString("Attribute_Name_Method_ValvePosition", resourceCulture);
            }
        }
        
        public static string Attribute_Unit_Frequency {
            get {
                return ResourceManager.GetString("Attribute_Unit_Frequency", resourceCulture);
            }
        }
        
        public static string Attribute_Unit_MilliSecond {
            get {
                return ResourceManager.GetString("Attribute_Unit_MilliSecond", resourceCulture);
            }
        }
        
        public static string Attribute_Unit_MilliVolt {
            get {
                return ResourceManager.GetString("Attribute_Unit_MilliVolt", resourceCulture);
            }
        }
        
        public static string Attribute_Unit_Min {
            get {
                return ResourceManager.GetString("Attribute_Unit_Min", resourceCulture);
            }
        }
        
        public static string Attribute_Unit_Percentage {
            get {
                return ResourceManager.GetString("Attribute_Unit_Percentage", resourceCulture);
            }
        }
        
        public static string Attribute_Unit_Second {
            get {
                return ResourceManager.GetString("Attribute_Unit_Second", resourceCulture);
            }
        }
        
        public static string Attribute_Unit_Temperature {
            get {
                return ResourceManager.GetString("Attribute_Unit_Temperature", resourceCulture);
            }
        }
        
        public static string Attribute_Unit_Volt {
            get {
                return ResourceManager.GetString("Attribute_Unit_Volt", resourceCulture);
            }
        }

        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap DecadeEliteLogo {
            get {
                object obj = ResourceManager.GetObject("DecadeEliteLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Bitmap.
        /// </summary>
        public static System.Drawing.Bitmap DecadeLiteLogo {
            get {
                object obj = ResourceManager.GetObject("DecadeLiteLogo", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon E_DC_off {
            get {
                object obj = ResourceManager.GetObject("E_DC_off", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon E_DC_on {
            get {
                object obj = ResourceManager.GetObject("E_DC_on", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon E_iPAD_off {
            get {
                object obj = ResourceManager.GetObject("E_iPAD_off", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }

        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon E_iPAD_on {
            get {
                object obj = ResourceManager.GetObject("E_iPAD_on", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon E_PAD_off {
            get {
                object obj = ResourceManager.GetObject("E_PAD_off", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon E_PAD_on {
            get {
                object obj = ResourceManager.GetObject("E_PAD_on", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string Err_TimeTableAction {
            get {
                return ResourceManager.GetString("Err_TimeTableAction", resourceCulture);
            }
        }
        
        public static string Error_DataAcquisitonError {
            get {
                return ResourceManager.GetString("Error_DataAcquisitonError", resourceCulture);
            }
        }
        
        public static string Error_DecadeCommunicationError {
            get {
                return ResourceManager.GetString("Error_DecadeCommunicationError", resourceCulture);
            }
        }
        
        public static string Error_DirectControl {
            get {
                return ResourceManager.GetString("Error_DirectControl", resourceCulture);
            }
        }
        
        public static string Error_MissingSN {
            get {
                return ResourceManager.GetString("Error_MissingSN", resourceCulture);
            }
        }
        
        public static string Error_OpeningDecadeDevice {
            get {
                return ResourceManager.GetString("Error_OpeningDecadeDevice", resourceCulture);
            }
        }
        
        public static string Error_StatusAcquisitionError {
            get {
                return ResourceManager.GetString("Error_StatusAcquisitionError", resourceCulture);
            }
        }
        
        public static string Help_Config_ID {
            get {
                return ResourceManager.GetString("Help_Config_ID", resourceCulture);
            }
        }
        
        public static string Help_Main_ID {
            get {
                return ResourceManager.GetString("Help_Main_ID", resourceCulture);
            }
        }
        
        public static string Help_Method_ID {
            get {
                return ResourceManager.GetString("Help_Method_ID", resourceCulture);
            }
        }
        
        public static string Help_Status_ID {
            get {
                return ResourceManager.GetString("Help_Status_ID", resourceCulture);
            }
        }
        
        public static string HelpFileName {
            get {
                return ResourceManager.GetString("HelpFileName", resourceCulture);
            }
        }
        
        public static string HelpTopicConfig {
            get {
                return ResourceManager.GetString("HelpTopicConfig", resourceCulture);
            }
        }
        
        public static string HelpTopicMethod {
            get {
                return ResourceManager.GetString("HelpTopicMethod", resourceCulture);
            }
        }
        
        public static string HelpTopicStatus {
            get {
                return ResourceManager.GetString("HelpTopicStatus", resourceCulture);
            }
        }
        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon I_acq_off {
            get {
                object obj = ResourceManager.GetObject("I_acq_off", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon I_acq_on {
            get {
                object obj = ResourceManager.GetObject("I_acq_on", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon I_cell_off {
            get {
                object obj = ResourceManager.GetObject("I_cell_off", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon I_cell_on {
            get {
                object obj = ResourceManager.GetObject("I_cell_on", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string IC_Status_CalcIC {
            get {
                return ResourceManager.GetString("IC_Status_CalcIC", resourceCulture);
            }
        }
        
        public static string IC_Status_CellOff {
            get {
                return ResourceManager.GetString("IC_Status_CellOff", resourceCulture);
            }
        }
        
        public static string IC_Status_Error {
            get {
                return ResourceManager.GetString("IC_Status_Error", resourceCulture);
            }
        }
        
        public static string IC_Status_OK {
            get {
                return ResourceManager.GetString("IC_Status_OK", resourceCulture);
            }
        }
        
        public static string IC_Status_Overload {
            get {
                return ResourceManager.GetString("IC_Status_Overload", resourceCulture);
            }
        }
        
        public static string IC_Status_PAD_Overload {
            get {
                return ResourceManager.GetString("IC_Status_PAD_Overload", resourceCulture);
            }
        }
        
        public static string IC_Status_Unknown {
            get {
                return ResourceManager.GetString("IC_Status_Unknown", resourceCulture);
            }
        }
        
        public static string Info_AcquisitionIsComplete {
            get {
                return ResourceManager.GetString("Info_AcquisitionIsComplete", resourceCulture);
            }
        }
        
        public static string Info_AutozeroAtStart {
            get {
                return ResourceManager.GetString("Info_AutozeroAtStart", resourceCulture);
            }
        }
        
        public static string Info_AutozeroSent {
            get {
                return ResourceManager.GetString("Info_AutozeroSent", resourceCulture);
            }
        }
        
        public static string Info_CellOnOffSent {
            get {
                return ResourceManager.GetString("Info_CellOnOffSent", resourceCulture);
            }
        }
        
        public static string Info_DecadeStatus {
            get {
                return ResourceManager.GetString("Info_DecadeStatus", resourceCulture);
            }
        }
        
        public static string Info_DeviceDiagnostic {
            get {
                return ResourceManager.GetString("Info_DeviceDiagnostic", resourceCulture);
            }
        }
        
        public static string Info_DeviceDownload {
            get {
                return ResourceManager.GetString("Info_DeviceDownload", resourceCulture);
            }
        }
        
        public static string Info_DeviceError {
            get {
                return ResourceManager.GetString("Info_DeviceError", resourceCulture);
            }
        }
        
        public static string Info_DeviceInitialized {
            get {
                return ResourceManager.GetString("Info_DeviceInitialized", resourceCulture);
            }
        }
        
        public static string Info_DeviceInitStarted {
            get {
                return ResourceManager.GetString("Info_DeviceInitStarted", resourceCulture);
            }
        }
        
        public static string Info_DeviceTerminated {
            get {
                return ResourceManager.GetString("Info_DeviceTerminated", resourceCulture);
            }
        }
        
        public static string Info_DeviceUpload {
            get {
                return ResourceManager.GetString("Info_DeviceUpload", resourceCulture);
            }
        }
        
        public static string Info_Init_Executed {
            get {
                return ResourceManager.GetString("Info_Init_Executed", resourceCulture);
            }
        }
        
        public static string Info_MarkerSent {
            get {
                return ResourceManager.GetString("Info_MarkerSent", resourceCulture);
            }
        }
        
        public static string Info_OvenCoolingDown {
            get {
                return ResourceManager.GetString("Info_OvenCoolingDown", resourceCulture);
            }
        }
        
        public static string Info_OvenHeatingUp {
            get {
                return ResourceManager.GetString("Info_OvenHeatingUp", resourceCulture);
            }
        }
        
        public static string Info_PostRunComplete {
            get {
                return ResourceManager.GetString("Info_PostRunComplete", resourceCulture);
            }
        }
        
        public static string Info_RunStarted {
            get {
                return ResourceManager.GetString("Info_RunStarted", resourceCulture);
            }
        }
        
        public static string Info_StabilisationChecking {
            get {
                return ResourceManager.GetString("Info_StabilisationChecking", resourceCulture);
            }
        }
        
        public static string Info_Standby_Executed {
            get {
                return ResourceManager.GetString("Info_Standby_Executed", resourceCulture);
            }
        }
        
        public static string Info_StartingPostRun {
            get {
                return ResourceManager.GetString("Info_StartingPostRun", resourceCulture);
            }
        }
        
        public static string Info_TimeTableAction {
            get {
                return ResourceManager.GetString("Info_TimeTableAction", resourceCulture);
            }
        }
        
        public static string Info_ValveSent {
            get {
                return ResourceManager.GetString("Info_ValveSent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon ovld_all {
            get {
                object obj = ResourceManager.GetObject("ovld_all", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string ResourceResult_eAccessDenied {
            get {
                return ResourceManager.GetString("ResourceResult_eAccessDenied", resourceCulture);
            }
        }
        
        public static string ResourceResult_eInvalidArgument {
            get {
                return ResourceManager.GetString("ResourceResult_eInvalidArgument", resourceCulture);
            }
        }
        
        public static string ResourceResult_eInvalidType {
            get {
                return ResourceManager.GetString("ResourceResult_eInvalidType", resourceCulture);
            }
        }
        
        public static string ResourceResult_eInvalidValue {
            get {
                return ResourceManager.GetString("ResourceResult_eInvalidValue", resourceCulture);
            }
        }
        
        public static string ResourceResult_eOK {
            get {
                return ResourceManager.GetString("ResourceResult_eOK", resourceCulture);
            }
        }
        
        public static string ResourceResult_eUnavailable {
            get {
                return ResourceManager.GetString("ResourceResult_eUnavailable", resourceCulture);
            }
        }
        
        public static string ResourceResult_eUnknownID {
            get {
                return ResourceManager.GetString("ResourceResult_eUnknownID", resourceCulture);
            }
        }
        
        public static string Status_Error {
            get {
                return ResourceManager.GetString("Status_Error", resourceCulture);
            }
        }
        
        public static string Status_Idle {
            get {
                return ResourceManager.GetString("Status_Idle", resourceCulture);
            }
        }
        
        public static string Status_Not_Ready {
            get {
                return ResourceManager.GetString("Status_Not_Ready", resourceCulture);
            }
        }
        
        public static string Status_Offline {
            get {
                return ResourceManager.GetString("Status_Offline", resourceCulture);
            }
        }
        
        public static string Status_Post_run {
            get {
                return ResourceManager.GetString("Status_Post_run", resourceCulture);
            }
        }
        
        public static string Status_Pre_run {
            get {
                return ResourceManager.GetString("Status_Pre_run", resourceCulture);
            }
        }
        
        public static string Status_Run {
            get {
                return ResourceManager.GetString("Status_Run", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon T_off {
            get {
                object obj = ResourceManager.GetObject("T_off", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon T_on {
            get {
                object obj = ResourceManager.GetObject("T_on", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        /// <summary>
        ///   Vyhledá přizpůsobený prostředek typu System.Drawing.Icon.
        /// </summary>
        public static System.Drawing.Icon T_stab {
            get {
                object obj = ResourceManager.GetObject("T_stab", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
        
        public static string Temperature_Error {
            get {
                return ResourceManager.GetString("Temperature_Error", resourceCulture);
            }
        }
        
        public static string Warning_FW_Version {
            get {
                return ResourceManager.GetString("Warning_FW_Version", resourceCulture);
            }
        }

        public static string Warning_FW_Version2 {
            get {
                return ResourceManager.GetString("Warning_FW_Version2", resourceCulture);
            }
        }
        
        public static string Warning_NoLicense {
            get {
                return ResourceManager.GetString("Warning_NoLicense", resourceCulture);
            }
        }
        
        public static string Warning_RunAborted {
            get {
                return ResourceManager.GetString("Warning_RunAborted", resourceCulture);
            }
        }
        
        public static string Warning_WrongSN {
            get {
                return ResourceManager.GetString("Warning_WrongSN", resourceCulture);
            }
        }
    }
}
