/*
 * Turns a ButtonBase into a 26-by-26 icon button chosen by a ButtonButton26x26Type. Both
 * constructors set alto and ancho to 26. Setting ButtonType, or passing a type to the constructor,
 * runs setImage, which hands the matching normal, pressed and disabled images from Resources to
 * ReDrawButton. ReDrawButton then sizes the control and its picture box and shows the normal or
 * disabled image according to Enabled. Pressing, releasing and clicking are all handled in
 * ButtonBase.
 */
using SELTARIX.Mobile.Properties;


namespace SELTARIX.Mobile.Controls.Buttons
{
    public partial class Button26x26 : ButtonBase
    {
        /// <summary>
        /// Current icon type. The typed constructor writes it directly; ButtonType writes it
        /// through a setter that redraws on every assignment, even when the value is unchanged.
        /// </summary>
        ButtonButton26x26Type btype;
        public ButtonButton26x26Type ButtonType { get { return btype; } set { btype = value; setImage(); } }

        /// <summary>
        /// Only sets the size fields. Nothing is drawn, and the control keeps its designer size,
        /// until ButtonType is assigned.
        /// </summary>
        public Button26x26()
        {
            InitializeComponent();
            alto = 26;
            ancho = 26;
            
        }

        /// <summary>
        /// alto and ancho must be set before setImage, because each ReDrawButton call reads them as
        /// the new width and height.
        /// </summary>
        public Button26x26(ButtonButton26x26Type bt)             
        {
            InitializeComponent();
            alto = 26;
            ancho = 26;       
            btype = bt;
            setImage();
        }

        /// <summary>
        /// Maps btype to an image triple, passed as normal, pressed and disabled, and redraws at
        /// ancho by alto (26 by 26). There is no default branch, so a value missing from the switch
        /// leaves the earlier images and size in place.
        /// </summary>
        private void setImage()
        {
            switch (btype)
            {
                case ButtonButton26x26Type.Buscar:
                    this.ReDrawButton(Resources.btn_search_normal, Resources.btn_search_pressed, Resources.btn_search_disabled, ancho, alto);
                    break;
                case ButtonButton26x26Type.Calculadora:
                    this.ReDrawButton(Resources.btn_calc_normal, Resources.btn_calc_pressed, Resources.btn_calc_disabled, ancho, alto);
                    break;
                // Cancelar shows the red close image normally and the grey one both while pressed
                // and when disabled. Configuracion below follows the same pattern with its yellow
                // image.
                case ButtonButton26x26Type.Cancelar:
                    this.ReDrawButton(Resources.btn_close_red, Resources.btn_close_grey, Resources.btn_close_grey, ancho, alto);
                    break;
                case ButtonButton26x26Type.Cerrar:
                    this.ReDrawButton(Resources.btn_tilde_normal, Resources.btn_tilde_pressed, Resources.btn_tilde_disabled, ancho, alto);
                    break;
                case ButtonButton26x26Type.Configuracion:
                    this.ReDrawButton(Resources.btn_config_yellow, Resources.btn_config_grey, Resources.btn_config_grey, ancho, alto);
                    break;
                // Editar, Guardar and Nuevo name their pressed images with "down". The position in
                // the call, not the name, decides which state an image is used for.
                case ButtonButton26x26Type.Editar:
                    this.ReDrawButton(Resources.btn_edit_normal, Resources.btn_edit_down, Resources.btn_edit_disabled, ancho, alto);
                    break;
                case ButtonButton26x26Type.Guardar:
                    this.ReDrawButton(Resources.btn_save_normal, Resources.btn_save_down, Resources.btn_save_disabled, ancho, alto);
                    break;
                case ButtonButton26x26Type.Nuevo:
                    this.ReDrawButton(Resources.btn_new_normal, Resources.btn_new_down, Resources.btn_new_disabled, ancho, alto);
                    break;
                // Sincronizar, ConexionWebServiceOk and ConexionWebServiceBad share the world
                // images. In the normal state they are blue, green or red respectively, and grey
                // is their disabled image.
                case ButtonButton26x26Type.Sincronizar:
                    this.ReDrawButton(Resources.btn_world_blue, Resources.btn_world_green, Resources.btn_world_grey , ancho, alto);
                    break;
                case ButtonButton26x26Type.Teclado:
                    this.ReDrawButton(Resources.btn_key_disabled, Resources.btn_key_pressed, Resources.btn_key_disabled , ancho, alto);
                    break;
                case ButtonButton26x26Type.ConexionWebServiceOk:
                    this.ReDrawButton(Resources.btn_world_green, Resources.btn_world_grey, Resources.btn_world_grey, ancho, alto);
                    break;
                case ButtonButton26x26Type.ConexionWebServiceBad:
                    this.ReDrawButton(Resources.btn_world_red, Resources.btn_world_grey, Resources.btn_world_grey, ancho, alto);
                    break;
                case ButtonButton26x26Type.Asistente:
                    this.ReDrawButton(Resources.btn_wizard_normal, Resources.btn_wizard_pressed, Resources.btn_wizard_disabled, ancho, alto);
                    break;
                case ButtonButton26x26Type.Eliminar:
                    this.ReDrawButton(Resources.btn_delete_normal, Resources.btn_delete_pressed, Resources.btn_delete_disabled, ancho, alto);
                    break;
                // Digit keys 0 to 9 and _Punto reuse the normal image as the disabled image. A
                // disabled key therefore looks the same as an enabled one, and only the pressed
                // image differs.
                case ButtonButton26x26Type._0:
                    this.ReDrawButton(Resources._0_normal, Resources._0_pressed, Resources._0_normal, ancho, alto);
                    break;
                case ButtonButton26x26Type._1:
                    this.ReDrawButton(Resources._1_normal, Resources._1_pressed, Resources._1_normal, ancho, alto);
                    break;
                case ButtonButton26x26Type._2:
                    this.ReDrawButton(Resources._2_normal, Resources._2_pressed, Resources._2_normal, ancho, alto);
                    break;
                case ButtonButton26x26Type._3:
                    this.ReDrawButton(Resources._3_normal, Resources._3_pressed, Resources._3_normal, ancho, alto);
                    break;
                case ButtonButton26x26Type._4:
                    this.ReDrawButton(Resources._4_normal, Resources._4_pressed, Resources._4_normal, ancho, alto);
                    break;
                case ButtonButton26x26Type._5:
                    this.ReDrawButton(Resources._5_normal, Resources._5_pressed, Resources._5_normal, ancho, alto);
                    break;
                case ButtonButton26x26Type._6:
                    this.ReDrawButton(Resources._6_normal, Resources._6_pressed, Resources._6_normal, ancho, alto);
                    break;
                case ButtonButton26x26Type._7:
                    this.ReDrawButton(Resources._7_normal, Resources._7_pressed, Resources._7_normal, ancho, alto);
                    break;
                case ButtonButton26x26Type._8:
                    this.ReDrawButton(Resources._8_normal, Resources._8_pressed, Resources._8_normal, ancho, alto);
                    break;
                case ButtonButton26x26Type._9:
                    this.ReDrawButton(Resources._9_normal, Resources._9_pressed, Resources._9_normal, ancho, alto);
                    break;
                case ButtonButton26x26Type._Punto:
                    this.ReDrawButton(Resources.punto_normal, Resources.punto_pressed, Resources.punto_normal, ancho, alto);
                    break;
                // Pesos, Minimizar, BackSpace and Caja each use their own separate normal, pressed
                // and disabled images.
                case ButtonButton26x26Type.Pesos:
                    this.ReDrawButton(Resources.btn_pesos_normal, Resources.btn_pesos_pressed, Resources.btn_pesos_disabled, ancho, alto);
                    break;
                case ButtonButton26x26Type.Minimizar:
                    this.ReDrawButton(Resources.btn_min_normal, Resources.btn_min_pressed, Resources.btn_min_disabled, ancho, alto);
                    break;
                case ButtonButton26x26Type.BackSpace:
                    this.ReDrawButton(Resources.btn_backward_normal, Resources.btn_backward_pressed, Resources.btn_backward_disabled, ancho, alto);
                    break;
                case ButtonButton26x26Type.Caja:
                    this.ReDrawButton(Resources.btn_box_normal, Resources.btn_box_pressed, Resources.btn_box_disabled, ancho, alto);
                    break;
            }

        }
    }
}
