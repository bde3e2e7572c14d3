using System;

namespace Welravex.RCNet.DecadeElite {
    /// <summary>
    /// イベント通知に使用するClassです
    /// </summary>
    class SettingArgs : EventArgs {

        /// <summary> command </summary>
        internal string Command { get; set; }
        /// <summary> setting</summary>
        internal string Value { get; set; }
        /// <summary> unit</summary>
        internal string Unit { get; set; }
        /// <summary> cell number</summary>
        internal int CellId { get; set; }

        /// <summary>
        /// Constractor</summary>
        /// <param name="command">command</param>
        /// <param name="value">setting value</param>
        /// <param name="unit">unit</param>
        /// <param name="cell">cell id</param>
        public SettingArgs(string command, string value, string unit, int cell = 1) {
            // None of the strings are checked, so null or empty values pass through unchanged.
            Command = command;
            Value = value;
            Unit = unit;
            // CellId is 1 when the caller omits the cell, so callers that target another cell must
            // pass it explicitly.
            CellId = cell;
        }
    }
}
