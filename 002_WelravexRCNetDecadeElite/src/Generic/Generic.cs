/*
 * Menu items that each send one named direct-control command through an IInternalControl and take
 * their enabled state from device status. The host pushes status XML into SetDeviceStatus, which
 * replaces StatusData and raises Changed. Enabled reads isControlAllowed from that status, and
 * Execute forwards the stored command string. DeviceInitItem is this item fixed to the "Init"
 * command.
 */
using Agilent.RapidControl.GenericInterfaces;
using Agilent.RapidControl.Types;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.Helper;

namespace Welravex.RCNet.DecadeElite.Generic
{
    /// <summary>
    /// Serializable Commands
    /// </summary>
    /// <remarks></remarks>
    public class DeviceInitItem : GenericDirectControlItem
    {
        #region Constructor
        /// <summary>
        /// The command string is fixed to "Init"; callers supply only the id, control, display name
        /// and menu text.
        /// </summary>
        public DeviceInitItem(string theId, IInternalControl control, string name, string menuDescription)
            : base(theId, control, "Init", name, menuDescription)
        {
        }

        /// <summary>
        /// Same rule as the base class: the item is enabled only while the last status received
        /// allows control.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                return StatusData.isControlAllowed;
            }
        }
        #endregion
    }



    /// <summary>
    /// A "generic" item that sends a direct control command
    /// </summary>
    public class GenericDirectControlItem : IRCGenericItemAction, IRCGenericItemStatus
    {
        #region IRCGenericItemAction Members

        public string Description { get; private set; }

        /// <summary>
        /// Starting with an empty delegate lets RaiseChanged invoke Changed when nothing has
        /// subscribed, without a null check.
        /// </summary>
        public event ObjectChangedEventHandler Changed = delegate { };

        public string ID { get; private set; }
        
        public string Name { get; private set; }

        public virtual EItemCheckState CheckState
        {
            get { return EItemCheckState.eNotCheckable; }
        }

        readonly string directControlCommand;

        IInternalControl controlProvider;

        StatusDataObject statusData;

        /// <summary>Constructor with setting default properties</summary>
        public GenericDirectControlItem(string theId, IInternalControl control,  string directControlCommand, string name, string menuDescription)
        {
            // Gives Enabled an object to read before the first SetDeviceStatus call; a null here
            // would make Enabled throw.
            StatusData = new StatusDataObject();
            ID = theId;
            controlProvider = control;
            this.directControlCommand = directControlCommand;
            Description = menuDescription;
            Name = name;
        }

        public virtual bool Enabled
        {
            get
            {
                return StatusData.isControlAllowed;
            }
        }

        public virtual bool IsCheckStyleItem
        {
            get { return false; }
        }

        /// <summary>Raise changed event after change</summary>
        public virtual void RaiseChanged()
        {
            Changed(); // Let PlugInDriver know that something changed
        }

        #endregion

        #region IRCGenericItemStatus implementation

        /// <summary>
        /// Assigning through this setter does not raise Changed; only SetDeviceStatus notifies
        /// subscribers.
        /// </summary>
        public StatusDataObject StatusData
        {
            get { return statusData; }
            set { statusData = value; }
        }

        /// <summary>Public method for setting status</summary>
        public void SetDeviceStatus(string xmlStatus)
        {
            // SetXml writes straight into the field through out, so the previous status is
            // replaced even when SetXml returns false and the exception is thrown.
            if (!SerializableHelper.SetXml(out statusData, xmlStatus))
            {
                throw new RCFatalException("status data is not valid");
            }
            RaiseChanged();
        }

        #endregion
        public void Execute()
        {
            // Only the command name is sent; this item carries no parameter.
            // GenericIF.DoDirectControl serializes it for the host.
            controlProvider.DoDirectControl(directControlCommand);
        }
    }
}
