using Agilent.RapidControl;
using Agilent.RapidControl.UI.MethodInterfaces;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.DecadeElite.Timetable;
using Welravex.RCNet.DecadeElite.UserControls;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// UI Control and Decade Elite specific functions for method editing. 
    /// </summary>
    public partial class MethodUI : WinFormsControlBase, IRCUIMethodBase, IRCUIMethodBaseEvents, IRCIFBase, IRCUIMethodModifyState, IRCUIMethodModifyStateEvents, IRCUIMethodResolution, IRCUIMethodControlEvents, IRCUIMethodControl
    {
        #region Designer layout
        /// <summary>
        /// Creates and arranges the child controls of the method editor
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeadersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle rowHeadersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle pulseTimeCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle pulsePotentialCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle dataCellStyle = new DataGridViewCellStyle();
            this.cellOnCheckBox = new CheckBox();
            this.stoptimeNumericUpDown = new NumericUpDown();
            this.stoptimeUnitsLabel = new Label();
            this.cellControl = new TabControl();
            this.mainTab = new TabPage();
            this.sensorGroupBox = new GroupBox();
            this.pulse2PotentialPanel = new TableLayoutPanel();
            this.pulseType2DataGrid = new DataGridView();
            this.pulseTime = new DataGridViewTextBoxColumn();
            this.pulsePotential = new DataGridViewTextBoxColumn();
            this.data = new DataGridViewComboBoxColumn();
            this.panelType2Chart = new Panel();
            this.pulse1PotentialPanel = new TableLayoutPanel();
            this.pulseL5Panel = new TableLayoutPanel();
            this.t5NumericUpDown = new NumericUpDown();
            this.s5Label = new Label();
            this.e5NumericUpDown = new NumericUpDown();
            this.t5label = new Label();
            this.u5Label = new Label();
            this.e5Label = new Label();
            this.pulseL4panel = new TableLayoutPanel();
            this.s4Label = new Label();
            this.t4NumericUpDown = new NumericUpDown();
            this.e4NumericUpDown = new NumericUpDown();
            this.t4Label = new Label();
            this.u4Label = new Label();
            this.e4Label = new Label();
            this.pulseL3panel = new TableLayoutPanel();
            this.sampleTimePanel = new TableLayoutPanel();
            this.sampleTimeComboBox = new ComboBox();
            this.sampleTimeLabel = new Label();
            this.sampleTimeUnitLabel = new Label();
            this.s3Label = new Label();
            this.t3Label = new Label();
            this.t3NumericUpDown = new NumericUpDown();
            this.e3NumericUpDown = new NumericUpDown();
            this.u3Label = new Label();
            this.e3label = new Label();
            this.pulseL2panel = new TableLayoutPanel();
            this.s2Label = new Label();
            this.t2Label = new Label();
            this.u2Label = new Label();
            this.t2NumericUpDown = new NumericUpDown();
            this.e2NumericUpDown = new NumericUpDown();
            this.e2Label = new Label();
            this.pulseL1panel = new TableLayoutPanel();
            this.s1Label = new Label();
            this.t1Label = new Label();
            this.u1Label = new Label();
            this.e1Label = new Label();
            this.t1NumericUpDown = new NumericUpDown();
            this.e1NumericUpDown = new NumericUpDown();
            this.dcPanel = new TableLayoutPanel();
            this.flowLayoutPanel1 = new FlowLayoutPanel();
            this.dcRateLabel = new Label();
            this.dcRateComboBox = new ComboBox();
            this.dcRateUnitLabel = new Label();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.dcPotentialLabel = new Label();
            this.dcPotentialNumericUpDown = new NumericUpDown();
            this.dcPotentialUnitLabel = new Label();
            this.pulseRatePanel = new TableLayoutPanel();
            this.pulseRateUnitLabel = new Label();
            this.pulseRateValueLabel = new Label();
            this.pulseRateLabel = new Label();
            this.modeGroupBox = new GroupBox();
            this.modeGroupPanel = new TableLayoutPanel();
            this.modeComboBox = new ComboBox();
            this.pulse2CheckBox = new CheckBox();
            this.cellPanel = new TableLayoutPanel();
            this.autozeroCheckbox = new CheckBox();
            this.outputTab = new TabPage();
            this.outputPanel = new TableLayoutPanel();
            this.polarityGroupBox = new GroupBox();
            this.polarity0RadioButton = new RadioButton();
            this.polarity1RadioButton = new RadioButton();
            this.outputSubPanel = new TableLayoutPanel();
            this.filterPanel = new TableLayoutPanel();
            this.filterUnitLabel = new Label();
            this.filterComboBox = new ComboBox();
            this.filterCheckBox = new CheckBox();
            this.rangePanel = new TableLayoutPanel();
            this.rangeComboBox = new ComboBox();
            this.rangeLabel = new Label();
            this.offsetPanel = new TableLayoutPanel();
            this.offsetUnitLabel = new Label();
            this.offsetComboBox = new ComboBox();
            this.offsetLabel = new Label();
            this.compensationCheckBox = new CheckBox();
            this.timeTableTab = new TabPage();
            this.timeTableEditorPulse = new TimeTableEditor();
            this.timeTableEditorDC = new TimeTableEditor();
            this.posttimeGroupBox = new GroupBox();
            this.posttimeGroupPanel = new TableLayoutPanel();
            this.posttimeNumericUpDown = new NumericUpDown();
            this.posttimeUnitsLabel = new Label();
            this.posttimeRadioButton = new RadioButton();
            this.posttimeOffRadioButton = new RadioButton();
            this.stoptimeGroupBox = new GroupBox();
            this.stoptimeGroupPanel = new TableLayoutPanel();
            this.stoptimeRadioButton = new RadioButton();
            this.stoptimeAsPumpInjectorRadioButton = new RadioButton();
            this.selectedCellComboBox = new ComboBox();
            this.cellSelectionPanel = new TableLayoutPanel();
            this.labelCellSelection = new Label();
            this.deviceNamePanel = new DeviceNamePanel();
            this.temperatureLabel = new Label();
            this.temperatureNumericUpDown = new NumericUpDown();
            this.temperatureActivePanel = new Panel();
            this.temperatureActiveCheckBox = new CheckBox();
            this.temperatureUnitLabel = new Label();
            this.ovenGroupBox = new GroupBox();
            this.ovenSubPanel = new TableLayoutPanel();
            this.temperatureControlGroupBox = new GroupBox();
            this.temperatureControlOffRadioControl = new RadioButton();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.temperatureDurationControlUnitLabel = new Label();
            this.temperatureDurationControlNumericUpDown = new NumericUpDown();
            this.temperatureDurationControlLabel = new Label();
            this.ovenTemperatureDifferenceLabel = new Label();
            this.temperatureDifferenceNumericUpDown = new NumericUpDown();
            this.temperatureDifferenceUnitLabel = new Label();
            this.temperatureControlRadioButton = new RadioButton();
            this.cellGroupBox = new GroupBox();
            this.runtimePanel = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.panelDisplayOptions = new TableLayoutPanel();
            this.outputsGroupBox = new GroupBox();
            this.ckblRelays = new CheckedListBox();
            this.ckblAux = new CheckedListBox();
            this.labelAux = new Label();
            this.labelRelays = new Label();
            this.valveGroupBox = new GroupBox();
            this.valveInjectRadioButton = new RadioButton();
            this.valveLoadRadioButton = new RadioButton();
            ((ISupportInitialize)(this.stoptimeNumericUpDown)).BeginInit();
            this.cellControl.SuspendLayout();
            this.mainTab.SuspendLayout();
            this.sensorGroupBox.SuspendLayout();
            this.pulse2PotentialPanel.SuspendLayout();
            ((ISupportInitialize)(this.pulseType2DataGrid)).BeginInit();
            this.pulse1PotentialPanel.SuspendLayout();
            this.pulseL5Panel.SuspendLayout();
            ((ISupportInitialize)(this.t5NumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.e5NumericUpDown)).BeginInit();
            this.pulseL4panel.SuspendLayout();
            ((ISupportInitialize)(this.t4NumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.e4NumericUpDown)).BeginInit();
            this.pulseL3panel.SuspendLayout();
            this.sampleTimePanel.SuspendLayout();
            ((ISupportInitialize)(this.t3NumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.e3NumericUpDown)).BeginInit();
            this.pulseL2panel.SuspendLayout();
            ((ISupportInitialize)(this.t2NumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.e2NumericUpDown)).BeginInit();
            this.pulseL1panel.SuspendLayout();
            ((ISupportInitialize)(this.t1NumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.e1NumericUpDown)).BeginInit();
            this.dcPanel.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((ISupportInitialize)(this.dcPotentialNumericUpDown)).BeginInit();
            this.pulseRatePanel.SuspendLayout();
            this.modeGroupBox.SuspendLayout();
            this.modeGroupPanel.SuspendLayout();
            this.cellPanel.SuspendLayout();
            this.outputTab.SuspendLayout();
            this.outputPanel.SuspendLayout();
            this.polarityGroupBox.SuspendLayout();
            this.outputSubPanel.SuspendLayout();
            this.filterPanel.SuspendLayout();
            this.rangePanel.SuspendLayout();
            this.offsetPanel.SuspendLayout();
            this.timeTableTab.SuspendLayout();
            this.posttimeGroupBox.SuspendLayout();
            this.posttimeGroupPanel.SuspendLayout();
            ((ISupportInitialize)(this.posttimeNumericUpDown)).BeginInit();
            this.stoptimeGroupBox.SuspendLayout();
            this.stoptimeGroupPanel.SuspendLayout();
            this.cellSelectionPanel.SuspendLayout();
            ((ISupportInitialize)(this.temperatureNumericUpDown)).BeginInit();
            this.temperatureActivePanel.SuspendLayout();
            this.ovenGroupBox.SuspendLayout();
            this.ovenSubPanel.SuspendLayout();
            this.temperatureControlGroupBox.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(this.temperatureDurationControlNumericUpDown)).BeginInit();
            ((ISupportInitialize)(this.temperatureDifferenceNumericUpDown)).BeginInit();
            this.cellGroupBox.SuspendLayout();
            this.runtimePanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panelDisplayOptions.SuspendLayout();
            this.outputsGroupBox.SuspendLayout();
            this.valveGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // cellOnCheckBox
            // 
            this.cellOnCheckBox.Dock = DockStyle.Fill;
            this.cellOnCheckBox.Location = new Point(3, 3);
            this.cellOnCheckBox.Name = "cellOnCheckBox";
            this.cellOnCheckBox.Padding = new Padding(6, 6, 3, 3);
            this.cellOnCheckBox.Size = new Size(209, 28);
            this.cellOnCheckBox.TabIndex = 2;
            this.cellOnCheckBox.Text = "Cell On";
            this.cellOnCheckBox.UseVisualStyleBackColor = true;
            this.cellOnCheckBox.CheckedChanged += new EventHandler(this.MethodChanged);
            // 
            // stoptimeNumericUpDown
            // 
            this.stoptimeNumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.stoptimeNumericUpDown.DecimalPlaces = 2;
            this.stoptimeNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.stoptimeNumericUpDown.Location = new Point(3, 3);
            this.stoptimeNumericUpDown.Maximum = new decimal(new int[] { 9999900, 0, 0, 131072 });
            this.stoptimeNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.stoptimeNumericUpDown.Name = "stoptimeNumericUpDown";
            this.stoptimeNumericUpDown.Size = new Size(64, 20);
            this.stoptimeNumericUpDown.TabIndex = 2;
            this.stoptimeNumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.stoptimeNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 131072 });
            this.stoptimeNumericUpDown.ValueChanged += new EventHandler(this.MethodChanged);
            this.stoptimeNumericUpDown.TextChanged += new EventHandler(this.stoptimeNumericUpDown_TextChanged);
            // 
            // stoptimeUnitsLabel
            // 
            this.stoptimeUnitsLabel.AutoSize = true;
            this.stoptimeUnitsLabel.Dock = DockStyle.Left;
            this.stoptimeUnitsLabel.Location = new Point(73, 0);
            this.stoptimeUnitsLabel.Name = "stoptimeUnitsLabel";
            this.stoptimeUnitsLabel.Size = new Size(23, 26);
            this.stoptimeUnitsLabel.TabIndex = 3;
            this.stoptimeUnitsLabel.Text = "min";
            this.stoptimeUnitsLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // cellControl
            // 
            this.cellControl.Controls.Add(this.mainTab);
            this.cellControl.Controls.Add(this.outputTab);
            this.cellControl.Controls.Add(this.timeTableTab);
            this.cellControl.Dock = DockStyle.Top;
            this.cellControl.Location = new Point(3, 63);
            this.cellControl.Margin = new Padding(0);
            this.cellControl.Name = "cellControl";
            this.cellControl.Padding = new Point(0, 0);
            this.cellControl.SelectedIndex = 0;
            this.cellControl.Size = new Size(444, 509);
            this.cellControl.SizeMode = TabSizeMode.FillToRight;
            this.cellControl.TabIndex = 3;
            // 
            // mainTab
            // 
            this.mainTab.Controls.Add(this.sensorGroupBox);
            this.mainTab.Controls.Add(this.modeGroupBox);
            this.mainTab.Controls.Add(this.cellPanel);
            this.mainTab.Location = new Point(4, 22);
            this.mainTab.Name = "mainTab";
            this.mainTab.Padding = new Padding(3);
            this.mainTab.Size = new Size(436, 483);
            this.mainTab.TabIndex = 0;
            this.mainTab.Text = "Main";
            this.mainTab.UseVisualStyleBackColor = true;
            // 
            // sensorGroupBox
            // 
            this.sensorGroupBox.AutoSize = true;
            this.sensorGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.sensorGroupBox.Controls.Add(this.pulse2PotentialPanel);
            this.sensorGroupBox.Controls.Add(this.pulse1PotentialPanel);
            this.sensorGroupBox.Controls.Add(this.dcPanel);
            this.sensorGroupBox.Controls.Add(this.pulseRatePanel);
            this.sensorGroupBox.Dock = DockStyle.Fill;
            this.sensorGroupBox.Location = new Point(3, 83);
            this.sensorGroupBox.Name = "sensorGroupBox";
            this.sensorGroupBox.Size = new Size(430, 397);
            this.sensorGroupBox.TabIndex = 9;
            this.sensorGroupBox.TabStop = false;
            this.sensorGroupBox.Text = "Sensor";
            // 
            // pulse2PotentialPanel
            // 
            this.pulse2PotentialPanel.AutoSize = true;
            this.pulse2PotentialPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pulse2PotentialPanel.ColumnCount = 2;
            this.pulse2PotentialPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            this.pulse2PotentialPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            this.pulse2PotentialPanel.Controls.Add(this.pulseType2DataGrid, 0, 0);
            this.pulse2PotentialPanel.Controls.Add(this.panelType2Chart, 1, 0);
            this.pulse2PotentialPanel.Dock = DockStyle.Top;
            this.pulse2PotentialPanel.Location = new Point(3, 236);
            this.pulse2PotentialPanel.Name = "pulse2PotentialPanel";
            this.pulse2PotentialPanel.RowCount = 1;
            this.pulse2PotentialPanel.RowStyles.Add(new RowStyle());
            this.pulse2PotentialPanel.Size = new Size(424, 156);
            this.pulse2PotentialPanel.TabIndex = 10;
            // 
            // pulseType2DataGrid
            // 
            this.pulseType2DataGrid.AllowUserToResizeColumns = false;
            this.pulseType2DataGrid.AllowUserToResizeRows = false;
            this.pulseType2DataGrid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.pulseType2DataGrid.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
            this.pulseType2DataGrid.BackgroundColor = SystemColors.Window;
            this.pulseType2DataGrid.BorderStyle = BorderStyle.None;
            this.pulseType2DataGrid.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
            columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeadersCellStyle.BackColor = SystemColors.Control;
            columnHeadersCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            columnHeadersCellStyle.ForeColor = SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            this.pulseType2DataGrid.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            this.pulseType2DataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.pulseType2DataGrid.Columns.AddRange(new DataGridViewColumn[] {
            this.pulseTime,
            this.pulsePotential,
            this.data});
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.pulseType2DataGrid.DefaultCellStyle = defaultCellStyle;
            this.pulseType2DataGrid.Dock = DockStyle.Fill;
            this.pulseType2DataGrid.Location = new Point(3, 3);
            this.pulseType2DataGrid.MinimumSize = new Size(0, 150);
            this.pulseType2DataGrid.Name = "pulseType2DataGrid";
            rowHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            rowHeadersCellStyle.BackColor = SystemColors.Control;
            rowHeadersCellStyle.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            rowHeadersCellStyle.ForeColor = SystemColors.WindowText;
            rowHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
            rowHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
            rowHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            this.pulseType2DataGrid.RowHeadersDefaultCellStyle = rowHeadersCellStyle;
            this.pulseType2DataGrid.RowTemplate.Resizable = DataGridViewTriState.False;
            this.pulseType2DataGrid.Size = new Size(248, 150);
            this.pulseType2DataGrid.TabIndex = 1;
            this.pulseType2DataGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.OnCellFormatting);
            this.pulseType2DataGrid.CellValidated += new DataGridViewCellEventHandler(this.OnCellValidated);
            this.pulseType2DataGrid.CellValidating += new DataGridViewCellValidatingEventHandler(this.OnCellValidating);
            this.pulseType2DataGrid.CellValueChanged += new DataGridViewCellEventHandler(this.OnValueChanged);
            this.pulseType2DataGrid.CurrentCellDirtyStateChanged += new EventHandler(this.TriggerValueUpdate);
            this.pulseType2DataGrid.DefaultValuesNeeded += new DataGridViewRowEventHandler(this.SetDefaultValues);
            this.pulseType2DataGrid.SortCompare += new DataGridViewSortCompareEventHandler(this.OnSortCompare);
            this.pulseType2DataGrid.UserDeletedRow += new DataGridViewRowEventHandler(this.OnDeletedRow);
            this.pulseType2DataGrid.UserDeletingRow += new DataGridViewRowCancelEventHandler(this.OnDeleteRow);
            this.pulseType2DataGrid.KeyDown += new KeyEventHandler(this.OnKeyPressed);
            // 
            // pulseTime
            // 
            this.pulseTime.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            pulseTimeCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.pulseTime.DefaultCellStyle = pulseTimeCellStyle;
            this.pulseTime.HeaderText = "t (ms)";
            this.pulseTime.Name = "pulseTime";
            this.pulseTime.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // pulsePotential
            // 
            this.pulsePotential.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            pulsePotentialCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.pulsePotential.DefaultCellStyle = pulsePotentialCellStyle;
            this.pulsePotential.HeaderText = "E (mV)";
            this.pulsePotential.Name = "pulsePotential";
            this.pulsePotential.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // data
            // 
            this.data.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.data.DefaultCellStyle = dataCellStyle;
            this.data.FlatStyle = FlatStyle.Popup;
            this.data.HeaderText = "Data";
            this.data.Items.AddRange(new object[] {
            "Begin",
            "End"});
            this.data.Name = "data";
            this.data.Resizable = DataGridViewTriState.True;
            this.data.SortMode = DataGridViewColumnSortMode.Programmatic;
            // 
            // panelType2Chart
            // 
            this.panelType2Chart.AutoSize = true;
            this.panelType2Chart.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelType2Chart.Dock = DockStyle.Fill;
            this.panelType2Chart.Location = new Point(257, 3);
            this.panelType2Chart.Name = "panelType2Chart";
            this.panelType2Chart.Size = new Size(164, 150);
            this.panelType2Chart.TabIndex = 2;
            // 
            // pulse1PotentialPanel
            // 
            this.pulse1PotentialPanel.AutoSize = true;
            this.pulse1PotentialPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pulse1PotentialPanel.ColumnCount = 2;
            this.pulse1PotentialPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.pulse1PotentialPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.pulse1PotentialPanel.Controls.Add(this.pulseL5Panel, 1, 4);
            this.pulse1PotentialPanel.Controls.Add(this.pulseL4panel, 1, 3);
            this.pulse1PotentialPanel.Controls.Add(this.pulseL3panel, 1, 2);
            this.pulse1PotentialPanel.Controls.Add(this.pulseL2panel, 1, 1);
            this.pulse1PotentialPanel.Controls.Add(this.pulseL1panel, 1, 0);
            this.pulse1PotentialPanel.Dock = DockStyle.Top;
            this.pulse1PotentialPanel.Location = new Point(3, 75);
            this.pulse1PotentialPanel.Name = "pulse1PotentialPanel";
            this.pulse1PotentialPanel.RowCount = 5;
            this.pulse1PotentialPanel.RowStyles.Add(new RowStyle());
            this.pulse1PotentialPanel.RowStyles.Add(new RowStyle());
            this.pulse1PotentialPanel.RowStyles.Add(new RowStyle());
            this.pulse1PotentialPanel.RowStyles.Add(new RowStyle());
            this.pulse1PotentialPanel.RowStyles.Add(new RowStyle());
            this.pulse1PotentialPanel.Size = new Size(424, 161);
            this.pulse1PotentialPanel.TabIndex = 7;
            // 
            // pulseL5Panel
            // 
            this.pulseL5Panel.AutoSize = true;
            this.pulseL5Panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pulseL5Panel.ColumnCount = 8;
            this.pulseL5Panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL5Panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.pulseL5Panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL5Panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            this.pulseL5Panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL5Panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.pulseL5Panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL5Panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
            this.pulseL5Panel.Controls.Add(this.t5NumericUpDown, 5, 0);
            this.pulseL5Panel.Controls.Add(this.s5Label, 6, 0);
            this.pulseL5Panel.Controls.Add(this.e5NumericUpDown, 1, 0);
            this.pulseL5Panel.Controls.Add(this.t5label, 4, 0);
            this.pulseL5Panel.Controls.Add(this.u5Label, 2, 0);
            this.pulseL5Panel.Controls.Add(this.e5Label, 0, 0);
            this.pulseL5Panel.Dock = DockStyle.Fill;
            this.pulseL5Panel.Location = new Point(23, 132);
            this.pulseL5Panel.Name = "pulseL5Panel";
            this.pulseL5Panel.RowCount = 1;
            this.pulseL5Panel.RowStyles.Add(new RowStyle());
            this.pulseL5Panel.Size = new Size(398, 26);
            this.pulseL5Panel.TabIndex = 13;
            // 
            // t5NumericUpDown
            // 
            this.t5NumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.t5NumericUpDown.DecimalPlaces = 2;
            this.t5NumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.t5NumericUpDown.Location = new Point(201, 3);
            this.t5NumericUpDown.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
            this.t5NumericUpDown.Name = "t5NumericUpDown";
            this.t5NumericUpDown.Size = new Size(64, 20);
            this.t5NumericUpDown.TabIndex = 19;
            this.t5NumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.t5NumericUpDown.ValueChanged += new EventHandler(this.OnPulse1PotentialChanged);
            // 
            // s5Label
            // 
            this.s5Label.AutoSize = true;
            this.s5Label.Dock = DockStyle.Fill;
            this.s5Label.Location = new Point(271, 0);
            this.s5Label.Name = "s5Label";
            this.s5Label.Size = new Size(12, 26);
            this.s5Label.TabIndex = 12;
            this.s5Label.Text = "s";
            this.s5Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // e5NumericUpDown
            // 
            this.e5NumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.e5NumericUpDown.DecimalPlaces = 2;
            this.e5NumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.e5NumericUpDown.Location = new Point(29, 3);
            this.e5NumericUpDown.Maximum = new decimal(new int[] { 25, 0, 0, 65536 });
            this.e5NumericUpDown.Minimum = new decimal(new int[] { 25, 0, 0, -2147418112 });
            this.e5NumericUpDown.Name = "e5NumericUpDown";
            this.e5NumericUpDown.Size = new Size(64, 20);
            this.e5NumericUpDown.TabIndex = 18;
            this.e5NumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.e5NumericUpDown.ValueChanged += new EventHandler(this.MethodChanged);
            // 
            // t5label
            // 
            this.t5label.AutoSize = true;
            this.t5label.Dock = DockStyle.Fill;
            this.t5label.Location = new Point(179, 0);
            this.t5label.Name = "t5label";
            this.t5label.Size = new Size(16, 26);
            this.t5label.TabIndex = 11;
            this.t5label.Text = "t5";
            this.t5label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // u5Label
            // 
            this.u5Label.AutoSize = true;
            this.u5Label.Dock = DockStyle.Fill;
            this.u5Label.Location = new Point(99, 0);
            this.u5Label.Name = "u5Label";
            this.u5Label.Size = new Size(14, 26);
            this.u5Label.TabIndex = 11;
            this.u5Label.Text = "V";
            this.u5Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // e5Label
            // 
            this.e5Label.AutoSize = true;
            this.e5Label.Dock = DockStyle.Fill;
            this.e5Label.Location = new Point(3, 0);
            this.e5Label.Name = "e5Label";
            this.e5Label.Size = new Size(20, 26);
            this.e5Label.TabIndex = 10;
            this.e5Label.Text = "E5";
            this.e5Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pulseL4panel
            // 
            this.pulseL4panel.AutoSize = true;
            this.pulseL4panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pulseL4panel.ColumnCount = 8;
            this.pulseL4panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL4panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.pulseL4panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL4panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            this.pulseL4panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL4panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.pulseL4panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL4panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
            this.pulseL4panel.Controls.Add(this.s4Label, 6, 0);
            this.pulseL4panel.Controls.Add(this.t4NumericUpDown, 5, 0);
            this.pulseL4panel.Controls.Add(this.e4NumericUpDown, 1, 0);
            this.pulseL4panel.Controls.Add(this.t4Label, 4, 0);
            this.pulseL4panel.Controls.Add(this.u4Label, 2, 0);
            this.pulseL4panel.Controls.Add(this.e4Label, 0, 0);
            this.pulseL4panel.Dock = DockStyle.Fill;
            this.pulseL4panel.Location = new Point(23, 100);
            this.pulseL4panel.Name = "pulseL4panel";
            this.pulseL4panel.RowCount = 1;
            this.pulseL4panel.RowStyles.Add(new RowStyle());
            this.pulseL4panel.Size = new Size(398, 26);
            this.pulseL4panel.TabIndex = 14;
            // 
            // s4Label
            // 
            this.s4Label.AutoSize = true;
            this.s4Label.Dock = DockStyle.Fill;
            this.s4Label.Location = new Point(271, 0);
            this.s4Label.Name = "s4Label";
            this.s4Label.Size = new Size(12, 26);
            this.s4Label.TabIndex = 12;
            this.s4Label.Text = "s";
            this.s4Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // t4NumericUpDown
            // 
            this.t4NumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.t4NumericUpDown.DecimalPlaces = 2;
            this.t4NumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.t4NumericUpDown.Location = new Point(201, 3);
            this.t4NumericUpDown.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
            this.t4NumericUpDown.Name = "t4NumericUpDown";
            this.t4NumericUpDown.Size = new Size(64, 20);
            this.t4NumericUpDown.TabIndex = 19;
            this.t4NumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.t4NumericUpDown.ValueChanged += new EventHandler(this.OnPulse1PotentialChanged);
            // 
            // e4NumericUpDown
            // 
            this.e4NumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.e4NumericUpDown.DecimalPlaces = 2;
            this.e4NumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.e4NumericUpDown.Location = new Point(29, 3);
            this.e4NumericUpDown.Maximum = new decimal(new int[] { 25, 0, 0, 65536 });
            this.e4NumericUpDown.Minimum = new decimal(new int[] { 25, 0, 0, -2147418112 });
            this.e4NumericUpDown.Name = "e4NumericUpDown";
            this.e4NumericUpDown.Size = new Size(64, 20);
            this.e4NumericUpDown.TabIndex = 17;
            this.e4NumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.e4NumericUpDown.ValueChanged += new EventHandler(this.MethodChanged);
            // 
            // t4Label
            // 
            this.t4Label.AutoSize = true;
            this.t4Label.Dock = DockStyle.Fill;
            this.t4Label.Location = new Point(179, 0);
            this.t4Label.Name = "t4Label";
            this.t4Label.Size = new Size(16, 26);
            this.t4Label.TabIndex = 11;
            this.t4Label.Text = "t4";
            this.t4Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // u4Label
            // 
            this.u4Label.AutoSize = true;
            this.u4Label.Dock = DockStyle.Fill;
            this.u4Label.Location = new Point(99, 0);
            this.u4Label.Name = "u4Label";
            this.u4Label.Size = new Size(14, 26);
            this.u4Label.TabIndex = 11;
            this.u4Label.Text = "V";
            this.u4Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // e4Label
            // 
            this.e4Label.AutoSize = true;
            this.e4Label.Dock = DockStyle.Fill;
            this.e4Label.Location = new Point(3, 0);
            this.e4Label.Name = "e4Label";
            this.e4Label.Size = new Size(20, 26);
            this.e4Label.TabIndex = 10;
            this.e4Label.Text = "E4";
            this.e4Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pulseL3panel
            // 
            this.pulseL3panel.AutoSize = true;
            this.pulseL3panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pulseL3panel.ColumnCount = 8;
            this.pulseL3panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL3panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.pulseL3panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL3panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            this.pulseL3panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL3panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.pulseL3panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL3panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
            this.pulseL3panel.Controls.Add(this.sampleTimePanel, 7, 0);
            this.pulseL3panel.Controls.Add(this.s3Label, 6, 0);
            this.pulseL3panel.Controls.Add(this.t3Label, 4, 0);
            this.pulseL3panel.Controls.Add(this.t3NumericUpDown, 5, 0);
            this.pulseL3panel.Controls.Add(this.e3NumericUpDown, 1, 0);
            this.pulseL3panel.Controls.Add(this.u3Label, 2, 0);
            this.pulseL3panel.Controls.Add(this.e3label, 0, 0);
            this.pulseL3panel.Dock = DockStyle.Fill;
            this.pulseL3panel.Location = new Point(23, 67);
            this.pulseL3panel.Name = "pulseL3panel";
            this.pulseL3panel.RowCount = 1;
            this.pulseL3panel.RowStyles.Add(new RowStyle());
            this.pulseL3panel.Size = new Size(398, 27);
            this.pulseL3panel.TabIndex = 12;
            // 
            // sampleTimePanel
            // 
            this.sampleTimePanel.AutoSize = true;
            this.sampleTimePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.sampleTimePanel.ColumnCount = 3;
            this.sampleTimePanel.ColumnStyles.Add(new ColumnStyle());
            this.sampleTimePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.sampleTimePanel.ColumnStyles.Add(new ColumnStyle());
            this.sampleTimePanel.Controls.Add(this.sampleTimeComboBox, 0, 0);
            this.sampleTimePanel.Controls.Add(this.sampleTimeLabel, 0, 0);
            this.sampleTimePanel.Controls.Add(this.sampleTimeUnitLabel, 2, 0);
            this.sampleTimePanel.Dock = DockStyle.Right;
            this.sampleTimePanel.Location = new Point(286, 0);
            this.sampleTimePanel.Margin = new Padding(0);
            this.sampleTimePanel.Name = "sampleTimePanel";
            this.sampleTimePanel.RowCount = 1;
            this.sampleTimePanel.RowStyles.Add(new RowStyle());
            this.sampleTimePanel.Size = new Size(112, 27);
            this.sampleTimePanel.TabIndex = 14;
            // 
            // sampleTimeComboBox
            // 
            this.sampleTimeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.sampleTimeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.sampleTimeComboBox.FormattingEnabled = true;
            this.sampleTimeComboBox.Location = new Point(24, 3);
            this.sampleTimeComboBox.Name = "sampleTimeComboBox";
            this.sampleTimeComboBox.Size = new Size(64, 21);
            this.sampleTimeComboBox.TabIndex = 14;
            this.sampleTimeComboBox.SelectedValueChanged += new EventHandler(this.MethodChanged);
            // 
            // sampleTimeLabel
            // 
            this.sampleTimeLabel.AutoSize = true;
            this.sampleTimeLabel.Dock = DockStyle.Fill;
            this.sampleTimeLabel.Location = new Point(3, 0);
            this.sampleTimeLabel.Name = "sampleTimeLabel";
            this.sampleTimeLabel.Size = new Size(15, 27);
            this.sampleTimeLabel.TabIndex = 12;
            this.sampleTimeLabel.Text = "ts";
            this.sampleTimeLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // sampleTimeUnitLabel
            // 
            this.sampleTimeUnitLabel.AutoSize = true;
            this.sampleTimeUnitLabel.Dock = DockStyle.Left;
            this.sampleTimeUnitLabel.Location = new Point(94, 0);
            this.sampleTimeUnitLabel.Name = "sampleTimeUnitLabel";
            this.sampleTimeUnitLabel.Size = new Size(20, 27);
            this.sampleTimeUnitLabel.TabIndex = 13;
            this.sampleTimeUnitLabel.Text = "ms";
            this.sampleTimeUnitLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // s3Label
            // 
            this.s3Label.AutoSize = true;
            this.s3Label.Dock = DockStyle.Fill;
            this.s3Label.Location = new Point(271, 0);
            this.s3Label.Name = "s3Label";
            this.s3Label.Size = new Size(12, 27);
            this.s3Label.TabIndex = 12;
            this.s3Label.Text = "s";
            this.s3Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // t3Label
            // 
            this.t3Label.AutoSize = true;
            this.t3Label.Dock = DockStyle.Fill;
            this.t3Label.Location = new Point(179, 0);
            this.t3Label.Name = "t3Label";
            this.t3Label.Size = new Size(16, 27);
            this.t3Label.TabIndex = 11;
            this.t3Label.Text = "t3";
            this.t3Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // t3NumericUpDown
            // 
            this.t3NumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.t3NumericUpDown.DecimalPlaces = 2;
            this.t3NumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.t3NumericUpDown.Location = new Point(201, 3);
            this.t3NumericUpDown.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
            this.t3NumericUpDown.Name = "t3NumericUpDown";
            this.t3NumericUpDown.Size = new Size(64, 20);
            this.t3NumericUpDown.TabIndex = 19;
            this.t3NumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.t3NumericUpDown.ValueChanged += new EventHandler(this.OnPulse1PotentialChanged);
            // 
            // e3NumericUpDown
            // 
            this.e3NumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.e3NumericUpDown.DecimalPlaces = 2;
            this.e3NumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.e3NumericUpDown.Location = new Point(29, 3);
            this.e3NumericUpDown.Maximum = new decimal(new int[] { 25, 0, 0, 65536 });
            this.e3NumericUpDown.Minimum = new decimal(new int[] { 25, 0, 0, -2147418112 });
            this.e3NumericUpDown.Name = "e3NumericUpDown";
            this.e3NumericUpDown.Size = new Size(64, 20);
            this.e3NumericUpDown.TabIndex = 16;
            this.e3NumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.e3NumericUpDown.ValueChanged += new EventHandler(this.MethodChanged);
            // 
            // u3Label
            // 
            this.u3Label.AutoSize = true;
            this.u3Label.Dock = DockStyle.Fill;
            this.u3Label.Location = new Point(99, 0);
            this.u3Label.Name = "u3Label";
            this.u3Label.Size = new Size(14, 27);
            this.u3Label.TabIndex = 11;
            this.u3Label.Text = "V";
            this.u3Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // e3label
            // 
            this.e3label.AutoSize = true;
            this.e3label.Dock = DockStyle.Fill;
            this.e3label.Location = new Point(3, 0);
            this.e3label.Name = "e3label";
            this.e3label.Size = new Size(20, 27);
            this.e3label.TabIndex = 10;
            this.e3label.Text = "E3";
            this.e3label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pulseL2panel
            // 
            this.pulseL2panel.AutoSize = true;
            this.pulseL2panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pulseL2panel.ColumnCount = 8;
            this.pulseL2panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL2panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.pulseL2panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL2panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            this.pulseL2panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL2panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.pulseL2panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL2panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
            this.pulseL2panel.Controls.Add(this.s2Label, 6, 0);
            this.pulseL2panel.Controls.Add(this.t2Label, 4, 0);
            this.pulseL2panel.Controls.Add(this.u2Label, 2, 0);
            this.pulseL2panel.Controls.Add(this.t2NumericUpDown, 5, 0);
            this.pulseL2panel.Controls.Add(this.e2NumericUpDown, 1, 0);
            this.pulseL2panel.Controls.Add(this.e2Label, 0, 0);
            this.pulseL2panel.Dock = DockStyle.Fill;
            this.pulseL2panel.Location = new Point(23, 35);
            this.pulseL2panel.Name = "pulseL2panel";
            this.pulseL2panel.RowCount = 1;
            this.pulseL2panel.RowStyles.Add(new RowStyle());
            this.pulseL2panel.Size = new Size(398, 26);
            this.pulseL2panel.TabIndex = 11;
            // 
            // s2Label
            // 
            this.s2Label.AutoSize = true;
            this.s2Label.Dock = DockStyle.Fill;
            this.s2Label.Location = new Point(271, 0);
            this.s2Label.Name = "s2Label";
            this.s2Label.Size = new Size(12, 26);
            this.s2Label.TabIndex = 12;
            this.s2Label.Text = "s";
            this.s2Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // t2Label
            // 
            this.t2Label.AutoSize = true;
            this.t2Label.Dock = DockStyle.Fill;
            this.t2Label.Location = new Point(179, 0);
            this.t2Label.Name = "t2Label";
            this.t2Label.Size = new Size(16, 26);
            this.t2Label.TabIndex = 11;
            this.t2Label.Text = "t2";
            this.t2Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // u2Label
            // 
            this.u2Label.AutoSize = true;
            this.u2Label.Dock = DockStyle.Fill;
            this.u2Label.Location = new Point(99, 0);
            this.u2Label.Name = "u2Label";
            this.u2Label.Size = new Size(14, 26);
            this.u2Label.TabIndex = 11;
            this.u2Label.Text = "V";
            this.u2Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // t2NumericUpDown
            // 
            this.t2NumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.t2NumericUpDown.DecimalPlaces = 2;
            this.t2NumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.t2NumericUpDown.Location = new Point(201, 3);
            this.t2NumericUpDown.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
            this.t2NumericUpDown.Name = "t2NumericUpDown";
            this.t2NumericUpDown.Size = new Size(64, 20);
            this.t2NumericUpDown.TabIndex = 19;
            this.t2NumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.t2NumericUpDown.ValueChanged += new EventHandler(this.OnPulse1PotentialChanged);
            // 
            // e2NumericUpDown
            // 
            this.e2NumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.e2NumericUpDown.DecimalPlaces = 2;
            this.e2NumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.e2NumericUpDown.Location = new Point(29, 3);
            this.e2NumericUpDown.Maximum = new decimal(new int[] { 25, 0, 0, 65536 });
            this.e2NumericUpDown.Minimum = new decimal(new int[] { 25, 0, 0, -2147418112 });
            this.e2NumericUpDown.Name = "e2NumericUpDown";
            this.e2NumericUpDown.Size = new Size(64, 20);
            this.e2NumericUpDown.TabIndex = 15;
            this.e2NumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.e2NumericUpDown.ValueChanged += new EventHandler(this.MethodChanged);
            // 
            // e2Label
            // 
            this.e2Label.AutoSize = true;
            this.e2Label.Dock = DockStyle.Fill;
            this.e2Label.Location = new Point(3, 0);
            this.e2Label.Name = "e2Label";
            this.e2Label.Size = new Size(20, 26);
            this.e2Label.TabIndex = 10;
            this.e2Label.Text = "E2";
            this.e2Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pulseL1panel
            // 
            this.pulseL1panel.AutoSize = true;
            this.pulseL1panel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pulseL1panel.ColumnCount = 8;
            this.pulseL1panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL1panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.pulseL1panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL1panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35F));
            this.pulseL1panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL1panel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.pulseL1panel.ColumnStyles.Add(new ColumnStyle());
            this.pulseL1panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 65F));
            this.pulseL1panel.Controls.Add(this.s1Label, 6, 0);
            this.pulseL1panel.Controls.Add(this.t1Label, 4, 0);
            this.pulseL1panel.Controls.Add(this.u1Label, 2, 0);
            this.pulseL1panel.Controls.Add(this.e1Label, 0, 0);
            this.pulseL1panel.Controls.Add(this.t1NumericUpDown, 5, 0);
            this.pulseL1panel.Controls.Add(this.e1NumericUpDown, 1, 0);
            this.pulseL1panel.Dock = DockStyle.Fill;
            this.pulseL1panel.Location = new Point(23, 3);
            this.pulseL1panel.Name = "pulseL1panel";
            this.pulseL1panel.RowCount = 1;
            this.pulseL1panel.RowStyles.Add(new RowStyle());
            this.pulseL1panel.Size = new Size(398, 26);
            this.pulseL1panel.TabIndex = 10;
            // 
            // s1Label
            // 
            this.s1Label.AutoSize = true;
            this.s1Label.Dock = DockStyle.Fill;
            this.s1Label.Location = new Point(271, 0);
            this.s1Label.Name = "s1Label";
            this.s1Label.Size = new Size(12, 26);
            this.s1Label.TabIndex = 12;
            this.s1Label.Text = "s";
            this.s1Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // t1Label
            // 
            this.t1Label.AutoSize = true;
            this.t1Label.Dock = DockStyle.Fill;
            this.t1Label.Location = new Point(179, 0);
            this.t1Label.Name = "t1Label";
            this.t1Label.Size = new Size(16, 26);
            this.t1Label.TabIndex = 11;
            this.t1Label.Text = "t1";
            this.t1Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // u1Label
            // 
            this.u1Label.AutoSize = true;
            this.u1Label.Dock = DockStyle.Fill;
            this.u1Label.Location = new Point(99, 0);
            this.u1Label.Name = "u1Label";
            this.u1Label.Size = new Size(14, 26);
            this.u1Label.TabIndex = 11;
            this.u1Label.Text = "V";
            this.u1Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // e1Label
            // 
            this.e1Label.AutoSize = true;
            this.e1Label.Dock = DockStyle.Fill;
            this.e1Label.Location = new Point(3, 0);
            this.e1Label.Name = "e1Label";
            this.e1Label.Size = new Size(20, 26);
            this.e1Label.TabIndex = 10;
            this.e1Label.Text = "E1";
            this.e1Label.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // t1NumericUpDown
            // 
            this.t1NumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.t1NumericUpDown.DecimalPlaces = 2;
            this.t1NumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.t1NumericUpDown.Location = new Point(201, 3);
            this.t1NumericUpDown.Maximum = new decimal(new int[] { 2, 0, 0, 0 });
            this.t1NumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.t1NumericUpDown.Name = "t1NumericUpDown";
            this.t1NumericUpDown.Size = new Size(64, 20);
            this.t1NumericUpDown.TabIndex = 19;
            this.t1NumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.t1NumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            this.t1NumericUpDown.ValueChanged += new EventHandler(this.OnPulse1PotentialChanged);
            // 
            // e1NumericUpDown
            // 
            this.e1NumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.e1NumericUpDown.DecimalPlaces = 2;
            this.e1NumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.e1NumericUpDown.Location = new Point(29, 3);
            this.e1NumericUpDown.Maximum = new decimal(new int[] { 25, 0, 0, 65536 });
            this.e1NumericUpDown.Minimum = new decimal(new int[] { 25, 0, 0, -2147418112 });
            this.e1NumericUpDown.Name = "e1NumericUpDown";
            this.e1NumericUpDown.Size = new Size(64, 20);
            this.e1NumericUpDown.TabIndex = 14;
            this.e1NumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.e1NumericUpDown.ValueChanged += new EventHandler(this.MethodChanged);
            // 
            // dcPanel
            // 
            this.dcPanel.AutoSize = true;
            this.dcPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.dcPanel.ColumnCount = 2;
            this.dcPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.dcPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.dcPanel.Controls.Add(this.flowLayoutPanel1, 0, 0);
            this.dcPanel.Controls.Add(this.flowLayoutPanel2, 1, 0);
            this.dcPanel.Dock = DockStyle.Top;
            this.dcPanel.Location = new Point(3, 44);
            this.dcPanel.Name = "dcPanel";
            this.dcPanel.RowCount = 1;
            this.dcPanel.RowStyles.Add(new RowStyle());
            this.dcPanel.Size = new Size(424, 31);
            this.dcPanel.TabIndex = 6;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.Controls.Add(this.dcRateLabel);
            this.flowLayoutPanel1.Controls.Add(this.dcRateComboBox);
            this.flowLayoutPanel1.Controls.Add(this.dcRateUnitLabel);
            this.flowLayoutPanel1.Location = new Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new Size(179, 25);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // dcRateLabel
            // 
            this.dcRateLabel.AutoSize = true;
            this.dcRateLabel.Dock = DockStyle.Left;
            this.dcRateLabel.Location = new Point(3, 0);
            this.dcRateLabel.Name = "dcRateLabel";
            this.dcRateLabel.Padding = new Padding(5, 6, 6, 6);
            this.dcRateLabel.Size = new Size(41, 25);
            this.dcRateLabel.TabIndex = 1;
            this.dcRateLabel.Text = "Rate";
            this.dcRateLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dcRateComboBox
            // 
            this.dcRateComboBox.Dock = DockStyle.Left;
            this.dcRateComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.dcRateComboBox.FormattingEnabled = true;
            this.dcRateComboBox.Location = new Point(50, 3);
            this.dcRateComboBox.Name = "dcRateComboBox";
            this.dcRateComboBox.Size = new Size(94, 21);
            this.dcRateComboBox.TabIndex = 0;
            this.dcRateComboBox.SelectedValueChanged += new EventHandler(this.MethodChanged);
            // 
            // dcRateUnitLabel
            // 
            this.dcRateUnitLabel.AutoSize = true;
            this.dcRateUnitLabel.Dock = DockStyle.Left;
            this.dcRateUnitLabel.Location = new Point(150, 0);
            this.dcRateUnitLabel.Name = "dcRateUnitLabel";
            this.dcRateUnitLabel.Padding = new Padding(0, 6, 6, 6);
            this.dcRateUnitLabel.Size = new Size(26, 25);
            this.dcRateUnitLabel.TabIndex = 21;
            this.dcRateUnitLabel.Text = "Hz";
            this.dcRateUnitLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.AutoSize = true;
            this.flowLayoutPanel2.Controls.Add(this.dcPotentialLabel);
            this.flowLayoutPanel2.Controls.Add(this.dcPotentialNumericUpDown);
            this.flowLayoutPanel2.Controls.Add(this.dcPotentialUnitLabel);
            this.flowLayoutPanel2.Location = new Point(215, 3);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new Size(147, 25);
            this.flowLayoutPanel2.TabIndex = 1;
            // 
            // dcPotentialLabel
            // 
            this.dcPotentialLabel.AutoSize = true;
            this.dcPotentialLabel.Dock = DockStyle.Left;
            this.dcPotentialLabel.Location = new Point(3, 0);
            this.dcPotentialLabel.Name = "dcPotentialLabel";
            this.dcPotentialLabel.Padding = new Padding(6, 6, 5, 5);
            this.dcPotentialLabel.Size = new Size(45, 25);
            this.dcPotentialLabel.TabIndex = 2;
            this.dcPotentialLabel.Text = "E Cell";
            this.dcPotentialLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // dcPotentialNumericUpDown
            // 
            this.dcPotentialNumericUpDown.DecimalPlaces = 2;
            this.dcPotentialNumericUpDown.Dock = DockStyle.Left;
            this.dcPotentialNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.dcPotentialNumericUpDown.Location = new Point(54, 3);
            this.dcPotentialNumericUpDown.Maximum = new decimal(new int[] { 25, 0, 0, 65536 });
            this.dcPotentialNumericUpDown.Minimum = new decimal(new int[] { 25, 0, 0, -2147418112 });
            this.dcPotentialNumericUpDown.Name = "dcPotentialNumericUpDown";
            this.dcPotentialNumericUpDown.Size = new Size(64, 20);
            this.dcPotentialNumericUpDown.TabIndex = 20;
            this.dcPotentialNumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.dcPotentialNumericUpDown.ValueChanged += new EventHandler(this.MethodChanged);
            // 
            // dcPotentialUnitLabel
            // 
            this.dcPotentialUnitLabel.AutoSize = true;
            this.dcPotentialUnitLabel.Dock = DockStyle.Left;
            this.dcPotentialUnitLabel.Location = new Point(124, 0);
            this.dcPotentialUnitLabel.Name = "dcPotentialUnitLabel";
            this.dcPotentialUnitLabel.Padding = new Padding(0, 6, 6, 6);
            this.dcPotentialUnitLabel.Size = new Size(20, 25);
            this.dcPotentialUnitLabel.TabIndex = 9;
            this.dcPotentialUnitLabel.Text = "V";
            this.dcPotentialUnitLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pulseRatePanel
            // 
            this.pulseRatePanel.AutoSize = true;
            this.pulseRatePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.pulseRatePanel.ColumnCount = 5;
            this.pulseRatePanel.ColumnStyles.Add(new ColumnStyle());
            this.pulseRatePanel.ColumnStyles.Add(new ColumnStyle());
            this.pulseRatePanel.ColumnStyles.Add(new ColumnStyle());
            this.pulseRatePanel.ColumnStyles.Add(new ColumnStyle());
            this.pulseRatePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.pulseRatePanel.Controls.Add(this.pulseRateUnitLabel, 3, 0);
            this.pulseRatePanel.Controls.Add(this.pulseRateValueLabel, 2, 0);
            this.pulseRatePanel.Controls.Add(this.pulseRateLabel, 0, 0);
            this.pulseRatePanel.Dock = DockStyle.Top;
            this.pulseRatePanel.Location = new Point(3, 16);
            this.pulseRatePanel.Name = "pulseRatePanel";
            this.pulseRatePanel.Padding = new Padding(0, 5, 0, 0);
            this.pulseRatePanel.RowCount = 1;
            this.pulseRatePanel.RowStyles.Add(new RowStyle());
            this.pulseRatePanel.Size = new Size(424, 28);
            this.pulseRatePanel.TabIndex = 8;
            // 
            // pulseRateUnitLabel
            // 
            this.pulseRateUnitLabel.AutoSize = true;
            this.pulseRateUnitLabel.Dock = DockStyle.Left;
            this.pulseRateUnitLabel.Location = new Point(91, 5);
            this.pulseRateUnitLabel.Name = "pulseRateUnitLabel";
            this.pulseRateUnitLabel.Size = new Size(20, 23);
            this.pulseRateUnitLabel.TabIndex = 10;
            this.pulseRateUnitLabel.Text = "Hz";
            this.pulseRateUnitLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pulseRateValueLabel
            // 
            this.pulseRateValueLabel.AutoSize = true;
            this.pulseRateValueLabel.Dock = DockStyle.Right;
            this.pulseRateValueLabel.Location = new Point(52, 5);
            this.pulseRateValueLabel.Name = "pulseRateValueLabel";
            this.pulseRateValueLabel.Padding = new Padding(20, 5, 0, 5);
            this.pulseRateValueLabel.Size = new Size(33, 23);
            this.pulseRateValueLabel.TabIndex = 10;
            this.pulseRateValueLabel.Text = "0";
            this.pulseRateValueLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pulseRateLabel
            // 
            this.pulseRateLabel.AutoSize = true;
            this.pulseRateLabel.Dock = DockStyle.Fill;
            this.pulseRateLabel.Location = new Point(3, 5);
            this.pulseRateLabel.Name = "pulseRateLabel";
            this.pulseRateLabel.Padding = new Padding(8, 5, 5, 5);
            this.pulseRateLabel.Size = new Size(43, 23);
            this.pulseRateLabel.TabIndex = 2;
            this.pulseRateLabel.Text = "Rate";
            // 
            // modeGroupBox
            // 
            this.modeGroupBox.AutoSize = true;
            this.modeGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.modeGroupBox.Controls.Add(this.modeGroupPanel);
            this.modeGroupBox.Dock = DockStyle.Top;
            this.modeGroupBox.Location = new Point(3, 37);
            this.modeGroupBox.Margin = new Padding(0, 0, 3, 0);
            this.modeGroupBox.Name = "modeGroupBox";
            this.modeGroupBox.Size = new Size(430, 46);
            this.modeGroupBox.TabIndex = 11;
            this.modeGroupBox.TabStop = false;
            this.modeGroupBox.Text = "Mode";
            // 
            // modeGroupPanel
            // 
            this.modeGroupPanel.AutoSize = true;
            this.modeGroupPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.modeGroupPanel.ColumnCount = 3;
            this.modeGroupPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.modeGroupPanel.ColumnStyles.Add(new ColumnStyle());
            this.modeGroupPanel.ColumnStyles.Add(new ColumnStyle());
            this.modeGroupPanel.Controls.Add(this.modeComboBox, 0, 0);
            this.modeGroupPanel.Controls.Add(this.pulse2CheckBox, 1, 0);
            this.modeGroupPanel.Dock = DockStyle.Fill;
            this.modeGroupPanel.Location = new Point(3, 16);
            this.modeGroupPanel.Name = "modeGroupPanel";
            this.modeGroupPanel.RowCount = 1;
            this.modeGroupPanel.RowStyles.Add(new RowStyle());
            this.modeGroupPanel.Size = new Size(424, 27);
            this.modeGroupPanel.TabIndex = 10;
            // 
            // modeComboBox
            // 
            this.modeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.modeComboBox.FormattingEnabled = true;
            this.modeComboBox.Location = new Point(3, 3);
            this.modeComboBox.Name = "modeComboBox";
            this.modeComboBox.Size = new Size(94, 21);
            this.modeComboBox.TabIndex = 3;
            this.modeComboBox.SelectedValueChanged += new EventHandler(this.OnModeChanged);
            // 
            // pulse2CheckBox
            // 
            this.pulse2CheckBox.AutoSize = true;
            this.pulse2CheckBox.Dock = DockStyle.Fill;
            this.pulse2CheckBox.Location = new Point(103, 3);
            this.pulse2CheckBox.Name = "pulse2CheckBox";
            this.pulse2CheckBox.Padding = new Padding(5, 0, 0, 0);
            this.pulse2CheckBox.Size = new Size(64, 21);
            this.pulse2CheckBox.TabIndex = 4;
            this.pulse2CheckBox.Text = "Type 2";
            this.pulse2CheckBox.UseVisualStyleBackColor = true;
            this.pulse2CheckBox.CheckedChanged += new EventHandler(this.OnPulseType2ValueChanged);
            // 
            // cellPanel
            // 
            this.cellPanel.AutoSize = true;
            this.cellPanel.ColumnCount = 2;
            this.cellPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.cellPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.cellPanel.Controls.Add(this.autozeroCheckbox, 1, 0);
            this.cellPanel.Controls.Add(this.cellOnCheckBox, 0, 0);
            this.cellPanel.Dock = DockStyle.Top;
            this.cellPanel.Location = new Point(3, 3);
            this.cellPanel.Name = "cellPanel";
            this.cellPanel.RowCount = 1;
            this.cellPanel.RowStyles.Add(new RowStyle());
            this.cellPanel.Size = new Size(430, 34);
            this.cellPanel.TabIndex = 3;
            // 
            // autozeroCheckbox
            // 
            this.autozeroCheckbox.Dock = DockStyle.Fill;
            this.autozeroCheckbox.Location = new Point(218, 3);
            this.autozeroCheckbox.Name = "autozeroCheckbox";
            this.autozeroCheckbox.Padding = new Padding(6, 6, 3, 3);
            this.autozeroCheckbox.Size = new Size(209, 28);
            this.autozeroCheckbox.TabIndex = 5;
            this.autozeroCheckbox.Text = "Autozero at start";
            this.autozeroCheckbox.UseVisualStyleBackColor = true;
            this.autozeroCheckbox.CheckedChanged += new EventHandler(this.MethodChanged);
            // 
            // outputTab
            // 
            this.outputTab.Controls.Add(this.outputPanel);
            this.outputTab.Location = new Point(4, 22);
            this.outputTab.Name = "outputTab";
            this.outputTab.Padding = new Padding(3);
            this.outputTab.Size = new Size(436, 483);
            this.outputTab.TabIndex = 1;
            this.outputTab.Text = "Output";
            this.outputTab.UseVisualStyleBackColor = true;
            // 
            // outputPanel
            // 
            this.outputPanel.AutoSize = true;
            this.outputPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.outputPanel.ColumnCount = 3;
            this.outputPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 64.70588F));
            this.outputPanel.ColumnStyles.Add(new ColumnStyle());
            this.outputPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 35.29412F));
            this.outputPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
            this.outputPanel.Controls.Add(this.polarityGroupBox, 1, 0);
            this.outputPanel.Controls.Add(this.outputSubPanel, 0, 0);
            this.outputPanel.Dock = DockStyle.Top;
            this.outputPanel.Location = new Point(3, 3);
            this.outputPanel.Name = "outputPanel";
            this.outputPanel.RowCount = 1;
            this.outputPanel.RowStyles.Add(new RowStyle());
            this.outputPanel.Size = new Size(430, 130);
            this.outputPanel.TabIndex = 2;
            // 
            // polarityGroupBox
            // 
            this.polarityGroupBox.Controls.Add(this.polarity0RadioButton);
            this.polarityGroupBox.Controls.Add(this.polarity1RadioButton);
            this.polarityGroupBox.Location = new Point(225, 3);
            this.polarityGroupBox.Name = "polarityGroupBox";
            this.polarityGroupBox.Size = new Size(80, 70);
            this.polarityGroupBox.TabIndex = 0;
            this.polarityGroupBox.TabStop = false;
            this.polarityGroupBox.Text = "Polarity";
            // 
            // polarity0RadioButton
            // 
            this.polarity0RadioButton.AutoSize = true;
            this.polarity0RadioButton.Location = new Point(29, 42);
            this.polarity0RadioButton.Name = "polarity0RadioButton";
            this.polarity0RadioButton.Size = new Size(28, 17);
            this.polarity0RadioButton.TabIndex = 1;
            this.polarity0RadioButton.TabStop = true;
            this.polarity0RadioButton.Text = "-";
            this.polarity0RadioButton.UseVisualStyleBackColor = true;
            this.polarity0RadioButton.CheckedChanged += new EventHandler(this.OnPolarity0Changed);
            // 
            // polarity1RadioButton
            // 
            this.polarity1RadioButton.AutoSize = true;
            this.polarity1RadioButton.Location = new Point(29, 19);
            this.polarity1RadioButton.Name = "polarity1RadioButton";
            this.polarity1RadioButton.Size = new Size(31, 17);
            this.polarity1RadioButton.TabIndex = 0;
            this.polarity1RadioButton.TabStop = true;
            this.polarity1RadioButton.Text = "+";
            this.polarity1RadioButton.UseVisualStyleBackColor = true;
            this.polarity1RadioButton.CheckedChanged += new EventHandler(this.OnPolarity1Changed);
            // 
            // outputSubPanel
            // 
            this.outputSubPanel.AutoSize = true;
            this.outputSubPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.outputSubPanel.ColumnCount = 1;
            this.outputSubPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.outputSubPanel.Controls.Add(this.filterPanel, 0, 3);
            this.outputSubPanel.Controls.Add(this.rangePanel, 0, 1);
            this.outputSubPanel.Controls.Add(this.offsetPanel, 0, 2);
            this.outputSubPanel.Controls.Add(this.compensationCheckBox, 0, 0);
            this.outputSubPanel.Dock = DockStyle.Fill;
            this.outputSubPanel.Location = new Point(3, 3);
            this.outputSubPanel.Name = "outputSubPanel";
            this.outputSubPanel.RowCount = 4;
            this.outputSubPanel.RowStyles.Add(new RowStyle());
            this.outputSubPanel.RowStyles.Add(new RowStyle());
            this.outputSubPanel.RowStyles.Add(new RowStyle());
            this.outputSubPanel.RowStyles.Add(new RowStyle());
            this.outputSubPanel.Size = new Size(216, 124);
            this.outputSubPanel.TabIndex = 1;
            // 
            // filterPanel
            // 
            this.filterPanel.AutoSize = true;
            this.filterPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.filterPanel.ColumnCount = 3;
            this.filterPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            this.filterPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.filterPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.filterPanel.Controls.Add(this.filterUnitLabel, 2, 0);
            this.filterPanel.Controls.Add(this.filterComboBox, 1, 0);
            this.filterPanel.Controls.Add(this.filterCheckBox, 0, 0);
            this.filterPanel.Dock = DockStyle.Fill;
            this.filterPanel.Location = new Point(3, 92);
            this.filterPanel.MaximumSize = new Size(0, 29);
            this.filterPanel.Name = "filterPanel";
            this.filterPanel.RowCount = 1;
            this.filterPanel.RowStyles.Add(new RowStyle());
            this.filterPanel.Size = new Size(210, 29);
            this.filterPanel.TabIndex = 5;
            // 
            // filterUnitLabel
            // 
            this.filterUnitLabel.AutoSize = true;
            this.filterUnitLabel.Dock = DockStyle.Left;
            this.filterUnitLabel.Location = new Point(163, 0);
            this.filterUnitLabel.Name = "filterUnitLabel";
            this.filterUnitLabel.Size = new Size(20, 29);
            this.filterUnitLabel.TabIndex = 7;
            this.filterUnitLabel.Text = "Hz";
            this.filterUnitLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // filterComboBox
            // 
            this.filterComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.filterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.filterComboBox.FormattingEnabled = true;
            this.filterComboBox.Location = new Point(63, 3);
            this.filterComboBox.Name = "filterComboBox";
            this.filterComboBox.Size = new Size(94, 21);
            this.filterComboBox.TabIndex = 8;
            this.filterComboBox.SelectedValueChanged += new EventHandler(this.OnFilterChanged);
            // 
            // filterCheckBox
            // 
            this.filterCheckBox.AutoSize = true;
            this.filterCheckBox.Dock = DockStyle.Left;
            this.filterCheckBox.Location = new Point(3, 3);
            this.filterCheckBox.Name = "filterCheckBox";
            this.filterCheckBox.Padding = new Padding(3);
            this.filterCheckBox.Size = new Size(54, 23);
            this.filterCheckBox.TabIndex = 3;
            this.filterCheckBox.Text = "Filter";
            this.filterCheckBox.UseVisualStyleBackColor = true;
            this.filterCheckBox.CheckedChanged += new EventHandler(this.OnActiveFilterChanged);
            // 
            // rangePanel
            // 
            this.rangePanel.AutoSize = true;
            this.rangePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.rangePanel.ColumnCount = 3;
            this.rangePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            this.rangePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.rangePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.rangePanel.Controls.Add(this.rangeComboBox, 1, 0);
            this.rangePanel.Controls.Add(this.rangeLabel, 0, 0);
            this.rangePanel.Dock = DockStyle.Fill;
            this.rangePanel.Location = new Point(3, 26);
            this.rangePanel.MaximumSize = new Size(0, 27);
            this.rangePanel.Name = "rangePanel";
            this.rangePanel.RowCount = 1;
            this.rangePanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.rangePanel.Size = new Size(210, 27);
            this.rangePanel.TabIndex = 3;
            // 
            // rangeComboBox
            // 
            this.rangeComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.rangeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.rangeComboBox.FormattingEnabled = true;
            this.rangeComboBox.Location = new Point(63, 3);
            this.rangeComboBox.Name = "rangeComboBox";
            this.rangeComboBox.Size = new Size(94, 21);
            this.rangeComboBox.TabIndex = 6;
            this.rangeComboBox.SelectedValueChanged += new EventHandler(this.MethodChanged);
            // 
            // rangeLabel
            // 
            this.rangeLabel.AutoSize = true;
            this.rangeLabel.Dock = DockStyle.Left;
            this.rangeLabel.Location = new Point(3, 0);
            this.rangeLabel.Name = "rangeLabel";
            this.rangeLabel.Padding = new Padding(3);
            this.rangeLabel.Size = new Size(45, 27);
            this.rangeLabel.TabIndex = 1;
            this.rangeLabel.Text = "Range";
            this.rangeLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // offsetPanel
            // 
            this.offsetPanel.AutoSize = true;
            this.offsetPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.offsetPanel.ColumnCount = 3;
            this.offsetPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 60F));
            this.offsetPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.offsetPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.offsetPanel.Controls.Add(this.offsetUnitLabel, 2, 0);
            this.offsetPanel.Controls.Add(this.offsetComboBox, 1, 0);
            this.offsetPanel.Controls.Add(this.offsetLabel, 0, 0);
            this.offsetPanel.Dock = DockStyle.Fill;
            this.offsetPanel.Location = new Point(3, 59);
            this.offsetPanel.MaximumSize = new Size(0, 27);
            this.offsetPanel.Name = "offsetPanel";
            this.offsetPanel.RowCount = 1;
            this.offsetPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.offsetPanel.Size = new Size(210, 27);
            this.offsetPanel.TabIndex = 4;
            // 
            // offsetUnitLabel
            // 
            this.offsetUnitLabel.AutoSize = true;
            this.offsetUnitLabel.Dock = DockStyle.Left;
            this.offsetUnitLabel.Location = new Point(163, 0);
            this.offsetUnitLabel.Name = "offsetUnitLabel";
            this.offsetUnitLabel.Size = new Size(15, 27);
            this.offsetUnitLabel.TabIndex = 6;
            this.offsetUnitLabel.Text = "%";
            this.offsetUnitLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // offsetComboBox
            // 
            this.offsetComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.offsetComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.offsetComboBox.FormattingEnabled = true;
            this.offsetComboBox.Location = new Point(63, 3);
            this.offsetComboBox.Name = "offsetComboBox";
            this.offsetComboBox.Size = new Size(94, 21);
            this.offsetComboBox.TabIndex = 7;
            this.offsetComboBox.SelectedValueChanged += new EventHandler(this.MethodChanged);
            // 
            // offsetLabel
            // 
            this.offsetLabel.AutoSize = true;
            this.offsetLabel.Dock = DockStyle.Left;
            this.offsetLabel.Location = new Point(3, 0);
            this.offsetLabel.Name = "offsetLabel";
            this.offsetLabel.Padding = new Padding(3);
            this.offsetLabel.Size = new Size(41, 27);
            this.offsetLabel.TabIndex = 2;
            this.offsetLabel.Text = "Offset";
            this.offsetLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // compensationCheckBox
            // 
            this.compensationCheckBox.AutoSize = true;
            this.compensationCheckBox.Location = new Point(3, 3);
            this.compensationCheckBox.Name = "compensationCheckBox";
            this.compensationCheckBox.Padding = new Padding(8, 0, 0, 0);
            this.compensationCheckBox.Size = new Size(118, 17);
            this.compensationCheckBox.TabIndex = 0;
            this.compensationCheckBox.Text = "Compensation On";
            this.compensationCheckBox.UseVisualStyleBackColor = true;
            this.compensationCheckBox.CheckedChanged += new EventHandler(this.MethodChanged);
            // 
            // timeTableEditorPulse
            // 
            this.timeTableEditorPulse.Dock = DockStyle.Fill;
            this.timeTableEditorPulse.IsDirty = false;
            this.timeTableEditorPulse.Location = new Point(0, 0);
            this.timeTableEditorPulse.Name = "timeTableEditorPulse";
            this.timeTableEditorPulse.Size = new Size(436, 483);
            this.timeTableEditorPulse.TabIndex = 10;
            this.timeTableEditorPulse.DataChanged += new TimeTableEditor.DataChangedHandler(this.MethodChanged);
            // 
            // timeTableEditorDC
            // 
            this.timeTableEditorDC.Dock = DockStyle.Fill;
            this.timeTableEditorDC.IsDirty = false;
            this.timeTableEditorDC.Location = new Point(0, 0);
            this.timeTableEditorDC.Name = "timeTableEditorDC";
            this.timeTableEditorDC.Size = new Size(436, 483);
            this.timeTableEditorDC.TabIndex = 9;
            this.timeTableEditorDC.DataChanged += new TimeTableEditor.DataChangedHandler(this.MethodChanged);
            // 
            // timeTableTab
            // 
            this.timeTableTab.Controls.Add(this.timeTableEditorPulse);
            this.timeTableTab.Controls.Add(this.timeTableEditorDC);
            this.timeTableTab.Location = new Point(4, 22);
            this.timeTableTab.Name = "timeTableTab";
            this.timeTableTab.Size = new Size(436, 483);
            this.timeTableTab.TabIndex = 2;
            this.timeTableTab.Text = "Time Table";
            this.timeTableTab.UseVisualStyleBackColor = true;
            // 
            // posttimeGroupBox
            // 
            this.posttimeGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.posttimeGroupBox.Controls.Add(this.posttimeGroupPanel);
            this.posttimeGroupBox.Controls.Add(this.posttimeRadioButton);
            this.posttimeGroupBox.Controls.Add(this.posttimeOffRadioButton);
            this.posttimeGroupBox.Location = new Point(228, 3);
            this.posttimeGroupBox.Name = "posttimeGroupBox";
            this.posttimeGroupBox.Padding = new Padding(6, 3, 3, 0);
            this.posttimeGroupBox.Size = new Size(219, 79);
            this.posttimeGroupBox.TabIndex = 15;
            this.posttimeGroupBox.TabStop = false;
            this.posttimeGroupBox.Text = "Posttime";
            // 
            // posttimeGroupPanel
            // 
            this.posttimeGroupPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.posttimeGroupPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.posttimeGroupPanel.ColumnCount = 2;
            this.posttimeGroupPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.posttimeGroupPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.posttimeGroupPanel.Controls.Add(this.posttimeNumericUpDown, 0, 0);
            this.posttimeGroupPanel.Controls.Add(this.posttimeUnitsLabel, 1, 0);
            this.posttimeGroupPanel.Location = new Point(38, 38);
            this.posttimeGroupPanel.Name = "posttimeGroupPanel";
            this.posttimeGroupPanel.RowCount = 1;
            this.posttimeGroupPanel.RowStyles.Add(new RowStyle());
            this.posttimeGroupPanel.Size = new Size(178, 26);
            this.posttimeGroupPanel.TabIndex = 13;
            // 
            // posttimeNumericUpDown
            // 
            this.posttimeNumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.posttimeNumericUpDown.DecimalPlaces = 2;
            this.posttimeNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.posttimeNumericUpDown.Location = new Point(3, 3);
            this.posttimeNumericUpDown.Maximum = new decimal(new int[] { 9999900, 0, 0, 131072 });
            this.posttimeNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.posttimeNumericUpDown.Name = "posttimeNumericUpDown";
            this.posttimeNumericUpDown.Size = new Size(64, 20);
            this.posttimeNumericUpDown.TabIndex = 2;
            this.posttimeNumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.posttimeNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 131072 });
            this.posttimeNumericUpDown.ValueChanged += new EventHandler(this.MethodChanged);
            // 
            // posttimeUnitsLabel
            // 
            this.posttimeUnitsLabel.AutoSize = true;
            this.posttimeUnitsLabel.Dock = DockStyle.Left;
            this.posttimeUnitsLabel.Location = new Point(73, 0);
            this.posttimeUnitsLabel.Name = "posttimeUnitsLabel";
            this.posttimeUnitsLabel.Size = new Size(23, 26);
            this.posttimeUnitsLabel.TabIndex = 3;
            this.posttimeUnitsLabel.Text = "min";
            this.posttimeUnitsLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // posttimeRadioButton
            // 
            this.posttimeRadioButton.AutoSize = true;
            this.posttimeRadioButton.Location = new Point(18, 44);
            this.posttimeRadioButton.Name = "posttimeRadioButton";
            this.posttimeRadioButton.Size = new Size(14, 13);
            this.posttimeRadioButton.TabIndex = 15;
            this.posttimeRadioButton.UseVisualStyleBackColor = true;
            this.posttimeRadioButton.CheckedChanged += new EventHandler(this.MethodChanged);
            // 
            // posttimeOffRadioButton
            // 
            this.posttimeOffRadioButton.AutoSize = true;
            this.posttimeOffRadioButton.Checked = true;
            this.posttimeOffRadioButton.Location = new Point(18, 19);
            this.posttimeOffRadioButton.Name = "posttimeOffRadioButton";
            this.posttimeOffRadioButton.Size = new Size(39, 17);
            this.posttimeOffRadioButton.TabIndex = 16;
            this.posttimeOffRadioButton.TabStop = true;
            this.posttimeOffRadioButton.Text = "Off";
            this.posttimeOffRadioButton.UseVisualStyleBackColor = true;
            this.posttimeOffRadioButton.CheckedChanged += new EventHandler(this.MethodChanged);
            // 
            // stoptimeGroupBox
            // 
            this.stoptimeGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.stoptimeGroupBox.Controls.Add(this.stoptimeGroupPanel);
            this.stoptimeGroupBox.Controls.Add(this.stoptimeRadioButton);
            this.stoptimeGroupBox.Controls.Add(this.stoptimeAsPumpInjectorRadioButton);
            this.stoptimeGroupBox.Location = new Point(3, 3);
            this.stoptimeGroupBox.Name = "stoptimeGroupBox";
            this.stoptimeGroupBox.Padding = new Padding(3, 3, 6, 0);
            this.stoptimeGroupBox.Size = new Size(219, 79);
            this.stoptimeGroupBox.TabIndex = 12;
            this.stoptimeGroupBox.TabStop = false;
            this.stoptimeGroupBox.Text = "Stoptime";
            // 
            // stoptimeGroupPanel
            // 
            this.stoptimeGroupPanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.stoptimeGroupPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.stoptimeGroupPanel.ColumnCount = 2;
            this.stoptimeGroupPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.stoptimeGroupPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.stoptimeGroupPanel.Controls.Add(this.stoptimeNumericUpDown, 0, 0);
            this.stoptimeGroupPanel.Controls.Add(this.stoptimeUnitsLabel, 1, 0);
            this.stoptimeGroupPanel.Location = new Point(32, 38);
            this.stoptimeGroupPanel.Name = "stoptimeGroupPanel";
            this.stoptimeGroupPanel.RowCount = 1;
            this.stoptimeGroupPanel.RowStyles.Add(new RowStyle());
            this.stoptimeGroupPanel.Size = new Size(183, 26);
            this.stoptimeGroupPanel.TabIndex = 13;
            // 
            // stoptimeRadioButton
            // 
            this.stoptimeRadioButton.Anchor = AnchorStyles.Left;
            this.stoptimeRadioButton.AutoSize = true;
            this.stoptimeRadioButton.Location = new Point(12, 44);
            this.stoptimeRadioButton.Name = "stoptimeRadioButton";
            this.stoptimeRadioButton.Size = new Size(14, 13);
            this.stoptimeRadioButton.TabIndex = 15;
            this.stoptimeRadioButton.UseVisualStyleBackColor = true;
            this.stoptimeRadioButton.CheckedChanged += new EventHandler(this.MethodChanged);
            // 
            // stoptimeAsPumpInjectorRadioButton
            // 
            this.stoptimeAsPumpInjectorRadioButton.AutoSize = true;
            this.stoptimeAsPumpInjectorRadioButton.Checked = true;
            this.stoptimeAsPumpInjectorRadioButton.Location = new Point(12, 15);
            this.stoptimeAsPumpInjectorRadioButton.Name = "stoptimeAsPumpInjectorRadioButton";
            this.stoptimeAsPumpInjectorRadioButton.Size = new Size(107, 17);
            this.stoptimeAsPumpInjectorRadioButton.TabIndex = 16;
            this.stoptimeAsPumpInjectorRadioButton.TabStop = true;
            this.stoptimeAsPumpInjectorRadioButton.Text = "As Pump/Injector";
            this.stoptimeAsPumpInjectorRadioButton.UseVisualStyleBackColor = true;
            this.stoptimeAsPumpInjectorRadioButton.CheckedChanged += new EventHandler(this.MethodChanged);
            // 
            // selectedCellComboBox
            // 
            this.selectedCellComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.selectedCellComboBox.FormattingEnabled = true;
            this.selectedCellComboBox.Location = new Point(153, 3);
            this.selectedCellComboBox.Name = "selectedCellComboBox";
            this.selectedCellComboBox.Size = new Size(148, 21);
            this.selectedCellComboBox.TabIndex = 4;
            this.selectedCellComboBox.SelectedIndexChanged += new EventHandler(this.OnSelectedCellChanged);
            // 
            // cellSelectionPanel
            // 
            this.cellSelectionPanel.AutoSize = true;
            this.cellSelectionPanel.ColumnCount = 2;
            this.cellSelectionPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            this.cellSelectionPanel.ColumnStyles.Add(new ColumnStyle());
            this.cellSelectionPanel.Controls.Add(this.selectedCellComboBox, 1, 0);
            this.cellSelectionPanel.Controls.Add(this.labelCellSelection, 0, 0);
            this.cellSelectionPanel.Dock = DockStyle.Top;
            this.cellSelectionPanel.Location = new Point(3, 16);
            this.cellSelectionPanel.MinimumSize = new Size(0, 30);
            this.cellSelectionPanel.Name = "cellSelectionPanel";
            this.cellSelectionPanel.RowCount = 2;
            this.cellSelectionPanel.RowStyles.Add(new RowStyle());
            this.cellSelectionPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.cellSelectionPanel.Size = new Size(444, 47);
            this.cellSelectionPanel.TabIndex = 6;
            // 
            // labelCellSelection
            // 
            this.labelCellSelection.AutoSize = true;
            this.labelCellSelection.Dock = DockStyle.Left;
            this.labelCellSelection.Location = new Point(3, 0);
            this.labelCellSelection.Name = "labelCellSelection";
            this.labelCellSelection.Padding = new Padding(5);
            this.labelCellSelection.Size = new Size(79, 27);
            this.labelCellSelection.TabIndex = 5;
            this.labelCellSelection.Text = "Cell selection";
            // 
            // deviceNamePanel
            // 
            this.deviceNamePanel.BackColor = SystemColors.Window;
            this.deviceNamePanel.CompanyLogo = null;
            this.deviceNamePanel.DeviceImage = null;
            this.deviceNamePanel.DeviceName = "";
            this.deviceNamePanel.Dock = DockStyle.Top;
            this.deviceNamePanel.Location = new Point(0, 0);
            this.deviceNamePanel.Margin = new Padding(4);
            this.deviceNamePanel.Name = "deviceNamePanel";
            this.deviceNamePanel.Size = new Size(450, 40);
            this.deviceNamePanel.TabIndex = 0;
            // 
            // temperatureLabel
            // 
            this.temperatureLabel.AutoSize = true;
            this.temperatureLabel.Location = new Point(3, 0);
            this.temperatureLabel.Name = "temperatureLabel";
            this.temperatureLabel.Padding = new Padding(5);
            this.temperatureLabel.Size = new Size(77, 23);
            this.temperatureLabel.TabIndex = 14;
            this.temperatureLabel.Text = "Temperature";
            this.temperatureLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // temperatureNumericUpDown
            // 
            this.temperatureNumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.temperatureNumericUpDown.Cursor = Cursors.Default;
            this.temperatureNumericUpDown.Location = new Point(88, 3);
            this.temperatureNumericUpDown.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.temperatureNumericUpDown.Minimum = new decimal(new int[] { 15, 0, 0, 0 });
            this.temperatureNumericUpDown.Name = "temperatureNumericUpDown";
            this.temperatureNumericUpDown.Size = new Size(64, 20);
            this.temperatureNumericUpDown.TabIndex = 14;
            this.temperatureNumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.temperatureNumericUpDown.Value = new decimal(new int[] { 35, 0, 0, 0 });
            this.temperatureNumericUpDown.ValueChanged += new EventHandler(this.MethodChanged);
            // 
            // temperatureActivePanel
            // 
            this.temperatureActivePanel.AutoSize = true;
            this.temperatureActivePanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.temperatureActivePanel.Controls.Add(this.temperatureActiveCheckBox);
            this.temperatureActivePanel.Dock = DockStyle.Top;
            this.temperatureActivePanel.Location = new Point(3, 16);
            this.temperatureActivePanel.Name = "temperatureActivePanel";
            this.temperatureActivePanel.Size = new Size(213, 27);
            this.temperatureActivePanel.TabIndex = 15;
            // 
            // temperatureActiveCheckBox
            // 
            this.temperatureActiveCheckBox.AutoSize = true;
            this.temperatureActiveCheckBox.Checked = true;
            this.temperatureActiveCheckBox.CheckState = CheckState.Checked;
            this.temperatureActiveCheckBox.Dock = DockStyle.Fill;
            this.temperatureActiveCheckBox.Location = new Point(0, 0);
            this.temperatureActiveCheckBox.Name = "temperatureActiveCheckBox";
            this.temperatureActiveCheckBox.Padding = new Padding(5);
            this.temperatureActiveCheckBox.Size = new Size(213, 27);
            this.temperatureActiveCheckBox.TabIndex = 16;
            this.temperatureActiveCheckBox.Text = "On";
            this.temperatureActiveCheckBox.UseVisualStyleBackColor = true;
            this.temperatureActiveCheckBox.CheckedChanged += new EventHandler(this.OnActiveOvenChanged);
            // 
            // temperatureUnitLabel
            // 
            this.temperatureUnitLabel.AutoSize = true;
            this.temperatureUnitLabel.Dock = DockStyle.Left;
            this.temperatureUnitLabel.Location = new Point(158, 0);
            this.temperatureUnitLabel.Name = "temperatureUnitLabel";
            this.temperatureUnitLabel.Padding = new Padding(5);
            this.temperatureUnitLabel.Size = new Size(28, 26);
            this.temperatureUnitLabel.TabIndex = 15;
            this.temperatureUnitLabel.Text = "°C";
            this.temperatureUnitLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // ovenGroupBox
            // 
            this.ovenGroupBox.Controls.Add(this.ovenSubPanel);
            this.ovenGroupBox.Controls.Add(this.temperatureActivePanel);
            this.ovenGroupBox.Dock = DockStyle.Fill;
            this.ovenGroupBox.Location = new Point(3, 3);
            this.ovenGroupBox.Name = "ovenGroupBox";
            this.ovenGroupBox.Size = new Size(219, 96);
            this.ovenGroupBox.TabIndex = 8;
            this.ovenGroupBox.TabStop = false;
            this.ovenGroupBox.Text = "Oven";
            // 
            // ovenSubPanel
            // 
            this.ovenSubPanel.AutoSize = true;
            this.ovenSubPanel.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.ovenSubPanel.ColumnCount = 3;
            this.ovenSubPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 85F));
            this.ovenSubPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.ovenSubPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.ovenSubPanel.Controls.Add(this.temperatureUnitLabel, 2, 0);
            this.ovenSubPanel.Controls.Add(this.temperatureLabel, 0, 0);
            this.ovenSubPanel.Controls.Add(this.temperatureNumericUpDown, 1, 0);
            this.ovenSubPanel.Dock = DockStyle.Top;
            this.ovenSubPanel.Location = new Point(3, 43);
            this.ovenSubPanel.Name = "ovenSubPanel";
            this.ovenSubPanel.RowCount = 1;
            this.ovenSubPanel.RowStyles.Add(new RowStyle());
            this.ovenSubPanel.Size = new Size(213, 26);
            this.ovenSubPanel.TabIndex = 23;
            // 
            // temperatureControlGroupBox
            // 
            this.temperatureControlGroupBox.Controls.Add(this.temperatureControlOffRadioControl);
            this.temperatureControlGroupBox.Controls.Add(this.tableLayoutPanel1);
            this.temperatureControlGroupBox.Controls.Add(this.temperatureControlRadioButton);
            this.temperatureControlGroupBox.Dock = DockStyle.Fill;
            this.temperatureControlGroupBox.Location = new Point(228, 3);
            this.temperatureControlGroupBox.Name = "temperatureControlGroupBox";
            this.temperatureControlGroupBox.Size = new Size(219, 96);
            this.temperatureControlGroupBox.TabIndex = 20;
            this.temperatureControlGroupBox.TabStop = false;
            this.temperatureControlGroupBox.Text = "Temperature control";
            // 
            // temperatureControlOffRadioControl
            // 
            this.temperatureControlOffRadioControl.AutoSize = true;
            this.temperatureControlOffRadioControl.Checked = true;
            this.temperatureControlOffRadioControl.Location = new Point(12, 19);
            this.temperatureControlOffRadioControl.Name = "temperatureControlOffRadioControl";
            this.temperatureControlOffRadioControl.Size = new Size(39, 17);
            this.temperatureControlOffRadioControl.TabIndex = 17;
            this.temperatureControlOffRadioControl.TabStop = true;
            this.temperatureControlOffRadioControl.Text = "Off";
            this.temperatureControlOffRadioControl.UseVisualStyleBackColor = true;
            this.temperatureControlOffRadioControl.CheckedChanged += new EventHandler(this.MethodChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.tableLayoutPanel1.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.temperatureDurationControlUnitLabel, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.temperatureDurationControlNumericUpDown, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.temperatureDurationControlLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ovenTemperatureDifferenceLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.temperatureDifferenceNumericUpDown, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.temperatureDifferenceUnitLabel, 2, 0);
            this.tableLayoutPanel1.Location = new Point(29, 42);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel1.Size = new Size(186, 52);
            this.tableLayoutPanel1.TabIndex = 18;
            // 
            // temperatureDurationControlUnitLabel
            // 
            this.temperatureDurationControlUnitLabel.AutoSize = true;
            this.temperatureDurationControlUnitLabel.Dock = DockStyle.Left;
            this.temperatureDurationControlUnitLabel.Location = new Point(129, 26);
            this.temperatureDurationControlUnitLabel.Name = "temperatureDurationControlUnitLabel";
            this.temperatureDurationControlUnitLabel.Size = new Size(23, 26);
            this.temperatureDurationControlUnitLabel.TabIndex = 3;
            this.temperatureDurationControlUnitLabel.Text = "min";
            this.temperatureDurationControlUnitLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // temperatureDurationControlNumericUpDown
            // 
            this.temperatureDurationControlNumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.temperatureDurationControlNumericUpDown.DecimalPlaces = 2;
            this.temperatureDurationControlNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            this.temperatureDurationControlNumericUpDown.Location = new Point(59, 29);
            this.temperatureDurationControlNumericUpDown.Maximum = new decimal(new int[] { 60, 0, 0, 0 });
            this.temperatureDurationControlNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 131072 });
            this.temperatureDurationControlNumericUpDown.Name = "temperatureDurationControlNumericUpDown";
            this.temperatureDurationControlNumericUpDown.Size = new Size(64, 20);
            this.temperatureDurationControlNumericUpDown.TabIndex = 2;
            this.temperatureDurationControlNumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.temperatureDurationControlNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            this.temperatureDurationControlNumericUpDown.ValueChanged += new EventHandler(this.MethodChanged);
            // 
            // temperatureDurationControlLabel
            // 
            this.temperatureDurationControlLabel.AutoSize = true;
            this.temperatureDurationControlLabel.Dock = DockStyle.Left;
            this.temperatureDurationControlLabel.Location = new Point(0, 26);
            this.temperatureDurationControlLabel.Margin = new Padding(0);
            this.temperatureDurationControlLabel.Name = "temperatureDurationControlLabel";
            this.temperatureDurationControlLabel.Size = new Size(47, 26);
            this.temperatureDurationControlLabel.TabIndex = 22;
            this.temperatureDurationControlLabel.Text = "Duration";
            this.temperatureDurationControlLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ovenTemperatureDifferenceLabel
            // 
            this.ovenTemperatureDifferenceLabel.AutoSize = true;
            this.ovenTemperatureDifferenceLabel.Dock = DockStyle.Left;
            this.ovenTemperatureDifferenceLabel.Location = new Point(0, 0);
            this.ovenTemperatureDifferenceLabel.Margin = new Padding(0);
            this.ovenTemperatureDifferenceLabel.Name = "ovenTemperatureDifferenceLabel";
            this.ovenTemperatureDifferenceLabel.Size = new Size(56, 26);
            this.ovenTemperatureDifferenceLabel.TabIndex = 21;
            this.ovenTemperatureDifferenceLabel.Text = "Difference";
            this.ovenTemperatureDifferenceLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // temperatureDifferenceNumericUpDown
            // 
            this.temperatureDifferenceNumericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.temperatureDifferenceNumericUpDown.DecimalPlaces = 1;
            this.temperatureDifferenceNumericUpDown.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.temperatureDifferenceNumericUpDown.Location = new Point(59, 3);
            this.temperatureDifferenceNumericUpDown.Maximum = new decimal(new int[] { 10, 0, 0, 0 });
            this.temperatureDifferenceNumericUpDown.Minimum = new decimal(new int[] { 1, 0, 0, 65536 });
            this.temperatureDifferenceNumericUpDown.Name = "temperatureDifferenceNumericUpDown";
            this.temperatureDifferenceNumericUpDown.Size = new Size(64, 20);
            this.temperatureDifferenceNumericUpDown.TabIndex = 2;
            this.temperatureDifferenceNumericUpDown.TextAlign = HorizontalAlignment.Right;
            this.temperatureDifferenceNumericUpDown.Value = new decimal(new int[] { 1, 0, 0, 65536 });
            this.temperatureDifferenceNumericUpDown.ValueChanged += new EventHandler(this.MethodChanged);
            // 
            // temperatureDifferenceUnitLabel
            // 
            this.temperatureDifferenceUnitLabel.AutoSize = true;
            this.temperatureDifferenceUnitLabel.Dock = DockStyle.Left;
            this.temperatureDifferenceUnitLabel.Location = new Point(129, 0);
            this.temperatureDifferenceUnitLabel.Name = "temperatureDifferenceUnitLabel";
            this.temperatureDifferenceUnitLabel.Size = new Size(18, 26);
            this.temperatureDifferenceUnitLabel.TabIndex = 3;
            this.temperatureDifferenceUnitLabel.Text = "°C";
            this.temperatureDifferenceUnitLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // temperatureControlRadioButton
            // 
            this.temperatureControlRadioButton.AutoSize = true;
            this.temperatureControlRadioButton.Location = new Point(12, 48);
            this.temperatureControlRadioButton.Name = "temperatureControlRadioButton";
            this.temperatureControlRadioButton.Size = new Size(14, 13);
            this.temperatureControlRadioButton.TabIndex = 19;
            this.temperatureControlRadioButton.UseVisualStyleBackColor = true;
            this.temperatureControlRadioButton.CheckedChanged += new EventHandler(this.MethodChanged);
            // 
            // cellGroupBox
            // 
            this.cellGroupBox.AutoSize = true;
            this.cellGroupBox.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.cellGroupBox.Controls.Add(this.cellControl);
            this.cellGroupBox.Controls.Add(this.cellSelectionPanel);
            this.cellGroupBox.Dock = DockStyle.Top;
            this.cellGroupBox.Location = new Point(0, 40);
            this.cellGroupBox.Name = "cellGroupBox";
            this.cellGroupBox.Size = new Size(450, 575);
            this.cellGroupBox.TabIndex = 15;
            this.cellGroupBox.TabStop = false;
            this.cellGroupBox.Text = "Cells";
            // 
            // runtimePanel
            // 
            this.runtimePanel.AutoSize = true;
            this.runtimePanel.ColumnCount = 2;
            this.runtimePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.runtimePanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.runtimePanel.Controls.Add(this.stoptimeGroupBox, 0, 0);
            this.runtimePanel.Controls.Add(this.posttimeGroupBox, 1, 0);
            this.runtimePanel.Dock = DockStyle.Top;
            this.runtimePanel.Location = new Point(0, 798);
            this.runtimePanel.Name = "runtimePanel";
            this.runtimePanel.RowCount = 1;
            this.runtimePanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.runtimePanel.Size = new Size(450, 85);
            this.runtimePanel.TabIndex = 21;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.ovenGroupBox, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.temperatureControlGroupBox, 1, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Top;
            this.tableLayoutPanel2.Location = new Point(0, 698);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
            this.tableLayoutPanel2.Size = new Size(450, 100);
            this.tableLayoutPanel2.TabIndex = 22;
            // 
            // panelDisplayOptions
            // 
            this.panelDisplayOptions.AutoSize = true;
            this.panelDisplayOptions.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.panelDisplayOptions.ColumnCount = 2;
            this.panelDisplayOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.panelDisplayOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            this.panelDisplayOptions.Controls.Add(this.outputsGroupBox, 0, 0);
            this.panelDisplayOptions.Controls.Add(this.valveGroupBox, 1, 0);
            this.panelDisplayOptions.Dock = DockStyle.Top;
            this.panelDisplayOptions.Location = new Point(0, 615);
            this.panelDisplayOptions.Name = "panelDisplayOptions";
            this.panelDisplayOptions.RowCount = 1;
            this.panelDisplayOptions.RowStyles.Add(new RowStyle());
            this.panelDisplayOptions.Size = new Size(450, 83);
            this.panelDisplayOptions.TabIndex = 23;
            // 
            // outputsGroupBox
            // 
            this.outputsGroupBox.Controls.Add(this.ckblRelays);
            this.outputsGroupBox.Controls.Add(this.ckblAux);
            this.outputsGroupBox.Controls.Add(this.labelAux);
            this.outputsGroupBox.Controls.Add(this.labelRelays);
            this.outputsGroupBox.Dock = DockStyle.Top;
            this.outputsGroupBox.Location = new Point(3, 3);
            this.outputsGroupBox.Name = "outputsGroupBox";
            this.outputsGroupBox.Size = new Size(219, 77);
            this.outputsGroupBox.TabIndex = 0;
            this.outputsGroupBox.TabStop = false;
            this.outputsGroupBox.Text = "Aux/relays";
            // 
            // ckblRelays
            // 
            this.ckblRelays.BorderStyle = BorderStyle.None;
            this.ckblRelays.CheckOnClick = true;
            this.ckblRelays.ColumnWidth = 35;
            this.ckblRelays.FormattingEnabled = true;
            this.ckblRelays.Items.AddRange(new object[] {
            "1",
            "2"});
            this.ckblRelays.Location = new Point(68, 20);
            this.ckblRelays.MultiColumn = true;
            this.ckblRelays.Name = "ckblRelays";
            this.ckblRelays.Size = new Size(72, 15);
            this.ckblRelays.TabIndex = 3;
            this.ckblRelays.SelectedIndexChanged += new EventHandler(this.ckblRelays_SelectedIndexChanged);
            // 
            // ckblAux
            // 
            this.ckblAux.BackColor = SystemColors.Window;
            this.ckblAux.BorderStyle = BorderStyle.None;
            this.ckblAux.CheckOnClick = true;
            this.ckblAux.ColumnWidth = 35;
            this.ckblAux.FormattingEnabled = true;
            this.ckblAux.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4"});
            this.ckblAux.Location = new Point(68, 46);
            this.ckblAux.MultiColumn = true;
            this.ckblAux.Name = "ckblAux";
            this.ckblAux.Size = new Size(148, 15);
            this.ckblAux.TabIndex = 2;
            this.ckblAux.SelectedIndexChanged += new EventHandler(this.ckblAux_SelectedIndexChanged);
            // 
            // labelAux
            // 
            this.labelAux.Location = new Point(13, 40);
            this.labelAux.Name = "labelAux";
            this.labelAux.Size = new Size(43, 32);
            this.labelAux.TabIndex = 1;
            this.labelAux.Text = "TTL contact";
            // 
            // labelRelays
            // 
            this.labelRelays.AutoSize = true;
            this.labelRelays.Location = new Point(13, 20);
            this.labelRelays.Name = "labelRelays";
            this.labelRelays.Size = new Size(39, 13);
            this.labelRelays.TabIndex = 0;
            this.labelRelays.Text = "Relays";
            // 
            // valveGroupBox
            // 
            this.valveGroupBox.Controls.Add(this.valveInjectRadioButton);
            this.valveGroupBox.Controls.Add(this.valveLoadRadioButton);
            this.valveGroupBox.Dock = DockStyle.Top;
            this.valveGroupBox.Location = new Point(228, 3);
            this.valveGroupBox.Name = "valveGroupBox";
            this.valveGroupBox.Size = new Size(219, 77);
            this.valveGroupBox.TabIndex = 1;
            this.valveGroupBox.TabStop = false;
            this.valveGroupBox.Text = "Valve position";
            // 
            // valveInjectRadioButton
            // 
            this.valveInjectRadioButton.AutoSize = true;
            this.valveInjectRadioButton.Location = new Point(118, 30);
            this.valveInjectRadioButton.Name = "valveInjectRadioButton";
            this.valveInjectRadioButton.Size = new Size(51, 17);
            this.valveInjectRadioButton.TabIndex = 1;
            this.valveInjectRadioButton.TabStop = true;
            this.valveInjectRadioButton.Text = "Inject";
            this.valveInjectRadioButton.UseVisualStyleBackColor = true;
            this.valveInjectRadioButton.CheckedChanged += new EventHandler(this.MethodChanged);
            // 
            // valveLoadRadioButton
            // 
            this.valveLoadRadioButton.AutoSize = true;
            this.valveLoadRadioButton.Location = new Point(42, 30);
            this.valveLoadRadioButton.Name = "valveLoadRadioButton";
            this.valveLoadRadioButton.Size = new Size(49, 17);
            this.valveLoadRadioButton.TabIndex = 0;
            this.valveLoadRadioButton.TabStop = true;
            this.valveLoadRadioButton.Text = "Load";
            this.valveLoadRadioButton.UseVisualStyleBackColor = true;
            this.valveLoadRadioButton.CheckedChanged += new EventHandler(this.MethodChanged);
            // 
            // MethodUI
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.AutoScroll = true;
            this.AutoSize = true;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackColor = SystemColors.Window;
            this.Controls.Add(this.runtimePanel);
            this.Controls.Add(this.tableLayoutPanel2);
            this.Controls.Add(this.panelDisplayOptions);
            this.Controls.Add(this.cellGroupBox);
            this.Controls.Add(this.deviceNamePanel);
            this.MinimumSize = new Size(450, 160);
            this.Name = "MethodUI";
            this.Size = new Size(450, 883);
            ((ISupportInitialize)(this.stoptimeNumericUpDown)).EndInit();
            this.cellControl.ResumeLayout(false);
            this.mainTab.ResumeLayout(false);
            this.mainTab.PerformLayout();
            this.sensorGroupBox.ResumeLayout(false);
            this.sensorGroupBox.PerformLayout();
            this.pulse2PotentialPanel.ResumeLayout(false);
            this.pulse2PotentialPanel.PerformLayout();
            ((ISupportInitialize)(this.pulseType2DataGrid)).EndInit();
            this.pulse1PotentialPanel.ResumeLayout(false);
            this.pulse1PotentialPanel.PerformLayout();
            this.pulseL5Panel.ResumeLayout(false);
            this.pulseL5Panel.PerformLayout();
            ((ISupportInitialize)(this.t5NumericUpDown)).EndInit();
            ((ISupportInitialize)(this.e5NumericUpDown)).EndInit();
            this.pulseL4panel.ResumeLayout(false);
            this.pulseL4panel.PerformLayout();
            ((ISupportInitialize)(this.t4NumericUpDown)).EndInit();
            ((ISupportInitialize)(this.e4NumericUpDown)).EndInit();
            this.pulseL3panel.ResumeLayout(false);
            this.pulseL3panel.PerformLayout();
            this.sampleTimePanel.ResumeLayout(false);
            this.sampleTimePanel.PerformLayout();
            ((ISupportInitialize)(this.t3NumericUpDown)).EndInit();
            ((ISupportInitialize)(this.e3NumericUpDown)).EndInit();
            this.pulseL2panel.ResumeLayout(false);
            this.pulseL2panel.PerformLayout();
            ((ISupportInitialize)(this.t2NumericUpDown)).EndInit();
            ((ISupportInitialize)(this.e2NumericUpDown)).EndInit();
            this.pulseL1panel.ResumeLayout(false);
            this.pulseL1panel.PerformLayout();
            ((ISupportInitialize)(this.t1NumericUpDown)).EndInit();
            ((ISupportInitialize)(this.e1NumericUpDown)).EndInit();
            this.dcPanel.ResumeLayout(false);
            this.dcPanel.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((ISupportInitialize)(this.dcPotentialNumericUpDown)).EndInit();
            this.pulseRatePanel.ResumeLayout(false);
            this.pulseRatePanel.PerformLayout();
            this.modeGroupBox.ResumeLayout(false);
            this.modeGroupBox.PerformLayout();
            this.modeGroupPanel.ResumeLayout(false);
            this.modeGroupPanel.PerformLayout();
            this.cellPanel.ResumeLayout(false);
            this.outputTab.ResumeLayout(false);
            this.outputTab.PerformLayout();
            this.outputPanel.ResumeLayout(false);
            this.outputPanel.PerformLayout();
            this.polarityGroupBox.ResumeLayout(false);
            this.polarityGroupBox.PerformLayout();
            this.outputSubPanel.ResumeLayout(false);
            this.outputSubPanel.PerformLayout();
            this.filterPanel.ResumeLayout(false);
            this.filterPanel.PerformLayout();
            this.rangePanel.ResumeLayout(false);
            this.rangePanel.PerformLayout();
            this.offsetPanel.ResumeLayout(false);
            this.offsetPanel.PerformLayout();
            this.timeTableTab.ResumeLayout(false);
            this.posttimeGroupBox.ResumeLayout(false);
            this.posttimeGroupBox.PerformLayout();
            this.posttimeGroupPanel.ResumeLayout(false);
            this.posttimeGroupPanel.PerformLayout();
            ((ISupportInitialize)(this.posttimeNumericUpDown)).EndInit();
            this.stoptimeGroupBox.ResumeLayout(false);
            this.stoptimeGroupBox.PerformLayout();
            this.stoptimeGroupPanel.ResumeLayout(false);
            this.stoptimeGroupPanel.PerformLayout();
            this.cellSelectionPanel.ResumeLayout(false);
            this.cellSelectionPanel.PerformLayout();
            ((ISupportInitialize)(this.temperatureNumericUpDown)).EndInit();
            this.temperatureActivePanel.ResumeLayout(false);
            this.temperatureActivePanel.PerformLayout();
            this.ovenGroupBox.ResumeLayout(false);
            this.ovenGroupBox.PerformLayout();
            this.ovenSubPanel.ResumeLayout(false);
            this.ovenSubPanel.PerformLayout();
            this.temperatureControlGroupBox.ResumeLayout(false);
            this.temperatureControlGroupBox.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(this.temperatureDurationControlNumericUpDown)).EndInit();
            ((ISupportInitialize)(this.temperatureDifferenceNumericUpDown)).EndInit();
            this.cellGroupBox.ResumeLayout(false);
            this.cellGroupBox.PerformLayout();
            this.runtimePanel.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panelDisplayOptions.ResumeLayout(false);
            this.outputsGroupBox.ResumeLayout(false);
            this.outputsGroupBox.PerformLayout();
            this.valveGroupBox.ResumeLayout(false);
            this.valveGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
