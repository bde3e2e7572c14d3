/*
 * Device state holder whose every property-change notification, after the base raises it, also
 * fires StatusChangedEvent with empty args.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Agilent.RapidControl.Types;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public class StateHelper : BasicState
    {
        public static IEnumerable<EnumDisplayHelper<EDeviceRunStates>> RunStateDisplayHelper
        {
            get { return EnumDisplayHelper<EDeviceRunStates>.CreateAllEntries(); }
        }

        protected override void RaisePropertyChanged(PropertyChangedEventArgs propertyChangedEventArgs)
        {
            base.RaisePropertyChanged(propertyChangedEventArgs);
            this.StatusChangedEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Initialized with an empty handler so the event can be raised without a null check.
        /// </summary>
        public event EventHandler<EventArgs> StatusChangedEvent = (e, s) => { };
    }
}
