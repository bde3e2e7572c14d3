namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    /// <summary>
    /// A provider whose public instance methods are offered as resource actions (executed by their name).
    /// </summary>
    internal interface IResourceMethodProvider : IResourceProviderBase
    {
    }
}
