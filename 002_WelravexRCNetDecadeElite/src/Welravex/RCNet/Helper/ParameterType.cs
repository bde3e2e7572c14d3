using System;
using System.Xml.Serialization;

namespace Welravex.RCNet.Helper
{
    /// <summary>
    /// One reported value with its display name and unit. A null member is left out of the XML.
    /// </summary>
    [Serializable]
    [XmlType("ParameterType")]
    public class ParameterType
    {
        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string Value { get; set; }

        [XmlAttribute]
        public string Unit { get; set; }
    }

};
