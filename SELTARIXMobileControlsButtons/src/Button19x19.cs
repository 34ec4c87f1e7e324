/*
 * A 19 by 19 image button for first, previous, next and last navigation, built on ButtonBase. Both
 * constructors set the inherited alto and ancho to 19. The typed constructor and the ButtonType
 * setter then call setImage, which hands that type's normal, pressed and disabled images, with
 * that size, to ReDrawButton.
 */
using SELTARIX.Mobile.Properties;


namespace SELTARIX.Mobile.Controls.Buttons
{
    public partial class Button19x19 : ButtonBase
    {
        ButtonButton19x19Type btype;
        /// <summary>
        /// The navigation image, chosen here or by the constructor's argument.
        /// </summary>
        public ButtonButton19x19Type ButtonType { get { return btype; } set { btype = value; setImage(); } }

        /// <summary>
        /// This constructor never calls setImage, so no image is drawn until ButtonType is set.
        /// </summary>
        public Button19x19()
        {
            InitializeComponent();
            alto = 19;
            ancho = 19;
            
        }

        public Button19x19(ButtonButton19x19Type bt)             
        {
            InitializeComponent();
            alto = 19;
            ancho = 19;      
            // The type is stored in the field, not through ButtonType, so setImage runs once,
            // after alto and ancho are 19 and ReDrawButton gets that size.
            btype = bt;
            setImage();
        }

        private void setImage()
        {
            // Every case resizes the control to 19 by 19; any other value leaves the images and
            // size unchanged.
            switch (btype)
            {
                case ButtonButton19x19Type.Primero:
                    this.ReDrawButton(Resources.btn_first_normal, Resources.btn_first_pressed, Resources.btn_first_disabled, ancho, alto);
                    break;
                case ButtonButton19x19Type.Anterior:
                    this.ReDrawButton(Resources.btn_prev_normal, Resources.btn_prev_pressed, Resources.btn_prev_disabled, ancho, alto);
                    break;
                case ButtonButton19x19Type.Siguiente:
                    this.ReDrawButton(Resources.btn_next_normal, Resources.btn_next_pressed, Resources.btn_next_disabled, ancho, alto);
                    break;
                case ButtonButton19x19Type.Ultimo:
                    this.ReDrawButton(Resources.btn_last_normal, Resources.btn_last_pressed, Resources.btn_last_disabled, ancho, alto);
                    break;
            }

        }
    }
}
