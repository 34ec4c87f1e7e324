/*
 * Opens a modal dialog for editing a single piece of text. The constructor sets the title, the
 * starting text and a length limit, and it turns on the on-screen keyboard. The user types into a
 * multiline box that refuses quote keys. Save copies the box into Texto and returns OK, and Cancel
 * returns Cancel while leaving Texto untouched. Load enters full screen and Closing leaves it,
 * both only on systems that are not MobileOS, and a keyboard button shows or hides the input
 * panel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELTARIX.Mobile.Controls;
using SELTARIX.Mobile.Controls.Buttons;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// Formulario para escribir un texto.
    /// </summary>
    public class EditTextForm : System.Windows.Forms.Form
    {
        #region DesignerGenerated Code
        private Controls.Buttons.ButtonWindowCancel buttonWindowCancel1;
        private Controls.Buttons.ButtonWindowSave buttonWindowSave1;
        private System.Windows.Forms.TextBox txtTexto;

        private System.ComponentModel.IContainer components;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 btnTeclado;
        /// <summary>
        /// Enabled in the constructor and toggled by btnTeclado; nothing else here changes it.
        /// </summary>
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private System.Windows.Forms.Label label1;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EditTextForm));
            this.buttonWindowCancel1 = new SELTARIX.Mobile.Controls.Buttons.ButtonWindowCancel();
            this.buttonWindowSave1 = new SELTARIX.Mobile.Controls.Buttons.ButtonWindowSave();
            this.txtTexto = new System.Windows.Forms.TextBox();
            this.btnTeclado = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonWindowCancel1
            // 
            this.buttonWindowCancel1.BackColor = System.Drawing.Color.White;
            this.buttonWindowCancel1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonWindowCancel1.ImageDisabled")));
            this.buttonWindowCancel1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonWindowCancel1.ImageDown")));
            this.buttonWindowCancel1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonWindowCancel1.ImageNormal")));
            this.buttonWindowCancel1.Location = new System.Drawing.Point(140, 187);
            this.buttonWindowCancel1.Name = "buttonWindowCancel1";
            this.buttonWindowCancel1.Size = new System.Drawing.Size(75, 35);
            this.buttonWindowCancel1.TabIndex = 10;
            this.buttonWindowCancel1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonWindowCancel1_ButtonClick);
            // 
            // buttonWindowSave1
            // 
            this.buttonWindowSave1.BackColor = System.Drawing.Color.White;
            this.buttonWindowSave1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonWindowSave1.ImageDisabled")));
            this.buttonWindowSave1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonWindowSave1.ImageDown")));
            this.buttonWindowSave1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonWindowSave1.ImageNormal")));
            this.buttonWindowSave1.Location = new System.Drawing.Point(8, 187);
            this.buttonWindowSave1.Name = "buttonWindowSave1";
            this.buttonWindowSave1.Size = new System.Drawing.Size(75, 35);
            this.buttonWindowSave1.TabIndex = 9;
            this.buttonWindowSave1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonWindowSave1_ButtonClick);
            // 
            // txtTexto
            // 
            this.txtTexto.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.txtTexto.Location = new System.Drawing.Point(0, 27);
            this.txtTexto.MaxLength = 250;
            this.txtTexto.Multiline = true;
            this.txtTexto.Name = "txtTexto";
            this.txtTexto.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtTexto.Size = new System.Drawing.Size(224, 157);
            this.txtTexto.TabIndex = 11;
            this.txtTexto.TextChanged += new System.EventHandler(this.txtTexto_TextChanged);
            this.txtTexto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtTexto_KeyPress);
            // 
            // btnTeclado
            // 
            this.btnTeclado.BackColor = System.Drawing.Color.White;
            this.btnTeclado.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Teclado;
            this.btnTeclado.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("btnTeclado.ImageDisabled")));
            this.btnTeclado.ImageDown = ((System.Drawing.Image)(resources.GetObject("btnTeclado.ImageDown")));
            this.btnTeclado.ImageNormal = ((System.Drawing.Image)(resources.GetObject("btnTeclado.ImageNormal")));
            this.btnTeclado.Location = new System.Drawing.Point(198, 0);
            this.btnTeclado.Name = "btnTeclado";
            this.btnTeclado.Size = new System.Drawing.Size(26, 26);
            this.btnTeclado.TabIndex = 12;
            this.btnTeclado.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.btnTeclado_ButtonClick);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(3, 3);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(189, 20);
            this.label1.Text = "label1";
            // 
            // EditTextForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(638, 455);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnTeclado);
            this.Controls.Add(this.txtTexto);
            this.Controls.Add(this.buttonWindowCancel1);
            this.Controls.Add(this.buttonWindowSave1);
            this.Name = "EditTextForm";
            this.Text = "SELTARIX Mobile";
            this.TopMost = true;
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.EditTextForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.EditTextForm_Closing);
            this.ResumeLayout(false);

        }
        #endregion
        #endregion
        #region Constructor


        #endregion
        /// <summary>
        /// maxChars replaces the designer's limit of 250. The input panel is enabled so the
        /// keyboard is shown as soon as the form opens.
        /// </summary>
        public EditTextForm(int maxChars, string title, string texto)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            this.label1.Text = title;
            // Texto keeps the incoming text. Only Save overwrites it, so after Cancel it still
            // returns the original value.
            this.texto = texto;
            this.txtTexto.Text = texto;
            this.txtTexto.MaxLength = maxChars;
            this.inputPanel1.Enabled = true;
        }

        #region Properties

        private string texto;
        /// <summary>
        /// The setter changes only the stored value; txtTexto is filled once in the constructor, so
        /// setting Texto later does not change what the box shows.
        /// </summary>
        public string Texto
        {
            get
            {
                return texto;
            }
            set
            {
                texto = value;
            }
        }
        #endregion

        #region Events
        private void buttonWindowSave1_ButtonClick(object sender, Controls.Buttons.ButtonBaseClickedEventArgs e)
        {            
            // The text is copied before DialogResult is set, so it is already in Texto when the
            // caller's ShowDialog returns.
            this.texto = this.txtTexto.Text;
            // Setting DialogResult closes the form when it is shown modally.
            this.DialogResult= DialogResult.OK;            
        }

        private void buttonWindowCancel1_ButtonClick(object sender, Controls.Buttons.ButtonBaseClickedEventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void EditTextForm_Load(object sender, System.EventArgs e)
        {
            // Full screen is used only when the OS is not MobileOS. Closing checks the same
            // condition, so the two must stay in step.
            if (Functions.GetOsVersion() != OsType.MobileOS)
            {
              FullScreen.StartFullScreen(this);
            }
            this.Top = 0;
            this.Left = 0;
            // Places the text box at y=25, not the designer's 27.
            this.txtTexto.Left = 0;
            this.txtTexto.Top = 25;
            this.txtTexto.Enabled = true;
            // Focus goes to the text box so that keys typed right after opening land in it.
            this.txtTexto.Focus();
        }

        private void EditTextForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (Functions.GetOsVersion() != OsType.MobileOS)
            {
              FullScreen.StopFullScreen(this);
            }
        }

        private void btnTeclado_ButtonClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonBaseClickedEventArgs e)
        {
            // The constructor leaves the panel enabled, so the first press hides the keyboard and
            // the next one shows it again.
            this.inputPanel1.Enabled = !this.inputPanel1.Enabled;
        }

        private void txtTexto_TextChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// The quote is marked handled, so it never reaches the text box and the text stays as it
        /// was. Quotes pasted into the text do not raise KeyPress.
        /// </summary>
        private void txtTexto_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            char c = e.KeyChar;
            // Both the double quote and the single quote are rejected; every other character
            // reaches the text box.
            if (c == '"' || c == '\'')
            {
                MessageBox.Show("Las comillas son caracteres inválidos!");
                e.Handled = true;
            }
        }

        private void sendkey(byte key)
        {
            this.txtTexto.Focus(); //must set keyboard focus to the control you want to send the keys to
            // Focus is set first so that the simulated key goes to txtTexto and not to whichever
            // control held focus.
            SystemKeys.SendKey(key);
        }
        #endregion                
    }

}
