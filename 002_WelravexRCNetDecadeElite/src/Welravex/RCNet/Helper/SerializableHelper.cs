using System;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Decade.Log;

namespace Welravex.RCNet.Helper
{
    /// <summary>
    /// Converts the data objects (configuration, method, status, report, audit trail) to and from
    /// the XML strings exchanged with the host. XmlSerializer is used, so T must be a public type
    /// with a public parameterless constructor, and only its public read/write members are
    /// written.
    /// </summary>
    public static class SerializableHelper
    {
        /// <summary>
        /// Serializes obj into xml, without indentation. The declaration says utf-16, the
        /// encoding of a .NET string. A null obj gives an element marked xsi:nil.
        /// </summary>
        /// <exception cref="InvalidOperationException">T or a member cannot be serialized. The error
        /// is logged and rethrown, so that no caller passes on a missing document.</exception>
        public static void GetXml<T>(T obj, out string xml)
        {
            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (StringWriter stringWriter = new StringWriter(CultureInfo.InvariantCulture))
                using (XmlTextWriter xmlWriter = new XmlTextWriter(stringWriter))
                {
                    xmlWriter.Formatting = Formatting.None;
                    serializer.Serialize(xmlWriter, obj);
                    xmlWriter.Flush();
                    xml = stringWriter.ToString();
                }
            }
            catch (Exception ex)
            {
                DecadeLogger.Error(string.Format("SerializableHelper.GetXml: XML serialization failed for type {0}. Exception ({1}) {2}", typeof(T), ex.GetType(), ex));
                throw;
            }
        }

        /// <summary>
        /// Deserializes xml into obj. Returns false if xml is null or empty, is not well formed,
        /// does not match T, or describes a nil object; nothing is thrown, the callers turn false
        /// into their own exception. On failure obj is a new T() holding the type's defaults, never
        /// null: most callers pass their own field as obj and keep using it after the exception,
        /// which the previous object cannot be, because an out argument is overwritten.
        /// </summary>
        public static bool SetXml<T>(out T obj, string xml) where T : new()
        {
            object result = Deserialize(typeof(T), xml);
            if (result == null)
            {
                obj = new T();
                return false;
            }

            obj = (T)result;
            return true;
        }

        /// <summary>
        /// The deserialized object, or null after logging why there is none.
        /// </summary>
        private static object Deserialize(Type type, string xml)
        {
            if (string.IsNullOrEmpty(xml))
            {
                DecadeLogger.Error(string.Format("SerializableHelper.SetXml: no XML given for type {0}.", type));
                return null;
            }

            try
            {
                XmlSerializer serializer = new XmlSerializer(type);
                object result;
                using (StringReader stringReader = new StringReader(xml))
                {
                    result = serializer.Deserialize(stringReader);
                }

                if (result == null)
                {
                    DecadeLogger.Error(string.Format("SerializableHelper.SetXml: the XML describes no {0} object.", type));
                }

                return result;
            }
            catch (Exception ex)
            {
                // XmlSerializer reports the position in the message and the cause in the inner
                // exception.
                DecadeLogger.Error(string.Format("SerializableHelper.SetXml: XML deserialization failed for type {0}: {1} {2}", type, ex.Message, ex.InnerException != null ? ex.InnerException.Message : string.Empty));
                DecadeLogger.Debug(ex, "SerializableHelper.SetXml: XML was: " + xml);
                return null;
            }
        }
    }
}
