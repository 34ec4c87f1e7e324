/*
 * A UserControl that acts as an image button by swapping the image of one PictureBox placed at its
 * origin. Subclasses call ReDrawButton to supply normal, pressed and disabled images and a size.
 * Pressing the picture shows the pressed image and releasing it shows the normal one. Changing
 * Enabled switches between the normal and disabled images through resetImages, and a click on the
 * picture raises ButtonClick.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SELTARIX.Mobile.Controls.Buttons
{
    public partial class ButtonBase : UserControl
    {
        public delegate void ButtonClickEventhandler(object sender, ButtonBaseClickedEventArgs e);
        protected int ancho, alto;

        private Image imageNormal, imageDown, imageDisabled;
        public Image ImageNormal { get { return imageNormal; } set { imageNormal = value; } }
        public Image ImageDown { get { return imageDown; } set { imageDown = value; } }
        public Image ImageDisabled { get { return imageDisabled; } set { imageDisabled = value; } }

        private event ButtonClickEventhandler ButtonClickEvent;

        public ButtonBase()
        {
            InitializeComponent();
            resetImages();
            this.pictureBox1.Top = 0;
            this.pictureBox1.Left = 0;
        }

        /// <summary>
        /// Stores the three images and sizes both the control and its picture box to w by h, for
        /// example 75 and 35. It then shows the image that matches Enabled. Setting the image
        /// properties alone does not redraw.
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

        private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
        {

            pictureBox1.Image = imageDown;
        }

        /// <summary>
        /// Releasing always restores the normal image, whatever was showing before the press.
        /// </summary>
        private void pictureBox1_MouseUp(object sender, MouseEventArgs e)
        {
            pictureBox1.Image = imageNormal;
        }

        private void ButtonBase_EnabledChanged(object sender, EventArgs e)
        {
            resetImages();
        }

        private void resetImages()
        {
            // Copying Enabled onto the picture box stops a disabled button from receiving presses
            // and clicks, because WinForms sends no mouse input to disabled controls.
            pictureBox1.Enabled = this.Enabled;

            if (this.Enabled)
            {
                pictureBox1.Image = imageNormal;
            }
            else
            {
                pictureBox1.Image = imageDisabled;
            }

            pictureBox1.Refresh();
            this.Refresh();

        }
        public event ButtonClickEventhandler ButtonClick { add { ButtonClickEvent += value; } remove { ButtonClickEvent -= value; } }

        private void pictureBox1_Click(object sender, EventArgs e)
        {
            clicked();
        }

        /// <summary>
        /// Raises ButtonClick with this control as sender. When there are no subscribers, nothing
        /// happens.
        /// </summary>
        private void clicked()
        {
            if (ButtonClickEvent != null)
                ButtonClickEvent(this, new ButtonBaseClickedEventArgs());
        }
    }
}
