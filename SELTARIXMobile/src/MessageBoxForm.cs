/*
 * Builds a small white message dialog in code: a centered label with the text, an Ok button, and a
 * Cancel button that shows only for OkCancel. Each button sets DialogResult. On a form shown with
 * ShowDialog, that closes the form and returns the result to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELTARIX.Mobile.Controls.Buttons;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// Mensaje al usuario con Ok, o con Ok y Cancel.
    /// </summary>
    public class MessageBoxForm : Form
    {
        private Label lblTexto;
        private Button75x35 btnOk;
        private Button75x35 btnCancel;

        public MessageBoxForm(string texto, MessageBoxFormButtons botones, MobileConfig cfg)
        {
            this.lblTexto = new Label();
            this.btnOk = new Button75x35(ButtonButton75x35Type.Ok);
            this.btnCancel = new Button75x35(ButtonButton75x35Type.Cancel);
            this.SuspendLayout();
            this.lblTexto.Location = new Point(5, 20);
            this.lblTexto.Size = new Size(228, 120);
            this.lblTexto.TextAlign = ContentAlignment.MiddleCenter;
            this.lblTexto.Text = texto;
            this.btnOk.Location = new Point(5, 172);
            this.btnOk.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.btnOk_ButtonClick);
            this.btnCancel.Location = new Point(157, 172);
            // Cancel is always created and wired but stays hidden unless OkCancel is asked for, so
            // Ok keeps its place in either layout.
            this.btnCancel.Visible = botones == MessageBoxFormButtons.OkCancel;
            this.btnCancel.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.btnCancel_ButtonClick);
            this.BackColor = Color.White;
            this.ClientSize = new Size(238, 217);
            // With no control box the title bar offers no close button, so the dialog is meant to
            // be left through Ok or Cancel.
            this.ControlBox = false;
            this.Controls.Add(this.lblTexto);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Name = "MessageBoxForm";
            this.Text = "SELTARIX Mobile";
            this.ResumeLayout(false);
        }

        private void btnOk_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // Setting DialogResult on a modal form closes it, and ShowDialog returns OK.
            this.DialogResult = DialogResult.OK;
        }

        private void btnCancel_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
