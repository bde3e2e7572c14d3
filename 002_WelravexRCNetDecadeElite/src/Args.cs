using System;

namespace Welravex.RCNet.DecadeElite {
    /// <summary>
    /// イベント通知に使用するClassです
    /// </summary>
    public class Args : EventArgs {

        /// <summary>イベントタイプ文字列</summary>
        public string EventType { get; set; }
        /// <summary> セルのID </summary>
        public int Cell { get; set; }
        /// <summary> 受信データ</summary>
        public string[] Data { get; set; }
        /// <summary> 例外 </summary>
        public Exception Exc { get; set; }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="cell">cell id</param>
        /// <param name="data">recieved data</param>
        /// <param name="exc">exception</param>
        public Args(int cell, string[] data, Exception exc = null) {
            // EventType is not set here and stays null until the sender assigns it. Cell is stored
            // without any range check.
            Cell = cell;
            // The array reference is kept as given, not copied, so later changes by the sender
            // show through, and null is accepted.
            Data = data;
            // Exc defaults to null when no error occurred.
            Exc = exc;
        }
    }
}
