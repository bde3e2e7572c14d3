/*
 * Reduced variant of the icon state holder that tracks only four cell flags and the oven state.
 * The cell icon shows on when any of the first four flags is true, and the oven icon follows the
 * same On, Off and Stabilizing mapping as the full variant. As there, firstInit forces both
 * setters to run during the two-argument constructor and later lets them skip unchanged values.
 */
using Welravex.RCNet.DecadeElite.Properties;

namespace Welravex.RCNet.DecadeElite.PlugIn
{
    using System.Drawing;
    using System.IO;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    public class DecadeIconsObjectMinimal
    {        
        public Icon Icon_Temperature { get; private set; }

        public Icon Icon_Cell { get; private set; }

        private EOven ovenState;

        public bool[] CellOn
        {
            get { return this.cellOn; }

            set
            {
                // The comparison is between array references, so assigning a new array always
                // recomputes the icon, while changing elements of the stored array in place leaves
                // the icon as it is until an array is assigned again.
                if (!this.firstInit && this.CellOn == value)
                {
                    return;
                }                                                
                // The value must have at least four elements; for example {false, false, true,
                // false} gives the on icon.
                if (value[0] || value[1] || value[2] || value[3])
                {
                    this.Icon_Cell = Resources.I_cell_on;                    
                }
                else
                {
                    this.Icon_Cell = Resources.I_cell_off;                    
                }
                this.cellOn = value;
            }
        }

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
      
        private bool firstInit = true;

        private bool[] cellOn = new bool[4];

        public DecadeIconsObjectMinimal()
        {            
            Icon_Temperature = null;
            Icon_Cell = null;            
        }

        public DecadeIconsObjectMinimal(bool[] cellOn, EOven ovenState)
        {
            // set all parameters
            this.CellOn = cellOn;
            this.OvenState = ovenState;
            this.firstInit = false;
        }        

        public enum EOven
        {
            On,
            Off,
            Stabilizing,
            /// <summary>
            /// PRG and Warning share the values of Off and Stabilizing, so the setter maps them to
            /// the off and stabilizing icons.
            /// </summary>
            PRG = Off,
            Warning = Stabilizing
        }

        /// <summary>
        /// Same conversion as the full variant: sizes must be multiples of 8, and the icon is drawn
        /// to a PNG stream that the returned frame decodes.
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
                msTemp.Position = 0;
                return BitmapFrame.Create(msTemp);
            }
        }
    }    
}
