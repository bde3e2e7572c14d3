using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Decade.Log;
using Welravex.DEliteProtocol;
using Welravex.RCNet.DecadeElite.Properties;

namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// The detector as the driver drives it: the protocol device, the settings it holds, a
    /// background poll of the combined status and of the acquisition data, and the direct commands.
    /// A cell number above the number of cells given to InitParameters addresses every cell.
    /// </summary>
    public class DElite : DEliteDevice
    {
        #region Members

        /// <summary>Settings as last read by UploadDeviceSettings or written through an Actual_* value.</summary>
        public DeviceSettings deviceSettings;

        /// <summary>Combined status: Cell 0, Data the bare values at the Commands.CombinedStatus positions.</summary>
        public event DataReceived StatusReceivedEvent;

        /// <summary>Data points of one cell (Cell from 1), each "value_ccc000": nA, then a counter from 001.</summary>
        public event DataReceived DataReceivedEvent;

        private int numberOfCells;
        private bool[] awaitingFirstPoint = new bool[0];
        private bool acquisitionStarted;
        private Thread monitorThread;
        private bool stopRequested;
        // Held for a whole poll cycle, so an acquisition reset never falls between two polls.
        private readonly object monitorSync = new object();
        private readonly object stopSync = new object();

        #endregion

        #region Properties

        /// <summary>The licence state InitDevice read from the device's licence bits.</summary>
        public bool LicenseIsValid { get { return IsLicensed; } }

        public bool isMonitoring { get { return monitorThread != null && monitorThread.IsAlive; } }

        /// <summary>True once every cell has sent its first data point (counter 001) since the last start or reset.</summary>
        public bool IsAcquisitionReset { get { return !awaitingFirstPoint.Contains(true); } }

        /// <summary>Set by each status received; cleared by ResetStatusWatch and by the driver.</summary>
        public bool StatusReady { get; set; }

        public bool IsRemote { get; set; }

        #endregion

        #region Settings types

        /// <summary>
        /// Values are held as the device reports them ("+35 °C", "+100 µA", "+1"). Assigning an
        /// Actual_* value that differs from the held one raises ActualSettingChangedEvent, which
        /// DElite sends as a SET; reading never queries the device.
        /// </summary>
        public class DeviceSettings
        {
            public DeviceCellSettings[] cellSettings;

            internal event ActualSettingChanged ActualSettingChangedEvent;

            private readonly Dictionary<string, string> values = new Dictionary<string, string>();

            internal DeviceSettings(int cells)
            {
                cellSettings = Enumerable.Range(1, cells).Select(cell => new DeviceCellSettings(this, cell)).ToArray();
            }

            public int Actual_ProgrammedTemperature
            {
                get { return (int)Number(values, Commands.PROGR_OVEN_TEMP); }
                set { Write(values, 1, Commands.PROGR_OVEN_TEMP, Invariant(value), "°C"); }
            }

            /// <summary>"Load" (0) or "Inject" (1).</summary>
            public string Actual_ValvePosition
            {
                get { return Bare(values, Commands.ELECTRIC_VALVE) == "1" ? "Inject" : "Load"; }
                set { Write(values, 1, Commands.ELECTRIC_VALVE, value == "Inject" ? "1" : "0", string.Empty); }
            }

            /// <summary>Takes "code#value" entries as the device reports them, without sending anything.</summary>
            private static void Load(Dictionary<string, string> store, string[] entries)
            {
                foreach (string[] pair in entries.Select(entry => entry.Split('#')).Where(pair => pair.Length == 2))
                {
                    store[pair[0]] = pair[1];
                }
            }

            internal void Load(string[] entries)
            {
                Load(values, entries);
            }

            private void Write(Dictionary<string, string> store, int cell, string code, string value, string unit)
            {
                if (Text(store, code) != Reported(value, unit))
                {
                    Raise(new SettingArgs(code, value, unit, cell));
                    store[code] = Reported(value, unit);
                }
            }

            private void Raise(SettingArgs e)
            {
                ActualSettingChangedEvent?.Invoke(this, e);
            }

            private static string Text(Dictionary<string, string> store, string code)
            {
                string value;
                return store.TryGetValue(code, out value) ? value.TrimStart('+') : string.Empty;
            }

            private static string Bare(Dictionary<string, string> store, string code)
            {
                return Text(store, code).Split(' ')[0];
            }

            private static double Number(Dictionary<string, string> store, string code)
            {
                double number;
                return double.TryParse(Bare(store, code), NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : 0;
            }

            /// <summary>
            /// One cell. Range, offset and filter are those of the settings mode: the cell's mode,
            /// unless ForceSettingsMode chose another. Potentials are in V, pulse times in s.
            /// </summary>
            public class DeviceCellSettings
            {
                private static readonly string[] PulsePotentialCodes = { Commands.PULSE_POTENTIAL_1, Commands.PULSE_POTENTIAL_2, Commands.PULSE_POTENTIAL_3, Commands.PULSE_POTENTIAL_4, Commands.PULSE_POTENTIAL_5 };
                private static readonly string[] PulseTimeCodes = { Commands.PULSE_TIME_1, Commands.PULSE_TIME_2, Commands.PULSE_TIME_3, Commands.PULSE_TIME_4, Commands.PULSE_TIME_5 };

                private readonly DeviceSettings owner;
                private readonly int cell;
                private readonly Dictionary<string, string> values = new Dictionary<string, string>();
                private string settingsMode = "DC";
                private DevicePulse2Settings pulse2 = new DevicePulse2Settings(new int[0], new int[0], 0, 0);

                internal DeviceCellSettings(DeviceSettings owner, int cell)
                {
                    this.owner = owner;
                    this.cell = cell;
                }

                /// <summary>"DC", "Pulse" or "Scan" (device values of Commands.Modes).</summary>
                public string Actual_Mode
                {
                    get
                    {
                        string mode;
                        return Commands.Modes.TryGetValue("+" + Bare(values, Commands.MAIN_MESUREMENT_MODE), out mode) ? mode : "DC";
                    }
                    set
                    {
                        string key = Commands.Modes.FirstOrDefault(mode => mode.Value == value).Key;
                        if (key == null)
                        {
                            throw new ArgumentOutOfRangeException("value", value, "Unknown cell mode");
                        }
                        Set(Commands.MAIN_MESUREMENT_MODE, key.TrimStart('+'));
                        settingsMode = value;
                    }
                }

                /// <summary>For example "100 µA".</summary>
                public string Actual_Range
                {
                    get { return Text(values, ModeCode(settingsMode, Commands.DC_CURRENT_RANGE, Commands.PULSE_CURR_RANGE, Commands.SCAN_CURR_RANGE)); }
                    set
                    {
                        string[] range = value.Split(' ');
                        Set(ModeCode(settingsMode, Commands.DC_CURRENT_RANGE, Commands.PULSE_CURR_RANGE, Commands.SCAN_CURR_RANGE), range[0], range.Length > 1 ? range[1] : string.Empty);
                    }
                }

                /// <summary>Percent, for example "-5".</summary>
                public string Actual_Offset
                {
                    get { return Bare(values, ModeCode(settingsMode, Commands.DC_OFFSET, Commands.PULSE_OFFSET, Commands.SCAN_OFFSET)); }
                    set { Set(ModeCode(settingsMode, Commands.DC_OFFSET, Commands.PULSE_OFFSET, Commands.SCAN_OFFSET), value, "%"); }
                }

                /// <summary>Hz, for example "0.5", or "Raw".</summary>
                public string Actual_Filter
                {
                    get { return Bare(values, ModeCode(settingsMode, Commands.DC_FILTER_SETTING, Commands.PULSE_FILTER_SETTING, Commands.DC_FILTER_SETTING)); }
                    set { Set(ModeCode(settingsMode, Commands.DC_FILTER_SETTING, Commands.PULSE_FILTER_SETTING, Commands.DC_FILTER_SETTING), value, "Hz"); }
                }

                public bool Actual_Compensation
                {
                    get { return Bare(values, Commands.COMP) == "1"; }
                    set { Set(Commands.COMP, value ? "1" : "0"); }
                }

                public double Actual_DCDataRate
                {
                    get { return Number(values, Commands.DATA_ACQUI_RATE); }
                    set { Set(Commands.DATA_ACQUI_RATE, Invariant(value), "Hz"); }
                }

                public double Actual_DCPotential
                {
                    get { return Number(values, Commands.DC_CELL_POTENTIAL) / 1000; }
                    set { Set(Commands.DC_CELL_POTENTIAL, Thousandths(value), "mV"); }
                }

                /// <summary>1 or -1; the device holds 0 (normal) or 1 (negative).</summary>
                public int Actual_Polarity
                {
                    get { return Bare(values, Commands.DC_POLARITY_ANALOG_OUT) == "1" ? -1 : 1; }
                    set { Set(Commands.DC_POLARITY_ANALOG_OUT, value < 0 ? "1" : "0"); }
                }

                public int Actual_PulsePolarity
                {
                    get { return Bare(values, Commands.PULSE_POLARITY_ANALOG_OUT) == "1" ? -1 : 1; }
                    set { Set(Commands.PULSE_POLARITY_ANALOG_OUT, value < 0 ? "1" : "0"); }
                }

                public double[] Actual_PulsePotential
                {
                    get { return PulsePotentialCodes.Select(code => Number(values, code) / 1000).ToArray(); }
                    set
                    {
                        for (int i = 0; i < Math.Min(value.Length, PulsePotentialCodes.Length); i++)
                        {
                            Set(PulsePotentialCodes[i], Thousandths(value[i]), "mV");
                        }
                    }
                }

                /// <summary>Sending the times also sends their total (22).</summary>
                public double[] Actual_PulseTime
                {
                    get { return PulseTimeCodes.Select(code => Number(values, code) / 1000).ToArray(); }
                    set
                    {
                        int count = Math.Min(value.Length, PulseTimeCodes.Length);
                        for (int i = 0; i < count; i++)
                        {
                            Set(PulseTimeCodes[i], Thousandths(value[i]), "ms");
                        }
                        Set(Commands.TOT_PULSE_TIME, Invariant(value.Take(count).Sum(time => Math.Round(time * 1000))), "ms");
                    }
                }

                /// <summary>ms.</summary>
                public int Actual_SampleTime
                {
                    get { return (int)Number(values, Commands.SAMPLE_TIME); }
                    set { Set(Commands.SAMPLE_TIME, Invariant(value), "ms"); }
                }

                public bool Actual_IsPulseType2
                {
                    get { return Bare(values, Commands.PULSE_TYPE_FLAG) == "1"; }
                    set { Set(Commands.PULSE_TYPE_FLAG, value ? "1" : "0"); }
                }

                /// <summary>
                /// Sent as 8A "rows!begin!end", then one 8B line "row!time!potential" per row,
                /// padded to the 34 characters of an 8B line.
                /// </summary>
                public DevicePulse2Settings Actual_Pulse2Settings
                {
                    get { return pulse2; }
                    set
                    {
                        if (value.Potentials.SequenceEqual(pulse2.Potentials) && value.Times.SequenceEqual(pulse2.Times) && value.Begin == pulse2.Begin && value.End == pulse2.End)
                        {
                            return;
                        }
                        owner.Raise(new SettingArgs(Commands.PAD_MULTI_PARAM, string.Format(CultureInfo.InvariantCulture, "{0}!{1}!{2}", value.Times.Length, value.Begin, value.End), string.Empty, cell));
                        for (int row = 0; row < value.Times.Length; row++)
                        {
                            owner.Raise(new SettingArgs(Commands.PULSE_TYPE2_SETTINGS, string.Format(CultureInfo.InvariantCulture, "{0}!{1}!{2}", row, value.Times[row], value.Potentials[row]).PadRight(34), string.Empty, cell));
                        }
                        pulse2 = value;
                    }
                }

                public bool Actual_CellOn
                {
                    get { return Bare(values, Commands.CELL_ONOFF) == "1"; }
                    set { Set(Commands.CELL_ONOFF, value ? "1" : "0"); }
                }

                /// <summary>Sensor board outputs: Aux1 1, Aux2 2, Relay1 4, Relay2 8, Aux3 16, Aux4 64.</summary>
                public int Actual_OutputMask
                {
                    get { return (int)Number(values, Commands.SENSOR_BOARD_OUT); }
                    set { Set(Commands.SENSOR_BOARD_OUT, Invariant(value), string.Empty); }
                }

                /// <summary>Chooses the mode whose range, offset and filter the Actual_* values read and write.</summary>
                public void ForceSettingsMode(string mode)
                {
                    settingsMode = mode;
                }

                internal void Load(string[] entries)
                {
                    DeviceSettings.Load(values, entries);
                    settingsMode = Actual_Mode;
                }

                /// <summary>Takes a pulse type 2 table as GET 8B reports it: "rows!begin!end!time0!potential0!...".</summary>
                internal void LoadPulse2(string[] table)
                {
                    int[] numbers = table.Where(entry => entry.Trim().Length > 0).Select(entry => int.Parse(entry, NumberStyles.Integer, CultureInfo.InvariantCulture)).ToArray();
                    int rows = numbers[0];
                    pulse2 = new DevicePulse2Settings(
                        Enumerable.Range(0, rows).Select(row => numbers[4 + 2 * row]).ToArray(),
                        Enumerable.Range(0, rows).Select(row => numbers[3 + 2 * row]).ToArray(),
                        numbers[1],
                        numbers[2]);
                }

                private void Set(string code, string value, string unit = "")
                {
                    owner.Write(values, cell, code, value, unit);
                }

                /// <summary>Pulse type 2 table: potentials in mV, times in ms, sampling from row Begin to row End.</summary>
                public class DevicePulse2Settings
                {
                    public DevicePulse2Settings(int[] potentials, int[] times, int begin, int end)
                    {
                        Potentials = potentials;
                        Times = times;
                        Begin = begin;
                        End = end;
                    }

                    public int[] Potentials { get; private set; }
                    public int[] Times { get; private set; }
                    public int Begin { get; private set; }
                    public int End { get; private set; }
                }
            }
        }

        #endregion

        #region Initialisation

        public void InitParameters(int cells)
        {
            DecadeLogger.Debug("DElite.InitParameters - cells: " + cells);
            numberOfCells = cells;
            awaitingFirstPoint = new bool[cells];
            deviceSettings = new DeviceSettings(cells);
            deviceSettings.ActualSettingChangedEvent += SendSetting;
        }

        /// <summary>Switches the CRC-32 of status and data replies on the device, then in the connection.</summary>
        public void DoCRCCheck(bool on)
        {
            DoQuery("10" + Commands.CKSUM_CAL_DAQ_TRANS, on ? "1" : "0");
            DeviceConn.CRCCheck = on;
        }

        #endregion

        #region Settings transfer

        /// <summary>
        /// Reads the settings dump (5F) into deviceSettings, and the pulse type 2 table (8B) of
        /// the cells flagged in pulse2Cells, or, when it is null, of the cells the device has in
        /// pulse type 2.
        /// </summary>
        public void UploadDeviceSettings(bool[] pulse2Cells)
        {
            DecadeLogger.Debug("DElite.UploadDeviceSettings");
            string[] dump = DoQuery("11" + Commands.MULTI_PARAM_CMD);
            int globalCount, cellCount;
            Commands.Helper.Extract5FCountsFromSettingArray(dump, out globalCount, out cellCount);
            deviceSettings.Load(Commands.Helper.ExtractGlobalFromSettingCmd(dump, globalCount));
            for (int i = 0; i < numberOfCells; i++)
            {
                DeviceSettings.DeviceCellSettings cell = deviceSettings.cellSettings[i];
                cell.Load(Commands.Helper.ExtractCellFromSettingCmd(dump, i + 1, globalCount, cellCount));
                if (pulse2Cells != null ? pulse2Cells[i] : cell.Actual_Mode == "Pulse" && cell.Actual_IsPulseType2)
                {
                    cell.LoadPulse2(DoQuery((i + 1) + "1" + Commands.PULSE_TYPE2_SETTINGS));
                }
            }
        }

        /// <summary>
        /// Sends one SET. From FW.Double_Checking_FW on, the value is read back (but not an 8B line)
        /// and a device that holds another value fails the setting.
        /// </summary>
        private void SendSetting(object sender, SettingArgs e)
        {
            string command = e.CellId + "0" + e.Command;
            DecadeLogger.Debug(string.Format("DElite - SET {0} [{1}|{2}]", command, e.Value, e.Unit));
            DoQuery(command, e.Value, e.Unit);
            if (e.Command != Commands.PULSE_TYPE2_SETTINGS && FirmwareIsAtLeast(FW.Double_Checking_FW))
            {
                string held = string.Join("!", DoQuery(e.CellId + "1" + e.Command)).TrimStart('+');
                if (held != Reported(e.Value, e.Unit))
                {
                    throw new DEliteException(string.Format("The device holds [{0}] after {1} [{2}]", held, command, Reported(e.Value, e.Unit)), new Exception());
                }
            }
        }

        #endregion

        #region Monitoring

        /// <summary>
        /// Starts the acquisition of every cell (ACT 28) and the poll: data (73) of each cell every
        /// periodMs, combined status once a second, as the driver's aux traces run at 1 Hz.
        /// </summary>
        public void StartMonitoring(int periodMs)
        {
            if (isMonitoring)
            {
                return;
            }
            DecadeLogger.Debug("DElite.StartMonitoring - period (ms): " + periodMs);
            StartAcquisition();
            stopRequested = false;
            monitorThread = new Thread(() => MonitoringLoop(periodMs)) { IsBackground = true, Name = "DElite monitoring" };
            monitorThread.Start();
        }

        /// <summary>Stops the poll, then the acquisition (ACT 29), ignoring a link already gone.</summary>
        public void StopMonitoring()
        {
            lock (stopSync)
            {
                stopRequested = true;
                Monitor.PulseAll(stopSync);
            }
            if (monitorThread != null && monitorThread != Thread.CurrentThread)
            {
                monitorThread.Join();
            }
            if (acquisitionStarted && IsConnected)
            {
                acquisitionStarted = false;
                foreach (int cell in Cells(numberOfCells + 1))
                {
                    try
                    {
                        DoQuery(cell + "2" + Commands.Actions.STOP_DATA_ACQUI);
                    }
                    catch (Exception ex)
                    {
                        DecadeLogger.Debug("DElite.StopMonitoring - " + ex.Message);
                    }
                }
            }
            DecadeLogger.Debug("DElite.StopMonitoring - stopped");
        }

        /// <summary>Restarts the acquisition so the data counter starts again at 001; see IsAcquisitionReset.</summary>
        public void ResetMonitoring()
        {
            lock (monitorSync)
            {
                try
                {
                    foreach (int cell in Cells(numberOfCells + 1))
                    {
                        DoQuery(cell + "2" + Commands.Actions.STOP_DATA_ACQUI);
                    }
                    StartAcquisition();
                }
                catch (Exception ex)
                {
                    // IsAcquisitionReset stays false, so the driver's readiness wait runs out.
                    DecadeLogger.Error("DElite.ResetMonitoring failed: " + ex.Message);
                }
            }
        }

        public void ResetStatusWatch()
        {
            StatusReady = false;
        }

        /// <summary>Asks the device's injected flag (DA), which the device clears once read.</summary>
        public bool IsInjected()
        {
            return DoQueryInt("11" + Commands.INJECTED) == 1;
        }

        private void StartAcquisition()
        {
            foreach (int cell in Cells(numberOfCells + 1))
            {
                awaitingFirstPoint[cell - 1] = true;
                DoQuery(cell + "2" + Commands.Actions.START_DATA_ACQUI);
            }
            acquisitionStarted = true;
        }

        private void MonitoringLoop(int periodMs)
        {
            // The handlers parse with the current culture; the device's numbers use '.'.
            CultureInfo culture = (CultureInfo)CultureInfo.CurrentCulture.Clone();
            culture.NumberFormat = CultureInfo.InvariantCulture.NumberFormat;
            Thread.CurrentThread.CurrentCulture = culture;
            int statusEvery = Math.Max(1, 1000 / Math.Max(1, periodMs));

            for (int cycle = 0; IsConnected; cycle++)
            {
                Args status = null;
                List<Args> data;
                lock (monitorSync)
                {
                    if (cycle % statusEvery == 0)
                    {
                        status = PollStatus();
                    }
                    data = Enumerable.Range(1, numberOfCells).Select(PollData).ToList();
                }
                // Raised outside the lock, so a handler never holds up ResetMonitoring.
                Raise(StatusReceivedEvent, status);
                data.ForEach(args => Raise(DataReceivedEvent, args));
                lock (stopSync)
                {
                    if (!stopRequested)
                    {
                        Monitor.Wait(stopSync, periodMs);
                    }
                    if (stopRequested)
                    {
                        break;
                    }
                }
            }
            DecadeLogger.Debug("DElite.MonitoringLoop - ended");
        }

        private Args PollStatus()
        {
            try
            {
                string code = FirmwareIsAtLeast(FW.New_Command_6E_FW) ? Commands.NEW_COMBINED_STATUS_CMD : Commands.COMBINED_STATUS_CMD;
                // The device sends "code#value" entries; the driver reads bare values by position.
                string[] status = DoQuery("11" + code).Select(entry => entry.Substring(entry.IndexOf('#') + 1)).ToArray();
                StatusReady = true;
                return new Args(0, status);
            }
            catch (Exception ex)
            {
                return new Args(0, null, ex);
            }
        }

        /// <summary>The cell's new data points, null when the device has none ready (CAN).</summary>
        private Args PollData(int cell)
        {
            try
            {
                string[] points;
                try
                {
                    points = DoQuery(cell + "1" + Commands.DATA_ACQUI_VAR);
                }
                catch (CheckSumException)
                {
                    points = DoQuery(cell + "1" + Commands.REREQUEST_DAQ_POINT);
                }
                if (points.Length == 0)
                {
                    return null;
                }
                if (points.Any(point => point.Contains("_001")))
                {
                    awaitingFirstPoint[cell - 1] = false;
                }
                return new Args(cell, points);
            }
            catch (Exception ex)
            {
                return new Args(cell, null, ex);
            }
        }

        private void Raise(DataReceived handler, Args args)
        {
            try
            {
                if (args != null)
                {
                    handler?.Invoke(this, args);
                }
            }
            catch (Exception ex)
            {
                DecadeLogger.Error("DElite - event handler failed: " + ex.Message);
            }
        }

        #endregion

        #region Direct commands

        public bool DoAutozero(int cell)
        {
            return Act(cell, Commands.Actions.AUTOZERO);
        }

        public void DoMarker(int cell)
        {
            Act(cell, Commands.Actions.MARKER);
        }

        public void DoCellOnOff(int cell, bool on)
        {
            Set(cell, Commands.CELL_ONOFF, on ? "1" : "0", string.Empty);
        }

        /// <summary>°C; 14 switches the oven off.</summary>
        public void DoOvenTemp(int temperature)
        {
            SendSetting(this, new SettingArgs(Commands.PROGR_OVEN_TEMP, Invariant(temperature), "°C"));
        }

        /// <summary>0 Load, 1 Inject.</summary>
        public bool DoValve(int position)
        {
            SendSetting(this, new SettingArgs(Commands.ELECTRIC_VALVE, Invariant(position), string.Empty));
            return true;
        }

        /// <summary>Cell potential in V; DC mode only, false otherwise.</summary>
        public bool DoECell(int cell, double potential, string mode)
        {
            return mode == "DC" && Set(cell, Commands.DC_CELL_POTENTIAL, Thousandths(potential), "mV");
        }

        /// <summary>For example "100 µA".</summary>
        public bool DoRange(int cell, string range, string mode)
        {
            string[] parts = range.Split(' ');
            return Set(cell, ModeCode(mode, Commands.DC_CURRENT_RANGE, Commands.PULSE_CURR_RANGE, Commands.SCAN_CURR_RANGE), parts[0], parts.Length > 1 ? parts[1] : string.Empty);
        }

        /// <summary>Hz, for example "0.5"; Scan mode has no filter and gives false.</summary>
        public bool DoFilter(int cell, string filter, string mode)
        {
            return mode != "Scan" && Set(cell, mode == "Pulse" ? Commands.PULSE_FILTER_SETTING : Commands.DC_FILTER_SETTING, filter, "Hz");
        }

        /// <summary>Percent, for example "-5".</summary>
        public bool DoOffset(int cell, string offset, string mode)
        {
            return Set(cell, ModeCode(mode, Commands.DC_OFFSET, Commands.PULSE_OFFSET, Commands.SCAN_OFFSET), offset, "%");
        }

        public bool DoSensorBoardOutput(int cell, int mask)
        {
            return Set(cell, Commands.SENSOR_BOARD_OUT, Invariant(mask), string.Empty);
        }

        private bool Set(int cell, string code, string value, string unit)
        {
            foreach (int target in Cells(cell))
            {
                SendSetting(this, new SettingArgs(code, value, unit, target));
            }
            return true;
        }

        private bool Act(int cell, string code)
        {
            foreach (int target in Cells(cell))
            {
                DecadeLogger.Debug("DElite - ACT " + target + "2" + code);
                DoQuery(target + "2" + code);
            }
            return true;
        }

        #endregion

        #region Helpers

        private IEnumerable<int> Cells(int cell)
        {
            return cell > numberOfCells ? Enumerable.Range(1, numberOfCells) : new[] { cell };
        }

        private bool FirmwareIsAtLeast(string version)
        {
            return Convert.ToInt32(FirmwareRevision.Replace(".", "")) >= Convert.ToInt32(version.Replace(".", ""));
        }

        private static string ModeCode(string mode, string dc, string pulse, string scan)
        {
            return mode == "Pulse" ? pulse : mode == "Scan" ? scan : dc;
        }

        /// <summary>A value as the device reports it, without the plus sign: "35 °C", "1".</summary>
        private static string Reported(string value, string unit)
        {
            return unit.Length == 0 ? value : value + " " + unit;
        }

        /// <summary>With '.' for decimals; a negative zero is written "0".</summary>
        private static string Invariant(double value)
        {
            return value == 0 ? "0" : value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>V to mV, s to ms, rounded to a whole number.</summary>
        private static string Thousandths(double value)
        {
            return Invariant(Math.Round(value * 1000));
        }

        #endregion

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                StopMonitoring();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
