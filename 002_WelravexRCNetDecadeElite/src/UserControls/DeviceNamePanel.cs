/*
 * Header strip that shows a device name, with an optional logo on the left and an optional device
 * image on the right. The constructor clears the designer's placeholder content, and the two image
 * setters show a picture box only while it holds an image. OnPaint is overridden with an empty
 * body, so the base painting that raises the Paint event is skipped, while the background and
 * child controls still draw themselves.
 */
namespace Welravex.RCNet.DecadeElite.UserControls
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// デバイス名、会社ロゴ、デバイス画像を表示するパネル
    /// </summary>
    public partial class DeviceNamePanel : UserControl
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceNamePanel()
        {
            InitializeComponent();

            // Starts with no logo, an empty name and no image. Without this the label's designer
            // text would show until DeviceName is set.
            companyLogoPictureBox.Image = null;
            deviceNameLabel.Text = string.Empty;
            deviceImagePictureBox.Image = null;
        }

        /// <summary>
        /// デバイス名
        /// </summary>
        public string DeviceName
        {
            get { return deviceNameLabel.Text; }
            // null is stored as an empty string.
            set { deviceNameLabel.Text = value ?? string.Empty; }
        }

        /// <summary>
        /// 会社ロゴ
        /// </summary>
        /// <remarks>nullの場合はロゴを非表示にする</remarks>
        public Image CompanyLogo
        {
            get { return companyLogoPictureBox.Image; }
            set
            {
                companyLogoPictureBox.Image = value;
                // Visibility is decided from the image the picture box now holds, so null hides
                // the box and any image shows it.
                if (companyLogoPictureBox.Image == null)
                {
                    companyLogoPictureBox.Visible = false;
                    return;
                }
                companyLogoPictureBox.Visible = true;
            }
        }

        /// <summary>
        /// デバイス画像
        /// </summary>
        /// <remarks>nullの場合は画像を非表示にする</remarks>
        public Image DeviceImage
        {
            get { return deviceImagePictureBox.Image; }
            set
            {
                deviceImagePictureBox.Image = value;
                // Same rule as the logo: the device image box is hidden for null and shown for any
                // image.
                if (deviceImagePictureBox.Image == null)
                {
                    deviceImagePictureBox.Visible = false;
                    return;
                }
                deviceImagePictureBox.Visible = true;
            }
        }

        /// <summary>
        /// 描画処理
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
        }
    }
}
