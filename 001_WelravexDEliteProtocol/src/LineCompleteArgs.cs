using System;

namespace Welravex.DEliteProtocol
{
    /// <summary>
    /// Arguments to send back for responding to queries.
    /// </summary>
    public class LineCompleteArgs : EventArgs
    {
        /// <summary>
        /// Line being received
        /// </summary>
        public string ReceivedLine { get; set; }
        /// <summary>
        /// Checksum of the line, if any.
        /// </summary>
        public string Checksum { get; set; }

        /// <summary>
        /// Intantiate an object for reponding to a query.
        /// </summary>
        /// <param name="line">The payload being received</param>
        /// <param name="checksum">The checksum, if any.</param>
        public LineCompleteArgs(string line, string checksum)
        {
            ReceivedLine = line;
            // A null checksum skips verification in GetResponse. The value "CKSUM_ERR" forces a
            // checksum error.
            Checksum = checksum;
        }
    }
}
