using System;
using System.Xml.Serialization;

namespace Welravex.RCNet.Helper
{
    /// <summary>
    /// One audit trail entry: what kind of change, and the text that describes it.
    /// </summary>
    [Serializable]
    [XmlType("AuditTrailEntryType")]
    public class AuditTrailEntryType
    {
        public OperationEnum Operation { get; set; }

        public string AuditTrailText { get; set; }
    }

};
