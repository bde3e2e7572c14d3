/*
 * Holds one status snapshot of a multi-cell device: oven temperatures, per-cell current,
 * potential, status and mode arrays, valve flags, device state enums, run timing and messages,
 * with public fields laid out for XML serialization. NumberOfCells sizes the per-cell arrays, so
 * it must be set before any per-cell method runs. SetUncompensatedCurrent parses one cell's
 * reading, maps a fixed set of numeric codes to status strings and records whether that cell's
 * status text changed. CopyFrom, also used by the copy constructor, takes another snapshot's
 * values and shares its per-cell arrays by reference.
 */
using System;
using Welravex.RCNet.DecadeElite.Helper;
using Welravex.RCNet.DecadeElite.Properties;
using Agilent.RapidControl.Types;
using System.Xml.Serialization;

namespace Welravex.RCNet.DecadeElite
{
    public class StatusDataObject
    {

        internal class StatusCellObject
        {
        }
        private int _numberOfCells;

        public double ovenTemperature;
        public double programmedOvenTemperature;

        /// <summary>
        /// With XmlElement on an array, XmlSerializer writes one sibling element per entry under
        /// this name, such as one "current" element per cell, with no wrapping element.
        /// </summary>
        [XmlElement("current")]
        public double[] cellCurrent;
        [XmlElement("potential")]
        public double[] potential;
        [XmlElement("currentUncomp")]
        public double[] cellCurrentUncomp;
        [XmlElement("currentUncompUnit")]
        public string[] cellCurrentUncompUnit;
        [XmlElement("status")]
        public string[] cellStatus;
        [XmlElement ("rangeCurrent")]
        public string[] rangeCellCurrent;
        [XmlElement("mode")]
        public string[] cellMode;
        [XmlElement("statusChanged")]
        public bool[] statusChanged;
        [XmlElement("isPulseType2")]
        public bool[] isPulseType2;
        [XmlElement("hasOverload")]
        public bool[] hasOverload;

        public bool hasValcoValve;
        public bool valveIsLoading;
        public string outputs;

        /// <summary>
        /// cellsOn is fixed at four entries and NumberOfCells does not resize it.
        /// </summary>
        public bool[] cellsOn = new bool[4];
        public string errorMessage;
        public string warningMessages;

        BitMask SensorStatusBitMask = new BitMask();
        BitMask SensorBoardInputBitMask = new BitMask();

        public EDeviceConnectionStates connectionState;
        public EDeviceErrorStates deviceErrorState;
        public EDeviceReadyStates deviceReadyState;
        public EDeviceRunStates deviceRunState;

        public string offlineInfo;
        public string errorInfo;
        public string notReadyInfo;
        public bool isControlAllowed;
        public bool isAutozeroAllowed;

        public double runTime;
        public double elapsedRuntime;
        public bool displayInfinityRunTime;
        public bool usePostTime;
        public int statusRequestCount;
        
        public StatusDataObject() : base() { }

        public StatusDataObject(StatusDataObject statusObject)
        {
            CopyFrom(statusObject);
        }

        /// <summary>
        /// Setting a different count replaces all ten per-cell arrays with fresh default-filled
        /// ones and discards earlier readings, while setting the same count keeps them. A new
        /// object starts at zero with these arrays null, so assigning 0 first allocates nothing. A
        /// negative count throws during allocation after the count is already stored.
        /// </summary>
        public int NumberOfCells
        {
            get
            {
                return _numberOfCells;
            }
            set
            {
                if (_numberOfCells != value)
                {
                    _numberOfCells = value;
                    cellCurrent = new Double[value];
                    cellCurrentUncomp = new Double[value];
                    potential = new Double[value];
                    cellCurrentUncompUnit = new String[value];
                    cellStatus = new String[value];
                    rangeCellCurrent = new String[value];
                    cellMode = new String[value];
                    statusChanged = new Boolean[value];
                    isPulseType2 = new Boolean[value];
                    hasOverload = new Boolean[value];
                }
            }
        }
        public void SetSensorStatus(int bitmask)
        {
            SensorStatusBitMask.bitMask = bitmask;
        }

        public void SetSensorBoardInput(int bitmask)
        {
            SensorBoardInputBitMask.bitMask = bitmask;
        }
        /// <summary>
        /// NumberOfCells is assigned first to keep the private count in step with the source. The
        /// arrays it may allocate are then replaced by the source's references, so later per-cell
        /// writes on either object appear in both. Fields not assigned here, such as
        /// isAutozeroAllowed, outputs, cellsOn and the bit masks, keep this object's values.
        /// </summary>
        public void CopyFrom(StatusDataObject statusObject)
        {
            NumberOfCells = statusObject.NumberOfCells;

            ovenTemperature = statusObject.ovenTemperature;
            programmedOvenTemperature = statusObject.programmedOvenTemperature;

            cellCurrent = statusObject.cellCurrent;
            cellCurrentUncomp = statusObject.cellCurrentUncomp;
            potential = statusObject.potential;
            cellCurrentUncompUnit = statusObject.cellCurrentUncompUnit;
            cellStatus = statusObject.cellStatus;
            rangeCellCurrent = statusObject.rangeCellCurrent;
            cellMode = statusObject.cellMode;
            statusChanged = statusObject.statusChanged;
            hasOverload = statusObject.hasOverload;
            isPulseType2 = statusObject.isPulseType2;
            hasValcoValve = statusObject.hasValcoValve;
            valveIsLoading = statusObject.valveIsLoading;

            connectionState = statusObject.connectionState;
            deviceErrorState = statusObject.deviceErrorState;
            deviceReadyState = statusObject.deviceReadyState;
            deviceRunState = statusObject.deviceRunState;

            offlineInfo = statusObject.offlineInfo;
            errorInfo = statusObject.errorInfo;
            notReadyInfo = statusObject.notReadyInfo;
            isControlAllowed = statusObject.isControlAllowed;

            runTime = statusObject.runTime;
            elapsedRuntime = statusObject.elapsedRuntime;
            displayInfinityRunTime = statusObject.displayInfinityRunTime;
            usePostTime = statusObject.usePostTime;
            statusRequestCount = statusObject.statusRequestCount;

            errorMessage = statusObject.errorMessage;
            warningMessages = statusObject.warningMessages;
        }

        /// <summary>
        /// Needs cellId below NumberOfCells and strValue long enough to drop its suffix. A bad
        /// index, a null or too-short string, or a null or one-character rangeCellCurrent entry
        /// when the first parse succeeds raises an exception, which reaches the caller.
        /// </summary>
        public void SetUncompensatedCurrent(int cellId, string strValue, bool retroCompatibleCheck)
        {
            try
            {
                string oldStatus = cellStatus[cellId];

                Boolean statusCheck = true;
                // The code check drops one or two trailing characters and removes every '.'. With
                // retroCompatibleCheck true, "32761nA" becomes 32761 and matches a code. "1.234nA"
                // becomes 1234, falls to default and leaves statusCheck true for the normal parse.
                int valReducer = retroCompatibleCheck ? 2 : 1;
                if (Double.TryParse(strValue.Substring(0, strValue.Length - valReducer).Trim().Replace(".", ""), out double result))
                {
                    // For a range entry "100nA", valueOnRange is "100" and unit is "nA", and the
                    // two overload cases report 100 as the current.
                    String valueOnRange = rangeCellCurrent[cellId].Substring(0, rangeCellCurrent[cellId].Length - 2);
                    String unit = rangeCellCurrent[cellId].Substring(rangeCellCurrent[cellId].Length - 2, 2);
                     switch (result)
                     {
                         case 32760:
                             cellStatus[cellId] = Resources.IC_Status_PAD_Overload;
                             cellCurrentUncompUnit[cellId] = unit;
                             Double.TryParse(valueOnRange, out cellCurrentUncomp[cellId]);
                             statusCheck = false;
                             break;
                         case 32761:
                             cellStatus[cellId] = Resources.IC_Status_Overload;
                             cellCurrentUncompUnit[cellId] = unit;
                             Double.TryParse(valueOnRange, out cellCurrentUncomp[cellId]);
                             statusCheck = false;
                             break;
                         // These codes set the current to zero but keep the unit from the previous
                         // reading.
                         case 32762:
                             cellStatus[cellId] = Resources.IC_Status_CellOff;
                             cellCurrentUncomp[cellId] = 0;
                             statusCheck = false;
                             break;
                         case 32763:
                         case 32764:
                         case 32765:
                         case 32766:
                         case 32767:
                             cellStatus[cellId] = Resources.IC_Status_CalcIC;
                             cellCurrentUncomp[cellId] = 0;
                             statusCheck = false;
                             break;
                         default:
                             break;
                     }
                }

                // This parse always strips exactly two characters, whatever retroCompatibleCheck
                // is. With '.' as the culture's decimal separator, "1.234nA" gives 1.234 with unit
                // "nA". Text that does not parse gives current 0 and the error status, and the
                // unit is left unchanged.
                if (statusCheck) {
                    if (!Double.TryParse(strValue.Substring(0, strValue.Length - 2), out cellCurrentUncomp[cellId]))
                    {
                        cellCurrentUncomp[cellId] = 0;
                        cellStatus[cellId] = Resources.IC_Status_Error;
                    }
                    else
                    {
                        cellCurrentUncompUnit[cellId] = strValue.Substring(strValue.Length - 2, 2);
                        cellStatus[cellId] = Resources.IC_Status_OK;
                    }
                 }

                // The strings are compared by text, so this is true only when the new status text
                // differs from the one held before the call.
                statusChanged[cellId] = oldStatus != cellStatus[cellId];
            }
            catch (Exception err)
            {
                throw err;
            }
        }
    }
}
