/*
 * Small 26 by 21 image button whose ButtonType selects one of twelve resource image triples
 * (normal, pressed, disabled). The chosen triple goes to ReDrawButton from ButtonBase together
 * with the ancho and alto fields. Setting ButtonType always calls setImage. The typed constructor
 * also calls SetStretch, while the parameterless one only records the size and draws nothing until
 * a type is assigned.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SELTARIX.Mobile.Properties;

namespace SELTARIX.Mobile.Controls.Buttons
{
    /// <summary>
    /// Values are fixed explicitly from 0 to 11, and every one has its own case in setImage.
    /// </summary>
    public enum ButtonButton26x21Type { Buscar=0,NuevaPersona=1,Agregar=2, Eliminar=3, Editar=4,Restar=5, Cerrar=6,Lista=7,Arbol=8,x1=9,x6=10,xC=11 }
    public class Button26x21 : ButtonBase
    {
        private System.ComponentModel.IContainer components;
        private ButtonButton26x21Type btype;
        protected override void Dispose(bool disposing)
        {
            // Releases the container only when called with disposing true and the container
            // exists, then lets ButtonBase release its own resources.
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
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "Button26x21";
            this.Size = new System.Drawing.Size(26, 21);
            this.ResumeLayout(false);

        }
        #endregion
        #region Propiedades

        public ButtonButton26x21Type ButtonType
        {
            get { return btype; }
            // Redraws at once using the current ancho and alto, so those must already hold the
            // intended size.
            set { btype = value; setImage(); }
        }
        #endregion


        public Button26x21() : base()
        {
            InitializeComponent();
            alto = 21; ancho = 26;
        }

        public Button26x21(ButtonButton26x21Type bt):base()
        {
            InitializeComponent();
            // The setter draws immediately, before alto and ancho are assigned on the next line,
            // so the images are drawn again below.
            ButtonType = bt;
            ///Apariencia
            alto = 21; ancho = 26;
            // SetStretch runs first, then setImage redraws with alto 21 and ancho 26.
            SetStretch(); setImage();
        }

        #region Metodos Privados
        private void setImage()
        {
            // Each of the twelve members maps to its own resource triple; an integer cast outside
            // 0 to 11 matches no case and nothing is redrawn.
            switch (btype)
            {
                case ButtonButton26x21Type.Buscar:
                    ReDrawButton(Resources.btn_search_small_normal, Resources.btn_search_small_pressed, Resources.btn_search_small_disabled, ancho, alto);
                    break;
                case ButtonButton26x21Type.NuevaPersona:
                    ReDrawButton(Resources.btn_newcli_small_normal, Resources.btn_newcli_small_pressed, Resources.btn_newcli_small_disabled, ancho, alto);
                    break;
                case ButtonButton26x21Type.Agregar:
                    ReDrawButton(Resources.btn_add_small_normal, Resources.btn_add_small_pressed, Resources.btn_add_small_disabled, ancho, alto);
                    break;
                case ButtonButton26x21Type.Eliminar:
                    ReDrawButton(Resources.btn_delete_small_normal, Resources.btn_delete_small_pressed, Resources.btn_delete_small_disabled, ancho, alto);
                    break;
                case ButtonButton26x21Type.Editar:
                    ReDrawButton(Resources.btn_edit_small_normal, Resources.btn_edit_small_pressed, Resources.btn_edit_small_disabled, ancho, alto);
                    break;
                case ButtonButton26x21Type.Cerrar:
                    ReDrawButton(Resources.btn_cerrar_small_normal, Resources.btn_cerrar_small_pressed, Resources.btn_cerrar_small_disabled, ancho, alto);
                    break;
                case ButtonButton26x21Type.Restar:
                    ReDrawButton(Resources.btn_restar_small_normal, Resources.btn_restar_small_pressed, Resources.btn_restar_small_disabled, ancho, alto);
                    break;
                case ButtonButton26x21Type.Arbol:
                    ReDrawButton(Resources.btn_arbol_small_normal, Resources.btn_arbol_small_pressed, Resources.btn_arbol_small_disabled, ancho, alto);
                    break;
                case ButtonButton26x21Type.x1:
                    ReDrawButton(Resources.btn_x1_small_normal, Resources.btn_x1_small_pressed, Resources.btn_x1_small_disabled, ancho, alto);
                    break;
                case ButtonButton26x21Type.x6:
                    ReDrawButton(Resources.btn_x6_small_normal, Resources.btn_x6_small_pressed, Resources.btn_x6_small_disabled, ancho, alto);
                    break;
                case ButtonButton26x21Type.xC:
                    ReDrawButton(Resources.btn_xC_small_normal, Resources.btn_xC_small_pressed, Resources.btn_xC_small_disabled, ancho, alto);
                    break;
                case ButtonButton26x21Type.Lista:
                    ReDrawButton(Resources.btn_lista_small_normal, Resources.btn_lista_small_pressed, Resources.btn_lista_small_disabled, ancho, alto);
                    break;

                
            }
        }
        #endregion
    }
}
