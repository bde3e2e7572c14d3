/*
 * Pairs one state holder and one state-info holder and exposes them through the dashboard
 * interface, with internal accessors that return the same concrete instances for code that must
 * set their values.
 */
using System;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.UI.PlugInProviderInterfaces;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public class StatesHelper : IRCStatusDashboardPlugInProviderBasicStates
    {
        private readonly StateInfoHelper stateInfoHelper = new StateInfoHelper();
        private readonly StateHelper stateHelper = new StateHelper();

        /// <summary>
        /// A handler added here is attached to both inner holders, so it hears changes from either;
        /// the sender it receives is that inner holder, not this object.
        /// </summary>
        public event EventHandler<EventArgs> StatusChangedEvent
        {
            add
            {
                this.stateInfoHelper.StatusChangedEvent += value;
                this.stateHelper.StatusChangedEvent += value;
            }

            remove
            {
                this.stateInfoHelper.StatusChangedEvent -= value;
                this.stateHelper.StatusChangedEvent -= value;
            }
        }

        public IRCBasicStateInfos BasicStateInfos
        {
            get { return this.StateInfoHelper; }
        }

        public IRCBasicStates BasicStates
        {
            get { return this.StateHelper; }
        }

        internal StateInfoHelper StateInfoHelper
        {
            get { return this.stateInfoHelper; }
        }

        internal StateHelper StateHelper
        {
            get { return this.stateHelper; }
        }
    }
}
