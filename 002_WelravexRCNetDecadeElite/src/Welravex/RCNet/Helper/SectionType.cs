using System;
using System.Xml.Serialization;

namespace Welravex.RCNet.Helper
{
    /// <summary>
    /// Report section: its own parameters, then its sub-sections and tables, each written as a
    /// repeated element without a wrapper.
    /// </summary>
    [Serializable]
    [XmlType("SectionType")]
    public class SectionType
    {
        [XmlElement("Parameter")]
        public ParameterType[] Parameter { get; set; }

        [XmlElement("Section")]
        public SectionType[] Section { get; set; }

        [XmlElement("Table")]
        public TableType[] Table { get; set; }

        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Name { get; set; }
    }

};
