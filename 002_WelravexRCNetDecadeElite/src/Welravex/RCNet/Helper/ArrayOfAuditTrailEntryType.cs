using System;
using System.Xml.Serialization;

namespace Welravex.RCNet.Helper
{
    /// <summary>
    /// List of audit trail entries. It serializes like a plain AuditTrailEntryType[]:
    /// an ArrayOfAuditTrailEntryType root holding one AuditTrailEntryType element per entry.
    /// </summary>
    [Serializable]
    [XmlType("ArrayOfAuditTrailEntryType")]
    [XmlRoot("ArrayOfAuditTrailEntryType", IsNullable = false)]
    public class ArrayOfAuditTrailEntryType
    {
        [XmlElement("AuditTrailEntryType")]
        public AuditTrailEntryType[] AuditTrailEntryType { get; set; }
    }

};
