using System;
using System.Collections.Generic;
using Agilent.RapidControl.DataInterfaces;

namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// The texts that explain the basic states: why the device has an error, is not ready or is
    /// offline. The getters return copies, never null, so callers may test Length and index the
    /// result. PropertyChanged is raised with the name of the list that really changed.
    /// </summary>
    /// <remarks>
    /// ControlIF changes its instance partly outside its own lock while another thread copies
    /// it, so the lists are guarded by a private lock. Events are raised after that lock is left.
    /// </remarks>
    public class BasicStateInfos : NotifyPropertyChangedBase, IRCBasicStateInfos
    {
        private readonly object syncRoot = new object();
        private readonly List<string> errorInfo = new List<string>();
        private readonly List<string> notReadyInfo = new List<string>();
        private readonly List<string> offlineInfo = new List<string>();

        public BasicStateInfos()
        {
        }

        /// <summary>
        /// Copies the three lists. Subscribers of the source are not copied, and no event is
        /// raised.
        /// </summary>
        public BasicStateInfos(BasicStateInfos copyFrom)
        {
            if (copyFrom == null)
            {
                throw new ArgumentNullException("copyFrom");
            }

            lock (copyFrom.syncRoot)
            {
                this.errorInfo.AddRange(copyFrom.errorInfo);
                this.notReadyInfo.AddRange(copyFrom.notReadyInfo);
                this.offlineInfo.AddRange(copyFrom.offlineInfo);
            }
        }

        public string[] ErrorInfo
        {
            get
            {
                lock (this.syncRoot)
                {
                    return this.errorInfo.ToArray();
                }
            }
        }

        public string[] NotReadyInfo
        {
            get
            {
                lock (this.syncRoot)
                {
                    return this.notReadyInfo.ToArray();
                }
            }
        }

        public string[] OfflineInfo
        {
            get
            {
                lock (this.syncRoot)
                {
                    return this.offlineInfo.ToArray();
                }
            }
        }

        /// <summary>
        /// Empties all three lists. Only lists that held entries report a change.
        /// </summary>
        public void Reset()
        {
            bool errorChanged;
            bool notReadyChanged;
            bool offlineChanged;

            lock (this.syncRoot)
            {
                errorChanged = this.errorInfo.Count > 0;
                notReadyChanged = this.notReadyInfo.Count > 0;
                offlineChanged = this.offlineInfo.Count > 0;

                this.errorInfo.Clear();
                this.notReadyInfo.Clear();
                this.offlineInfo.Clear();
            }

            if (errorChanged)
            {
                RaisePropertyChanged("ErrorInfo");
            }

            if (notReadyChanged)
            {
                RaisePropertyChanged("NotReadyInfo");
            }

            if (offlineChanged)
            {
                RaisePropertyChanged("OfflineInfo");
            }
        }

        /// <summary>
        /// Appends an error text. A null or empty text is ignored.
        /// </summary>
        public void AddErrorInfo(string info)
        {
            AddInfo(this.errorInfo, info, "ErrorInfo");
        }

        /// <summary>
        /// Appends a not-ready text. A null or empty text is ignored.
        /// </summary>
        public void AddNotReadyInfo(string info)
        {
            AddInfo(this.notReadyInfo, info, "NotReadyInfo");
        }

        /// <summary>
        /// Appends an offline text. A null or empty text is ignored.
        /// </summary>
        public void AddOfflineInfo(string info)
        {
            AddInfo(this.offlineInfo, info, "OfflineInfo");
        }

        private void AddInfo(List<string> infos, string info, string propertyName)
        {
            if (string.IsNullOrEmpty(info))
            {
                return;
            }

            lock (this.syncRoot)
            {
                infos.Add(info);
            }

            RaisePropertyChanged(propertyName);
        }
    }
}
