using System.Collections.Generic;

namespace Welravex.DEliteProtocol
{
    /// <summary>
    /// List of types of OEM supported by the SDK
    /// </summary>
    public enum OEMType
    {
        /// <summary>
        /// Numbering starts at 1, so 0 names no type.
        /// </summary>
        DECADEElite = 1,
        DECADELite,
        ROXYExceed,
        LogiChromECD,
        ECD21,
        SHE8,
		W3465
    };    
}
