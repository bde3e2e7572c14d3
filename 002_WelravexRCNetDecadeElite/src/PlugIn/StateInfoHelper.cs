/*
 * State-info holder that, like StateHelper, fires StatusChangedEvent after each base
 * property-change notification; the empty default handler lets it be raised without a null check.
 */
using System;
using System.ComponentModel;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public class StateInfoHelper : BasicStateInfos
    {
        protected override void RaisePropertyChanged(PropertyChangedEventArgs propertyChangedEventArgs)
        {
            base.RaisePropertyChanged(propertyChangedEventArgs);
            this.StatusChangedEvent(this, EventArgs.Empty);
        }

        public event EventHandler<EventArgs> StatusChangedEvent = (e, s) => { };
    }
}
