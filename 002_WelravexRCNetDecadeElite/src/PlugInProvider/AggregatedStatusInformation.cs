/*
 * Provides the plug-in provider's aggregated status for the dashboard through private nested
 * holders. Only the run state is live: Update copies it from the plug-in's status bar information
 * and then raises StatusChangedEvent once, on every call. Connection, error and ready states are
 * fixed at established, no error and ready, and all three info lists are empty. These nested
 * StatesHelper, StateHelper and StateInfoHelper types are separate from the same-named classes in
 * the PlugIn namespace.
 */
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.UI.PlugInProviderInterfaces;
using Agilent.RapidControl.UI.DashboardPlugInInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Welravex.RCNet.DecadeElite.PlugInProvider
{
    public class AggregatedStatusInformation
    {
        private readonly StatesHelper statesHelper = new StatesHelper();

        public IRCStatusDashboardPlugInProviderBasicStates BasicStates
        {
            get { return this.statesHelper; }
        }

        /// <summary>
        /// Starts with an empty handler so Update can raise it without a null check.
        /// </summary>
        public event EventHandler<EventArgs> StatusChangedEvent = (e, s) => { };

        /// <summary>
        /// A null plugin, or one whose StatusBarInformation or DeviceStates is null, throws
        /// NullReferenceException before the event is raised.
        /// </summary>
        internal void Update(IRCStatusDashboardPlugIn plugin)
        {
            this.statesHelper.Update(plugin);
            this.StatusChangedEvent(this, EventArgs.Empty);
        }

        private class StatesHelper : IRCStatusDashboardPlugInProviderBasicStates
        {
            private readonly StateInfoHelper stateInfoHelper = new StateInfoHelper();
            private readonly StateHelper stateHelper = new StateHelper();

            public IRCBasicStateInfos BasicStateInfos
            {
                get { return this.stateInfoHelper; }
            }

            public IRCBasicStates BasicStates
            {
                get { return this.stateHelper; }
            }

            internal void Update(IRCStatusDashboardPlugIn plugin)
            {
                this.stateHelper.Update(plugin);
            }

            private class StateHelper : IRCBasicStates
            {
                public Agilent.RapidControl.Types.EDeviceConnectionStates ConnectionState
                {
                    get { return Agilent.RapidControl.Types.EDeviceConnectionStates.ESTABLISHED; }
                }

                public Agilent.RapidControl.Types.EDeviceErrorStates ErrorState
                {
                    get { return Agilent.RapidControl.Types.EDeviceErrorStates.NO_ERROR; }
                }

                public Agilent.RapidControl.Types.EDeviceReadyStates ReadyState
                {
                    get { return Agilent.RapidControl.Types.EDeviceReadyStates.READY; }
                }

                public Agilent.RapidControl.Types.EDeviceRunStates RunState
                {
                    // Holds the enum's default value until the first Update; only Update sets it.
                    get; private set;
                }

                internal void Update(IRCStatusDashboardPlugIn plugin)
                {
                    this.RunState = plugin.StatusBarInformation.DeviceStates.RunState;
                }
            }

            private class StateInfoHelper : IRCBasicStateInfos
            {
                /// <summary>
                /// Each getter builds a new empty array, so callers always see no messages.
                /// </summary>
                public string[] ErrorInfo
                {
                    get { return new List<string>().ToArray(); }
                }

                public string[] NotReadyInfo
                {
                    get { return new List<string>().ToArray(); }
                }

                public string[] OfflineInfo
                {
                    get
                    {
                        return new List<string>().ToArray();
                    }
                }
            }
        }
    }
}
