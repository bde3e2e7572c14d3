using System;
using System.Xml.Serialization;

namespace Welravex.RCNet.Helper
{
    /// <summary>
    /// Root of a settings report: the top section plus the module it describes.
    /// </summary>
    [Serializable]
    [XmlType("ReportType")]
    [XmlRoot("Report", IsNullable = false)]
    public class ReportType : SectionType
    {
        [XmlAttribute]
        public string ModuleType { get; set; }

        [XmlAttribute]
        public string ModuleDisplayName { get; set; }
    }

};
