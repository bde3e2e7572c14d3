using System;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.Types;

namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// The four basic device states (connection, error, ready, run) as reported to the host.
    /// Every setter raises PropertyChanged with the property name, but only when the value really
    /// changes. A new object starts with the first value of each enum (Unknown, NoError, Offline,
    /// Unknown).
    /// </summary>
    public class BasicState : NotifyPropertyChangedBase, IRCBasicStates
    {
        private EDeviceConnectionStates connectionState;
        private EDeviceErrorStates errorState;
        private EDeviceReadyStates readyState;
        private EDeviceRunStates runState;

        public BasicState()
        {
        }

        /// <summary>
        /// Copies the four states. Subscribers of the source are not copied, and no event is
        /// raised.
        /// </summary>
        public BasicState(BasicState copyFrom)
        {
            if (copyFrom == null)
            {
                throw new ArgumentNullException("copyFrom");
            }

            this.connectionState = copyFrom.connectionState;
            this.errorState = copyFrom.errorState;
            this.readyState = copyFrom.readyState;
            this.runState = copyFrom.runState;
        }

        public EDeviceConnectionStates ConnectionState
        {
            get
            {
                return this.connectionState;
            }
            set
            {
                if (this.connectionState == value)
                {
                    return;
                }

                this.connectionState = value;
                RaisePropertyChanged("ConnectionState");
            }
        }

        public EDeviceErrorStates ErrorState
        {
            get
            {
                return this.errorState;
            }
            set
            {
                if (this.errorState == value)
                {
                    return;
                }

                this.errorState = value;
                RaisePropertyChanged("ErrorState");
            }
        }

        public EDeviceReadyStates ReadyState
        {
            get
            {
                return this.readyState;
            }
            set
            {
                if (this.readyState == value)
                {
                    return;
                }

                this.readyState = value;
                RaisePropertyChanged("ReadyState");
            }
        }

        public EDeviceRunStates RunState
        {
            get
            {
                return this.runState;
            }
            set
            {
                if (this.runState == value)
                {
                    return;
                }

                this.runState = value;
                RaisePropertyChanged("RunState");
            }
        }
    }
}
