using Agilent.RapidControl.KeyValueIdentificationInterfaces;

namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    /// <summary>
    /// A higher-level object that supports all of the interfaces for resource management
    /// </summary>
    internal interface IResourceProviderBase 
    {
        /// <summary>The resource identification for a given DriverSupport provider.</summary>
        string ResourceId { get; }

    }
}
