using System;
using System.Reflection;

namespace Welravex.RCNet.DecadeElite.Helper
{
    /// <summary>
    /// Base class for retrieving the attributes
    /// </summary>
    public class CustomAttributeProviderBase : ICustomAttributeProvider
    {
        /// <summary>
        /// Returns an array of all custom attributes defined on this member,
        /// excluding named attributes, or an empty array if there are
        /// no custom attributes.
        /// </summary>
        /// <returns>
        /// An array of Objects representing all the custom attributes of this
        /// member, or an empty array if there are no custom attributes.
        /// </returns>
        public object[] GetCustomAttributes(bool inherit)
        {
            // Reflects on the runtime type, so a derived class returns its own attributes. With
            // inherit set, attributes of its base types are included too.
            return GetType().GetCustomAttributes(inherit);
        }

        /// <summary>
        /// Returns an array of custom attributes defined on this member,
        /// identified by type, or an empty array if there are no
        /// custom attributes of that type.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Object">array</see> of custom attributes applied to this
        /// member, or an array with zero (0) elements if no attributes have been
        /// applied.
        /// </returns>
        public object[] GetCustomAttributes(Type attributeType, bool inherit)
        {
            return GetType().GetCustomAttributes(attributeType, inherit);
        }

        /// <summary>
        /// Indicates whether one or more instance of attributeType
        /// is defined on this member.
        /// </summary>
        /// <returns>
        /// true if the attributeType is defined on this member; false
        /// otherwise.
        /// </returns>
        public bool IsDefined(Type attributeType, bool inherit)
        {
            return GetType().IsDefined(attributeType, inherit);
        }
    }
}
