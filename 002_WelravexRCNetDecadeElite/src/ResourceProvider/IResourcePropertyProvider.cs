namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    /// <summary>
    /// A provider whose public instance properties are offered as resources (get/set by their name).
    /// </summary>
    internal interface IResourcePropertyProvider : IResourceProviderBase
    {
    }
}
