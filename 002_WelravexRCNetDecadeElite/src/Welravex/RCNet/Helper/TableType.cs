using System;
using System.Xml.Serialization;

namespace Welravex.RCNet.Helper
{
    /// <summary>
    /// Report table, such as a time table; one Row element per row.
    /// </summary>
    [Serializable]
    [XmlType("TableType")]
    public class TableType
    {
        [XmlElement("Row")]
        public RowType[] Row { get; set; }

        [XmlAttribute]
        public string ID { get; set; }

        [XmlAttribute]
        public string Name { get; set; }
    }

};
