/*
 * Status-bar view model for the device: it owns one StatesHelper, exposes its state and state-info
 * holders to the host, and re-raises their change notifications as its own StatusChangedEvent.
 * UpdateStatus copies an incoming status record into those holders. The remaining members are
 * fixed values: no additional text, a fixed tooltip, no EMF information and no executing
 * acquisition job.
 */
using System;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.UI.DashboardPlugInInterfaces;
using Agilent.RapidControl.UI.PlugInProviderInterfaces;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    public class StatusBarViewModel : IRCDeviceStatusBarInformation
    {
        private readonly StatesHelper statesHelper = new StatesHelper();

        public event EventHandler<EventArgs> StatusChangedEvent = (e, s) => { };

        public StatusBarViewModel()
        {
            // Forwards every inner change with this view model as sender, keeping the original
            // event args.
            this.statesHelper.StatusChangedEvent += (s, e) => { this.StatusChangedEvent(this, e); };
        }

        public IRCBasicStateInfos DeviceStateInfos
        {
            get { return this.statesHelper.StateInfoHelper; }
        }

        public IRCBasicStates DeviceStates
        {
            get { return this.statesHelper.StateHelper; }
        }

        public string AdditionalText
        {
            get { return string.Empty; }
        }

        public string AdditionalTextToolTip
        {
            get { return "DECADE (E)Lite EC Detector"; }
        }

        public IRCEMFInformation EMFInformation
        {
            get
            {
                return null;
            }
            // The setter ignores its value, so EMFInformation stays null.
            private set
            {
            }
        }

        public bool IsAcquisitionJobExecuting => false;

        public StatesHelper StatesHelper
        {
            get
            {
                return this.statesHelper;
            }
        }

        /// <summary>
        /// A null statusData throws NullReferenceException on the first assignment, which the catch
        /// rethrows. The four state values are copied first, then Reset is called on the info
        /// holder before any info is added; each info array is added only when it is non-null and
        /// has at least one entry.
        /// </summary>
        public void UpdateStatus(StatusDataObject statusData)
        {
            try
            {
                this.statesHelper.StateHelper.ConnectionState = statusData.connectionState;
                this.statesHelper.StateHelper.ErrorState = statusData.deviceErrorState;
                this.statesHelper.StateHelper.ReadyState = statusData.deviceReadyState;
                this.statesHelper.StateHelper.RunState = statusData.deviceRunState;

                this.StatesHelper.StateInfoHelper.Reset();

                if ((statusData.offlineInfo != null) && (statusData.offlineInfo.Length > 0))
                {
                    this.StatesHelper.StateInfoHelper.AddOfflineInfo(statusData.offlineInfo);
                }

                if ((statusData.notReadyInfo != null) && (statusData.notReadyInfo.Length > 0))
                {
                    this.StatesHelper.StateInfoHelper.AddNotReadyInfo(statusData.notReadyInfo);
                }

                if ((statusData.errorInfo != null) && (statusData.errorInfo.Length > 0))
                {
                    this.StatesHelper.StateInfoHelper.AddErrorInfo(statusData.errorInfo);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    }
}
