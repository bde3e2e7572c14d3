/*
 * Empty class with only a parameterless constructor; it holds no data or behavior.
 */
namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public class DecadeElitePlugInIcon
    {
        public DecadeElitePlugInIcon()
        {

        }
    }
}
