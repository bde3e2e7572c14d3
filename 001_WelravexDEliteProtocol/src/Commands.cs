using System;
using System.Linq;
using System.Collections.Generic;
using Decade.Log;

namespace Welravex.DEliteProtocol
{
  /// <summary>
  /// Two-character hex command codes sent as the last two characters of a four-character message
  /// header, plus tables that map codes to status slots and numeric ids.
  /// </summary>
  public static class Commands
  {
    #region CONSTANTS

    /// <summary>DC / Diag / Scan MODE</summary>
    public const string MAIN_MESUREMENT_MODE = "00";
    /// <summary>DC CURRENT RANGE</summary>
    public const string DC_CURRENT_RANGE = "01";
    /// <summary>MAX COMPENSATION</summary>
    public const string MAX_COMPENSATION = "02";
    /// <summary>DC CELL POTENTIAL (WORKING)</summary>
    public const string DC_CELL_POTENTIAL = "03";
    /// <summary>DC FILTER SETTING</summary>
    public const string DC_FILTER_SETTING = "04";
    /// <summary>DC OFFSET</summary>
    public const string DC_OFFSET = "05";
    /// <summary>ACTUAL OVEN TEMP #1</summary>
    public const string ACTUAL_OVEN_TEMP_1 = "06";
    /// <summary>DC POLARITY / ANALOG OUT</summary>
    public const string DC_POLARITY_ANALOG_OUT = "07";
    /// <summary>V ANALOG OUT (LCD)</summary>
    public const string V_ANALOG_OUT_LCD = "08";
    /// <summary>CELL CURRENT (LCD)</summary>
    public const string CELL_CURRENT_LCD = "09";
    /// <summary>Set to zero only</summary>
    /// <remarks>ERROR NUMBER</remarks>
    public const string ERROR_NUMBER = "0C";
    /// <summary>MESSAGE NUMBER</summary>
    public const string MESSAGE_NUMBER = "0D";
    /// <summary>ENSLAVE ID #1</summary>
    public const string ENSLAVE_ID1 = "0E";
    /// <summary>NB OF ACTIVE TEMP. SENSORS</summary>
    public const string NB_ACTIVE_TEMPSENSOR = "0F";
    /// <summary>COMP</summary>
    public const string COMP = "10";
    /// <summary>SET OVEN TEMP</summary>
    public const string PROGR_OVEN_TEMP = "11";
    /// <summary>READ TIME (secs)</summary>
    public const string TIME = "12";
    /// <summary>READ TIME (minutes)</summary>
    public const string TIME_MINUTES = "13";
    /// <summary>TIME (hour/minutes)</summary>
    public const string TIME_H_MINUTES = "14";
    /// <summary>CELL CATHODE ON/OFF; CELL ANODE ON/OFF</summary>
    public const string CELL_ONOFF = "15";
    /// <summary>RW SENSOR BOARD MEM</summary>
    public const string RW_SENSOR_BOARD_MEM = "1C";
    /// <summary>TEST SRAM MEM (0000)</summary>
    public const string TEST_SRAM_MEM = "1E";
    /// <summary>TOT. PULSE TIME (in ms)</summary>
    public const string TOT_PULSE_TIME = "22";
    /// <summary>PULSE POTENTIAL #1</summary>
    public const string PULSE_POTENTIAL_1 = "23";
    /// <summary>PULSE TIME #1 (ms)</summary>
    public const string PULSE_TIME_1 = "24";
    /// <summary>SAMPLE TIME (ms)</summary>
    public const string SAMPLE_TIME = "25";
    /// <summary>PULSE POTENTIAL #2</summary>
    public const string PULSE_POTENTIAL_2 = "26";
    /// <summary>PULSE TIME #2 (ms)</summary>
    public const string PULSE_TIME_2 = "27";
    /// <summary>PULSE POTENTIAL #3</summary>
    public const string PULSE_POTENTIAL_3 = "28";
    /// <summary>PULSE TIME #3 (ms)</summary>
    public const string PULSE_TIME_3 = "29";
    /// <summary>ENDCLYDE TIME (ms)</summary>
    public const string ENDCLYDE_TIME = "2A";
    /// <summary>ENDCLYDE TIME (minutes)</summary>
    public const string ENDCLYDE_TIME_MINUTES = "2B";
    /// <summary>ENDCLYDE TIME (hour/minutes)</summary>
    public const string ENDCLYDE_TIME_H_MINUTES = "2C";
    /// <summary>TEMP. OFFSET + CORRECTION LM35</summary>
    public const string TEMP_OFFSET_CORR_LM35 = "2D";
    /// <summary>NB OF CONNECTED SENSOR BOARDS</summary>
    public const string NB_CONNECTED_SENSORBOARD = "2E";
    /// <summary>VALVE STATUS (1=ON, 0=OFF)</summary>
    public const string ELECTRIC_VALVE = "30";
    /// <summary>CONTROL BOARD IN</summary>
    public const string CONTROL_BOARD_IN = "32";
    /// <summary>CONTROL BOARD OUT</summary>
    public const string CONTROL_BOARD_OUT = "33";
    /// <summary>SCAN RATE (ms)</summary>
    public const string SCAN_RATE = "34";
    /// <summary>INTERNAL/EXTERNAL; SINGLE/MULTIPLE; FORWARED/BACKWARD; NORMAL/ ENCLOSED</summary>
    public const string SCAN_CYCLE_MODE = "35";
    /// <summary>RESUME (Scan and Pulse)</summary>
    public const string RESUME = "36";
    /// <summary>OVERLOAD CELL; OVERLOAD PREAMP</summary>
    public const string OVERLOAD = "39";
    /// <summary>AVAILABLE TEMPERATURE SENSORS</summary>
    public const string AVAIL_TEMP_SENSORS = "3E";
    /// <summary>ACTUAL OVEN TEMP #2</summary>
    public const string ACTUAL_OVEN_TEMP_2 = "3F";
    /// <summary>SCAN MODE CLOCK (secs)</summary>
    public const string SCAN_MODE_CLOCK = "40";
    /// <summary>MAINS FREQUENCY (50 of 60 Hz)</summary>
    public const string MAINS_FREQUENCIY = "42";
    /// <summary>V AUX (Scan END potential) (mV)</summary>
    public const string VAUX = "44";
    /// <summary>TEMP SENSORS LOCK (1 = ON/0 = OFF)</summary>
    public const string TS_LOCK = "45";
    /// <summary>43 REPLACED BY 46? SENSOR BOARD IN</summary>
    /// <remarks>SENSOR BOARD IN</remarks>
    public const string SENSOR_BOARD_IN = "46";
    /// <summary>47 = Replaced by 5B; SENSOR BOARD OUT</summary>
    public const string SENSOR_BOARD_OUT = "47";
    /// <summary>SCAN POTENTIAL #1 (mV)</summary>
    public const string SCAN_POTENTIAL_1 = "49";
    /// <summary>4A = Replaced by 5C - SENSOR BOARD ST IN</summary>
    public const string SENSOR_BOARD_ST_IN = "4A";
    /// <summary>4D + 4E = 5C (Will be removed) - SENSOR BOARD ANALOG OUT</summary>
    public const string SENSOR_BOARD_ANALOG_OUT = "4E";
    /// <summary>SCAN POTENTIAL #2 (mV)</summary>
    public const string SCAN_POTENTIAL_2 = "50";
    /// <summary>ELECTRIC VALVE PRESENT (Status of valve installed)</summary>
    public const string ELEC_VALVE_PRESENT = "51";
    /// <summary>SCAN ACTUAL POTENTIAL (mV)</summary>
    public const string SCAN_ACTUAL_POTENTIAL = "52";
    /// <summary>KEYBOARD LOCK (1 = ON/0 = OFF)</summary>
    public const string KEYBOARD_LOCK = "53";
    /// <summary>COUNT DOWN CLOCK</summary>
    public const string COUNT_DOWN_CLOCK = "54";
    /// <summary>PULSE SCAN MODE</summary>
    public const string PULSE_SCAN_MODE = "55";
    /// <summary>VOLTAGE OUT FOR SERVICE (Measure AVOUT in mV in SERVICE mode)</summary>
    public const string VOUT_FOR_SERVICE = "56";
    /// <summary>OFFSET VALUE 0 IE CAL FACTOR LCD</summary>
    public const string OFFSET_VAL_0_IE_CAL_LCD = "57";
    /// <summary>RESET 0 IE CAL FACTOR</summary>
    public const string RESET_0_IE_CAL = "58";
    /// <remarks>READ MEASUREM RESISTOR</remarks>
    public const string MEASUREMENT_RESISTOR = "59";
    /// <summary>INSTALLED OPTIONS (Given in hexadecimal code!)</summary>
    public const string INSTALLED_OPT = "5A";
    /// <summary>46 + 47 = 5B (Will be removed) - CONNECTOR IO MASK CMD46 / CMD47</summary>
    /// <remarks>CONNECTOR IO MASK CMD46 / CMD47 -?</remarks>
    public const string CONNECTOR_IO_MASK_CMD47 = "5B";
    /// <summary>5C - CONNECTOR IO MASK CMD46</summary>
    public const string CONNECTOR_IO_MASK_CMD46 = "5C";
    /// <summary>5D - F ADC (INTERNAL POLL RATE IN Hz OF THE ADC)</summary>
    public const string F_ADC = "5D";
    /// <summary>COMBINED STATUS (REPLACES 68 + 69)</summary>
    /// <remarks>COMBINED STATUS (REPLACES 68 + 69) - 24 STATUS BYTES AVAILABLE</remarks>
    public const string COMBINED_STATUS_CMD = "5E";
    /// <summary>MULTI PARAM CMD EXTRACT (5E)</summary>
    public const string MULTI_PARAM_CMD = "5F";
    /// <summary>LCD CONTRATST</summary>
    public const string LCD_CONTRATST = "60";
    /// <summary>OFFSET VALUE 0 IE CAL FACTOR 1k</summary>
    public const string OFFSET_VAL_0_IE_CAL_1K = "61";
    /// <summary>ADC VALUE 0 IE CAL FACTOR 1k</summary>
    public const string ADC_VAL_0_IE_CAL_1K = "62";
    /// <summary>OFFSET VALUE 0 IE CAL FACTOR 100k</summary>
    public const string OFFSET_VAL_0_IE_CAL_100K = "63";
    /// <summary>ADC VALUE 0 IE CAL FACTOR 100k</summary>
    public const string ADC_VAL_0_IE_CAL_100K = "64";
    /// <summary>OFFSET VALUE 0 IE CAL FACTOR 1M</summary>
    public const string OFFSET_VAL_0_IE_CAL_1M = "65";
    /// <summary>ADC VALUE 0 IE CAL FACTOR 1M</summary>
    public const string ADC_VAL_0_IE_CAL_1M = "66";
    /// <summary>OFFSET VALUE 0 IE CAL FACTOR 10M</summary>
    public const string OFFSET_VAL_0_IE_CAL_10M = "67";
    /// <summary>ADC VALUE 0 IE CAL FACTOR 10M</summary>
    public const string ADC_VAL_0_IE_CAL_10M = "68";
    /// <summary>OFFSET VALUE 0 IE CAL FACTOR 100M</summary>
    public const string OFFSET_VAL_IE_CAL_100M = "69";
    /// <summary>NEW COMBINED STATUS CMD (24 STATUS BYTES AVAILABLE)</summary>
    public const string NEW_COMBINED_STATUS_CMD = "6E";
    /// <summary>ADC VALUE 0 IE CAL FACTOR 100m</summary>
    public const string ADC_VAL_0_IE_CAL_100M = "70";
    /// <summary>ADC VALUE 0 IE CAL FACTOR LCD</summary>
    public const string ADC_VAL_0_IE_CAL_LCD = "71";
    /// <summary>DATA ACQUI FILTER ON/OFF</summary>
    public const string DATA_ACQUI_FILTER_ONOFF = "72";
    /// <summary>DATA ACQUI VAR</summary>
    public const string DATA_ACQUI_VAR = "73";
    /// <summary>DATA ACQUI RATE (Hz)</summary>
    public const string DATA_ACQUI_RATE = "74";
    /// <summary>DATA ACQUI TYPE</summary>
    public const string DATA_ACQUI_TYPE = "75";
    /// <summary>SPEED OF COMM. (Default is 57600)</summary>
    public const string SPEED_OF_COMM = "76";
    /// <summary>FW VERSION MAIN PROCESSOR</summary>
    public const string FW_VERSION = "77";
    /// <summary>DETECTOR STATUS</summary>
    public const string DETECTOR_STATUS = "79";
    /// <summary>RW CONTROL BOARD MEM</summary>
    public const string RW_CONTROL_MEM_BOARD = "7A";
    /// <summary>REREQUEST DAQ POINT</summary>
    public const string REREQUEST_DAQ_POINT = "7C";
    /// <summary>CKSUM CAL ON DAQ TRANS</summary>
    public const string CKSUM_CAL_DAQ_TRANS = "7D";
    /// <summary>VALVE PRESENT (yes) 1 / no 0</summary>
    public const string VALVE_PRESENT = "80";
    /// <summary>SENSOR STATUS</summary>
    public const string SENSOR_STATUS = "81";
    /// <summary>FULL SCALE FACTOR OUT</summary>
    public const string FULL_SCALE_FACTOR_OUT = "82";
    /// <summary>FORCE VOUT (OVERRULE ACTIV VALUE TO ALLOW RANGE CALIBRATION)</summary>
    public const string FORCE_VOUT = "83";
    /// <summary>DETECTOR ONLINE (no 0 / yes 1)</summary>
    public const string DETECTOR_ONLINE = "84";
    /// <summary>BOOT VERSION MAIN PROCESSOR</summary>
    public const string BOOT_VERSION = "85";
    /// <summary>FW CKSUM DURING BOOT (TO CHECK THE FLASH MEM SAFETY)</summary>
    public const string FW_CKSUM = "86";
    /// <summary>PULSE CURRENT RANGE</summary>
    public const string PULSE_CURR_RANGE = "87";
    /// <summary>PULSE FILTER SETTING (uA)</summary>
    public const string PULSE_FILTER_SETTING = "88";
    /// <summary>PULSE OFFSET (mV)</summary>
    public const string PULSE_OFFSET = "89";
    /// <summary>PAD MULTI-PARAMETER FOR 8B AND 4 BYTE ONLY EXPAND CMDS (8A)</summary>
    public const string PAD_MULTI_PARAM = "8A";
    /// <summary>PULSE TYPE 2 SETTINGS (8B)</summary>
    public const string PULSE_TYPE2_SETTINGS = "8B";
    /// <summary>PULSE TYPE FLAG (0 = NORMAL / 1 = TYPE 2) / ALSO LIMIT RESIST IN k</summary>
    public const string PULSE_TYPE_FLAG = "8C";
    /// <summary>FW REV DEVICE-BOARD-PROCESSOR</summary>
    public const string FW_REV_DEV = "8F";
    /// <summary>PULSE POL / ANALOG OUT POL (0) / ANALOG OUT NEG (1)</summary>
    public const string PULSE_POLARITY_ANALOG_OUT = "90";
    /// <summary>SCAN CURRENT RANGE</summary>
    public const string SCAN_CURR_RANGE = "91";
    /// <summary>SCAN OFFSET (mV)</summary>
    public const string SCAN_OFFSET = "92";
    /// <summary>GAIN FACTOR CLAMP USED WITH THE SET CLAMP COMMANDS</summary>
    public const string GAIN_FACTOR_CLAMP = "93";
    /// <summary>OFFSET FACTOR CLAMP USED WITH THE SET CLAMP COMMANDS</summary>
    public const string OFFSET_FACTOR_CLAMP = "94";
    /// <summary>GEN SELECT ADDR EEPROM</summary>
    public const string GEN_SELECT_ADDR_EEPROM = "95";
    /// <summary>GEN DATA EEPROM ADDRESS</summary>
    public const string GEN_DATA_EEPROM_ADDR = "96";
    /// <summary>PULSE POTENTIAL #4</summary>
    public const string PULSE_POTENTIAL_4 = "A0";
    /// <summary>PULSE TIME #4</summary>
    public const string PULSE_TIME_4 = "A1";
    /// <summary>PULSE POTENTIAL #5</summary>
    public const string PULSE_POTENTIAL_5 = "A2";
    /// <summary>PULSE TIME #5</summary>
    public const string PULSE_TIME_5 = "A3";
    /// <summary>DOOR OPEN Black hole (Device Control board)</summary>
    public const string DOOR_OPEN = "DE";
    /// <summary>INJECTED Black hole (Detector status)</summary>
    public const string INJECTED = "DA";
    /// <summary>FACTORY: 220 = Boot / 221 = full DECADE</summary>
    /// <remarks>BIT VALUE; NEV 768-1023: CODE; FFFC LICENSE BIT</remarks>
    public const string LICENSE_BIT = "FA";
    /// <summary>READBACK OF 0xFD IN BOOT AFTER UPDATE MODE</summary>
    /// <remarks>IN BOOT TO DETERMINE IF IN UPDATE LEARN MODE</remarks>
    public const string OEM_TYPE = "FD";

    #endregion //Commands constants

    #region MODES AND BITS

    /// <summary>
    /// Keys are mode values as the device reports them, with an explicit plus sign, for example
    /// "+3" for Scan.
    /// </summary>
    public static Dictionary<string, string> Modes = new Dictionary<string, string>()
    {
      { "+1",        "DC" },
      { "+2",        "Pulse" },
      { "+3",        "Scan" },
      { "+4",        "Diag" },
      { "+5",        "Service" },
      { "+6",        "Activate" }
    };

    /// <summary>
    /// Slot of each value in the combined status reply. The global keys index directly. The
    /// cell-bound keys are 1-based positions that GetStatusIndex turns into absolute offsets. Every
    /// key must be unique, or the static initializer throws at type load.
    /// </summary>
    public static Dictionary<string, int> CombinedStatus = new Dictionary<string, int>()
    {
      //Global
      { DETECTOR_ONLINE,      0 },
      { ACTUAL_OVEN_TEMP_2,   1 },
      { DETECTOR_STATUS,      2 },
      { ELEC_VALVE_PRESENT,   3 },
      { ELECTRIC_VALVE,       4 },
      { CONTROL_BOARD_IN,     5 },
      { DOOR_OPEN,            6 },
      { INJECTED,             7 },

      //Cell-bound
      { SENSOR_STATUS,          1 },
      { CELL_ONOFF,             2 },
      { CELL_CURRENT_LCD,       3 },
      { V_ANALOG_OUT_LCD,       4 },
      { VAUX,                   5 },
      { DC_CELL_POTENTIAL,      6 },
      { MAIN_MESUREMENT_MODE,   7 },
      { DC_CURRENT_RANGE,       8 },
      { DC_OFFSET,              9 },
      { COMP,                  10 },
      { DATA_ACQUI_RATE,       11 },
      { DC_FILTER_SETTING,     12 },
      { PULSE_POTENTIAL_1,     13 },
      { PULSE_CURR_RANGE,      14 },
      { PULSE_FILTER_SETTING,  15 },
      { PULSE_OFFSET,          16 },
      { SCAN_CURR_RANGE,       17 },
      { SCAN_OFFSET,           18 },
      { SCAN_ACTUAL_POTENTIAL, 19 }
    };

    /// <summary />
    public static int[] cmdId = new int[]
    { 100, 101, 102, 103, 104, 105, 106, 107, 108, 109, 
      110, 111, 112, 113, 114, 115, 116, 117, 118, 119, 
      120, 121, 122, 123, 124, 125, 126, 127, 128, 129, 
      130, 131, 132, 133, 134, 135, 136, 137, 138, 139, 
      140, 141, 142, 143, 144, 145, 146, 147, 148, 149, 
      150, 151, 152, 153, 154, 155, 156, 157, 158, 159, 
      160, 161, 162, 163, 164, 165, 166, 167, 168, 169,
      170, 171, 172, 173 };

    /// <summary />
    public static string[] cmdTxt = new string[] 
    { "0A", "0C", "0D", "0E", "0F", "1A", "1C", "1D", "1E", "1F",
      "2A", "2B", "2C", "2D", "2E", "3A", "3B", "3C", "3E", "3F",
      "4A", "4B", "4C", "4D", "4E", "4F", "5B", "5C", "5D", "5E",
      "7A", "7B", "7C", "7D", "A0", "A1", "A2", "A3", "FE", "FF",
      "0B", "1B", "2F", "3D", "5A", "6A", "6B", "6C", "6D", "D7",
      "D8", "D9", "DA", "DB", "DC", "DD", "DE", "D1", "D2", "D3",
      "D4", "D5", "D6", "8A", "C2", "8B", "8C", "8E", "8F", "5F",
      "FA", "8F", "6E", "FD" };

    /// <summary />
    public static int[] globalPrmt = new int[]
    { 11, 16, 30, 42, 53, 60, 84, 103, 125, 126 };

    /// <summary />
    public static int[] boardPrmt = new int[]
    { 0, 1, 3, 4, 5, 7, 10, 15, 23, 24, 25, 26, 27, 28, 29, 34, 35, 36, 
      45, 47, 49, 50, 55, 72, 74, 75, 83, 87, 88, 89, 90, 91, 92, 100, 
      121, 122, 123, 124, 128, 133, 134, 135, 136, 137, 165, 166, 167 };

    #endregion //MODES AND BITS

    #region HELPERS CLASS

    public static class Helper
    {

      /// <summary />
      public static int GetStatusIndex(string cmd, int cellId = 0)
      {
        // Throws KeyNotFoundException for a code that is not in CombinedStatus. With cellId 0 the
        // stored value is used unchanged, as a global index.
        int statusIdx = Commands.CombinedStatus[cmd];
        // Cell blocks start after 12 leading slots and are 24 slots wide. Cell 1, slot 1 gives
        // 12+1+0-1 = 12. Cell 2, slot 7 gives 12+7+24-1 = 42.
        if (cellId != 0)
        {
          statusIdx = 12 + Commands.CombinedStatus[cmd] + 24 * (cellId - 1) - 1;
        }
        return statusIdx;
      }

      /// <summary />
      public static double TempToDouble(string data, string separator)
      {
        // Keeps only the text before the degree sign and swaps "." for the caller's decimal
        // separator, so "37.5°C" becomes "37,5" for a comma culture. Throws if there is no degree
        // sign, because IndexOf returns -1.
        string number = data.Substring(0 , data.IndexOf(UnicodeCtrls.DEGR)).Replace(".", separator);
        try
        {
          double dNumber;
          if (!double.TryParse(number, out dNumber))
          {
            throw new ConversionException("could not convert " + data + " to double");
          }
          return dNumber;
        }
        catch (Exception e)
        {
          // Rethrowing with "throw e" resets the stack trace to this line.
          throw e;
        }
      }

      /// <summary>
      /// Extracts number of global- and cell- params from a setting (5E) array.
      /// </summary>
      /// <param name="settingsArray">Settings array as read from device.</param>
      /// <param name="globalIdx">Output param for global parameters count.</param>
      /// <param name="cellIdx">Output params for cell parameters count.</param>
      public static void Extract5FCountsFromSettingArray(
        string[] settingsArray, out int globalIdx, out int cellIdx)
      {
        // Both counts stay 0 when no entry starts with mode code "00".
        globalIdx = 0; cellIdx = 0;
        int counter = 0;
        int size = settingsArray.Length;        

        for (int i = 0; i < size; i++)
        {
          // Each entry has the form "code#value". The first "00" entry marks the start of cell 1,
          // and the second marks the start of cell 2.
          if (settingsArray[i].Split('#')[0] == Commands.MAIN_MESUREMENT_MODE)
          {
            if (counter == 0)
              globalIdx = i;
            else if (counter == 1)
            {
              // Cell block size is the distance between the two "00" entries. For example, entries
              // at 10 and 34 give globalIdx 10 and cellIdx 24.
              cellIdx = i - globalIdx;
              return;
            }
            counter++;
          }
        }
        // Only one cell block was found, so it runs to the end. A trailing empty entry left by a
        // split on a final '!' is not counted. An empty array throws here.
        cellIdx = size - globalIdx - (settingsArray[size-1] == "" ? 1 : 0);
      }

      /// <summary>
      /// Gets the value (Item2) of the cmdId (Item1) pair from a 5F parsed command.
      /// </summary>
      /// <param name="settingsArray">5F parsed command array items.</param>
      /// <param name="cmd">Item1 of the pair cmd/value.</param>
      /// <returns>Item2 of the pair cmd/value.</returns>
      public static string ExtractFromSettingArray(string[] settingsArray, string cmd)
      {
        // An empty result means the code was not found. An entry with no '#' that matches the code
        // throws IndexOutOfRange.
        string value = string.Empty;
        foreach (string s in settingsArray)
        {
          string[] cmdValueArray = s.Split('#');
          if (cmdValueArray[0] == cmd)
          {
            // The first match wins. In a multi-cell array, that is the global entry or the cell-1
            // entry.
            value = cmdValueArray[1];
            break;
          }
        }
        return value;
      }

      public static string[] ExtractGlobalFromSettingCmd(string[] settingsArray, int GlobalParamsCount)
      {
        return settingsArray.ToList().Take(GlobalParamsCount).ToArray();
      }

      /// <summary>
      /// cellId is 1-based. Cell 0 or below gives a negative skip, which is treated as zero and
      /// returns the global block instead.
      /// </summary>
      public static string[] ExtractCellFromSettingCmd(string[] settingsArray,
        int cellId, int GlobalParamsCount, int CellParamsCount)
      {
        return settingsArray.Skip(GlobalParamsCount).Skip(CellParamsCount * (cellId - 1)).Take(CellParamsCount).ToArray();
      }
    }

    #endregion //HELPERS CLASS

    #region ACTIONS

    public static class Actions
    {
      /// <summary><c>08</c> - AUTOZERO</summary>
      public const string AUTOZERO = "08";
      /// <summary><c>09</c> - SET_OUT_ACTIVE_SERVICE</summary>
      public const string SET_OUT_ACTIVE_SERVICE = "09";
      /// <summary><c>10</c> - SET_OUT_INACTIVE_SERVICE</summary>
      public const string SET_OUT_INACTIVE_SERVICE = "10";
      /// <summary><c>11</c> - START_SCAN</summary>
      public const string START_SCAN = "11";
      /// <summary><c>12</c> - STOP_SCAN</summary>
      public const string STOP_SCAN = "12";
      /// <summary><c>13</c> - MARKER</summary>
      public const string MARKER = "13";
      /// <summary><c>14</c> - START_SRAM_TEST</summary>
      public const string START_SRAM_TEST = "14";
      /// <summary><c>15</c> - REMOTE_CONNECT</summary>
      public const string REMOTE_CONNECT = "15";
      /// <summary><c>16</c> - REMOTE_DISCONNECT</summary>
      public const string REMOTE_DISCONNECT = "16";
      /// <summary><c>18</c> - GET_ALL_PARAM_EEPROMS</summary>
      public const string GET_ALL_PARAM_EEPROMS = "18";
      /// <summary><c>19</c> - SET_P_490V_CLAMP</summary>
      public const string SET_P_490V_CLAMP = "19";
      /// <summary><c>20</c> - SET_0V_CLAMP</summary>
      public const string SET_0V_CLAMP = "20";
      /// <summary><c>21</c> - SET_M_490V_CLAMP</summary>
      public const string SET_M_490V_CLAMP = "21";
      /// <summary><c>22</c> - SET_P_VFS_OUT_DAC</summary>
      public const string SET_P_VFS_OUT_DAC = "22";
      /// <summary><c>23</c> - SET_0V_OUT_DAC</summary>
      public const string SET_0V_OUT_DAC = "23";
      /// <summary><c>24</c> - SET_M_VFS_OUT_DAC</summary>
      public const string SET_M_VFS_OUT_DAC = "24";
      /// <summary><c>25</c> - AUTOADJ_SELECTED_MEAS_RES</summary>
      public const string AUTOADJ_SELECTED_MEAS_RES = "25";
      /// <summary><c>26</c> - UNDO_CMD25</summary>
      public const string UNDO_CMD25 = "26";
      /// <summary><c>28</c> - START_DATA_ACQUI</summary>
      public const string START_DATA_ACQUI = "28";
      /// <summary><c>29</c> - STOP_DATA_ACQUI</summary>
      public const string STOP_DATA_ACQUI = "29";
      /// <summary><c>30</c> - FACTORY_RESET_ALL_NVM</summary>
      public const string FACTORY_RESET_ALL_NVM = "30";
      /// <summary><c>31</c> - GET_ALL_ARAM_NV_SRAM</summary>
      public const string GET_ALL_ARAM_NV_SRAM = "31";
      /// <summary><c>32</c> - UNDO_SET_VOUT</summary>
      public const string UNDO_SET_VOUT = "32";
      /// <summary><c>33</c> - DO_SET_VOUT</summary>
      public const string DO_SET_VOUT = "33";
      /// <summary><c>36</c> - CLAMPFILTER_OFF</summary>
      public const string CLAMPFILTER_OFF = "36";
      /// <summary><c>37</c> - CLAMPFILTER_ON</summary>
      public const string CLAMPFILTER_ON = "37";
      /// <summary><c>43</c> - ENTER_MULTISTAT_MODE</summary>
      public const string ENTER_MULTISTAT_MODE = "43";
      /// <summary><c>44</c> - LEAVE_MULTISTAT_MODE</summary>
      public const string LEAVE_MULTISTAT_MODE = "44";
      /// <summary><c>46</c> - START_ACTIVATE</summary>
      public const string START_ACTIVATE = "46";
      /// <summary><c>47</c> - STOP_ACTIVATE</summary>
      public const string STOP_ACTIVATE = "47";
    }
    #endregion //ACTIONS

    #region STATUS

    public static class Status
    {
      /// <summary>
      /// Internal reply markers. INIT is matched exactly by ExtractData and passed through
      /// unchanged.
      /// </summary>
      internal const string INIT = "Started906";
      internal const string OK = "ACK";
      internal const string BAD = "BAD_CMD";
      internal const string ERR = "CMD_ERR";
      internal const string NULL = "NULL_RESP";
      internal const string PROC_ERR = "PROC_ERR";
      internal const string CKSUM_ERR = "CKSUM_ERR";
      internal const string NDP = "NO_DATA_POINT";
    }
    #endregion //STATUS

    #region TYPES

    public static class Types
    {
      /// <summary />
      public const int SET = 0;
      /// <summary />
      public const int GET = 1;
      /// <summary />
      public const int ACT = 2;
    }
    #endregion //TYPES
  }
}
