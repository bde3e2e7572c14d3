/*
 * Hosts the configuration page for a DElite-protocol device. SetConfigSettings loads saved XML
 * into the controls and, when the connection fields look usable, silently retrieves device data;
 * GetConfigSettings copies the controls back into configurationObject and serializes it. Retrieve
 * connects over a serial port or TCP and fills the read-only identity fields. It is the only place
 * that sets connectionTested, and ValidateCommConfig clears it on every call, so any edit handler
 * invalidates an earlier retrieve and ValidateConfigSettings fails until the next one. Public
 * members marshal onto the UI thread with Invoke, and Dirty raises DirtyEvent only when its value
 * flips.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

using Agilent.RapidControl;
using Agilent.RapidControl.DataInterfaces;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.UI.ConfigInterfaces;

using Welravex.RCNet.DecadeElite.Helper;
using Welravex.DEliteProtocol;
using Welravex.RCNet.DecadeElite.Properties;
using Welravex.RCNet.Helper;

using Decade.Log;
using System.Text.RegularExpressions;

namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// User interface for the device configuration.
    /// </summary>
    public partial class ConfigUI : WinFormsControlBase, IRCUIConfigControl, IRCUIConfigModifyState
    {
        #region Private members

        /// <summary>
        /// Holds the settings last loaded by SetConfigSettings or saved by GetConfigSettings;
        /// IsConfigChanged compares the controls against it, and loading replaces the whole
        /// instance through SetXml.
        /// </summary>
        private ConfigurationObject configurationObject = new ConfigurationObject("config");
        /// <summary>
        /// Backing field for Dirty; write through the property so DirtyEvent fires on changes.
        /// </summary>
        private bool dirty;
        /// <summary>
        /// True only after a Retrieve loop finishes without throwing; ValidateCommConfig resets it
        /// to false, and ValidateConfigSettings refuses the settings while it is false.
        /// </summary>
        private bool connectionTested = false;

        #endregion


        #region ConfigUI constructor and destructor

        /// <summary>
        /// Constructor, initializes the user interface form.
        /// </summary>
        public ConfigUI()
            : base()
        {
            // Sets the UI culture of the whole calling thread, not just this control, so later
            // resource lookups on that thread use English.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");

            InitializeComponent();

            // The COM list is filled before validation so that, in the USB mode the designer
            // selects by default, ValidateCommConfig can see a port when one is discovered.
            OnRefreshCOM(this, null);

            // The device group and retrieve button start disabled unless the default connection
            // fields already pass ValidateCommConfig.
            EnableDeviceInputs(ValidateCommConfig());

            // Default unit for each cell; the combo boxes are DropDownList, so the value must
            // match one of their items (mA, µA, nA, pA).
            comboBoxUnits1.SelectedItem = "nA";
            comboBoxUnits2.SelectedItem = "nA";
            comboBoxUnits3.SelectedItem = "nA";
            comboBoxUnits4.SelectedItem = "nA";
        }

        #endregion

        #region IRCUIConfigControl Members

        #region Events

        /// <summary>
        /// In a driver request event handler, the xmlDeviceRequests is
        /// a string containing one or more driver requests.
        /// If a driver request requires a driver response, then
        /// the RapidControl will return driver response events in the following order:
        ///    DriverSettingsResponse
        ///    DriverModeResponse
        ///    AcquisitionInitializeResponse
        ///    AcquisitionStartResponse
        ///    AcquisitionArmResponse
        ///    AcquisitionDataResponse
        /// The order of execution is the same as the order the driver responses are returned.
        ///    
        /// At present only one request per event is supported.
        /// </summary>
        public event DriverRequestEventHandler DriverRequest = delegate(string[] e, ref IRCDriverRequest[] s) { };

        /// <summary>
        /// This Event allows a UI control to request that the driver write a log entry.
        /// </summary>
        public event LogEntryEventHandler LogEntry = delegate(string e, string s) { };

        /// <summary>
        /// This Event allows a UI control to directly control
        /// the instrument to which the configuration pertains.
        /// </summary>
        public event DirectControlEventHandler DirectControl = delegate(string e) { };

        /// <summary>
        /// This Event allows a UI control to directly control
        /// the instrument associated with the configuration and then
        /// to the RCUI.
        /// </summary>
        public event RequestResponseEventHandler RequestResponse = delegate(string e) { };

        /// <summary>
        /// This Event allows a UI to indicate that it the new value is dirty and needs
        /// to be saved.
        /// </summary>
        public event DirtyEventHandler DirtyEvent = delegate() { };

        #endregion  // Events


        #region Methods

        /// <summary>
        /// Return a string which contains the user interface settings.
        /// </summary>
        public void GetConfigSettings(out string xmlConfigSettings)
        {
            // Called from a non-UI thread, the method re-enters itself synchronously on the UI
            // thread and hands the result back through a captured local, since an out parameter
            // cannot be used inside the lambda.
            if (InvokeRequired)
            {
                string settings = string.Empty;
                Invoke(new System.Action(() =>
                {
                    GetConfigSettings(out settings);
                }));
                xmlConfigSettings = settings;
                return;
            }

            // The two radio buttons are exclusive, so anything but USB is stored as TCP.
            if (radioUseUsb.Checked)
            {
                configurationObject.ConnectionInfo.Type = DEliteConnectionInfo.ConnTypeUSB;
            }
            else
            {
                configurationObject.ConnectionInfo.Type = DEliteConnectionInfo.ConnTypeTCP;
            }

            // Relists serial ports while keeping a non-blank current text as the first, selected
            // entry, so a typed port survives; if the box was empty, the first discovered port
            // becomes the saved one.
            OnRefreshCOM(this, null);

            configurationObject.ConnectionInfo.Address = textIpAddress.Text.Replace(" ", "");
            configurationObject.ConnectionInfo.Port = (int)nPort.Value;
            configurationObject.ConnectionInfo.COMPort = comboBoxCOMPort.Text;
            configurationObject.DeviceName = textDeviceName.Text;
            configurationObject.DeviceFullType = textInstrumentType.Text;
            // The cell count also sizes the ICUnits array below.
            configurationObject.NumberOfCells = Convert.ToInt32(numericNbCells.Value);
            // labelNbBoards holds the board count as text written by Retrieve or
            // SetConfigSettings; the designer default is "0".
            configurationObject.NumberOfBoards = Convert.ToInt32(labelNbBoards.Text, System.Globalization.CultureInfo.InvariantCulture);
            configurationObject.DetectorSerialNumber = textDetectorSN.Text;
            configurationObject.SensorBoardSerialNumber = textSensorSN.Text;
            configurationObject.ControlBoardSerialNumber = textControlSN.Text;
            configurationObject.FirmwareRev = textFW.Text;
            configurationObject.ElValcoValve = ckbValvePresent.Checked;
            configurationObject.CRCCheck = ckbCRC.Checked;
            configurationObject.ShowValve = ckbShowValve.Checked;
            configurationObject.ShowOutpus = ckbShowOutputs.Checked;

            // There is one entry per cell, read from its unit combo box.
            configurationObject.ICUnits = new string[configurationObject.NumberOfCells];
            // Only indices 0 to 3 have a combo box; a higher index matches no case and its entry
            // is left null.
            for (int i = 0; i < configurationObject.NumberOfCells; i++)
            {
                switch (i)
                {
                    case 0:
                        configurationObject.ICUnits[i] = (string)comboBoxUnits1.SelectedItem;
                        break;
                    case 1:
                        configurationObject.ICUnits[i] = (string)comboBoxUnits2.SelectedItem;
                        break;
                    case 2:
                        configurationObject.ICUnits[i] = (string)comboBoxUnits3.SelectedItem;
                        break;
                    case 3:
                        configurationObject.ICUnits[i] = (string)comboBoxUnits4.SelectedItem;
                        break;
                }
            }

            // Serializes the filled object into the out string; the object itself stays as the new
            // baseline for IsConfigChanged.
            SerializableHelper.GetXml<ConfigurationObject>(configurationObject, out xmlConfigSettings);
            // Saving counts as clean, so DirtyEvent fires if the control was dirty.
            Dirty = false;
        }

        public void GetConnectionInfo(out IRCConnectionInfo connectionInfo)
        {
            // Marshals to the UI thread the same way GetConfigSettings does.
            if (InvokeRequired)
            {
                IRCConnectionInfo result = null;
                Invoke(new System.Action(() =>
                {
                    GetConnectionInfo(out result);
                }));
                connectionInfo = result;
                return;
            }
            // Built from configurationObject, not from the controls, so edits not yet saved
            // through GetConfigSettings are not reflected.
            connectionInfo = new TcpConnectionInfo(configurationObject.ConnectionInfo);
        }

        /// <summary>
        /// Take a xmlConfigSettings string and set the user interface settings
        /// from the contents of the xml string.
        /// </summary>
        /// <param name="xmlConfigSettings">xml containing configuration settings</param>
        public void SetConfigSettings(string xmlConfigSettings)
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action(() =>
                {
                    SetConfigSettings(xmlConfigSettings);
                }));
                return;
            }

            // SetXml replaces configurationObject through its out parameter; a false result aborts
            // loading with a fatal exception before any control is touched.
            if (!SerializableHelper.SetXml<ConfigurationObject>(out configurationObject, xmlConfigSettings))
            {
                throw new RCFatalException("configuration settings are invalid. could not set the configuration settings");
            }

            // Both radio buttons are set explicitly, then EnableTcpInputs enables only the chosen
            // transport's inputs.
            bool isUsbSelected = configurationObject.ConnectionInfo.Type == DEliteConnectionInfo.ConnTypeUSB;
            this.radioUseUsb.Checked = isUsbSelected;
            this.radioUseTcp.Checked = !isUsbSelected;
            EnableTcpInputs(!isUsbSelected);

           
            // The port text is set before the refresh so OnRefreshCOM keeps it as the first,
            // selected item even when that port is not currently present.
            comboBoxCOMPort.Text = configurationObject.ConnectionInfo.COMPort;
            OnRefreshCOM(this, null);

            // Pads each octet to three characters so the digits land in the right slots of the
            // masked box.
            textIpAddress.Text = FormatIpAddress(configurationObject.Address);
            nPort.Value = configurationObject.ConnectionInfo.Port;
            textInstrumentType.Text = configurationObject.DeviceFullType;
            textDeviceName.Text = configurationObject.DeviceName;
            // NumericUpDown throws when the stored count lies outside its current Minimum and
            // Maximum (1 to 4 from the designer, lower after a Retrieve).
            numericNbCells.Value = configurationObject.NumberOfCells;
            labelNbBoards.Text = configurationObject.NumberOfBoards.ToString(CultureInfo.InvariantCulture);
            textDetectorSN.Text = configurationObject.DetectorSerialNumber;
            textSensorSN.Text = configurationObject.SensorBoardSerialNumber;
            textControlSN.Text = configurationObject.ControlBoardSerialNumber;
            textFW.Text = configurationObject.FirmwareRev;
            ckbCRC.Checked = configurationObject.CRCCheck;
            ckbShowValve.Checked = configurationObject.ShowValve;
            ckbShowOutputs.Checked = configurationObject.ShowOutpus;
            ckbValvePresent.Checked = configurationObject.ElValcoValve;

            // Expects ICUnits to hold at least NumberOfCells entries, as GetConfigSettings writes
            // it.
            for (int i = 0; i < configurationObject.NumberOfCells; i++)
            {
                switch (i)
                {
                    case 0:
                        comboBoxUnits1.SelectedItem = configurationObject.ICUnits[i];
                        break;
                    case 1:
                        comboBoxUnits2.SelectedItem = configurationObject.ICUnits[i];
                        break;
                    case 2:
                        comboBoxUnits3.SelectedItem = configurationObject.ICUnits[i];
                        break;
                    case 3:
                        comboBoxUnits4.SelectedItem = configurationObject.ICUnits[i];
                        break;
                }
            }

            // Called directly because ValueChanged does not fire when the loaded count equals the
            // current value, yet the cell panels must still match it.
            NbCellsChanged(this, null);

            int portNumberLowerLimit = 1;
            int portNumberUppeLimiter = 65535;
            // && binds tighter than ||, so this reads: TCP with a port in 1 to 65535 and a valid,
            // non-empty address, or serial with a port name containing "COM".
            if (radioUseTcp.Checked && nPort.Value <= Convert.ToDecimal(portNumberUppeLimiter) && nPort.Value >= Convert.ToDecimal(portNumberLowerLimit) &&
                     !string.IsNullOrEmpty(textIpAddress.Text.Replace(" ", "")) && DEliteConnectionInfo.IsIPValid(textIpAddress.Text.Replace(" ", ""))
                  || !radioUseTcp.Checked && !string.IsNullOrEmpty(comboBoxCOMPort.Text) && comboBoxCOMPort.Text.Contains("COM"))
            {
                // Silent retrieve: null EventArgs suppresses the unlicensed message,
                // ignoreException hides errors, and success sets connectionTested, which the text
                // assignments above had cleared through their change handlers.
                Retrieve(null, true);
            }
            // The assignments above raise change handlers that may have set Dirty; freshly loaded
            // settings count as clean.
            Dirty = false;
        }


        public void SetConnectionInfo(IRCConnectionInfo connectionInfo)
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action(() =>
                {
                    SetConnectionInfo(connectionInfo);
                }));
                return;
            }
            // Replaces only the connection part and leaves the controls untouched, so the new
            // values show in GetConnectionInfo until GetConfigSettings overwrites them from the
            // controls.
            configurationObject.ConnectionInfo = new DEliteConnectionInfo(connectionInfo);
        }

        /// <summary>
        /// Shows the help inside the ConfigUI.
        /// </summary>
        public void ShowHelp()
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action(() => { ShowHelp(); }));
                return;
            }
            // The help file is looked up next to the executing assembly; the topic id comes from
            // resources.
            string chmFile = AssemblyDirectory + "\\" + Resources.HelpFileName;
            Help.ShowHelp(null, chmFile, HelpNavigator.TopicId, Resources.Help_Config_ID);
        }

        /// <summary>
        /// Validates the current ConfigUI context, shows an error messages box when check fails
        /// </summary>
        public bool ValidateConfigSettings()
        {
            if (InvokeRequired)
            {
                return (bool)Invoke(new Func<bool>(() => { return ValidateConfigSettings(); }));
            }

            // Every failed check shows its own message box, so several can appear in one call; the
            // result is false if any check failed.
            bool valid = true;
            if (radioUseTcp.Checked)
            {
                int portNumberLowerLimit = 1;
                int portNumberUppeLimiter = 65535;
                if (nPort.Value > Convert.ToDecimal(portNumberUppeLimiter) || nPort.Value < Convert.ToDecimal(portNumberLowerLimit))
                {
                    MessageBox.Show(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                        "The port definition is out of range. Valid range is {0} to {1}", portNumberLowerLimit, portNumberUppeLimiter));
                    valid = false;
                }
                if (string.IsNullOrEmpty(textIpAddress.Text.Replace(" ", "")))
                {
                    MessageBox.Show("The host name cannot be empty.");
                    valid = false;
                }
                if (!DEliteConnectionInfo.IsIPValid(textIpAddress.Text.Replace(" ", "")))
                {
                    MessageBox.Show("The IP-Address is invalid.");
                    valid = false;
                }
            }
            else
            {
                // An empty port name shows both this message and the invalid one below.
                if (string.IsNullOrEmpty(comboBoxCOMPort.Text))
                {
                    MessageBox.Show("The COM Port cannot be empty.");
                    valid = false;
                }
                // IsCOMPortValid requires a COMn token, e.g. "COM3" passes and "ttyS0" fails.
                if (string.IsNullOrEmpty(comboBoxCOMPort.Text) || !IsCOMPortValid(comboBoxCOMPort.Text))
                {
                    MessageBox.Show("The COM Port is invalid.");
                    valid = false;
                }
            }
            if (string.IsNullOrEmpty(textDeviceName.Text))
            {
                MessageBox.Show("The device name cannot be empty.");
                valid = false;
            }
            // The allowed maximum is the board count shown in labelNbBoards, so with the designer
            // default "0" any cell count fails until a retrieve or a load sets it.
            if (numericNbCells.Value < 0 || numericNbCells.Value > Convert.ToInt32(labelNbBoards.Text, CultureInfo.InvariantCulture))
            {
                MessageBox.Show(string.Format(System.Globalization.CultureInfo.InvariantCulture,
                   "The number is out of range. Must be between 0 and {0}", labelNbBoards.Text));
                valid = false;
            }

            // connectionTested is cleared by every ValidateCommConfig call, which each
            // communication or name edit triggers, so info must be retrieved after the last such
            // edit.
            if(!connectionTested)
            {
                MessageBox.Show(string.Format(System.Globalization.CultureInfo.InvariantCulture, "DECADE info need to be retrieved"));
                valid = false;
            }
            return valid;
        }

        /// <summary>
        /// This allows the driver to return a response to a Request Response event.
        /// </summary>
        public void ReturnedRequestResponse(string xmlResponse)
        {
            // no ReturnableRequestResponse in the example
        }

        /// <summary>
        /// Look to see if the new value is dirty and not yet saved.  Writing
        /// the value is not supported in the new RapidControl architecture.
        /// </summary>
        /// <returns>TRUE if the value changed and has not been saved.</returns>
        public bool IsDirty()
        {
            if (InvokeRequired)
            {
                return (bool)Invoke(new Func<bool>(() => { return IsDirty(); }));
            }
            return Dirty;
        }

        /// <summary>
        /// Disables ConfigUI
        /// </summary>
        public void SetReadOnlyMode(bool readOnly)
        {
            if (InvokeRequired)
            {
                Invoke(new System.Action(() => { SetReadOnlyMode(readOnly); }));
                return;
            }
            // Disabling this control disables every child with it; re-enabling restores the
            // children's own Enabled states.
            Enabled = !readOnly;
        }

        #endregion

        #endregion

        #region event functions
        /// <summary>
        /// Each edit handler recomputes Dirty against the saved settings and re-gates the device
        /// inputs; through ValidateCommConfig it also clears connectionTested.
        /// </summary>
        private void TxtAddressTextChanged(object sender, EventArgs e)
        {
            Dirty = IsConfigChanged();
            EnableDeviceInputs(ValidateCommConfig());
        }

        private void NPortValueChanged(object sender, EventArgs e)
        {
            Dirty = IsConfigChanged();
            EnableDeviceInputs(ValidateCommConfig());
        }

        /// <summary>
        /// Wired to the device-name box, so renaming the device also requires a new retrieve before
        /// validation passes.
        /// </summary>
        private void TxtSerNrTextChanged(object sender, EventArgs e)
        {
            Dirty = IsConfigChanged();
            EnableDeviceInputs(ValidateCommConfig());
        }

        /// <summary>
        /// Wired to both SelectedIndexChanged and TextUpdate, covering picked and typed port names.
        /// </summary>
        private void CombobCOMValueChanged(object sender, EventArgs e)
        {
            Dirty = IsConfigChanged();
            EnableDeviceInputs(ValidateCommConfig());
        }
        #endregion

        #region private functions

        private bool Dirty
        {
            get { return dirty; }
            set
            {
                // Only transitions raise DirtyEvent, so repeated sets to the same value notify the
                // host once.
                if (dirty != value)
                {
                    dirty = value;
                    DirtyEvent();
                }
            }
        }

        /// <summary>
        /// Compares only transport, COM port, name, address, port and cell count with
        /// configurationObject; changes to units or the option check boxes do not make the control
        /// dirty.
        /// </summary>
        private bool IsConfigChanged()
        {
            bool UseUsb = configurationObject.ConnectionInfo.Type == DEliteConnectionInfo.ConnTypeUSB;
            // The address is compared without the mask's padding spaces, matching how
            // GetConfigSettings stores it.
            return radioUseUsb.Checked != UseUsb
                || comboBoxCOMPort.Text != configurationObject.ConnectionInfo.COMPort
                || textDeviceName.Text != configurationObject.DeviceName
                || textIpAddress.Text.Replace(" ", "") != configurationObject.ConnectionInfo.Address
                || nPort.Value != configurationObject.ConnectionInfo.Port
                || numericNbCells.Value != configurationObject.NumberOfCells;
        }

        /// <summary>
        /// The TCP inputs and the serial inputs are always enabled opposite to each other.
        /// </summary>
        private void EnableTcpInputs(bool enable)
        {
            labelIpAddress.Enabled = enable;
            labelPort.Enabled = enable;
            textIpAddress.Enabled = enable;
            nPort.Enabled = enable;
            buttonFind.Enabled = enable;

            comboBoxCOMPort.Enabled = !enable;
            labelCOMPort.Enabled = !enable;
            buttonRefresh.Enabled = !enable;

            // Device inputs depend on the transport just chosen, so they are re-evaluated here.
            EnableDeviceInputs(ValidateCommConfig());
        }

        /// <summary>
        /// The device group and the retrieve button are gated together by the caller's validity
        /// result.
        /// </summary>
        private void EnableDeviceInputs(bool enable)
        {
            deviceGroupBox.Enabled = enable;
            buttonAudoDetect.Enabled = enable;
        }

        private void OnUsbChecked(object sender, EventArgs e)
        {
            EnableTcpInputs(false);
        }

        private void OnTcpChecked(object sender, EventArgs e)
        {
            EnableTcpInputs(true);
        }

        private void OnDetectDevice(object sender, EventArgs e)
        {
            try
            {
                // Stays empty in serial mode, which leads to the no-device message; the Find
                // button is only enabled in TCP mode.
                string[] detectedDevices = new string[0];

                bool isTcpip = radioUseTcp.Checked;
                if (isTcpip)
                {
                    detectedDevices = COMUtils.DiscoverXPort();
                }

                if(detectedDevices.Length == 0)
                {
                    MessageBox.Show("No device has been found", "Device Detection");
                    DecadeLogger.Info($"[{nameof(ConfigUI)}] No device has been found");
                    return;
                }

                DeviceSelectionDialog selectionDialog = new DeviceSelectionDialog();
                foreach (string detectedDevice in detectedDevices)
                {
                    // Each entry is split at " / ": for "AB / XYZ" the part before " /" is "AB",
                    // and the id starts two characters after "/ " with length 8 - (2 + 3) = 3,
                    // giving "XYZ". An entry without " /" makes Substring throw, ending in the
                    // generic error below.
                    string product = detectedDevice.Substring(0, detectedDevice.IndexOf(" /"));
                    string id = detectedDevice.Substring(detectedDevice.IndexOf("/ ") + 2, detectedDevice.Length - (product.Length + 3));
                    selectionDialog.Add(id, product);
                }

                if (DialogResult.OK == selectionDialog.ShowDialog())
                {
                    int selectionIndex = selectionDialog.GetSelection();
                    
                    if (selectionIndex >= 0)
                    {
                        if (isTcpip)
                        {
                            // The part before " /" of the chosen entry is used as the address and
                            // padded for the mask; the selection index must follow the order in
                            // which entries were added.
                            textIpAddress.Text = FormatIpAddress(detectedDevices[selectionIndex].Substring(0, detectedDevices[selectionIndex].IndexOf(" /")));
                        }
                        // Null EventArgs means no unlicensed warning for a device found this way,
                        // while errors are still shown.
                        OnRetrieve(this, null);
                    }
                }
                selectionDialog.Dispose();
            }
            catch (Exception exception)
            {
                // DEliteException gets a specific hint; anything else, including parsing failures
                // above, gets a generic message, and both are logged.
                if (exception is DEliteException)
                {
                    MessageBox.Show("Enable to detect device. Please check your Internet connection");
                }
                else
                {
                    MessageBox.Show("An unknown error happened");
                }
                DecadeLogger.Error($"[{nameof(ConfigUI)}] Enable to detect device: " + exception.Message);
            }
        }
        private void OnRefreshCOM(object sender, EventArgs e)
        {
            // Rebuilds the list on each call; the current text is kept as the first item so a
            // typed or stored port is not lost when discovery does not report it.
            comboBoxCOMPort.Items.Clear();
            if (comboBoxCOMPort.Text.Trim() != "")
            {
                comboBoxCOMPort.Items.Add(comboBoxCOMPort.Text);
            }
            // Discovered ports already in the list, such as the kept entry, are not added twice.
            foreach (string comPort in COMUtils.DiscoverCOMPort())
            {
                if (!comboBoxCOMPort.Items.Contains(comPort))
                {
                    comboBoxCOMPort.Items.Add(comPort);
                }
            }
            // Selecting index 0 raises SelectedIndexChanged, so CombobCOMValueChanged recomputes
            // Dirty and clears connectionTested.
            if (comboBoxCOMPort.Items.Count > 0)
            {
                comboBoxCOMPort.SelectedIndex = 0;
            }
        }
        #endregion

        /// <summary>
        /// Lets '.' or ',' jump to the next octet by reformatting the text into fixed
        /// three-character octets and moving the caret; the mask's literal dots separate them.
        /// </summary>
        private void TextIpAddress_KeyPress(object sender, KeyPressEventArgs e)
        {
            const char separator = '.';
            if (e.KeyChar == separator || e.KeyChar == ',')
            {
                int insertPos = textIpAddress.SelectionStart;
                // Caret inside the text: the text is rebuilt from its octets and the caret placed
                // after the separator that follows the current octet.
                if (insertPos < textIpAddress.Text.Length)
                {
                    string subIp = textIpAddress.Text.Substring(0, insertPos);
                    // Counts dots before the caret by length difference, which gives the index of
                    // the octet being edited.
                    int dotInFrontCounter = subIp.Length - subIp.Replace(separator.ToString(), "").Length;
                    string formatedIP = "";
                    string[] splitedIp = textIpAddress.Text.Split(separator);
                    int byteIndex = 0;
                    foreach (string byteStr in splitedIp)
                    {
                        // Trimming then padding makes each octet fill exactly three mask slots
                        // whatever spacing it had.
                        formatedIP += byteStr.Trim().PadLeft(3, ' ');
                        if (dotInFrontCounter == byteIndex)
                        {
                            insertPos = formatedIP.Length + dotInFrontCounter + 1;
                        }
                        byteIndex++;
                    }
                    textIpAddress.Text = formatedIP;
                    textIpAddress.SelectionStart = insertPos;
                }
                else
                {
                    // Caret at the end: the whole text is padded and the caret stays where it was.
                    textIpAddress.Text = FormatIpAddress(textIpAddress.Text);
                    textIpAddress.SelectionStart = insertPos;
                }
            }
        }

        private string FormatIpAddress(string baseIp)
        {
            string formatedIP = "";
            string[] splitedIp = baseIp.Split('.');
            foreach (string byteStr in splitedIp)
            {
                formatedIP += byteStr.PadLeft(3, ' ');
            }
            return formatedIP;
        }

        private bool ValidateCommConfig()
        {
            bool valid = true;

            // Marshals to the UI thread like the public methods, since the checks read controls.
            if (InvokeRequired)
            {
                return (bool)Invoke(new Func<bool>(() => { return ValidateCommConfig(); }));
            }

            // Same checks as ValidateConfigSettings but without messages; the result only gates
            // the device inputs.
            if (radioUseTcp.Checked)
            {
                int portNumberLowerLimit = 1;
                int portNumberUppeLimiter = 65535;
                if (nPort.Value > Convert.ToDecimal(portNumberUppeLimiter) || nPort.Value < Convert.ToDecimal(portNumberLowerLimit))
                {
                    valid = false;
                }
                if (string.IsNullOrEmpty(textIpAddress.Text.Replace(" ", "")))
                {
                    valid = false;
                }
                if (!DEliteConnectionInfo.IsIPValid(textIpAddress.Text.Replace(" ", "")))
                {
                    valid = false;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(comboBoxCOMPort.Text) || !IsCOMPortValid(comboBoxCOMPort.Text))
                {
                    valid = false;
                }
            }

            // Every call clears connectionTested, including those from the constructor and edit
            // handlers, so communication changes always require a fresh retrieve.
            connectionTested = false;
            return valid;
        }

        private bool IsCOMPortValid(string COMString)
        {
            // Word boundaries let the token sit inside a longer name, e.g. "USB Serial (COM12)"
            // matches while "COM" or "COMA" does not.
            return Regex.Match(COMString, @"\bCOM\d+\b").Success;
        }


        /// <summary>
        ///  Returns the human-readable file path to an assembly.
        /// </summary>
        private static string AssemblyDirectory
        {
            get
            {
                // stackoverflow.com questions 52797 how to get the path of the assembly the method is called from
                UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
                // CodeBase is a URI, so the path is unescaped (e.g. %20 back to a space) before
                // the directory is taken.
                return System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
            }
        }

        private void OnRetrieve(object sender, EventArgs e)
        {
            // The button's EventArgs are forwarded, so clicks show the unlicensed warning and
            // errors, unlike the silent call in SetConfigSettings.
            Retrieve(e);
        }

        private void Retrieve(EventArgs e, bool ignoreException = false)
        {
            // Up to three attempts; a failed retryable attempt closes the connection and the next
            // one reuses the same DElite object.
            int retryCounter = 3;
            bool isDeviceReady = false;
            DElite connection = null;
            try
            {
                for (int i = 0; i < retryCounter && !isDeviceReady; i++)
                {
                    try
                    {
                        // Created once and reused across retries; it is disposed in finally.
                        if (connection == null)
                        {
                            connection = new DElite();
                        }
                        if (!radioUseTcp.Checked)
                        {
                            connection.DoConnect(comboBoxCOMPort.Text);
                        }
                        else
                        {
                            connection.DoConnect(textIpAddress.Text.Replace(" ", ""), Convert.ToInt32(nPort.Value));
                        }

                        // Device data below is read only after InitDevice returns without
                        // throwing.
                        connection.InitDevice(4, 10, 100);
                        deviceGroupBox.Text = connection.IsLicensed ? "Device" : "Device (NOT LICENSED)";
                        textInstrumentType.Text = connection.DeviceFullType;
                        labelNbBoards.Text = connection.NumberOfBoards.ToString();

                        // Keeps the user's cell count unless it is 0 or exceeds the boards found;
                        // e.g. 3 with 2 boards becomes 2.
                        if (numericNbCells.Value == 0 || numericNbCells.Value > connection.NumberOfBoards)
                        {
                            numericNbCells.Value = connection.NumberOfBoards;
                        }

                        // Setting Maximum below the current Value makes NumericUpDown clamp the
                        // value, so with 4 boards the count set above ends at 2.
                        numericNbCells.Maximum = (connection.NumberOfBoards > 1) ? 2 : 1;
                        textDetectorSN.Text = connection.DetectorSN;
                        textControlSN.Text = connection.ControlSN;
                        textSensorSN.Text = connection.SensorSN;
                        textFW.Text = connection.FirmwareRevision;
                        // The display-valve option is only visible when the device reports a
                        // valve, and the disabled valve box mirrors it.
                        ckbShowValve.Visible = ckbValvePresent.Checked = connection.ValcoValve;
                        configurationObject.PartNumber = connection.PartNumber;
                        configurationObject.Vendor = connection.Vendor;
                        configurationObject.DeviceFullType = connection.DeviceFullType;
                        configurationObject.DeviceType = connection.DeviceType;

                        // A name the user typed is kept; only an empty name is filled from the
                        // device type. The resulting TextChanged clears connectionTested, which is
                        // set again after the loop.
                        if (textDeviceName.Text == string.Empty)
                            textDeviceName.Text = connection.DeviceFullType;
                        isDeviceReady = true;
                        // The unlicensed warning appears only for calls with EventArgs, i.e.
                        // button clicks; the group box title shows the license state in every
                        // case.
                        if (null != e && !connection.IsLicensed)
                        {
                            MessageBox.Show($"Unlicensed version: acquisition disabled - device not ready");
                        }
                    }
                    catch (Exception exception)
                    {
                        // Protocol, device, firmware and serial number errors are not retried, and
                        // the last attempt rethrows whatever failed; other errors on earlier
                        // attempts lead to a retry.
                        if (i + 1 >= retryCounter  //was last iteration
                            || exception is ProtocolException
                            || exception is DeviceNotSupportedException
                            || exception is FirmwareNotSupportedException
                            || exception is WrongSerialNumberException)
                        {
                            throw exception;
                        }
                        else
                        {
                            // Closes an open connection before the next attempt calls DoConnect
                            // again.
                            if (null != connection && connection.IsConnected)
                            {
                                connection.DoClose();
                            }
                        }
                    }
                }
                // Reached only after a successful attempt, because every failure path above leaves
                // through the throw.
                connectionTested = true;
            }
            catch (Exception exception)
            {
                // With ignoreException the failure is dropped without message or log entry, and
                // connectionTested keeps its prior value.
                if (!ignoreException)
                {
                    string errorMessage = "Error during the device detection";
                    if (exception is DeviceNotSupportedException)
                    {
                        MessageBox.Show(exception.Message, "Device Detection");
                        DecadeLogger.Error($"[{nameof(ConfigUI)}] " + errorMessage + ": " + exception.Message);
                    }
                    else if (exception is ProtocolException || exception is FirmwareNotSupportedException)
                    {
                        MessageBox.Show(Resources.Warning_FW_Version2, "Device Detection");
                        DecadeLogger.Error($"[{nameof(ConfigUI)}] " + errorMessage + ": " + Resources.Warning_FW_Version2 + " - " + exception.Message);
                    }
                    else if (exception is WrongSerialNumberException)
                    {
                        MessageBox.Show(Resources.Warning_WrongSN, "Device Detection");
                        DecadeLogger.Error($"[{nameof(ConfigUI)}] " + errorMessage + ": " + Resources.Warning_WrongSN + " - " + exception.Message);
                    }
                    else
                    {
                        MessageBox.Show(errorMessage + ": " + exception.Message, "Device Detection");
                        DecadeLogger.Error($"[{nameof(ConfigUI)}] " + errorMessage + ": " + exception.Message);
                    }
                }
            }
            finally
            {
                // Runs on success and failure alike, releasing the connection whichever attempt
                // created it.
                connection?.Dispose();
            }
        }

        private void NbCellsChanged(object sender, EventArgs e)
        {
            // Parsed with the current culture, unlike the invariant parses elsewhere; the text
            // holds digits only when set by this class.
            int labelNbBoardsNumber = Convert.ToInt32(labelNbBoards.Text);

            switch (numericNbCells.Value)
            {
                case 1:
                    // A count above the board count leaves the panels as they were; e.g. 2 cells
                    // with 1 board changes nothing.
                    if (numericNbCells.Value <= labelNbBoardsNumber)
                    {
                        tplCell1.Visible = true;
                        tplCell2.Visible = false;
                        tplCell3.Visible = false;
                        tplCell4.Visible = false;
                    }

                    break;
                case 2:
                    if (numericNbCells.Value <= labelNbBoardsNumber)
                    {
                        tplCell1.Visible = true;
                        tplCell2.Visible = true;
                        tplCell3.Visible = false;
                        tplCell4.Visible = false;
                    }
                    break;
                case 3:
                    if (numericNbCells.Value <= labelNbBoardsNumber)
                    {
                        tplCell1.Visible = true;
                        tplCell2.Visible = true;
                        tplCell3.Visible = true;
                        tplCell4.Visible = false;
                    }
                    break;
                case 4:
                    if (numericNbCells.Value <= labelNbBoardsNumber)
                    {
                        tplCell1.Visible = true;
                        tplCell2.Visible = true;
                        tplCell3.Visible = true;
                        tplCell4.Visible = true;
                    }
                    break;
                // Other values leave visibility unchanged.
                default:
                    break;
            }
        }

        #region Windows.Forms Designer
        #region Required designer variables

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Label labelIpAddress;
        private NumericUpDown nPort;
        private Label labelPort;

        #endregion
        #region Clean up any resources being used.
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
        private GroupBox communicationGroupBox;
        private System.Windows.Forms.TableLayoutPanel tlpTCP;
        private System.Windows.Forms.TableLayoutPanel tlpCommunication;
        private RadioButton radioUseUsb;
        private System.Windows.Forms.RadioButton radioUseTcp;
        private System.Windows.Forms.Button buttonFind;
        private System.Windows.Forms.TableLayoutPanel tlpCOM;
        private System.Windows.Forms.Label labelCOMPort;
        private System.Windows.Forms.ComboBox comboBoxCOMPort;
        /// <summary>
        /// Masked IP entry with space as prompt character; the octet padding in FormatIpAddress and
        /// the key handler is built around its twelve digit slots.
        /// </summary>
        private MaskedTextBox textIpAddress;
        private GroupBox deviceGroupBox;
        private System.Windows.Forms.TableLayoutPanel tlpDevice;
        private Label labelInstrument;
        private Button buttonRefresh;
        private System.Windows.Forms.TableLayoutPanel tlpName;
        private System.Windows.Forms.TableLayoutPanel tlpType;
        private System.Windows.Forms.Label labelDeviceName;
        private System.Windows.Forms.TextBox textDeviceName;
        private Button buttonAudoDetect;
        private System.Windows.Forms.TableLayoutPanel tlpCells;
        private System.Windows.Forms.Label labelNbCells;
        /// <summary>
        /// Designer range is 1 to 4; Retrieve lowers Maximum to 1 or 2.
        /// </summary>
        private NumericUpDown numericNbCells;
        private System.Windows.Forms.TableLayoutPanel tlpControlSN;
        private Label labelControlSN;
        private System.Windows.Forms.TableLayoutPanel tlpDetectorSN;
        private System.Windows.Forms.Label labelDetectorSN;
        private System.Windows.Forms.TableLayoutPanel tlpFW;
        private System.Windows.Forms.Label labelFW;
        private System.Windows.Forms.TableLayoutPanel tlpSensorsSN;
        private System.Windows.Forms.TextBox textSensorSN;
        private System.Windows.Forms.Label labelSensorSN;
        private System.Windows.Forms.TextBox textControlSN;
        private System.Windows.Forms.TextBox textDetectorSN;
        private System.Windows.Forms.TextBox textFW;
        private Label labelSupportedCells;
        /// <summary>
        /// Board count as text; GetConfigSettings, ValidateConfigSettings and NbCellsChanged parse
        /// it as an integer.
        /// </summary>
        private Label labelNbBoards;
        private System.Windows.Forms.CheckBox ckbCRC;
        private CheckBox ckbValvePresent;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.GroupBox optionsGroupBox;
        private System.Windows.Forms.TableLayoutPanel tplUnits;
        private System.Windows.Forms.Label labelUnits;
        private System.Windows.Forms.ComboBox comboBoxUnits1;
        private TableLayoutPanel tplCell1;
        private Label labelCell1;
        private TableLayoutPanel tplCell2;
        private ComboBox comboBoxUnits2;
        private Label labelCell2;
        private TableLayoutPanel tplCell3;
        private ComboBox comboBoxUnits3;
        private Label labelCell3;
        private TableLayoutPanel tplCell4;
        private ComboBox comboBoxUnits4;
        private Label labelCell4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel3;
        private CheckBox ckbShowValve;
        private CheckBox ckbShowOutputs;
        private TextBox textInstrumentType;
        #region Windows Form Designer generated code
        /// <summary>
        /// This method is used to configure the UI for the Configuration Dialog.
        /// </summary>
        private void InitializeComponent()
        {
            this.deviceGroupBox = new System.Windows.Forms.GroupBox();
            this.tlpDevice = new System.Windows.Forms.TableLayoutPanel();
            this.ckbValvePresent = new System.Windows.Forms.CheckBox();
            this.tlpSensorsSN = new System.Windows.Forms.TableLayoutPanel();
            this.textSensorSN = new System.Windows.Forms.TextBox();
            this.labelSensorSN = new System.Windows.Forms.Label();
            this.tlpControlSN = new System.Windows.Forms.TableLayoutPanel();
            this.textControlSN = new System.Windows.Forms.TextBox();
            this.labelControlSN = new System.Windows.Forms.Label();
            this.tlpDetectorSN = new System.Windows.Forms.TableLayoutPanel();
            this.textDetectorSN = new System.Windows.Forms.TextBox();
            this.labelDetectorSN = new System.Windows.Forms.Label();
            this.tlpFW = new System.Windows.Forms.TableLayoutPanel();
            this.textFW = new System.Windows.Forms.TextBox();
            this.labelFW = new System.Windows.Forms.Label();
            this.tlpCells = new System.Windows.Forms.TableLayoutPanel();
            this.numericNbCells = new System.Windows.Forms.NumericUpDown();
            this.labelNbCells = new System.Windows.Forms.Label();
            this.labelSupportedCells = new System.Windows.Forms.Label();
            this.labelNbBoards = new System.Windows.Forms.Label();
            this.tlpType = new System.Windows.Forms.TableLayoutPanel();
            this.textInstrumentType = new System.Windows.Forms.TextBox();
            this.labelInstrument = new System.Windows.Forms.Label();
            this.tlpName = new System.Windows.Forms.TableLayoutPanel();
            this.labelDeviceName = new System.Windows.Forms.Label();
            this.textDeviceName = new System.Windows.Forms.TextBox();
            this.ckbCRC = new System.Windows.Forms.CheckBox();
            this.buttonAudoDetect = new System.Windows.Forms.Button();
            this.communicationGroupBox = new System.Windows.Forms.GroupBox();
            this.tlpCommunication = new System.Windows.Forms.TableLayoutPanel();
            this.radioUseUsb = new System.Windows.Forms.RadioButton();
            this.tlpCOM = new System.Windows.Forms.TableLayoutPanel();
            this.labelCOMPort = new System.Windows.Forms.Label();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.comboBoxCOMPort = new System.Windows.Forms.ComboBox();
            this.tlpTCP = new System.Windows.Forms.TableLayoutPanel();
            this.labelIpAddress = new System.Windows.Forms.Label();
            this.labelPort = new System.Windows.Forms.Label();
            this.textIpAddress = new System.Windows.Forms.MaskedTextBox();
            this.nPort = new System.Windows.Forms.NumericUpDown();
            this.buttonFind = new System.Windows.Forms.Button();
            this.radioUseTcp = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.optionsGroupBox = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.ckbShowValve = new System.Windows.Forms.CheckBox();
            this.ckbShowOutputs = new System.Windows.Forms.CheckBox();
            this.tplUnits = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.tplCell1 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxUnits1 = new System.Windows.Forms.ComboBox();
            this.labelCell1 = new System.Windows.Forms.Label();
            this.tplCell2 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxUnits2 = new System.Windows.Forms.ComboBox();
            this.labelCell2 = new System.Windows.Forms.Label();
            this.tplCell3 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxUnits3 = new System.Windows.Forms.ComboBox();
            this.labelCell3 = new System.Windows.Forms.Label();
            this.tplCell4 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxUnits4 = new System.Windows.Forms.ComboBox();
            this.labelCell4 = new System.Windows.Forms.Label();
            this.labelUnits = new System.Windows.Forms.Label();
            this.deviceGroupBox.SuspendLayout();
            this.tlpDevice.SuspendLayout();
            this.tlpSensorsSN.SuspendLayout();
            this.tlpControlSN.SuspendLayout();
            this.tlpDetectorSN.SuspendLayout();
            this.tlpFW.SuspendLayout();
            this.tlpCells.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericNbCells)).BeginInit();
            this.tlpType.SuspendLayout();
            this.tlpName.SuspendLayout();
            this.communicationGroupBox.SuspendLayout();
            this.tlpCommunication.SuspendLayout();
            this.tlpCOM.SuspendLayout();
            this.tlpTCP.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPort)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.optionsGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.tplUnits.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tplCell1.SuspendLayout();
            this.tplCell2.SuspendLayout();
            this.tplCell3.SuspendLayout();
            this.tplCell4.SuspendLayout();
            this.SuspendLayout();
            // 
            // deviceGroupBox
            // 
            this.deviceGroupBox.AutoSize = true;
            this.deviceGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.deviceGroupBox.Controls.Add(this.tlpDevice);
            this.deviceGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceGroupBox.Location = new System.Drawing.Point(0, 5);
            this.deviceGroupBox.MinimumSize = new System.Drawing.Size(420, 120);
            this.deviceGroupBox.Name = "deviceGroupBox";
            this.deviceGroupBox.Padding = new System.Windows.Forms.Padding(10);
            this.deviceGroupBox.Size = new System.Drawing.Size(425, 326);
            this.deviceGroupBox.TabIndex = 9;
            this.deviceGroupBox.TabStop = false;
            this.deviceGroupBox.Text = "Device";
            // 
            // tlpDevice
            // 
            this.tlpDevice.AutoSize = true;
            this.tlpDevice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpDevice.ColumnCount = 1;
            this.tlpDevice.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpDevice.Controls.Add(this.ckbValvePresent, 0, 11);
            this.tlpDevice.Controls.Add(this.tlpSensorsSN, 0, 10);
            this.tlpDevice.Controls.Add(this.tlpControlSN, 0, 8);
            this.tlpDevice.Controls.Add(this.tlpDetectorSN, 0, 7);
            this.tlpDevice.Controls.Add(this.tlpFW, 0, 7);
            this.tlpDevice.Controls.Add(this.tlpCells, 0, 5);
            this.tlpDevice.Controls.Add(this.tlpType, 0, 4);
            this.tlpDevice.Controls.Add(this.tlpName, 0, 2);
            this.tlpDevice.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpDevice.Location = new System.Drawing.Point(10, 23);
            this.tlpDevice.Name = "tlpDevice";
            this.tlpDevice.RowCount = 12;
            this.tlpDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDevice.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDevice.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDevice.Size = new System.Drawing.Size(405, 293);
            this.tlpDevice.TabIndex = 0;
            // 
            // ckbValvePresent
            // 
            this.ckbValvePresent.AutoSize = true;
            this.ckbValvePresent.Enabled = false;
            this.ckbValvePresent.Location = new System.Drawing.Point(3, 267);
            this.ckbValvePresent.Name = "ckbValvePresent";
            this.ckbValvePresent.Padding = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.ckbValvePresent.Size = new System.Drawing.Size(117, 23);
            this.ckbValvePresent.TabIndex = 18;
            this.ckbValvePresent.Text = "Valve Connected";
            this.ckbValvePresent.UseVisualStyleBackColor = true;
            // 
            // tlpSensorsSN
            // 
            this.tlpSensorsSN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tlpSensorsSN.AutoSize = true;
            this.tlpSensorsSN.ColumnCount = 2;
            this.tlpSensorsSN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpSensorsSN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tlpSensorsSN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpSensorsSN.Controls.Add(this.textSensorSN, 0, 0);
            this.tlpSensorsSN.Controls.Add(this.labelSensorSN, 0, 0);
            this.tlpSensorsSN.Location = new System.Drawing.Point(3, 235);
            this.tlpSensorsSN.Name = "tlpSensorsSN";
            this.tlpSensorsSN.RowCount = 1;
            this.tlpSensorsSN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpSensorsSN.Size = new System.Drawing.Size(399, 26);
            this.tlpSensorsSN.TabIndex = 16;
            // 
            // textSensorSN
            // 
            this.textSensorSN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textSensorSN.Location = new System.Drawing.Point(102, 3);
            this.textSensorSN.Name = "textSensorSN";
            this.textSensorSN.ReadOnly = true;
            this.textSensorSN.Size = new System.Drawing.Size(294, 20);
            this.textSensorSN.TabIndex = 13;
            // 
            // labelSensorSN
            // 
            this.labelSensorSN.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelSensorSN.AutoSize = true;
            this.labelSensorSN.Location = new System.Drawing.Point(3, 6);
            this.labelSensorSN.Name = "labelSensorSN";
            this.labelSensorSN.Size = new System.Drawing.Size(69, 13);
            this.labelSensorSN.TabIndex = 2;
            this.labelSensorSN.Text = "Sensor(s) SN";
            // 
            // tlpControlSN
            // 
            this.tlpControlSN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tlpControlSN.AutoSize = true;
            this.tlpControlSN.ColumnCount = 2;
            this.tlpControlSN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpControlSN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tlpControlSN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpControlSN.Controls.Add(this.textControlSN, 0, 0);
            this.tlpControlSN.Controls.Add(this.labelControlSN, 0, 0);
            this.tlpControlSN.Location = new System.Drawing.Point(3, 203);
            this.tlpControlSN.Name = "tlpControlSN";
            this.tlpControlSN.RowCount = 1;
            this.tlpControlSN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpControlSN.Size = new System.Drawing.Size(399, 26);
            this.tlpControlSN.TabIndex = 15;
            // 
            // textControlSN
            // 
            this.textControlSN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textControlSN.Location = new System.Drawing.Point(102, 3);
            this.textControlSN.Name = "textControlSN";
            this.textControlSN.ReadOnly = true;
            this.textControlSN.Size = new System.Drawing.Size(294, 20);
            this.textControlSN.TabIndex = 13;
            // 
            // labelControlSN
            // 
            this.labelControlSN.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelControlSN.AutoSize = true;
            this.labelControlSN.Location = new System.Drawing.Point(3, 6);
            this.labelControlSN.Name = "labelControlSN";
            this.labelControlSN.Size = new System.Drawing.Size(58, 13);
            this.labelControlSN.TabIndex = 2;
            this.labelControlSN.Text = "Control SN";
            // 
            // tlpDetectorSN
            // 
            this.tlpDetectorSN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tlpDetectorSN.AutoSize = true;
            this.tlpDetectorSN.ColumnCount = 2;
            this.tlpDetectorSN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpDetectorSN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tlpDetectorSN.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpDetectorSN.Controls.Add(this.textDetectorSN, 0, 0);
            this.tlpDetectorSN.Controls.Add(this.labelDetectorSN, 0, 0);
            this.tlpDetectorSN.Location = new System.Drawing.Point(3, 171);
            this.tlpDetectorSN.Name = "tlpDetectorSN";
            this.tlpDetectorSN.RowCount = 1;
            this.tlpDetectorSN.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpDetectorSN.Size = new System.Drawing.Size(399, 26);
            this.tlpDetectorSN.TabIndex = 14;
            // 
            // textDetectorSN
            // 
            this.textDetectorSN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textDetectorSN.Location = new System.Drawing.Point(102, 3);
            this.textDetectorSN.Name = "textDetectorSN";
            this.textDetectorSN.ReadOnly = true;
            this.textDetectorSN.Size = new System.Drawing.Size(294, 20);
            this.textDetectorSN.TabIndex = 13;
            // 
            // labelDetectorSN
            // 
            this.labelDetectorSN.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDetectorSN.AutoSize = true;
            this.labelDetectorSN.Location = new System.Drawing.Point(3, 6);
            this.labelDetectorSN.Name = "labelDetectorSN";
            this.labelDetectorSN.Size = new System.Drawing.Size(66, 13);
            this.labelDetectorSN.TabIndex = 2;
            this.labelDetectorSN.Text = "Detector SN";
            // 
            // tlpFW
            // 
            this.tlpFW.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tlpFW.AutoSize = true;
            this.tlpFW.ColumnCount = 2;
            this.tlpFW.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpFW.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tlpFW.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpFW.Controls.Add(this.textFW, 0, 0);
            this.tlpFW.Controls.Add(this.labelFW, 0, 0);
            this.tlpFW.Location = new System.Drawing.Point(3, 139);
            this.tlpFW.Name = "tlpFW";
            this.tlpFW.RowCount = 1;
            this.tlpFW.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpFW.Size = new System.Drawing.Size(399, 26);
            this.tlpFW.TabIndex = 13;
            // 
            // textFW
            // 
            this.textFW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textFW.Location = new System.Drawing.Point(102, 3);
            this.textFW.Name = "textFW";
            this.textFW.ReadOnly = true;
            this.textFW.Size = new System.Drawing.Size(294, 20);
            this.textFW.TabIndex = 13;
            // 
            // labelFW
            // 
            this.labelFW.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelFW.AutoSize = true;
            this.labelFW.Location = new System.Drawing.Point(3, 6);
            this.labelFW.Name = "labelFW";
            this.labelFW.Size = new System.Drawing.Size(86, 13);
            this.labelFW.TabIndex = 2;
            this.labelFW.Text = "Firmware version";
            // 
            // tlpCells
            // 
            this.tlpCells.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tlpCells.AutoSize = true;
            this.tlpCells.ColumnCount = 4;
            this.tlpCells.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpCells.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpCells.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpCells.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tlpCells.Controls.Add(this.numericNbCells, 1, 0);
            this.tlpCells.Controls.Add(this.labelNbCells, 0, 0);
            this.tlpCells.Controls.Add(this.labelSupportedCells, 2, 0);
            this.tlpCells.Controls.Add(this.labelNbBoards, 3, 0);
            this.tlpCells.Location = new System.Drawing.Point(3, 87);
            this.tlpCells.Name = "tlpCells";
            this.tlpCells.RowCount = 1;
            this.tlpCells.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCells.Size = new System.Drawing.Size(399, 26);
            this.tlpCells.TabIndex = 12;
            // 
            // numericNbCells
            // 
            this.numericNbCells.InterceptArrowKeys = false;
            this.numericNbCells.Location = new System.Drawing.Point(102, 3);
            this.numericNbCells.Maximum = new decimal(new int[] {
            4,
            0,
            0,
            0});
            this.numericNbCells.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericNbCells.Name = "numericNbCells";
            this.numericNbCells.Size = new System.Drawing.Size(89, 20);
            this.numericNbCells.TabIndex = 1;
            this.numericNbCells.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericNbCells.ValueChanged += new System.EventHandler(this.NbCellsChanged);
            // 
            // labelNbCells
            // 
            this.labelNbCells.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelNbCells.AutoSize = true;
            this.labelNbCells.Location = new System.Drawing.Point(3, 6);
            this.labelNbCells.Name = "labelNbCells";
            this.labelNbCells.Size = new System.Drawing.Size(80, 13);
            this.labelNbCells.TabIndex = 2;
            this.labelNbCells.Text = "Number of cells";
            // 
            // labelSupportedCells
            // 
            this.labelSupportedCells.AutoSize = true;
            this.labelSupportedCells.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelSupportedCells.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.labelSupportedCells.Location = new System.Drawing.Point(201, 3);
            this.labelSupportedCells.Margin = new System.Windows.Forms.Padding(3);
            this.labelSupportedCells.Name = "labelSupportedCells";
            this.labelSupportedCells.Size = new System.Drawing.Size(73, 20);
            this.labelSupportedCells.TabIndex = 3;
            this.labelSupportedCells.Text = "Supported :";
            this.labelSupportedCells.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelNbBoards
            // 
            this.labelNbBoards.AutoSize = true;
            this.labelNbBoards.Dock = System.Windows.Forms.DockStyle.Left;
            this.labelNbBoards.Location = new System.Drawing.Point(280, 3);
            this.labelNbBoards.Margin = new System.Windows.Forms.Padding(3);
            this.labelNbBoards.Name = "labelNbBoards";
            this.labelNbBoards.Size = new System.Drawing.Size(13, 20);
            this.labelNbBoards.TabIndex = 4;
            this.labelNbBoards.Text = "0";
            this.labelNbBoards.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tlpType
            // 
            this.tlpType.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tlpType.AutoSize = true;
            this.tlpType.ColumnCount = 2;
            this.tlpType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tlpType.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpType.Controls.Add(this.textInstrumentType, 0, 0);
            this.tlpType.Controls.Add(this.labelInstrument, 0, 0);
            this.tlpType.Location = new System.Drawing.Point(3, 55);
            this.tlpType.Name = "tlpType";
            this.tlpType.RowCount = 1;
            this.tlpType.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpType.Size = new System.Drawing.Size(399, 26);
            this.tlpType.TabIndex = 11;
            // 
            // textInstrumentType
            // 
            this.textInstrumentType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textInstrumentType.Location = new System.Drawing.Point(102, 3);
            this.textInstrumentType.Name = "textInstrumentType";
            this.textInstrumentType.ReadOnly = true;
            this.textInstrumentType.Size = new System.Drawing.Size(294, 20);
            this.textInstrumentType.TabIndex = 14;
            // 
            // labelInstrument
            // 
            this.labelInstrument.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelInstrument.AutoSize = true;
            this.labelInstrument.Location = new System.Drawing.Point(3, 6);
            this.labelInstrument.Name = "labelInstrument";
            this.labelInstrument.Size = new System.Drawing.Size(83, 13);
            this.labelInstrument.TabIndex = 2;
            this.labelInstrument.Text = "Instrument Type";
            // 
            // tlpName
            // 
            this.tlpName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tlpName.AutoSize = true;
            this.tlpName.ColumnCount = 2;
            this.tlpName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tlpName.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpName.Controls.Add(this.labelDeviceName, 0, 0);
            this.tlpName.Controls.Add(this.textDeviceName, 1, 0);
            this.tlpName.Location = new System.Drawing.Point(3, 3);
            this.tlpName.Name = "tlpName";
            this.tlpName.RowCount = 1;
            this.tlpName.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpName.Size = new System.Drawing.Size(399, 26);
            this.tlpName.TabIndex = 10;
            // 
            // labelDeviceName
            // 
            this.labelDeviceName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelDeviceName.AutoSize = true;
            this.labelDeviceName.Location = new System.Drawing.Point(3, 6);
            this.labelDeviceName.Name = "labelDeviceName";
            this.labelDeviceName.Size = new System.Drawing.Size(35, 13);
            this.labelDeviceName.TabIndex = 2;
            this.labelDeviceName.Text = "Name";
            // 
            // textDeviceName
            // 
            this.textDeviceName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textDeviceName.Location = new System.Drawing.Point(102, 3);
            this.textDeviceName.Name = "textDeviceName";
            this.textDeviceName.Size = new System.Drawing.Size(294, 20);
            this.textDeviceName.TabIndex = 12;
            this.textDeviceName.TextChanged += new System.EventHandler(this.TxtSerNrTextChanged);
            // 
            // ckbCRC
            // 
            this.ckbCRC.AutoSize = true;
            this.ckbCRC.Checked = true;
            this.ckbCRC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbCRC.Location = new System.Drawing.Point(3, 40);
            this.ckbCRC.Name = "ckbCRC";
            this.ckbCRC.Padding = new System.Windows.Forms.Padding(6, 3, 3, 3);
            this.ckbCRC.Size = new System.Drawing.Size(106, 23);
            this.ckbCRC.TabIndex = 17;
            this.ckbCRC.Text = "CRC-32 Check";
            this.ckbCRC.UseVisualStyleBackColor = true;
            // 
            // buttonAudoDetect
            // 
            this.buttonAudoDetect.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
            this.buttonAudoDetect.Location = new System.Drawing.Point(117, 165);
            this.buttonAudoDetect.Margin = new System.Windows.Forms.Padding(100, 3, 100, 3);
            this.buttonAudoDetect.Name = "buttonAudoDetect";
            this.buttonAudoDetect.Size = new System.Drawing.Size(170, 23);
            this.buttonAudoDetect.TabIndex = 1;
            this.buttonAudoDetect.Text = "Retrieve ECD info";
            this.buttonAudoDetect.UseVisualStyleBackColor = true;
            this.buttonAudoDetect.Click += new System.EventHandler(this.OnRetrieve);
            // 
            // communicationGroupBox
            // 
            this.communicationGroupBox.AutoSize = true;
            this.communicationGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.communicationGroupBox.Controls.Add(this.tlpCommunication);
            this.communicationGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.communicationGroupBox.Location = new System.Drawing.Point(0, 0);
            this.communicationGroupBox.MinimumSize = new System.Drawing.Size(420, 188);
            this.communicationGroupBox.Name = "communicationGroupBox";
            this.communicationGroupBox.Padding = new System.Windows.Forms.Padding(10);
            this.communicationGroupBox.Size = new System.Drawing.Size(425, 224);
            this.communicationGroupBox.TabIndex = 8;
            this.communicationGroupBox.TabStop = false;
            this.communicationGroupBox.Text = "Communication";
            // 
            // tlpCommunication
            // 
            this.tlpCommunication.AutoSize = true;
            this.tlpCommunication.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tlpCommunication.ColumnCount = 1;
            this.tlpCommunication.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tlpCommunication.Controls.Add(this.radioUseUsb, 0, 0);
            this.tlpCommunication.Controls.Add(this.tlpCOM, 0, 1);
            this.tlpCommunication.Controls.Add(this.tlpTCP, 0, 3);
            this.tlpCommunication.Controls.Add(this.buttonAudoDetect, 0, 5);
            this.tlpCommunication.Controls.Add(this.radioUseTcp, 0, 2);
            this.tlpCommunication.Dock = System.Windows.Forms.DockStyle.Top;
            this.tlpCommunication.Location = new System.Drawing.Point(10, 23);
            this.tlpCommunication.Name = "tlpCommunication";
            this.tlpCommunication.RowCount = 6;
            this.tlpCommunication.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCommunication.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCommunication.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCommunication.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCommunication.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCommunication.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCommunication.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpCommunication.Size = new System.Drawing.Size(405, 191);
            this.tlpCommunication.TabIndex = 1;
            // 
            // radioUseUsb
            // 
            this.radioUseUsb.AutoSize = true;
            this.radioUseUsb.Checked = true;
            this.radioUseUsb.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioUseUsb.Location = new System.Drawing.Point(3, 3);
            this.radioUseUsb.Name = "radioUseUsb";
            this.radioUseUsb.Size = new System.Drawing.Size(399, 17);
            this.radioUseUsb.TabIndex = 1;
            this.radioUseUsb.TabStop = true;
            this.radioUseUsb.Text = "via USB";
            this.radioUseUsb.UseVisualStyleBackColor = true;
            this.radioUseUsb.CheckedChanged += new System.EventHandler(this.OnUsbChecked);
            // 
            // tlpCOM
            // 
            this.tlpCOM.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tlpCOM.AutoSize = true;
            this.tlpCOM.ColumnCount = 3;
            this.tlpCOM.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpCOM.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpCOM.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpCOM.Controls.Add(this.labelCOMPort, 0, 0);
            this.tlpCOM.Controls.Add(this.buttonRefresh, 2, 0);
            this.tlpCOM.Controls.Add(this.comboBoxCOMPort, 1, 0);
            this.tlpCOM.Location = new System.Drawing.Point(3, 26);
            this.tlpCOM.Name = "tlpCOM";
            this.tlpCOM.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.tlpCOM.RowCount = 1;
            this.tlpCOM.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpCOM.Size = new System.Drawing.Size(399, 29);
            this.tlpCOM.TabIndex = 4;
            // 
            // labelCOMPort
            // 
            this.labelCOMPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelCOMPort.AutoSize = true;
            this.labelCOMPort.Location = new System.Drawing.Point(23, 8);
            this.labelCOMPort.Name = "labelCOMPort";
            this.labelCOMPort.Size = new System.Drawing.Size(53, 13);
            this.labelCOMPort.TabIndex = 1;
            this.labelCOMPort.Text = "COM Port";
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Location = new System.Drawing.Point(313, 3);
            this.buttonRefresh.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(73, 23);
            this.buttonRefresh.TabIndex = 3;
            this.buttonRefresh.Text = "Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.OnRefreshCOM);
            // 
            // comboBoxCOMPort
            // 
            this.comboBoxCOMPort.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.comboBoxCOMPort.FormattingEnabled = true;
            this.comboBoxCOMPort.Location = new System.Drawing.Point(124, 3);
            this.comboBoxCOMPort.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.comboBoxCOMPort.Name = "comboBoxCOMPort";
            this.comboBoxCOMPort.Size = new System.Drawing.Size(176, 21);
            this.comboBoxCOMPort.TabIndex = 2;
            this.comboBoxCOMPort.SelectedIndexChanged += new System.EventHandler(this.CombobCOMValueChanged);
            this.comboBoxCOMPort.TextUpdate += new System.EventHandler(this.CombobCOMValueChanged);
            // 
            // tlpTCP
            // 
            this.tlpTCP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tlpTCP.AutoSize = true;
            this.tlpTCP.ColumnCount = 3;
            this.tlpTCP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpTCP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpTCP.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tlpTCP.Controls.Add(this.labelIpAddress, 0, 0);
            this.tlpTCP.Controls.Add(this.labelPort, 0, 1);
            this.tlpTCP.Controls.Add(this.textIpAddress, 1, 0);
            this.tlpTCP.Controls.Add(this.nPort, 1, 1);
            this.tlpTCP.Controls.Add(this.buttonFind, 2, 0);
            this.tlpTCP.Location = new System.Drawing.Point(3, 84);
            this.tlpTCP.Name = "tlpTCP";
            this.tlpTCP.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.tlpTCP.RowCount = 2;
            this.tlpTCP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTCP.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tlpTCP.Size = new System.Drawing.Size(399, 55);
            this.tlpTCP.TabIndex = 0;
            // 
            // labelIpAddress
            // 
            this.labelIpAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelIpAddress.AutoSize = true;
            this.labelIpAddress.Location = new System.Drawing.Point(23, 8);
            this.labelIpAddress.Name = "labelIpAddress";
            this.labelIpAddress.Size = new System.Drawing.Size(58, 13);
            this.labelIpAddress.TabIndex = 0;
            this.labelIpAddress.Text = "IP Address";
            // 
            // labelPort
            // 
            this.labelPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.labelPort.AutoSize = true;
            this.labelPort.Location = new System.Drawing.Point(23, 35);
            this.labelPort.Name = "labelPort";
            this.labelPort.Size = new System.Drawing.Size(39, 13);
            this.labelPort.TabIndex = 3;
            this.labelPort.Text = "IP Port";
            // 
            // textIpAddress
            // 
            this.textIpAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.textIpAddress.Location = new System.Drawing.Point(124, 3);
            this.textIpAddress.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.textIpAddress.Mask = "0##\\.0##\\.0##\\.0##";
            this.textIpAddress.Name = "textIpAddress";
            this.textIpAddress.PromptChar = ' ';
            this.textIpAddress.Size = new System.Drawing.Size(176, 20);
            this.textIpAddress.TabIndex = 4;
            this.textIpAddress.TextChanged += new System.EventHandler(this.TxtAddressTextChanged);
            this.textIpAddress.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.TextIpAddress_KeyPress);
            // 
            // nPort
            // 
            this.nPort.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.nPort.Location = new System.Drawing.Point(124, 32);
            this.nPort.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.nPort.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.nPort.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nPort.Name = "nPort";
            this.nPort.Size = new System.Drawing.Size(59, 20);
            this.nPort.TabIndex = 2;
            this.nPort.Value = new decimal(new int[] {
            10001,
            0,
            0,
            0});
            this.nPort.ValueChanged += new System.EventHandler(this.NPortValueChanged);
            // 
            // buttonFind
            // 
            this.buttonFind.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.buttonFind.AutoSize = true;
            this.buttonFind.Location = new System.Drawing.Point(313, 3);
            this.buttonFind.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.buttonFind.Name = "buttonFind";
            this.buttonFind.Size = new System.Drawing.Size(74, 23);
            this.buttonFind.TabIndex = 3;
            this.buttonFind.Text = "Find Device";
            this.buttonFind.UseVisualStyleBackColor = true;
            this.buttonFind.Click += new System.EventHandler(this.OnDetectDevice);
            // 
            // radioUseTcp
            // 
            this.radioUseTcp.AutoSize = true;
            this.radioUseTcp.Dock = System.Windows.Forms.DockStyle.Top;
            this.radioUseTcp.Location = new System.Drawing.Point(3, 61);
            this.radioUseTcp.Name = "radioUseTcp";
            this.radioUseTcp.Size = new System.Drawing.Size(399, 17);
            this.radioUseTcp.TabIndex = 2;
            this.radioUseTcp.TabStop = true;
            this.radioUseTcp.Text = "via TCP/IP";
            this.radioUseTcp.UseVisualStyleBackColor = true;
            this.radioUseTcp.CheckedChanged += new System.EventHandler(this.OnTcpChecked);
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.communicationGroupBox);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(10, 10);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.panel1.Size = new System.Drawing.Size(425, 229);
            this.panel1.TabIndex = 10;
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.deviceGroupBox);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(10, 239);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.panel2.Size = new System.Drawing.Size(425, 336);
            this.panel2.TabIndex = 11;
            // 
            // panel3
            // 
            this.panel3.AutoSize = true;
            this.panel3.Controls.Add(this.optionsGroupBox);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(10, 575);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.panel3.Size = new System.Drawing.Size(425, 182);
            this.panel3.TabIndex = 20;
            // 
            // optionsGroupBox
            // 
            this.optionsGroupBox.AutoSize = true;
            this.optionsGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.optionsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.optionsGroupBox.Location = new System.Drawing.Point(0, 5);
            this.optionsGroupBox.Name = "optionsGroupBox";
            this.optionsGroupBox.Padding = new System.Windows.Forms.Padding(10);
            this.optionsGroupBox.Size = new System.Drawing.Size(425, 177);
            this.optionsGroupBox.TabIndex = 22;
            this.optionsGroupBox.TabStop = false;
            this.optionsGroupBox.Text = "Options";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.ckbCRC, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tplUnits, 0, 2);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(10, 23);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(405, 144);
            this.tableLayoutPanel1.TabIndex = 22;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.ckbShowValve, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.ckbShowOutputs, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.Size = new System.Drawing.Size(399, 31);
            this.tableLayoutPanel3.TabIndex = 21;
            // 
            // ckbShowValve
            // 
            this.ckbShowValve.AutoSize = true;
            this.ckbShowValve.Location = new System.Drawing.Point(202, 3);
            this.ckbShowValve.Name = "ckbShowValve";
            this.ckbShowValve.Padding = new System.Windows.Forms.Padding(3);
            this.ckbShowValve.Size = new System.Drawing.Size(95, 23);
            this.ckbShowValve.TabIndex = 21;
            this.ckbShowValve.Text = "Display valve";
            this.ckbShowValve.UseVisualStyleBackColor = true;
            this.ckbShowValve.Visible = false;
            // 
            // ckbShowOutputs
            // 
            this.ckbShowOutputs.AutoSize = true;
            this.ckbShowOutputs.Checked = true;
            this.ckbShowOutputs.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ckbShowOutputs.Cursor = System.Windows.Forms.Cursors.Default;
            this.ckbShowOutputs.Location = new System.Drawing.Point(3, 3);
            this.ckbShowOutputs.Name = "ckbShowOutputs";
            this.ckbShowOutputs.Padding = new System.Windows.Forms.Padding(3);
            this.ckbShowOutputs.Size = new System.Drawing.Size(104, 23);
            this.ckbShowOutputs.TabIndex = 21;
            this.ckbShowOutputs.Text = "Display outputs";
            this.ckbShowOutputs.UseVisualStyleBackColor = true;
            // 
            // tplUnits
            // 
            this.tplUnits.ColumnCount = 2;
            this.tplUnits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tplUnits.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tplUnits.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tplUnits.Controls.Add(this.labelUnits, 0, 0);
            this.tplUnits.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tplUnits.Location = new System.Drawing.Point(3, 69);
            this.tplUnits.Name = "tplUnits";
            this.tplUnits.RowCount = 1;
            this.tplUnits.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tplUnits.Size = new System.Drawing.Size(399, 72);
            this.tplUnits.TabIndex = 21;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right));
            this.tableLayoutPanel2.AutoSize = true;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.tplCell1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.tplCell2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.tplCell3, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.tplCell4, 1, 1);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(102, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(294, 66);
            this.tableLayoutPanel2.TabIndex = 21;
            // 
            // tplCell1
            // 
            this.tplCell1.ColumnCount = 2;
            this.tplCell1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tplCell1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tplCell1.Controls.Add(this.comboBoxUnits1, 1, 0);
            this.tplCell1.Controls.Add(this.labelCell1, 0, 0);
            this.tplCell1.Location = new System.Drawing.Point(3, 3);
            this.tplCell1.Name = "tplCell1";
            this.tplCell1.RowCount = 1;
            this.tplCell1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tplCell1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tplCell1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tplCell1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tplCell1.Size = new System.Drawing.Size(137, 27);
            this.tplCell1.TabIndex = 4;
            // 
            // comboBoxUnits1
            // 
            this.comboBoxUnits1.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboBoxUnits1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnits1.FormattingEnabled = true;
            this.comboBoxUnits1.Items.AddRange(new object[] {
            "mA",
            "µA",
            "nA",
            "pA"});
            this.comboBoxUnits1.Location = new System.Drawing.Point(48, 3);
            this.comboBoxUnits1.MaxDropDownItems = 4;
            this.comboBoxUnits1.Name = "comboBoxUnits1";
            this.comboBoxUnits1.Size = new System.Drawing.Size(86, 21);
            this.comboBoxUnits1.TabIndex = 4;
            this.comboBoxUnits1.Visible = false;
            // 
            // labelCell1
            // 
            this.labelCell1.AutoSize = true;
            this.labelCell1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCell1.Location = new System.Drawing.Point(3, 0);
            this.labelCell1.Name = "labelCell1";
            this.labelCell1.Padding = new System.Windows.Forms.Padding(3);
            this.labelCell1.Size = new System.Drawing.Size(39, 27);
            this.labelCell1.TabIndex = 4;
            this.labelCell1.Text = "Cell 1";
            this.labelCell1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelCell1.Visible = false;
            // 
            // tplCell2
            // 
            this.tplCell2.ColumnCount = 2;
            this.tplCell2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tplCell2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tplCell2.Controls.Add(this.comboBoxUnits2, 1, 0);
            this.tplCell2.Controls.Add(this.labelCell2, 0, 0);
            this.tplCell2.Location = new System.Drawing.Point(3, 36);
            this.tplCell2.Name = "tplCell2";
            this.tplCell2.RowCount = 1;
            this.tplCell2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tplCell2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tplCell2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tplCell2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tplCell2.Size = new System.Drawing.Size(137, 27);
            this.tplCell2.TabIndex = 21;
            // 
            // comboBoxUnits2
            // 
            this.comboBoxUnits2.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboBoxUnits2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnits2.FormattingEnabled = true;
            this.comboBoxUnits2.Items.AddRange(new object[] {
            "mA",
            "µA",
            "nA",
            "pA"});
            this.comboBoxUnits2.Location = new System.Drawing.Point(48, 3);
            this.comboBoxUnits2.MaxDropDownItems = 4;
            this.comboBoxUnits2.Name = "comboBoxUnits2";
            this.comboBoxUnits2.Size = new System.Drawing.Size(86, 21);
            this.comboBoxUnits2.TabIndex = 4;
            this.comboBoxUnits2.Visible = false;
            // 
            // labelCell2
            // 
            this.labelCell2.AutoSize = true;
            this.labelCell2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCell2.Location = new System.Drawing.Point(3, 0);
            this.labelCell2.Name = "labelCell2";
            this.labelCell2.Padding = new System.Windows.Forms.Padding(3);
            this.labelCell2.Size = new System.Drawing.Size(39, 27);
            this.labelCell2.TabIndex = 4;
            this.labelCell2.Text = "Cell 2";
            this.labelCell2.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelCell2.Visible = false;
            // 
            // tplCell3
            // 
            this.tplCell3.ColumnCount = 2;
            this.tplCell3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tplCell3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tplCell3.Controls.Add(this.comboBoxUnits3, 1, 0);
            this.tplCell3.Controls.Add(this.labelCell3, 0, 0);
            this.tplCell3.Location = new System.Drawing.Point(150, 3);
            this.tplCell3.Name = "tplCell3";
            this.tplCell3.RowCount = 1;
            this.tplCell3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tplCell3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tplCell3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tplCell3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tplCell3.Size = new System.Drawing.Size(137, 27);
            this.tplCell3.TabIndex = 22;
            // 
            // comboBoxUnits3
            // 
            this.comboBoxUnits3.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboBoxUnits3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnits3.FormattingEnabled = true;
            this.comboBoxUnits3.Items.AddRange(new object[] {
            "mA",
            "µA",
            "nA",
            "pA"});
            this.comboBoxUnits3.Location = new System.Drawing.Point(48, 3);
            this.comboBoxUnits3.MaxDropDownItems = 4;
            this.comboBoxUnits3.Name = "comboBoxUnits3";
            this.comboBoxUnits3.Size = new System.Drawing.Size(86, 21);
            this.comboBoxUnits3.TabIndex = 4;
            this.comboBoxUnits3.Visible = false;
            // 
            // labelCell3
            // 
            this.labelCell3.AutoSize = true;
            this.labelCell3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCell3.Location = new System.Drawing.Point(3, 0);
            this.labelCell3.Name = "labelCell3";
            this.labelCell3.Padding = new System.Windows.Forms.Padding(3);
            this.labelCell3.Size = new System.Drawing.Size(39, 27);
            this.labelCell3.TabIndex = 4;
            this.labelCell3.Text = "Cell 3";
            this.labelCell3.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelCell3.Visible = false;
            // 
            // tplCell4
            // 
            this.tplCell4.ColumnCount = 2;
            this.tplCell4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tplCell4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tplCell4.Controls.Add(this.comboBoxUnits4, 1, 0);
            this.tplCell4.Controls.Add(this.labelCell4, 0, 0);
            this.tplCell4.Location = new System.Drawing.Point(150, 36);
            this.tplCell4.Name = "tplCell4";
            this.tplCell4.RowCount = 1;
            this.tplCell4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tplCell4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tplCell4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tplCell4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tplCell4.Size = new System.Drawing.Size(137, 27);
            this.tplCell4.TabIndex = 23;
            // 
            // comboBoxUnits4
            // 
            this.comboBoxUnits4.Cursor = System.Windows.Forms.Cursors.Default;
            this.comboBoxUnits4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxUnits4.FormattingEnabled = true;
            this.comboBoxUnits4.Items.AddRange(new object[] {
            "mA",
            "µA",
            "nA",
            "pA"});
            this.comboBoxUnits4.Location = new System.Drawing.Point(48, 3);
            this.comboBoxUnits4.MaxDropDownItems = 4;
            this.comboBoxUnits4.Name = "comboBoxUnits4";
            this.comboBoxUnits4.Size = new System.Drawing.Size(86, 21);
            this.comboBoxUnits4.TabIndex = 4;
            this.comboBoxUnits4.Visible = false;
            // 
            // labelCell4
            // 
            this.labelCell4.AutoSize = true;
            this.labelCell4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelCell4.Location = new System.Drawing.Point(3, 0);
            this.labelCell4.Name = "labelCell4";
            this.labelCell4.Padding = new System.Windows.Forms.Padding(3);
            this.labelCell4.Size = new System.Drawing.Size(39, 27);
            this.labelCell4.TabIndex = 4;
            this.labelCell4.Text = "Cell 4";
            this.labelCell4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelCell4.Visible = false;
            // 
            // labelUnits
            // 
            this.labelUnits.AutoSize = true;
            this.labelUnits.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelUnits.Location = new System.Drawing.Point(3, 0);
            this.labelUnits.Name = "labelUnits";
            this.labelUnits.Padding = new System.Windows.Forms.Padding(3);
            this.labelUnits.Size = new System.Drawing.Size(93, 19);
            this.labelUnits.TabIndex = 3;
            this.labelUnits.Text = "IC Units";
            this.labelUnits.Visible = false;
            // 
            // ConfigUI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MinimumSize = new System.Drawing.Size(445, 380);
            this.Name = "ConfigUI";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(445, 767);
            this.deviceGroupBox.ResumeLayout(false);
            this.deviceGroupBox.PerformLayout();
            this.tlpDevice.ResumeLayout(false);
            this.tlpDevice.PerformLayout();
            this.tlpSensorsSN.ResumeLayout(false);
            this.tlpSensorsSN.PerformLayout();
            this.tlpControlSN.ResumeLayout(false);
            this.tlpControlSN.PerformLayout();
            this.tlpDetectorSN.ResumeLayout(false);
            this.tlpDetectorSN.PerformLayout();
            this.tlpFW.ResumeLayout(false);
            this.tlpFW.PerformLayout();
            this.tlpCells.ResumeLayout(false);
            this.tlpCells.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericNbCells)).EndInit();
            this.tlpType.ResumeLayout(false);
            this.tlpType.PerformLayout();
            this.tlpName.ResumeLayout(false);
            this.tlpName.PerformLayout();
            this.communicationGroupBox.ResumeLayout(false);
            this.communicationGroupBox.PerformLayout();
            this.tlpCommunication.ResumeLayout(false);
            this.tlpCommunication.PerformLayout();
            this.tlpCOM.ResumeLayout(false);
            this.tlpCOM.PerformLayout();
            this.tlpTCP.ResumeLayout(false);
            this.tlpTCP.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nPort)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.optionsGroupBox.ResumeLayout(false);
            this.optionsGroupBox.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tplUnits.ResumeLayout(false);
            this.tplUnits.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tplCell1.ResumeLayout(false);
            this.tplCell1.PerformLayout();
            this.tplCell2.ResumeLayout(false);
            this.tplCell2.PerformLayout();
            this.tplCell3.ResumeLayout(false);
            this.tplCell3.PerformLayout();
            this.tplCell4.ResumeLayout(false);
            this.tplCell4.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
