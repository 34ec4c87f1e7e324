/*
 * Fixed 75 by 35 button with no type selection. The constructor draws it once from the green, blue
 * and grey ok images, passed to ReDrawButton in the normal, pressed, disabled order used by the
 * other buttons.
 */
using System.ComponentModel;
using System.Windows.Forms;
using SELTARIX.Mobile.Properties;

namespace SELTARIX.Mobile.Controls.Buttons
{
    public class ButtonWindowSave : ButtonBase
    {
        private System.ComponentModel.IContainer components;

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

        public ButtonWindowSave():base()
        {
            InitializeComponent();
            // The size is given as literals here rather than through the alto and ancho fields.
            ReDrawButton(Resources.btn_ok_green, Resources.btn_ok_blue, Resources.btn_ok_grey, 75, 35);
        }
    }
}
