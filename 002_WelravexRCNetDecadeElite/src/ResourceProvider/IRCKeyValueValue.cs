/*
 * Untyped value accessor: values pass as object, so callers must cast.
 */
using System.Xml.Serialization;

namespace Welravex.RCNet.DecadeElite.ResourceProvider
{
    internal interface IRCKeyValueValue
    {
        object GetValue();
        void SetValue(object value);
    }
}
