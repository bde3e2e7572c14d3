using System;
using System.Xml.Serialization;
using Decade.Log;

namespace Welravex.RCNet.Helper
{
    /// <summary>
    /// Kind of change applied to an item.
    /// </summary>
    [Serializable]
    [System.CodeDom.Compiler.GeneratedCode("xsd", "4.0.30319.1")]
    public enum OperationEnum
    {
        Added = 0,
        Changed = 1,
        Deleted = 2,
        Moved = 3
    }

};
