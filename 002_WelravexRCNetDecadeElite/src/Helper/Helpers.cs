using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Serialization;
using Agilent.RapidControl.DataInterfaces;
using Decade.Log;
using Welravex.RCNet.Helper;

namespace Welravex.RCNet.DecadeElite.Helper
{
    #region XML Helpers
    /// <summary>
    /// Serializer class for commands without parameters.
    /// </summary>
    [XmlRoot("Response")]
    public class ResponseBase
    {
        /// <summary>
        /// Element name the command is carried under; it is null only when built by the
        /// parameterless constructor that XmlSerializer needs to deserialize.
        /// </summary>
        public string Name { get; set; }

        public ResponseBase()
        {
            Name = null;
        }
        
        public ResponseBase(string cmd)
        {
            Name = cmd;
        }

        /// <summary>
        /// Serializes the specified object into its XML representation.
        /// </summary>
        /// <param name="cmdName"> Object to serialize. </param>
        /// <returns> String with XML-serialized object. </returns>
        /// <remarks>
        /// This method produces similar results as
        /// XmlSerializerHelper.Serialize(object), but it uses
        /// Serialize(StringWriter, object, XmlSerializerNamespaces).
        /// </remarks>
        public static string Serialize(string cmdName)
        {
            try
            {
                // A new XmlSerializer is built on every call; nothing here caches it.
                var serializer = new XmlSerializer(typeof(ResponseBase));
                using (var stringWriter = new StringWriter())
                {
                    using (var xmlWriter = new XmlTextWriter(stringWriter))
                    {
                        // Formatting.None writes the XML on one line with no indentation, so the
                        // string can be sent as a single command.
                        xmlWriter.Formatting = Formatting.None;
                        var item = new ResponseBase(cmdName);
                        serializer.Serialize(xmlWriter, item);
                        // The result is read from the StringWriter while the XmlTextWriter is
                        // still open; this works here because Serialize flushes it before
                        // returning.
                        return stringWriter.ToString();
                    }
                }
            } catch (Exception ex)
            {
                DecadeLogger.Debug(string.Format("XML serialization for type {0}. Exception ({1}) {2}",
                    typeof(ResponseBase), ex.GetType(), ex));
                // "throw ex" rethrows the same exception object after logging; its stack trace
                // restarts at this line.
                throw ex;
            }
        }

        /// <summary>
        /// Deserializes the currentRecord object from its XML representation 
        /// between the specified XML strings.
        /// </summary>
        /// <param name="xmlString"> The XML string to deserialize. </param>
        /// <returns>An Object constructed from its XML representation.</returns>
        public static string Deserialize(string xmlString)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(ResponseBase));
                ResponseBase item;
                using (var stringReader = new StringReader(xmlString))
                {
                    // The root element must be "Response" to match the XmlRoot on this class,
                    // otherwise Deserialize throws and the input is logged.
                    item = (ResponseBase)serializer.Deserialize(stringReader);
                }
                // Only the name is returned; any other content under the root is ignored.
                return item.Name;
            } catch (Exception ex)
            {
                DecadeLogger.Debug(string.Format("XML deserialization failed for type {0}. Exception ({1}) {2}:{3}{4}.",
                    typeof(ResponseBase), ex.GetType(), ex, Environment.NewLine, xmlString));
                throw ex;
            }
        }
    }

    /// <summary>
    /// Serializer class for commands with one parameter.
    /// </summary>
    /// <typeparam name="T"> The type of the contained parameter. </typeparam>
    [XmlRoot("Response")]
    public class Response<T> : ResponseBase
    {
        /// <summary>
        /// Holds default(T) after the parameterless constructor, so a reply without this element
        /// deserializes to null or zero.
        /// </summary>
        public T Parameter { get; set; }

        public Response() 
        {
            Parameter = default(T);
        }

        public Response(string cmd, T param) : base(cmd)
        {
            Parameter = param;
        }
    }

    /// <summary>
    /// Generic builder for serializers for Responses
    /// </summary>
    /// <typeparam name="T"> The type of the contained parameter. </typeparam>
    public class ResponseSerializer<T>
    {
        /// <summary>
        /// Serializes the specified object into its XML representation.
        /// </summary>
        /// <param name="cmdName"> Object to serialize. </param>
        /// <param name="param"> </param>
        /// <returns> String with XML-serialized object. </returns>
        /// <remarks>
        /// This method produces similar results as
        /// XmlSerializerHelper.Serialize(object), but it uses
        /// Serialize(StringWriter, object, XmlSerializerNamespaces).
        /// </remarks>
        public static string Serialize(string cmdName, T param)
        {
            try
            {
                // T has to be a serializable class, structure, etc.
                var serializer = new XmlSerializer(typeof(Response<T>));
                using (var stringWriter = new StringWriter())
                {
                    using (var xmlWriter = new XmlTextWriter(stringWriter))
                    {
                        xmlWriter.Formatting = Formatting.None;
                        var item = new Response<T>(cmdName, param);
                        serializer.Serialize(xmlWriter, item);
                        return stringWriter.ToString();
                    }
                }
            } catch (Exception ex)
            {
                DecadeLogger.Debug(string.Format("XML serialization for type {0}. Exception ({1}) {2}",
                    typeof(Response<T>), ex.GetType(), ex));
                throw ex;
            }
        }

        /// <summary>
        /// Deserializes the currentRecord object from its XML representation 
        /// between the specified XML strings.
        /// </summary>
        /// <param name="xmlString"> The XML string to deserialize. </param>
        /// <returns>An Object constructed from its XML representation.</returns>
        public static T Deserialize(string xmlString)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(Response<T>));
                Response<T> item;
                using (var stringReader = new StringReader(xmlString))
                {
                    // A cast failure or malformed XML here is logged together with the raw input
                    // string before being rethrown.
                    item = (Response<T>)serializer.Deserialize(stringReader);
                }
                // Only the parameter is returned; the command name in the reply is not checked
                // against anything.
                return item.Parameter;
            } catch (Exception ex)
            {
                DecadeLogger.Debug(string.Format("XML deserialization failed for type {0}. Exception ({1}) {2}:{3}{4}.",
                    typeof(Response<T>), ex.GetType(), ex, Environment.NewLine, xmlString));
                throw ex;
            }
        }
    }
    #endregion

    #region Extension methods

    /// <summary>
    /// This contains the Detector Driver extension methods.
    /// </summary>
    public static class SampleDetectorDriverExtensions
    {
        #region Reflection Helper Methods

        /// <summary>
        /// DeclaredOnly leaves out inherited properties, so a derived object lists only the
        /// properties declared on its own type.
        /// </summary>
        private const BindingFlags PublicInstPropsBinding = BindingFlags.DeclaredOnly | BindingFlags.Public |
                                                            BindingFlags.Instance | BindingFlags.GetProperty;

        /// <summary>
        /// The cache is a plain Dictionary with no lock; concurrent first calls for the same type
        /// could both reach Add, and the second would throw.
        /// </summary>
        private static readonly
            IDictionary<Type, PropertyInfo[]>
            PropertyCache = new Dictionary<Type, PropertyInfo[]>();

        /// <summary>
        /// Returns the Public Get Properties of the supplied type 
        /// where the type does not contain any Parameters.
        /// </summary>
        /// <param name="theType">The type to search.</param>
        /// <returns>An array of property information for each public get property.</returns>
        internal static PropertyInfo[] GetPublicInstProperties(this Type theType)
        {
            PropertyInfo[] theProps;

            if (!PropertyCache.TryGetValue(theType, out theProps))
            {
                theProps = theType.GetProperties(PublicInstPropsBinding);
                // Each type is reflected only once, and later calls return the same cached array
                // instance.
                PropertyCache.Add(theType, theProps);
            }

            return theProps;
        }

        /// <summary>
        /// Helper to retrieve all public instanced properties and values from an object.
        /// </summary>
        /// <param name="obj">The object to retrieve from.</param>
        /// <param name="namePrefix">You can specify a prefix to be placed before the retrieved names.</param>
        /// <param name="delNameValue">Delimiter between property name and value. Default is \t</param>
        /// <param name="delProp">Delimiter between properties. Default is \r</param>
        /// <returns></returns>
        /// <remarks>
        /// This method does not support Get Properties that contain any method parameters.
        /// </remarks>
        public static string PropsToString(this object obj, string namePrefix = "", 
            string delNameValue = "\t", string delProp = "\r")
        {
            var sb = new StringBuilder();
            foreach (var propInfo in GetPublicInstProperties(obj.GetType()))
            {
                // Any property whose name contains "index" in any letter case is skipped,
                // including indexers.
                if (propInfo.Name.ToLower().Contains("index")) continue;

                if (propInfo.GetIndexParameters().Length == 0)
                {
                    // Check for Arrays and treat differently
                    if (propInfo.PropertyType.IsArray)
                    {
                        // A null array value writes no element.
                        var arrVal = (Array)propInfo.GetValue(obj, null); // Value of the Array
                        for (var i = 0; arrVal != null && i < arrVal.Length; i++)
                        {
                            // Arrays of properties named with "object" are expanded recursively,
                            // one element at a time, instead of being written as values.
                            if (propInfo.Name.ToLower().Contains("object"))
                            {
                                // Only CellDataObject element types get a one-based "CellN_"
                                // prefix; for example, the second element gives "Cell2_".
                                var name = propInfo.PropertyType.Name.Contains("CellDataObject") 
                                    ? string.Format("Cell{0}_", (i+1)) : "";
                                // The nested call always uses tab and CR, not the delimiters
                                // passed to this call, and it drops namePrefix.
                                sb.Append(arrVal.GetValue(i).PropsToString(name, "\t", "\r"));
                            } else // Other array?
                            {
                                var value = arrVal.GetValue(i);
                                // Plain array elements are named with a one-based suffix; for
                                // example, Gain[0] with prefix "A" gives "AGain_1".
                                sb.Append(string.Format(
                                        "{0}{1}_{2}", 
                                        namePrefix, propInfo.Name, (i+1)));
                                sb.Append(delNameValue);
                                sb.Append(Convert.ToString(
                                    value, 
                                    CultureInfo.InvariantCulture));
                                sb.Append(delProp);
                            }
                        }
                    } else if (propInfo.Name.ToLower().Contains("object"))
                    {
                        // Nested objects are flattened with an empty prefix, so their property
                        // names appear as if they were top-level.
                        sb.Append(propInfo.GetValue(obj, null).PropsToString("", "\t", "\r"));
                    }
                    else
                    {
                        // Not an array; so just prefix the name and add a value
                        sb.Append(namePrefix + propInfo.Name);
                        sb.Append(delNameValue);
                        // Invariant culture keeps decimal points as "." whatever the machine
                        // locale.
                        sb.Append(Convert.ToString(
                            propInfo.GetValue(obj, null), 
                            CultureInfo.InvariantCulture));
                        sb.Append(delProp);
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>Converting arrays.</summary>
        public static object[] ArrayToObjArray(this Array arr)
        {
            var objectArray = new object[arr.Length];
            // CopyTo boxes value-type elements into the object array.
            arr.CopyTo(objectArray, 0);
            return objectArray;
        }

        #endregion

    }

    #endregion

    #region TypeHelpers
    /// <summary>Basic tcp/ip connection info</summary>
    public class TcpConnectionInfo : IRCConnectionInfo
    {
        /// <summary>Type TCPIP for the connection</summary>
        public const string CtTcpIp = "TCPIP";
        /// <summary>
        /// -1 marks a port that has not been set; it is what the default constructor leaves.
        /// </summary>
        public const int UndefinedPort = -1;
        public const int SamplePort = 9100;

        /// <summary>Default constructor - basic address (host is local - 127.0.0.1)</summary>
        public TcpConnectionInfo()
        {
            // The default address is the loopback, 127.0.0.1.
            Address = System.Net.IPAddress.Loopback.ToString();
            SubAddress = String.Empty;
            Details = String.Empty;
            Port = UndefinedPort;
            SharedPort = false;
            Type = CtTcpIp;
        }

        /// <summary>Create new copy</summary>
        public TcpConnectionInfo(TcpConnectionInfo source) : this((IRCConnectionInfo) source)
        {
            // The interface copy constructor does not copy Port, so this overload adds it on top
            // of that copy.
            Port = source.Port;
        }

        /// <summary>Create new copy</summary>
        public TcpConnectionInfo(IRCConnectionInfo source) : this()
        {
            Address = source.Address;
            SubAddress = source.SubAddress;
            Details = source.Details;
            SharedPort = source.SharedPort;
            Type = source.Type;
        }

        /// <summary>Host IP address with the format: XXX.XXX.XXX.XXX</summary>
        public string Address { get; set; }

        /// <summary>Optional details about the connection</summary>
        public string Details { get; set; }

        /// <summary>0-client, 1-server</summary>
        public bool SharedPort { get; set; }

        /// <summary>Unused</summary>
        public string SubAddress { get; set; }
        
        /// <summary>Type of the connection TCPIP for the tcp/ip</summary>
        public string Type { get; set; }

        /// <summary>TCP port</summary>
        public int Port { get; set; }

        /// <summary>
        /// Simple IPv4 validity check. The IP format is XXX.XXX.XXX.XXX; X means decimal digit.
        /// </summary>
        /// <param name="tcpipAddress">Address to validate.</param>
        /// <returns>True if address is valid.</returns>
        public static bool IsIPValid(string tcpipAddress)
        {
            // Null and empty input are rejected before the regex runs.
            if (string.IsNullOrEmpty(tcpipAddress))
            {
                return false;
            }
            var regExp = new Regex(@"^(([01]?[0-9]{1,2}|2[0-4][0-9]|25[0-5])\.){3}([01]?[0-9]{1,2}|2[0-4][0-9]|25[0-5])$");
            if (!regExp.IsMatch(tcpipAddress))
            {
                return false;
            }

            System.Net.IPAddress address;
            // TryParse is a second check after the regex; strings that reach it already have four
            // dotted octets.
            return System.Net.IPAddress.TryParse(tcpipAddress, out address);
        }

        /// <summary>Descriptive string in the form IP:TCP Port</summary>
        public override string ToString()
        {
            return String.Format("{0}:{1}", Address, Port.ToString(CultureInfo.InvariantCulture));
        }

    }


    /// <summary>
    /// Base abstract class from which all classes inherit.
    /// </summary>
    public abstract class TraceBase
    {
        /// <summary>
        /// Defined for data that may come from any source.  This is OPTIONAL and generally not required.
        /// </summary>
        /// <param name="traceType">One of the enum values.</param>
        protected TraceBase(TraceDataType traceType)
        {
            TraceType = traceType;
        }

        /// <summary>
        /// Different TraceTypes that occur within liquid/gas chromatography.
        /// </summary>
        public enum TraceDataType
        {
            /// <summary>
            /// chromatography trace
            /// </summary>
            ChromTrace = 1,
            /// <summary>
            /// future use defined for a aux trace not necessarily acquired at the same time as the chromatography trace (i.e. different clock)
            /// </summary>
            AuxTrace = 2
        }

        /// <summary>
        /// What type of trace this is, ChromTrace or AuxTrace.
        /// </summary>
        public TraceDataType TraceType { get; private set; }
    }

    /// <summary>
    /// Most basic class for describing info about a trace.
    /// The info is basic enough to be extended and support
    /// in any GC or LC system.
    /// </summary>
    public abstract class TraceInfoBase : TraceBase, IRCTraceInfoBase
    {
        /// <summary>
        /// Used as basis for inheritance and used by higher-level classes.
        /// </summary>
        /// <param name="traceDataType">See base class TraceDataType.</param>
        protected TraceInfoBase(TraceDataType traceDataType) : base(traceDataType)
        {
        }

        /// <summary>
        /// Name of the trace; that can be entered by the user.
        /// </summary>
        public string TraceName { get; set; }

        /// <summary>
        /// Every trace actually comes from somewhere.  This is optionally
        /// used to describe where the trace is from.
        /// </summary>
        public string DetectorName { get; set; }

        /// <summary>
        /// Optionally used to describe the units for the trace.
        /// </summary>
        public string YAxisTitle { get; set; }

        /// <summary>
        /// Can be used to multiply values if needed.
        /// </summary>
        public double YAxisMult { get; set; }
    }

    /// <summary>
    /// Extended class for describing info about a trace. 
    /// Now that all the basic questions have been answered
    /// (the user now knows what the trace is and where it's from), 
    /// this class is now an extension to answer more info about the trace.
    //  TraceInfoEx  (floats are used to get more time resolution)
    ///           StartTime(float)
    ///           TimeInterval(float)
    ///           DataPoints(int)
    ///           ValuesPerDataPoint(int) -- almost always this will have value of 1
    /// </summary>
    public abstract class TraceInfoBaseEx : TraceInfoEx, IRCTraceInfoBase
    {
        /// <summary>
        /// Used as basis for inheritance and used by higher-level classes.
        /// </summary>
        /// <param name="traceDataType">See base class enum TraceDataType.</param>
        protected TraceInfoBaseEx(TraceBase.TraceDataType traceDataType) : base(traceDataType)
        {
            // Starts at 1.0 so the values are left unscaled until YAxisMult is set.
            YAxisMult = 1.0; // initial default value
        }

        /// <summary>
        /// Name of the trace; that can be entered by the user.
        /// </summary>
        public string TraceName { get; set; }

        /// <summary>
        /// Every trace actually comes from somewhere.  This is optionally
        /// used to describe where the trace is from.
        /// </summary>
        public string DetectorName { get; set; }

        /// <summary>
        /// Optionally used to describe the units for the trace.
        /// </summary>
        public string YAxisTitle { get; set; }

        /// <summary>
        /// Can be used to multiply values if needed.
        /// </summary>
        public double YAxisMult { get; set; }
    }

    /// <summary>
    /// Run specific info about a trace class.
    /// This is more specific and is used when the 
    /// trace comes from a external source, such as a 
    /// physical Instrument (i.e. UV detector in a LC system.)
    /// TraceRunInfoHelperEx   (same as Ex except for 4 more):
    /// RunTime (int milliseconds, or float seconds, or float minutes)
    /// TraceScalingType - (TraceScalingType)
    /// TraceMinRange - (Double Units listed in Detector UnitType property)
    /// TraceMaxRange - (Double Units listed in Detector UnitType property)
    /// </summary>
    public class TraceRunInfoHelperEx : TraceInfoBaseEx, IRCTraceRunInfoBase, IRCTraceInfoEx
    {
        /// <summary>
        /// Misc info used to describe trace at acquisition.
        /// </summary>
        /// <param name="traceDataType">See base class TraceDataType enum.</param>
        protected TraceRunInfoHelperEx(TraceBase.TraceDataType traceDataType) : base(traceDataType)
        {
        }

        /// <summary>
        /// Running time when this trace was measured.
        /// </summary>
        public double RunTime { get; set; }

        /// <summary>
        /// Data sampling frequency in hertzs. Optional.
        /// This value is usually derived from the hardware and not modifiable by user.
        /// </summary>
        public double SampleFreq { get; set; }
    }



    /// <summary>
    /// Used to indicate whether the generated trace(chromatogram) after a Run should be auto updated.
    /// This is only used on GC systems at the current time, and should not be implemented
    /// by LC System developers.
    /// The PostRunAcqInterface type describes how to repopulate the acquired file with
    /// a new trace that is to be used in replacement for the trace(chromatogram) acquired by the
    /// Run or Sequence.
    /// </summary>
    public class TraceRunInfoPostRunACQHelper : IRCTraceRunInfoPostRunACQ
    {
        #region IRCTraceRunInfoPostRunACQ Members

        #region IRCTraceRunInfoPostRunACQ Members

        /// <summary>
        /// Defines whether to EnablePostRunACQ. False by default.
        /// </summary>
        public bool EnablePostRunACQ { get; set; }

        /// <summary>
        /// Defines whether to clear Post Run Acq data.
        /// </summary>
        public bool ClearData { get; set; }

        #endregion

        #endregion
    }

    /// <summary>
    /// The type and range of data that needs to be displayed on the trace.
    /// The min/max units are identified by the detector(UnitType)
    /// </summary>
    public class TraceRunInfoScalingHelper : IRCTraceRunInfoScaling
    {
        /// <summary>
        /// Mode for showing scaling(TraceScaleTypeEnum).
        /// </summary>
        public int TraceScaleType { get; set; }

        /// <summary>Minimum value for the trace with regards to the drivers units</summary>
        public double TraceMinScaleRange { get; set; }

        /// <summary>Maximum value for the trace with regards to the drivers units</summary>
        public double TraceMaxScaleRange { get; set; }

    }

    #endregion
};
