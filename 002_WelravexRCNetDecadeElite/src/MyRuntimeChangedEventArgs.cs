using System;

namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// The <see cref="IRuntimeHelper"/> has changed events to keep the UI in sync
    /// </summary>
    public class MyRuntimeChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="runtimeHelper"><see cref="IRuntimeHelper"/> that needs updating</param>
        public MyRuntimeChangedEventArgs(IRuntimeHelper runtimeHelper)
        {
            // Stored as given; null is accepted and passed on to handlers unchanged.
            RuntimeHelper = runtimeHelper;
        }

        /// <summary>
        /// The <see cref="IRuntimeHelper"/> that needs updating
        /// </summary>
        public IRuntimeHelper RuntimeHelper { get; private set; }
    }
}
