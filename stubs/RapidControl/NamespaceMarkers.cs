// Stand-in for the data system's SDK (declarations the driver uses): namespaces the driver imports but uses nothing from.
namespace Agilent.RapidControl.BaseInterfaces
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.RapidControl.DriverInterfaces
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.RapidControl.Exceptions
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.RapidControl.LibraryInterfaces
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.RapidControl.Logging
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.RapidControl.Modules.DECADEDriver
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.RapidControl.Peripherals
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.RapidControl.PlugInResource
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.RapidControl.PlugInTypes
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.RapidControl.Providers
{
    internal static class NamespaceMarker
    {
    }
}

namespace Agilent.RapidControl.Utilities
{
    internal static class NamespaceMarker
    {
    }
}
