/*
 * Derives a set of status icons from four pieces of instrument state: measurement mode, whether
 * the cell is on, whether an overload is flagged and the oven state. Each setter picks icons from
 * the project resources and then stores its value; the mode icon depends on both Mode and CellOn
 * and the acquisition icon on both CellOn and HasOverload, so setters read the other field's
 * current value. The firstInit flag makes every setter run fully during the four-argument
 * constructor, even for default values, and afterwards an unchanged assignment does nothing.
 * GetImageSourceFromIcon turns any of the icons into a WPF ImageSource.
 */
using Welravex.RCNet.DecadeElite.Properties;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    using System.Drawing;
    using System.IO;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    public class DecadeIconsObject
    {
        /// <summary>
        /// The icon properties can be changed only by the state setters of this class, which keep
        /// them in line with the state.
        /// </summary>
        public Icon Icon_Mode { get; private set; }

        public Icon Icon_Temperature { get; private set; }

        public Icon Icon_Cell { get; private set; }

        public Icon Icon_Acqui { get; private set; }

        // private attributes and and Property Mode
        private EMode mode;

        public EMode Mode
        {
            get { return this.mode; }

            set
            {
                // Unchanged values are skipped only after construction; during the constructor the
                // default DC mode must still pick an icon.
                if (!this.firstInit && this.mode == value)
                {
                    return;
                }

                // Each mode has an on and an off icon, chosen by the current cell state; a value
                // outside the three enum members leaves Icon_Mode as it was.
                switch (value)
                {
                    case EMode.DC:
                        if (this.CellOn)
                        {
                            this.Icon_Mode = Resources.E_DC_on;
                        }
                        else
                        {
                            this.Icon_Mode = Resources.E_DC_off;
                        }

                        break;
                    case EMode.Pulse:
                        if (this.CellOn)
                        {
                            this.Icon_Mode = Resources.E_PAD_on;
                        }
                        else
                        {
                            this.Icon_Mode = Resources.E_PAD_off;
                        }

                        break;
                    case EMode.Pulse2:
                        if (this.CellOn)
                        {
                            this.Icon_Mode = Resources.E_iPAD_on;
                        }
                        else
                        {
                            this.Icon_Mode = Resources.E_iPAD_off;
                        }

                        break;
                }

                this.mode = value;
            }
        }

        // private attributes and and Property CellOn
        private bool cellOn;

        public bool CellOn
        {
            get { return this.cellOn; }

            set
            {
                if (!this.firstInit && this.CellOn == value)
                {
                    return;
                }
                // First treck mode icon
                switch (this.mode)
                {
                    case EMode.DC:
                        if (value)
                        {
                            this.Icon_Mode = Resources.E_DC_on;
                        }
                        else
                        {
                            this.Icon_Mode = Resources.E_DC_off;
                        }

                        break;
                    case EMode.Pulse:
                        if (value)
                        {
                            this.Icon_Mode = Resources.E_PAD_on;
                        }
                        else
                        {
                            this.Icon_Mode = Resources.E_PAD_off;
                        }

                        break;
                    case EMode.Pulse2:
                        if (value)
                        {
                            this.Icon_Mode = Resources.E_iPAD_on;
                        }
                        else
                        {
                            this.Icon_Mode = Resources.E_iPAD_off;
                        }

                        break;
                }

                // With the cell on, the acquisition icon shows overload if one is flagged; with
                // the cell off it always shows the off icon and the overload flag is ignored.
                if (value)
                {
                    this.Icon_Cell = Resources.I_cell_on;
                    if (!this.hasOverload)
                    {
                        this.Icon_Acqui = Resources.I_acq_on;
                    }
                    else
                    {
                        this.Icon_Acqui = Resources.ovld_all;
                    }
                }
                else
                {
                    this.Icon_Cell = Resources.I_cell_off;
                    this.Icon_Acqui = Resources.I_acq_off;
                }

                this.cellOn = value;
            }
        }

        private EOven ovenState;

        public EOven OvenState
        {
            get { return this.ovenState; }

            set
            {
                if (!this.firstInit && this.ovenState == value)
                {
                    return;
                }

                switch (value)
                {
                    case EOven.On:
                        this.Icon_Temperature = Resources.T_on;
                        break;
                    case EOven.Off:
                        this.Icon_Temperature = Resources.T_off;
                        break;
                    case EOven.Stabilizing:
                        this.Icon_Temperature = Resources.T_stab;
                        break;
                }

                this.ovenState = value;
            }
        }

        // private attributes and and Property Overload
        private bool hasOverload;

        public bool HasOverload
        {
            get { return this.hasOverload; }

            set
            {
                if (!this.firstInit && value == this.hasOverload)
                {
                    return;
                }

                // Overload changes the acquisition icon only while the cell is on; otherwise the
                // flag is just stored and takes effect on the next CellOn = true.
                if (value)
                {
                    if (this.cellOn)
                    {                       
                        this.Icon_Acqui = Resources.ovld_all;
                    }
                }
                else
                {
                    if (this.cellOn)
                    {
                        this.Icon_Acqui = Resources.I_acq_on;
                    }
                }

                this.hasOverload = value;
            }
        }      
      
        /// <summary>
        /// Stays true until the four-argument constructor ends, so its property assignments always
        /// compute icons.
        /// </summary>
        private bool firstInit = true;

        /// <summary>
        /// This constructor sets no icon and leaves firstInit true, so every later assignment
        /// recomputes icons.
        /// </summary>
        public DecadeIconsObject()
        {
            Icon_Mode = null;
            Icon_Temperature = null;
            Icon_Cell = null;
            Icon_Acqui = null;
        }

        /// <summary>
        /// Order matters: CellOn first builds the mode icon for the default DC and the acquisition
        /// icon without overload, then Mode and HasOverload recompute them with the real values,
        /// which works because firstInit still forces those setters to run.
        /// </summary>
        public DecadeIconsObject(bool cellOn, EMode mode, bool hasOverload, EOven ovenState)
        {
            // set all parameters
            this.CellOn = cellOn;
            this.Mode = mode;
            this.HasOverload = hasOverload;
            this.OvenState = ovenState;
            this.firstInit = false;
        }

        public enum EMode
        {
            DC,
            Pulse,
            Pulse2
        }

        public enum EOven
        {
            On,
            Off,
            Stabilizing
        }

        /// <summary>
        /// Width and height must be multiples of 8, otherwise an exception is thrown; for example
        /// the default 64 by 64 passes and 60 by 64 throws. The icon is resized, rendered to a
        /// bitmap and encoded as PNG into a memory stream that BitmapFrame decodes.
        /// </summary>
        public ImageSource GetImageSourceFromIcon(Icon icon, int width = 64, int height = 64)
        {
            if (width % 8 != 0 || height % 8 != 0)
            {
                throw new System.Exception("Invalid icon size");
            }
            using (var resized = new Icon(icon, width, height))
            using (var bmp = resized.ToBitmap())
            {
                var msTemp = new MemoryStream();
                bmp.Save(msTemp, System.Drawing.Imaging.ImageFormat.Png);
                // The stream is rewound and left open because BitmapFrame reads from it.
                msTemp.Position = 0;
                return BitmapFrame.Create(msTemp);
            }
        }
    }    
}
