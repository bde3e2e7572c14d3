namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    /// <summary>
    /// RCNetのResourceProviderで使用する定数
    /// </summary>
    class Constants
    {
        /// <summary>
        /// Method用のResource識別子
        /// </summary>
        public const string RESOURCE_INTERFACE_ID_METHOD = "method";
        /// <summary>
        /// Config用のResource識別子
        /// </summary>
        public const string RESOURCE_INTERFACE_ID_CONFIG = "config";
        /// <summary>
        /// Status用のResource識別子
        /// </summary>
        public const string RESOURCE_INTERFACE_ID_STATUS = "status";
        /// <summary>
        /// Pretreatment用のResource識別子
        /// </summary>
        public const string RESOURCE_INTERFACE_ID_PRETREATMENT = "pretreatment";
        /// <summary>
        /// ドライバで自動的に行われる制御関連のResource識別子
        /// </summary>
        public const string RESOURCE_INTERFACE_ID_CONTROLING = "controling";
    }
}
