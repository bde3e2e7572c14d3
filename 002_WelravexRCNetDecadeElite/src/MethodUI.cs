using Agilent.RapidControl;
using Agilent.RapidControl.Types;
using Agilent.RapidControl.UI.MethodInterfaces;
using Decade.Log;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.DecadeElite.Properties;
using Welravex.RCNet.DecadeElite.Timetable;
using Welravex.RCNet.DecadeElite.UserControls;
using Welravex.RCNet.Helper;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Welravex.RCNet.DecadeElite
{
  public partial class MethodUI : WinFormsControlBase, IRCUIMethodBase, IRCUIMethodResolution, IRCUIMethodModifyState, IRCUIMethodControl
  {
    private ConfigurationObject configDataObject = new ConfigurationObject("config");
    private MethodDataObject methodDataObject = MethodDataObject.GetDefaultMethod();

    private bool isDirty = false;
    private bool areCellsDirty = false;
    private bool isReadOnly = false;
    private int polarity = 0;

    private int tabControlPageHeight = 0;  // ensures that the tabcontrol has the same height as a page
    private int SelectedCellIndex = 0;

    private bool headersUpdated = false;
    private bool doBlockChangeEvent = false;  // when true, control value changes should not result in a DIRTY event being fired.
    private bool doBlockDirtyEvent = false;  // when true, control value changes should not result in a DIRTY event being fired.

    private IContainer components;
    private NumericUpDown stoptimeNumericUpDown;
    private Label stoptimeUnitsLabel;
    private CheckBox cellOnCheckBox;
    private TabControl cellControl;
    private TabPage mainTab;
    private TabPage outputTab;
    private TabPage timeTableTab;
    private ComboBox selectedCellComboBox;
    private TableLayoutPanel cellSelectionPanel;
    private Label labelCellSelection;
    private DeviceNamePanel deviceNamePanel;
    private TableLayoutPanel pulse1PotentialPanel;
    private Label dcPotentialUnitLabel;
    private Label dcRateLabel;
    private ComboBox dcRateComboBox;
    private Label dcPotentialLabel;
    private GroupBox sensorGroupBox;
    private TableLayoutPanel pulseRatePanel;
    private Label pulseRateLabel;
    private Label pulseRateUnitLabel;
    private Label pulseRateValueLabel;
    private TableLayoutPanel pulse2PotentialPanel;
    private TableLayoutPanel pulseL1panel;
    private Label e1Label;
    private Label u1Label;
    private Label s1Label;
    private Label t1Label;
    private TableLayoutPanel pulseL5Panel;
    private Label s5Label;
    private Label t5label;
    private Label u5Label;
    private Label e5Label;
    private TableLayoutPanel pulseL4panel;
    private Label s4Label;
    private Label t4Label;
    private Label u4Label;
    private Label e4Label;
    private TableLayoutPanel pulseL3panel;
    private Label s3Label;
    private Label t3Label;
    private Label u3Label;
    private Label e3label;
    private TableLayoutPanel pulseL2panel;
    private Label s2Label;
    private Label t2Label;
    private Label u2Label;
    private Label e2Label;
    private TableLayoutPanel modeGroupPanel;
    private GroupBox stoptimeGroupBox;
    private GroupBox modeGroupBox;
    private TableLayoutPanel stoptimeGroupPanel;
    private CheckBox pulse2CheckBox;
    private NumericUpDown t5NumericUpDown;
    private NumericUpDown e5NumericUpDown;
    private NumericUpDown t4NumericUpDown;
    private NumericUpDown e4NumericUpDown;
    private NumericUpDown t3NumericUpDown;
    private NumericUpDown e3NumericUpDown;
    private NumericUpDown t2NumericUpDown;
    private NumericUpDown e2NumericUpDown;
    private NumericUpDown t1NumericUpDown;
    private NumericUpDown e1NumericUpDown;
    private ComboBox modeComboBox;
    private TableLayoutPanel sampleTimePanel;
    private ComboBox sampleTimeComboBox;
    private Label sampleTimeLabel;
    private Label sampleTimeUnitLabel;
    private NumericUpDown dcPotentialNumericUpDown;
    private Label dcRateUnitLabel;
    private Label temperatureLabel;
    private NumericUpDown temperatureNumericUpDown;
    private Panel temperatureActivePanel;
    private Label temperatureUnitLabel;
    private CheckBox temperatureActiveCheckBox;
    private TableLayoutPanel outputPanel;
    private TableLayoutPanel outputSubPanel;
    private TableLayoutPanel filterPanel;
    private Label filterUnitLabel;
    private ComboBox filterComboBox;
    private CheckBox filterCheckBox;
    private TableLayoutPanel rangePanel;
    private ComboBox rangeComboBox;
    private Label rangeLabel;
    private TableLayoutPanel offsetPanel;
    private Label offsetUnitLabel;
    private ComboBox offsetComboBox;
    private Label offsetLabel;
    private CheckBox compensationCheckBox;
    private RadioButton stoptimeRadioButton;
    private RadioButton stoptimeAsPumpInjectorRadioButton;
    private GroupBox posttimeGroupBox;
    private TableLayoutPanel posttimeGroupPanel;
    private NumericUpDown posttimeNumericUpDown;
    private Label posttimeUnitsLabel;
    private RadioButton posttimeRadioButton;
    private RadioButton posttimeOffRadioButton;
    private GroupBox ovenGroupBox;
    private GroupBox temperatureControlGroupBox;
    private Label temperatureDurationControlLabel;
    private NumericUpDown temperatureDurationControlNumericUpDown;
    private Label temperatureDurationControlUnitLabel;
    private RadioButton temperatureControlOffRadioControl;
    private TableLayoutPanel tableLayoutPanel1;
    private Label ovenTemperatureDifferenceLabel;
    private NumericUpDown temperatureDifferenceNumericUpDown;
    private Label temperatureDifferenceUnitLabel;
    private RadioButton temperatureControlRadioButton;
    private GroupBox cellGroupBox;
    private TableLayoutPanel runtimePanel;
    private TableLayoutPanel tableLayoutPanel2;
    private TableLayoutPanel ovenSubPanel;
    private GroupBox polarityGroupBox;
    private RadioButton polarity0RadioButton;
    private RadioButton polarity1RadioButton;
    private TimeTableEditor timeTableEditorDC;
    private TimeTableEditor timeTableEditorPulse;
    private DataGridView pulseType2DataGrid;
    private DataGridViewTextBoxColumn pulseTime;
    private DataGridViewTextBoxColumn pulsePotential;
    private DataGridViewComboBoxColumn data;
    private Panel panelType2Chart;
    private TableLayoutPanel panelDisplayOptions;
    private GroupBox outputsGroupBox;
    private GroupBox valveGroupBox;
    private CheckedListBox ckblRelays;
    private CheckedListBox ckblAux;
    private Label labelAux;
    private Label labelRelays;
    private RadioButton valveInjectRadioButton;
    private RadioButton valveLoadRadioButton;
    private CheckBox autozeroCheckbox;
    private TableLayoutPanel cellPanel;
    private TableLayoutPanel dcPanel;
    private FlowLayoutPanel flowLayoutPanel1;
    private FlowLayoutPanel flowLayoutPanel2;

    private int type2PulseBegin = -1;
    private int type2PulseEnd = -1;

    private ToolStripMenuItem tsiCopy = new ToolStripMenuItem { Text = "Copy to clipboard" };
    private ToolStripMenuItem tsiPaste = new ToolStripMenuItem { Text = "Paste from clipboard" };

    private Chart pulse2Chart = new Chart();

    // DRIVER STATUS EVENT
    public event DriverRequestEventHandler DriverRequest = delegate { };

    // LogEntry EVENT
    public event LogEntryEventHandler LogEntry = (e, s) => { };

    // UpdateExpectedTrace EVENT
    public event UpdateExpectedTraceEventHandler UpdateExpectedTrace = (e, s, t) => { };

    // DirtyEvent EVENT
    public event DirtyEventHandler DirtyEvent = () => { };

    // DirectControl
    public event DirectControlEventHandler DirectControl = (e) => { };

    // RequestResponse
    public event RequestResponseEventHandler RequestResponse = (e) => { };

    /// <summary>
    /// Constructor for MethodUI
    /// </summary>
    public MethodUI()
    {
      InitializeComponent();
      DecadeLogger.Info("MethodUI()");

      //Populate controls with appropriate choices for cell 1
      this.stoptimeAsPumpInjectorRadioButton.Enabled = false;
      this.stoptimeAsPumpInjectorRadioButton.Visible = false;
      this.stoptimeRadioButton.Visible = false;

      this.stoptimeNumericUpDown.Increment = 1M;

      // The height of the first page is recorded right after InitializeComponent, before any
      // layout changes, so it can be used to size the tab control.
      this.tabControlPageHeight = this.cellControl.TabPages[0].Height;

      modeComboBox.Items.Clear();
      // The mode, data rate and offset lists are filled here, once per control instance. Index 0
      // is the DC mode and index 1 is dual pulse, as relied on in
      // SetInstrumentTypeDependentControls.
      modeComboBox.Items.AddRange(MethodDataObject.CellDataObject.Modes.ArrayToObjArray());
      this.dcRateComboBox.Items.AddRange(MethodDataObject.CellDataObject.DataRates.ArrayToObjArray());
      this.offsetComboBox.Items.AddRange(MethodDataObject.CellDataObject.Offsets.ArrayToObjArray());

      var toolTip = new ToolTip();
      toolTip.SetToolTip(pulseRateValueLabel, "1 / Pulse duration = ");
      toolTip.SetToolTip(pulseRateLabel, "Formula: 1 / Pulse duration");

      this.sampleTimeComboBox.Items.AddRange(this.GetSampleTimeArray().ArrayToObjArray());

      this.pulseType2DataGrid.TopLeftHeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
      this.pulseType2DataGrid.TopLeftHeaderCell.Value = "#";
      this.pulseType2DataGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;

      SetPulse2ContextMenu();

      this.panelType2Chart.Controls.Add(pulse2Chart);
      pulse2Chart.Dock = DockStyle.Fill;

      // Series are found by their names, "Pulses" and "Sampling", so renaming one breaks any
      // lookup that uses that name.
      Series series = new Series("Pulses");
      series.ChartType = SeriesChartType.Line;
      series.Color = Color.Blue;

      pulse2Chart.Series.Add(series);

      series = new Series("Sampling");
      series.ChartType = SeriesChartType.Line;
      series.Color = Color.Red;
      series.BorderWidth = 2;

      pulse2Chart.Series.Add(series);
    }

    /// <summary>
    /// Sets certain controls depending on the instrument type (besides cell controls and output controls).
    /// This function is normally called through SetConfigSettings().
    /// </summary>
    private void SetInstrumentTypeDependentControls()
    {
      ChartArea chartArea = new ChartArea();
      chartArea.AxisX.Title = "t[ms]";
      chartArea.AxisY.Title = "E[V]";
      chartArea.AxisY.TextOrientation = TextOrientation.Horizontal;

      double minPotential = MethodDataObject.CellDataObject.MINPOTENTIAL;
      double maxPotential = MethodDataObject.CellDataObject.MAXPOTENTIAL;

      // The potential range depends on the instrument type: ±4.9 V when IsROXY is set, ±2.5 V
      // otherwise. The same limits are applied to the chart axis and to all potential inputs.
      if (configDataObject.IsROXY)
      {
        minPotential = MethodDataObject.CellDataObject.ROXYMINPOTENTIAL;
        maxPotential = MethodDataObject.CellDataObject.ROXYMAXPOTENTIAL;
        chartArea.AxisY.Maximum = MethodDataObject.CellDataObject.ROXYMAXPOTENTIAL;
        chartArea.AxisY.Minimum = MethodDataObject.CellDataObject.ROXYMINPOTENTIAL;
      }
      else
      {
        chartArea.AxisY.Maximum = MethodDataObject.CellDataObject.MAXPOTENTIAL;
        chartArea.AxisY.Minimum = MethodDataObject.CellDataObject.MINPOTENTIAL;
      }

      DecadeLogger.Info(string.Format("maxPotential={0}", maxPotential));

      // Since the row is created when the control is still not visible, the values are set manually
      e5NumericUpDown.Minimum = e4NumericUpDown.Minimum = e3NumericUpDown.Minimum = e2NumericUpDown.Minimum = e1NumericUpDown.Minimum = dcPotentialNumericUpDown.Minimum = (decimal)minPotential;
      e5NumericUpDown.Maximum = e4NumericUpDown.Maximum = e3NumericUpDown.Maximum = e2NumericUpDown.Maximum = e1NumericUpDown.Maximum = dcPotentialNumericUpDown.Maximum = (decimal)maxPotential;

      chartArea.AxisX.Minimum = 0;

      chartArea.AxisX.MajorGrid.LineColor = System.Drawing.Color.LightGray;
      chartArea.AxisY.MajorGrid.LineColor = System.Drawing.Color.LightGray;

      // The area of an earlier call is replaced, so the chart keeps a single area.
      this.pulse2Chart.ChartAreas.Clear();
      this.pulse2Chart.ChartAreas.Add(chartArea);

      // Mode selection affects power ouput limitation for DECADE, but for DECADE LITE only DC mode
      // can be selected due to fixed ouput power 10 or 20W build in.
      if (configDataObject.DeviceType == "DECADE Lite")
      {
        modeComboBox.Enabled = false;

        if (modeComboBox.SelectedIndex == -1)
        {
          modeComboBox.SelectedIndex = 0; // dc
        }
      }
      else
      {
        if (modeComboBox.SelectedIndex == -1)
        {
          modeComboBox.SelectedIndex = 1; // dualpulse
        }
      }
    }

    #region IRCUIMethodResolution

    public void ActivateTab(int deviceType, int data)
    {
      // This only marshals the call to the UI thread. On the UI thread the method does nothing.
      if (this.InvokeRequired)
      {
        this.Invoke(new Action(() =>
        {
          ActivateTab(deviceType, data);
        }));
        return;
      }
    }

    private static string AssemblyDirectory
    {
      get
      {
        // CodeBase is a URI, so its path is unescaped, for example "%20" becomes a space, before
        // the directory name is taken.
        UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
        return System.IO.Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
      }
    }

    public void ShowHelp()
    {
      if (this.InvokeRequired)
      {
        this.Invoke(new Action(() =>
        {
          ShowHelp();
        }));
        return;
      }

      String helpFile = AssemblyDirectory + "\\" + Resources.HelpFileName;
      Help.ShowHelp(null, helpFile, HelpNavigator.TopicId, Resources.Help_Method_ID);
    }

    #endregion

    #region IRCUIMethodBase

    /// <summary>
    /// Called by the instrument scheduler to supply configuration specific settings.
    /// This method is part of the IRCUIMethodBase interface.
    /// </summary>
    /// <param name="xmlConfigSettings"></param>
    public void SetConfigSettings(string xmlConfigSettings)
    {
      DecadeLogger.Info("SetConfigSettings - xmlConfigSettings=" + xmlConfigSettings);

      if (this.InvokeRequired)
      {
        this.Invoke(new Action(() =>
        {
          SetConfigSettings(xmlConfigSettings);
        }));
        return;
      }

      // If parsing fails, configDataObject is set through the out parameter before the exception
      // is thrown.
      if (!SerializableHelper.SetXml<ConfigurationObject>(out configDataObject, xmlConfigSettings))
      {
        throw new RCFatalException("Configuration settings are invalid. could not set the configuration settings");
      }

      // Set the device name label above these settings.
      this.deviceNamePanel.DeviceName = configDataObject.DeviceName + " (" + configDataObject.PartNumber + ")";

      // Control changes made while the configuration is applied, such as filling the combo boxes
      // and selecting an index, must not mark the method dirty. The finally block re-enables the
      // events even if an exception is thrown.
      this.doBlockDirtyEvent = true;

      try
      {
        this.SetInstrumentTypeDependentControls();

        //Setting cell selection
        if (this.selectedCellComboBox.Items.Count != this.configDataObject.NumberOfCells)
        {
          this.selectedCellComboBox.Items.Clear();

          for (int i = 0; i < configDataObject.NumberOfCells; i++)
          {
            selectedCellComboBox.Items.Add(string.Format("Cell {0}", i + 1));
          }

          selectedCellComboBox.SelectedIndex = 0;
          this.SelectedCellIndex = 0;
        }

        //Setting visibility of outputs group box and valve group box
        if (!configDataObject.ShowOutpus)
        {
          this.panelDisplayOptions.ColumnStyles[0].SizeType = SizeType.AutoSize;
        }
        else if (!configDataObject.ShowValve)
        {
          this.panelDisplayOptions.ColumnStyles[1].SizeType = SizeType.AutoSize;
        }

        this.outputsGroupBox.Visible = configDataObject.ShowOutpus;
        this.valveGroupBox.Visible = configDataObject.ShowValve;
      }
      finally
      {
        this.doBlockDirtyEvent = false;
      }
    }

    /// <summary>
    /// Called by the instrument scheduler to obtain the users method settings
    /// This method is part of the IRCUIMethodBase interface.
    /// </summary>
    /// <param name="xmlMethodSettings"></param>
    public void GetMethodSettings(out string xmlMethodSettings)
    {
      string paramMethod;

      // The call is marshalled to the UI thread, and the result comes back through a captured
      // local, because an out parameter cannot be used inside a lambda.
      if (this.InvokeRequired)
      {
        paramMethod = String.Empty;

        this.Invoke(new Action(() =>
        {
          GetMethodSettings(out paramMethod);
        }));

        xmlMethodSettings = paramMethod;

        return;
      }

      // The visible cell's controls are written back into methodDataObject first, so that edits to
      // the selected cell are included in the XML.
      this.GetCellMethod(this.SelectedCellIndex, false);

      //Oven
      int ovTemp = Convert.ToInt32(this.temperatureNumericUpDown.Value);
      if (!this.temperatureActiveCheckBox.Checked)
      {
        // With the oven unchecked, the value 14 is stored. SetMethodSettings treats any value of
        // 14 or below as "off", so the two methods must use the same value.
        ovTemp = 14;
      }
      this.methodDataObject.OvenTemperature = ovTemp;

      //Stop
      this.methodDataObject.RunTimeAsPumpInjector = this.stoptimeAsPumpInjectorRadioButton.Checked;
      // The UI works in minutes and the data object in seconds. For example, 2.5 min is stored as
      // 150 s, and SetMethodSettings divides by 60 to reverse it.
      this.methodDataObject.RunTime = Convert.ToDouble(this.stoptimeNumericUpDown.Value) * 60;  //time specified in method UI in minutes, but hold by MethodDataObject in sec

      //Post
      this.methodDataObject.UsePostTime = this.posttimeRadioButton.Checked;
      this.methodDataObject.PostTime = Convert.ToDouble(this.posttimeNumericUpDown.Value) * 60;  //time specified in method UI in minutes, but hold by MethodDataObject in sec

      //Control
      this.methodDataObject.UseTemperatureControl =  this.temperatureControlRadioButton.Checked;
      this.methodDataObject.TemperatureDifference = Convert.ToDouble(this.temperatureDifferenceNumericUpDown.Value);
      this.methodDataObject.ControlDuration = Convert.ToDouble(this.temperatureDurationControlNumericUpDown.Value) * 60;  //time specified in method UI in minutes, but hold by MethodDataObject in sec

      //Valve Controls
      if (valveLoadRadioButton.Checked)
      {
        methodDataObject.ValvePosition = "Load";
      }
      else
      {
        methodDataObject.ValvePosition = "Inject";
      }

      // The item indices are fixed. The relay list must contain at least 2 items and the aux list
      // at least 4, and the Relays and Aux arrays must have the same sizes.
      methodDataObject.Relays[0] = ckblRelays.GetItemChecked(0);
      methodDataObject.Relays[1] = ckblRelays.GetItemChecked(1);

      methodDataObject.Aux[0] = ckblAux.GetItemChecked(0);
      methodDataObject.Aux[1] = ckblAux.GetItemChecked(1);
      methodDataObject.Aux[2] = ckblAux.GetItemChecked(2);
      methodDataObject.Aux[3] = ckblAux.GetItemChecked(3);

      SerializableHelper.GetXml<MethodDataObject>(this.methodDataObject, out xmlMethodSettings);
      DecadeLogger.Info("GetMethodSettings - xmlMethodSettings=" + xmlMethodSettings);

      //Clear the dirty states
      this.SetCellsDirtyFlag(false, "GetMethodSettings");
      this.SetDirty(false, "GetMethodSettings");
    }

    /// <summary>
    /// This is called in 2 situations
    ///     1. The main UI is initializing and wants to load the latest method from scheduler for it's default display.
    ///     2. The user selected a method from the Method file browser and wants to update the main UI display.
    /// </summary>
    /// <param name="xmlMethodSettings"></param>
    public void SetMethodSettings(string xmlMethodSettings)
    {
      DecadeLogger.Info("SetMethodSettings - xmlMethodSettings=" + xmlMethodSettings);

      // The current cell array is captured before the XML replaces methodDataObject, so the later
      // loop can compare the old cell values with the loaded ones.
      MethodDataObject.CellDataObject[] initCellSettings = this.methodDataObject.CellObjects;

      this.doBlockDirtyEvent = true;

      try
      {
        //SelectedCellIndex must be outside of an invoke delegate to be accessible.
        int selectedCellIndex = this.SelectedCellIndex;

        //When Bench.UpdateCVD is called, this method is not invoked to the main GUI thread.  Workaround, but wish it was unnecessary.
        if (this.InvokeRequired)
        {
          this.Invoke(new Action(() =>
          {
            SetMethodSettings(xmlMethodSettings);
          }));
          return;
        }

        if (!SerializableHelper.SetXml<MethodDataObject>(out this.methodDataObject, xmlMethodSettings))
        {
          this.SetDirty(true, "SetMethodSettings=false");
          throw new RCFatalException("Method settings are not valid, could not create the method.");
        }

        //this prevents crashes caused by if the method is updated by scheduler and the number of cells in the method are not set to
        //the number of cells that the instrument has.
        int numberOfMethodCells = methodDataObject.NumberOfAvailableCells;
        // The array reference is kept before NumberOfAvailableCells is changed, because the copy
        // loop below reads from it.
        var initialMethodCellsSetting = methodDataObject.CellObjects;


        // A loaded method can hold fewer cells than the instrument. Raising NumberOfAvailableCells
        // and then copying back the first numberOfMethodCells entries from the saved array keeps
        // the loaded values. For example, with 1 method cell and 3 instrument cells, cell 0 is
        // restored and cells 1 and 2 take whatever the property setter supplies.
        if (numberOfMethodCells < this.configDataObject.NumberOfCells)
        {
          methodDataObject.NumberOfAvailableCells = configDataObject.NumberOfCells;

          //When the number of cells in the method data object doesn't match the number of cells that the instrument has, then
          //the user has loaded a method from config peanut.
          for (int i = 0; i < numberOfMethodCells; i++)
          {
            methodDataObject.CellObjects[i].CopyFrom(initialMethodCellsSetting[i]);
          }
        }

        //if the instrument scheduler has assigned a cell method that is different from what the UI is currently displaying for the method,
        //then set the UI setting for the cell with what the instrument scheduler recommends
        //if the user has been updated a value for cell1's setting in the MethodUI, and the top panel requests a new method from scheduler
        //(which in specc.json was written as UpdateCVD()), then active cell's setting need to be picked up to get fronzen so that users
        //partially updated method setting won't be overwritten.
        if (this.CheckCellDirtyState(selectedCellIndex))
        {
          this.SetCellMethod(selectedCellIndex, false);
        }

        //The following generates a dirty state, because these changes are failing the CheckIsDirty test.
        //These were moved from SetConfigSettings() as it looks like these values are the results of CheckConfigData
        //rather than configuration setting which does not depends on the method

        //Setting time controls.
        if (methodDataObject.OvenTemperature > 14)
        {
          this.temperatureActiveCheckBox.Checked = true;
          this.temperatureNumericUpDown.Value = methodDataObject.OvenTemperature;
        }
        else
        {
          this.temperatureActiveCheckBox.Checked = false;
        }

        if (this.methodDataObject.RunTimeAsPumpInjector)
        {
          this.stoptimeAsPumpInjectorRadioButton.Checked = true;
        }
        else
        {
          this.stoptimeRadioButton.Checked = true;
        }

        // RunTime / 60 is a double. The control's Value setter throws if the result lies outside
        // the control's Minimum and Maximum.
        this.stoptimeNumericUpDown.Value = Convert.ToDecimal(this.methodDataObject.RunTime / 60);   //Readback time specified in hold by MethodDataObject in sec which needs to be conveted to min

        if (this.methodDataObject.UsePostTime)
        {
          this.posttimeRadioButton.Checked = true;
        }
        else
        {
          this.posttimeOffRadioButton.Checked = true;
        }

        this.posttimeNumericUpDown.Value = Convert.ToDecimal(this.methodDataObject.PostTime / 60);   //Readback time specified in hold by MethodDataObject in sec which needs to be conveted to min

        if (this.methodDataObject.UseTemperatureControl)
        {
          this.temperatureControlRadioButton.Checked = true;
        }
        else
        {
          this.temperatureControlOffRadioControl.Checked = true;
        }

        this.temperatureDifferenceNumericUpDown.Value = Convert.ToDecimal(this.methodDataObject.TemperatureDifference);
        this.temperatureDurationControlNumericUpDown.Value = Convert.ToDecimal(this.methodDataObject.ControlDuration / 60);  //Readback time specified in hold by MethodDataObject in sec which needs to be conveted to min

        if (this.methodDataObject.ValvePosition == "Load")
        {
          valveLoadRadioButton.Checked = true;
        }
        else
        {
          valveInjectRadioButton.Checked = true;
        }

        //Setting the relay controls.
        this.ckblRelays.SetItemChecked(0, this.methodDataObject.Relays[0]);
        this.ckblRelays.SetItemChecked(1, this.methodDataObject.Relays[1]);

        //Setting the aux controls
        this.ckblAux.SetItemChecked(0, this.methodDataObject.Aux[0]);
        this.ckblAux.SetItemChecked(1, this.methodDataObject.Aux[1]);
        this.ckblAux.SetItemChecked(2, this.methodDataObject.Aux[2]);
        this.ckblAux.SetItemChecked(3, this.methodDataObject.Aux[3]);

        // Each pass ORs in the previous flag, so once any cell differs the flag stays true for the
        // rest of the loop. initCellSettings is the array held before the XML was read, so this
        // compares the old cell values with the newly loaded ones.
        for (int i = 0; i < this.configDataObject.NumberOfCells && i < initCellSettings.Length && i < initialMethodCellsSetting.Length; i++)
        {
          // A method with fewer cells than the instrument is compared up to its own cell count.
          this.SetCellsDirtyFlag(this.areCellsDirty || !initCellSettings[i].Equals(initialMethodCellsSetting[i]), "SetMethodSettings");
        }
      }
      finally
      {
        this.doBlockDirtyEvent = false;

        //Reset the dirty state since the instrument scheduler is simply updating method settings from an existing
        //method at this point.
        this.SetDirty(false, "SetMethodSettings");
      }
    }

    #endregion
  }
}
