using System.Data;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.Types;

namespace Welravex.RCNet.DecadeElite.Helper
{
    /// <summary>
    /// The helper class for signal association information
    /// </summary>
    internal class ChromTraceRunInfoSignalAssociationHelper : IRCChromTraceRunInfoSignalAssociation
    {
        /// <summary>
        /// Fixed at construction, because the property setter always throws.
        /// </summary>
        int signalAssociation;
        /// <summary>
        /// new instance of <see cref="ChromTraceRunInfoSignalAssociationHelper">ChromTraceRunInfoSignalAssociationHelper</see>
        /// while using this constructor, <see cref="ChromTraceRunInfoSignalAssociationHelper">SignalAssociation</see> 
        /// property will be set to -1
        /// </summary>
        public ChromTraceRunInfoSignalAssociationHelper()
        {
            // -1 is the value reported when no association is given.
            signalAssociation = -1;
        }
        /// <summary>
        /// new instance of <see cref="ChromTraceRunInfoSignalAssociationHelper">ChromTraceRunInfoSignalAssociationHelper</see>
        /// </summary>
        /// <param name="signalAssociation">signal association value</param> 
        public ChromTraceRunInfoSignalAssociationHelper(int signalAssociation)
        {
            this.signalAssociation = signalAssociation;
        }
        /// <summary>
        /// Signal Association property
        /// </summary>
        public virtual int SignalAssociation
        {
            get
            {
                return signalAssociation;
            }
            set
            {
                // Every assignment fails with RCFatalException wrapping ReadOnlyException. To use
                // another value, create a new instance.
                throw new RCFatalException(new ReadOnlyException("programming error. SignalAssociation is marked readonly"));
            }
        }
    }
}
