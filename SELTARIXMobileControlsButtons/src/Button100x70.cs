/*
 * Image button sized 100 by 70 that picks its normal, pressed and disabled bitmaps from the
 * resources by a Button100x70Type value and hands them to ReDrawButton from ButtonBase. Assigning
 * ButtonType, or passing a type to the constructor, triggers a redraw. The parameterless
 * constructor only sets the size fields, so no images are drawn until ButtonType is set.
 */
using System.ComponentModel;
using System.Windows.Forms;

using SELTARIX.Mobile.Properties;

namespace SELTARIX.Mobile.Controls.Buttons
{
    /// <summary>
    /// Explicit values 0 to 3; a field of this type starts at Pedido.
    /// </summary>
    public enum Button100x70Type { Pedido=0, Cobro=1, Novedades=2,Combos=3 }
    
    public class Button100x70 : ButtonBase
    {
        private System.ComponentModel.IContainer components;
        private Button100x70Type btype;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
        }
        #endregion
        #region Propiedades

        public Button100x70Type ButtonType
        {
            get { return btype; }
            // The value is stored first and the redraw follows, so setImage reads the new value.
            set { btype = value; setImage(); }
        }
        #endregion

        public Button100x70():base()
        {
            InitializeComponent();
            alto = 70; ancho = 100;
        }

        public Button100x70(Button100x70Type bt):base()
        {
            InitializeComponent(); 
            // The size fields are set before setImage, because setImage passes ancho and alto to
            // ReDrawButton.
            alto = 70; ancho = 100;
            btype = bt;
            setImage();
        }

        #region Metodos
        private void setImage()
        {
            // A value outside the four named members matches no case and leaves the current images
            // untouched.
            switch (btype)
            {
                case Button100x70Type.Cobro:
                    ReDrawButton(Resources.btn_cobro_normal, Resources.btn_cobro_pressed, Resources.btn_cobro_disabled, ancho,alto);
                    break;
                case Button100x70Type.Combos:
                    ReDrawButton(Resources.btn_combo_normal, Resources.btn_combo_pressed, Resources.btn_combo_disabled, ancho, alto);
                    break;
                case Button100x70Type.Novedades:
                    ReDrawButton(Resources.btn_news_normal, Resources.btn_news_pressed, Resources.btn_news_disabled, ancho, alto);
                    break;
                case Button100x70Type.Pedido:
                    ReDrawButton(Resources.btn_pedido_normal, Resources.btn_pedido_pressed, Resources.btn_pedido_disabled, ancho, alto);
                    break;
            }
        }
        #endregion
    }
}
