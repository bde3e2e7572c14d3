namespace Welravex.RCNet.DecadeElite
{
    /// <summary>
    /// Internal UI runtime helper. All runtime related data that are to be written to the 
    /// UI used by all participating modules.
    /// </summary>
    public class RuntimeHelper : NotifyPropertyChangedBase, IRuntimeHelper
    {
        /// <summary>
        /// Cell current value of each channel
        /// </summary>
        private double[] cellCurrent;

        /// <summary>
        /// Uncompensated cell current of each channel
        /// </summary>
        private double[] cellCurrentUncomp;

        /// <summary>
        /// Cell potential value of each channel
        /// </summary>
        private double[] potential;

        /// <summary>
        /// Uncompensated cell current unit string for each channel (e.g. E0, E1, E2, E3)
        /// </summary>
        private string[] cellCurrentUncompUnit;

        /// <summary>
        /// Cell status string for each channel
        /// </summary>
        private string[] cellStatus;

        /// <summary>
        /// Cell operation mode for each channel
        /// </summary>
        private string[] cellMode;

        /// <summary>
        /// Is pulse type 2 flag for each channel. Used for graphical display of pulse waveform.
        /// </summary>
        private bool[] isPulseType2;

        /// <summary>
        /// Has overload flag for each channel
        /// </summary>
        private bool[] hasOverload;

        /// <summary>
        /// Cell temperature string
        /// </summary>
        private string temperature;

        /// <summary>
        /// The programmed cell temperature
        /// </summary>
        private double programmedTemperature = 14.0;

        /// <summary>
        /// Is valco valve flag
        /// </summary>
        private bool hasValcoValve;

        /// <summary>
        /// Valco valve load/inject flag. False=load; True=inject.
        /// </summary>
        private bool valveIsLoading;

        /// <summary>
        /// Outputs string
        /// </summary>
        private string outputs = "";

        /// <summary>
        /// Elapsed runtime
        /// </summary>
        private double elapsedRuntime;

        /// <summary>
        /// Runtime
        /// </summary>
        private double runTime;

        /// <summary>
        /// Tooltip
        /// </summary>
        private string toolTip;

        /// <summary>
        /// Tooltip Cell
        /// </summary>
        private string[] toolTipCell;

        /// <summary>
        /// Control allowed flag
        /// </summary>
        private bool isControlAllowed;

        /// <summary>
        /// Autozero allowed flag
        /// </summary>
        private bool isAutozeroAllowed;

        /// <summary>
        /// Run running flag
        /// </summary>
        private bool isRunning;

        /// <summary>
        /// Instrument error message
        /// </summary>
        private string errorMessage;

        /// <summary>
        /// Instrument warning message
        /// </summary>
        private string warningMessage;

        /// <summary>
        /// Cell current value of each channel
        /// </summary>
        public double[] CellCurrent
        {
            // Returns the stored array itself. Changing its elements in place bypasses change
            // notification.
            get { return this.cellCurrent; }
            set
            {
                // Arrays are compared by reference. Refilling the same array and assigning it back
                // raises nothing, while a new array with equal contents always raises. Assign a
                // fresh array to update the UI.
                if (this.CellCurrent == value)
                    return;

                this.cellCurrent = value;

                // The lambda must name this property, because the base class takes the raised name
                // from it. Naming another member here would notify the wrong binding.
                this.RaisePropertyChanged(() => this.CellCurrent);
            }
        }

        /// <summary>
        /// Uncompensated cell current of each channel
        /// </summary>
        public double[] CellCurrentUncomp
        {
            get { return this.cellCurrentUncomp; }
            set
            {
                // Reference comparison as in CellCurrent: only a different array instance raises.
                if (this.CellCurrentUncomp == value)
                    return;

                this.cellCurrentUncomp = value;

                this.RaisePropertyChanged(() => this.CellCurrentUncomp);
            }
        }

        /// <summary>
        /// Cell potential value of each channel
        /// </summary>
        public double[] Potential
        {
            get { return this.potential; }
            set
            {
                // Reference comparison as in CellCurrent: only a different array instance raises.
                if (this.Potential == value)
                    return;

                this.potential = value;

                this.RaisePropertyChanged(() => this.Potential);
            }
        }

        /// <summary>
        /// Uncompensated cell current unit string for each channel (e.g. E0, E1, E2, E3)
        /// </summary>
        public string[] CellCurrentUncompUnit
        {
            get { return this.cellCurrentUncompUnit; }
            set
            {
                // Reference comparison as in CellCurrent: only a different array instance raises.
                if (this.cellCurrentUncompUnit == value)
                    return;

                this.cellCurrentUncompUnit = value;

                this.RaisePropertyChanged(() => this.CellCurrentUncompUnit);
            }
        }

        /// <summary>
        /// Cell status string for each channel
        /// </summary>
        public string[] CellStatus
        {
            get { return this.cellStatus; }
            set
            {
                // Reference comparison as in CellCurrent: only a different array instance raises.
                if (this.CellStatus == value)
                    return;
      
                this.cellStatus = value;

                this.RaisePropertyChanged(() => this.CellStatus);
            }
        }

        /// <summary>
        /// Cell operation mode for each channel
        /// </summary>
        public string[] CellMode
        {
            get { return this.cellMode; }
            set
            {
                // Reference comparison as in CellCurrent: only a different array instance raises.
                if (this.CellMode == value)
                    return;

                this.cellMode = value;

                this.RaisePropertyChanged(() => this.CellMode);
            }
        }

        /// <summary>
        /// Is pulse type 2 flag for each channel. Used for graphical display of pulse waveform.
        /// </summary>
        public bool[] IsPulseType2
        {
            get { return this.isPulseType2; }
            set
            {
                // Reference comparison as in CellCurrent: only a different array instance raises.
                if (this.IsPulseType2 == value)
                    return;

                this.isPulseType2 = value;

                this.RaisePropertyChanged(() => this.IsPulseType2);
            }
        }

        /// <summary>
        /// Has overload flag for each channel
        /// </summary>
        public bool[] HasOverload
        {
            get { return this.hasOverload; }
            set
            {
                // Reference comparison as in CellCurrent: only a different array instance raises.
                if (this.HasOverload == value)
                    return;

                this.hasOverload = value;

                this.RaisePropertyChanged(() => this.HasOverload);
            }
        }

        /// <summary>
        /// Cell temperature string
        /// </summary>
        public string Temperature
        {
            get { return this.temperature; }
            set
            {
                // Strings compare by value, so equal text from a new string instance raises
                // nothing.
                if (this.temperature == value)
                    return;

                this.temperature = value;

                this.RaisePropertyChanged(() => this.Temperature);
            }
        }

        /// <summary>
        /// The programmed cell temperature
        /// </summary>
        public double ProgrammedTemperature
        {
            // Starts at 14.0, and the UI sees that value until it is first set.
            get { return this.programmedTemperature; }
            set
            {
                // This is an exact double comparison, so any tiny difference raises the event. NaN
                // never equals itself, so assigning NaN always raises.
                if (this.programmedTemperature == value)
                    return;

                this.programmedTemperature = value;

                this.RaisePropertyChanged(() => this.ProgrammedTemperature);
            }
        }

        /// <summary>
        /// Is valco valve flag
        /// </summary>
        public bool HasValcoValve
        {
            get { return this.hasValcoValve; }
            set
            {
                if (this.hasValcoValve == value)
                    return;

                this.hasValcoValve = value;

                this.RaisePropertyChanged(() => this.HasValcoValve);
            }
        }

        /// <summary>
        /// Valco valve load/inject flag. false=load; true=inject.
        /// </summary>
        public bool ValveIsLoading
        {
            get { return this.valveIsLoading; }
            set
            {
                if (this.valveIsLoading == value)
                    return;

                this.valveIsLoading = value;

                this.RaisePropertyChanged(() => this.ValveIsLoading);
            }
        }

        /// <summary>
        /// Outputs string
        /// </summary>
        public string Outputs
        {
            get
            {
                // Starts as an empty string, while the other string properties start as null.
                return this.outputs;
            }
            set
            {
                if (this.outputs == value)
                    return;

                this.outputs = value;

                this.RaisePropertyChanged(() => this.Outputs);
            }
        }

        /// <summary>
        /// Elapsed runtime (double, sec)
        /// </summary>
        public double ElapsedRuntime
        {
            get { return this.elapsedRuntime; }
            set
            {
                // This is an exact double comparison, so every distinct update raises, and NaN
                // always raises.
                if (this.elapsedRuntime == value)
                    return;

                this.elapsedRuntime = value;

                this.RaisePropertyChanged(() => this.ElapsedRuntime);
            }
        }

        /// <summary>
        /// Runtime (double, sec)
        /// </summary>
        public double Runtime
        {
            get { return this.runTime; }
            set
            {
                // This is an exact double comparison, so every distinct update raises, and NaN
                // always raises.
                if (this.runTime == value)
                    return;

                this.runTime = value;

                this.RaisePropertyChanged(() => this.Runtime);
            }
        }

        /// <summary>
        /// Tooltip
        /// </summary>
        public string Tooltip
        {
            get { return this.toolTip; }
            set
            {
                if (this.toolTip == value)
                    return;

                this.toolTip = value;

                this.RaisePropertyChanged(() => this.Tooltip);
            }
        }

        /// <summary>
        /// Tooltip Cell
        /// </summary>
        public string[] ToolTipCell
        {
            get { return this.toolTipCell; }
            set
            {
                // Reference comparison as in CellCurrent: only a different array instance raises.
                if (this.toolTipCell == value)
                    return;

                this.toolTipCell = value;

                this.RaisePropertyChanged(() => this.ToolTipCell);
            }
        }

        /// <summary>
        /// Control allowed flag
        /// </summary>
        public bool IsControlAllowed
        {
            get { return this.isControlAllowed; }
            set
            {
                if (this.isControlAllowed == value)
                    return;

                this.isControlAllowed = value;

                this.RaisePropertyChanged(() => this.IsControlAllowed);
            }
        }

        /// <summary>
        /// Autozero allowed flag
        /// </summary>
        public bool IsAutozeroAllowed
        {
            get { return this.isAutozeroAllowed; }
            set
            {
                if (this.isAutozeroAllowed == value)
                    return;

                this.isAutozeroAllowed = value;

                this.RaisePropertyChanged(() => this.IsAutozeroAllowed);
            }
        }

        /// <summary>
        /// Run running flag
        /// </summary>
        public bool IsRunning
        {
            get { return this.isRunning; }
            set
            {
                if (this.isRunning == value)
                    return;

                this.isRunning = value;

                this.RaisePropertyChanged(() => this.IsRunning);
            }
        }

        /// <summary>
        /// Instrument error message
        /// </summary>
        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set
            {
                // Clearing to null or empty counts as a change from an earlier message, so the UI
                // is told when an error goes away.
                if (this.errorMessage == value)
                    return;

                this.errorMessage = value;

                this.RaisePropertyChanged(() => this.ErrorMessage);
            }
        }

        /// <summary>
        /// Instrument warning message
        /// </summary>
        public string WarningMessage
        {
            get { return this.warningMessage; }
            set
            {
                // Clearing to null or empty counts as a change, so the UI is told when a warning
                // goes away.
                if (this.warningMessage == value)
                    return;

                this.warningMessage = value;

                this.RaisePropertyChanged(() => this.WarningMessage);
            }
        }
    }
}
