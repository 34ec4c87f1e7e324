/*
 * A 19-by-19 status icon with no click event that shows an ok image or an error image, or hides
 * its picture, depending on its type. It is not derived from ButtonBase. setSize pins the control
 * and its picture box to 19 by 19 at the origin. Setting ButtonType, or passing a type to the
 * constructor, runs setImage.
 */
using System.Drawing;
using System.Windows.Forms;
using SELTARIX.Mobile.Properties;


namespace SELTARIX.Mobile.Controls.Buttons
{
    public partial class ButtonOkError19x19 : UserControl
    {
        /// <summary>
        /// The icon's 19 by 19, the designer's size, which setSize sets again.
        /// </summary>
        int alto = 19, ancho = 19;

        private ButtonOkError19x19Type btype;

        public ButtonOkError19x19Type ButtonType { get { return btype; } set { btype = value; setImage(); } }

        public ButtonOkError19x19()
        {
            InitializeComponent();            
            setSize();
        }

        public ButtonOkError19x19(ButtonOkError19x19Type bt)             
        {
            InitializeComponent();            
            setSize();
            btype = bt;
            setImage();
        }

        private void setSize()
        {
            this.Height = alto ;
            this.Width = ancho ;
            pictureBox1.Height = alto ;
            pictureBox1.Width = ancho ;
            pictureBox1.Left = 0;
            pictureBox1.Top = 0;
        }

        /// <summary>
        /// Nothing hides the picture box but keeps its last image, so switching back to Ok or Error
        /// assigns the image again and makes it visible. Values not in the switch change nothing.
        /// </summary>
        private void setImage()
        {

            switch (btype)
            {
                case ButtonOkError19x19Type.Ok:

                    pictureBox1.Image = Resources.ok19;
                    pictureBox1.Visible = true;

                    break;
                case ButtonOkError19x19Type.Error:

                    pictureBox1.Image = Resources.error19;
                    pictureBox1.Visible = true;

                    break;
                case ButtonOkError19x19Type.Nothing:

                    pictureBox1.Visible = false;

                    break;
            }

        }
    }
}
