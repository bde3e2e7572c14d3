using System;
using System.Collections.Generic;
using Agilent.RapidControl.GenericInterfaces;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.DataInterfaces;
using Welravex.RCNet.DecadeElite.Generic;
using Welravex.RCNet.Helper;
using Agilent.RapidControl;
using System.Windows.Forms;

namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// Implementation of the Generic Interface for the DECADE device.
    /// </summary>
    public class GenericIF : IRCGenericIF, IInternalControl
    {
        const string MENU_CONTAINER = "MyMenuContainer";
        const string MENU_ITEM_INIT = "MenuItemInit";

        private ConfigurationObject configDataObject = new ConfigurationObject("config");
        /// <summary>
        /// The initial capacity of 2 only presizes the dictionary; it does not cap how many items
        /// can be added.
        /// </summary>
        private System.Collections.Generic.IDictionary<string, Agilent.RapidControl.GenericInterfaces.IRCGenericItemBase> genericItems = new System.Collections.Generic.Dictionary<string, Agilent.RapidControl.GenericInterfaces.IRCGenericItemBase>(2);


        #region IRCGenericIFCommonEvents Members

        /// <summary>
        /// Event fired when the driver needs information from another driver.
        /// </summary>
        public event DriverRequestEventHandler DriverRequest = delegate(string[] e, ref IRCDriverRequest[] s) { };

        /// <summary>
        /// Event fired when the driver needs to log an entry.
        /// </summary>
        public event LogEntryEventHandler LogEntry = delegate(string e, string s) { };

        #endregion

        #region IRCGenericIFCommonControlEvents
        /// <summary>
        /// The event for executing a direct control command.
        /// </summary>
        public event DirectControlEventHandler DirectControl = delegate(string e) { };

        /// <summary>
        /// The event for making the actual request
        /// </summary>
        public event RequestResponseEventHandler RequestResponse = delegate(string e) { };

        /// <summary>
        /// The event to pass back the response to a request.
        /// </summary>
        public event RequestResponseReceivedEventHandler RequestResponseReceived = delegate(string e) { };

        #endregion
      


        /// <summary>
        /// Construtor for Generic Interface object
        /// </summary>
        public GenericIF()
        {
           
           // The item is given this instance so its action can reach the direct-control path
           // below.
           GenericDirectControlItem deviceInitItem = new DeviceInitItem(MENU_ITEM_INIT, this, "Initialize", "Initialize the DECADE device");
           // Add throws on a duplicate key, so every item created here needs a distinct ID.
           genericItems.Add(deviceInitItem.ID, deviceInitItem);

        }

        #region IRCGenericIF Members

        public void GetAllItems(out Agilent.RapidControl.GenericInterfaces.IRCGenericItemBase[] genericItems)
        {
            // The out parameter shadows the field, so the field is reached through this; the array
            // is sized to the current count so CopyTo fills it exactly.
            genericItems = new Agilent.RapidControl.GenericInterfaces.IRCGenericItemBase[this.genericItems.Count];
            this.genericItems.Values.CopyTo(genericItems, 0);
        }

        public void GetItem(string identifier, out Agilent.RapidControl.GenericInterfaces.IRCGenericItemBase genericItem)
        {
            // Lookup is by exact key with the dictionary's default ordinal string comparison, so
            // "menuiteminit" does not match MENU_ITEM_INIT.
            if (!genericItems.TryGetValue(identifier, out genericItem) )
            {
                // An unknown identifier is fatal rather than yielding a null item, so callers must
                // only ask for IDs returned by GetAllItems.
                throw new RCFatalException(new ArgumentException(String.Format( "a menu item with id '{0}' does not exist", identifier)));
            }
        }

        #endregion
     
        /// <summary>
        /// A set method for setting the current config settings.
        /// </summary>
        public void SetConfigSettings(string xmlConfig)
        {

            // On failure the method throws instead of returning; configDataObject is passed as an
            // out argument, so it holds whatever SetXml assigned even when the call fails.
            if (!SerializableHelper.SetXml<ConfigurationObject>(out configDataObject, xmlConfig))
            {
                throw new RCFatalException(new ArgumentException("configuration settings are invalid. could not set the configuration settings"));
            }
        }

        /// <summary>
        /// calls the direct control event to make the actual direct control
        /// </summary>
        /// <param name="directControlCmd">the direct control command to serialize and pass on</param>
        public void DoDirectControl(string directControlCmd)
        {
            // The host receives the serialized form, never the raw command string.
            // Every event is initialized with an empty delegate, so raising it with no subscribers
            // does nothing instead of throwing a NullReferenceException.
            DirectControl(Welravex.RCNet.DecadeElite.Helper.CommandBase.Serialize(directControlCmd));
        }        

        /// <summary>
        /// calls the request responce event to make the actual request
        /// </summary>
        /// <param name="request">the request to serialize and pass on</param>
        public void DoRequestResponse(string request)
        {
            RequestResponse(Welravex.RCNet.DecadeElite.Helper.CommandBase.Serialize(request));
        }

        /// <summary>
        /// Passes the response back through the RequestResponseReceived event
        /// </summary>
        public void ReturnedRequestResponse(string xmlResponse)
        {
            // The response is passed on as received, with no deserialization.
            RequestResponseReceived(xmlResponse);
        }

      }   
}
