/*
 * Builds a 75-by-35 image button on ButtonBase for Ok, Cancel, Play or Stop. The typed constructor
 * sets the type, the size fields and the stretch mode. It then calls setImage, which passes that
 * type's normal, pressed and disabled images to ReDrawButton at ancho by alto.
 */
using SELTARIX.Mobile.Properties;

namespace SELTARIX.Mobile.Controls.Buttons
{
    public partial class Button75x35 : ButtonBase
    {
        /// <summary>
        /// Protected, so derived classes can read or set the type without running setImage.
        /// </summary>
        protected ButtonButton75x35Type btype;
        public ButtonButton75x35Type ButtonType { get { return btype; } set { btype = value; setImage(); } }

        public Button75x35()
        {
            InitializeComponent();
            alto = 35;
            ancho = 75;
            
        }

        public Button75x35(ButtonButton75x35Type bt)             
        {
            InitializeComponent();
            ButtonType = bt;
            alto = 35;
            ancho = 75;
            // Stretching scales each image to fill the 75-by-35 picture box. The default
            // constructor skips this and leaves the designer's size mode in place.
            SetStretch();                       
            setImage();
        }

        private void setImage()
        {
            switch (btype)
            {
                case ButtonButton75x35Type.Ok:
                    this.ReDrawButton(Resources.btn_ok_blue, Resources.btn_ok_green, Resources.btn_ok_grey, ancho, alto);
                    break;
                case ButtonButton75x35Type.Cancel:
                    this.ReDrawButton(Resources.btn_cancel_blue, Resources.btn_cancel_red, Resources.btn_cancel_grey, ancho, alto);
                    break;
                case ButtonButton75x35Type.Play:
                    this.ReDrawButton(Resources.btn_play_normal, Resources.btn_play_pressed, Resources.btn_play_disabled, ancho, alto);
                    break;
                case ButtonButton75x35Type.Stop:
                    this.ReDrawButton(Resources.btn_stop_normal, Resources.btn_stop_pressed, Resources.btn_stop_disabled, ancho, alto);
                    break;
            }

        }
    }
}
