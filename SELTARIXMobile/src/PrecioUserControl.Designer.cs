namespace SELTARIX.Mobile
{
    partial class PrecioUserControl 
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
            this.lblDisplayBox = new System.Windows.Forms.Label();
            this.lblDisplayUnit = new System.Windows.Forms.Label();
            this.lblCodigo = new System.Windows.Forms.Label();
            this.priceDisplayBox = new SELTARIX.Mobile.PriceDisplay();
            this.priceDisplayUnit = new SELTARIX.Mobile.PriceDisplay();
            this.btnUnidad = new System.Windows.Forms.Button();
            this.btnCaja = new System.Windows.Forms.Button();
            this.buttonNoExist1 = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.SuspendLayout();
            // 
            // lblDisplayBox
            // 
            this.lblDisplayBox.Location = new System.Drawing.Point(7, 7);
            this.lblDisplayBox.Name = "lblDisplayBox";
            this.lblDisplayBox.Size = new System.Drawing.Size(206, 20);
            this.lblDisplayBox.Text = "Precio x Caja";
            // 
            // lblDisplayUnit
            // 
            this.lblDisplayUnit.Location = new System.Drawing.Point(7, 81);
            this.lblDisplayUnit.Name = "lblDisplayUnit";
            this.lblDisplayUnit.Size = new System.Drawing.Size(211, 20);
            this.lblDisplayUnit.Text = "Precio x Unidad";
            // 
            // lblCodigo
            // 
            this.lblCodigo.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.lblCodigo.Location = new System.Drawing.Point(145, -2);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new System.Drawing.Size(77, 20);
            this.lblCodigo.Text = "RUBRO/CODIGO";
            this.lblCodigo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // priceDisplayBox
            // 
            this.priceDisplayBox.Location = new System.Drawing.Point(0, 22);
            this.priceDisplayBox.Name = "priceDisplayBox";
            this.priceDisplayBox.Size = new System.Drawing.Size(210, 60);
            this.priceDisplayBox.TabIndex = 6;
            // 
            // priceDisplayUnit
            // 
            this.priceDisplayUnit.Location = new System.Drawing.Point(0, 96);
            this.priceDisplayUnit.Name = "priceDisplayUnit";
            this.priceDisplayUnit.Size = new System.Drawing.Size(210, 60);
            this.priceDisplayUnit.TabIndex = 5;
            // 
            // btnUnidad
            // 
            this.btnUnidad.Location = new System.Drawing.Point(210, 22);
            this.btnUnidad.Name = "btnUnidad";
            this.btnUnidad.Size = new System.Drawing.Size(20, 20);
            this.btnUnidad.TabIndex = 10;
            this.btnUnidad.Text = "U";
            this.btnUnidad.Click += new System.EventHandler(this.btnUnidad_Click);
            // 
            // btnCaja
            // 
            this.btnCaja.Location = new System.Drawing.Point(210, 62);
            this.btnCaja.Name = "btnCaja";
            this.btnCaja.Size = new System.Drawing.Size(20, 20);
            this.btnCaja.TabIndex = 11;
            this.btnCaja.Text = "C";
            this.btnCaja.Click += new System.EventHandler(this.btnCaja_Click);
            // 
            // buttonNoExist1
            // 
            this.buttonNoExist1.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.Agregar;
            this.buttonNoExist1.Location = new System.Drawing.Point(204, 0);
            this.buttonNoExist1.Name = "buttonNoExist1";
            this.buttonNoExist1.TabIndex = 12;
            this.buttonNoExist1.Visible = false;
            this.buttonNoExist1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonNoExist1_ButtonClick);
            // 
            // PrecioUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.buttonNoExist1);
            this.Controls.Add(this.btnCaja);
            this.Controls.Add(this.btnUnidad);
            this.Controls.Add(this.priceDisplayBox);
            this.Controls.Add(this.priceDisplayUnit);
            this.Controls.Add(this.lblDisplayUnit);
            this.Controls.Add(this.lblDisplayBox);
            this.Controls.Add(this.lblCodigo);
            this.Name = "PrecioUserControl";
            this.Size = new System.Drawing.Size(230, 161);
            this.LostFocus += new System.EventHandler(this.PrecioUserControl_LostFocus);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblDisplayBox;
        private System.Windows.Forms.Label lblDisplayUnit;
        private System.Windows.Forms.Label lblCodigo;
        private SELTARIX.Mobile.PriceDisplay priceDisplayUnit;
        private SELTARIX.Mobile.PriceDisplay priceDisplayBox;
        private System.Windows.Forms.Button btnUnidad;
        private System.Windows.Forms.Button btnCaja;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 buttonNoExist1;
    }
}
