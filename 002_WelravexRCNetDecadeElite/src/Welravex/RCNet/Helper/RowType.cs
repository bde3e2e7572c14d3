using System;
using System.Xml.Serialization;

namespace Welravex.RCNet.Helper
{
    /// <summary>
    /// One row of a report table: its cells as parameters, and its zero-based position.
    /// </summary>
    [Serializable]
    [XmlType("RowType")]
    public class RowType
    {
        [XmlElement("Parameter")]
        public ParameterType[] Parameter { get; set; }

        [XmlAttribute]
        public int RowIndex { get; set; }
    }

};
