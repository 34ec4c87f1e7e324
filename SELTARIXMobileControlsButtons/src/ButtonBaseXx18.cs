/*
 * A variant of ButtonBase with the same PictureBox and three-image scheme, but it raises
 * ButtonClick on mouse press rather than on click. Pressing shows the pressed image. Releasing
 * restores the normal image only when UsePressedImage is true; otherwise the pressed image stays
 * until SetNormalPicture or ReDrawButton replaces it. resetImages picks the normal or disabled
 * image from Enabled but calls no Refresh.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SELTARIX.Mobile.Controls.Buttons
{
    public partial class ButtonBaseXx18 : UserControl
    {
        public delegate void ButtonClickEventhandler(object sender, ButtonBaseClickedEventArgs e);
        protected int ancho, alto;


        /// <summary>
        /// False by default, as set in the constructor. While it is false, releasing the mouse
        /// leaves the pressed image on screen.
        /// </summary>
        private bool usePressedImage;
        public bool UsePressedImage { get { return usePressedImage; } set { usePressedImage = value; } }

        private Image imageNormal, imageDown, imageDisabled;
        public Image ImageNormal { get { return imageNormal; } set { imageNormal = value; } }
        public Image ImageDown { get { return imageDown; } set { imageDown = value; } }
        public Image ImageDisabled { get { return imageDisabled; } set { imageDisabled = value; } }

        private event ButtonClickEventhandler ButtonClickEvent;

        public ButtonBaseXx18()
        {
            InitializeComponent();
            resetImages();
            this.pictureBox1.Top = 0;
            this.pictureBox1.Left = 0;
            usePressedImage = false;
        }

        /// <summary>
        /// Stores the three images, sizes the control and its picture box to w by h, and shows the
        /// normal or disabled image according to Enabled.
        /// </summary>
        public void ReDrawButton(Image normal, Image down, Image disabled, int w, int h)
        {
            imageNormal = normal;
            imageDown = down;
            imageDisabled = disabled;
            this.Width = w;
            this.Height = h;
            pictureBox1.Width = w;
            pictureBox1.Height = h;

            resetImages();

        }

        public void SetStretch()
        {
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
        }


        private void ButtonBase_EnabledChanged(object sender, EventArgs e)
        {
            resetImages();
        }

        private void resetImages()
        {
            pictureBox1.Enabled = this.Enabled;

            if (this.Enabled)
            {
                pictureBox1.Image = imageNormal;
            }
            else
            {
                pictureBox1.Image = imageDisabled;
            }
        }

        /// <summary>
        /// Puts the normal image back without checking Enabled. Callers use it to clear a pressed
        /// image that was left showing while UsePressedImage is false.
        /// </summary>
        public void SetNormalPicture()
        {
            pictureBox1.Image = imageNormal;
        }

        public event ButtonClickEventhandler ButtonClick { add { ButtonClickEvent += value; } remove { ButtonClickEvent -= value; } }

        private void clicked()
        {
            if (ButtonClickEvent != null)
                ButtonClickEvent(this, new ButtonBaseClickedEventArgs());
        }

        /// <summary>
        /// ButtonClick fires here, on press and before release, after the pressed image has been
        /// assigned.
        /// </summary>
        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {
            pictureBox1.Image = imageDown;
            clicked();
        }

        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            if (usePressedImage)
                pictureBox1.Image = imageNormal;
        }


    }
}
