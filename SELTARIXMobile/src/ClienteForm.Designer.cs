namespace SELTARIX.Mobile
{
    partial class ClienteForm
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén usando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de Windows Forms

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblRazonSocial = new SELTARIX.Mobile.Controls.LabelData();
            this.lblClienteID = new SELTARIX.Mobile.Controls.LabelData();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.mobileToolBar1 = new SELTARIX.Mobile.Controls.Buttons.MobileToolBar();
            this.lblCuit = new SELTARIX.Mobile.Controls.LabelData();
            this.lblDomicilio = new SELTARIX.Mobile.Controls.LabelData();
            this.lblTelefono = new SELTARIX.Mobile.Controls.LabelData();
            this.lblTipoResponsable = new SELTARIX.Mobile.Controls.LabelData();
            this.SuspendLayout();
            // 
            // lblRazonSocial
            // 
            this.lblRazonSocial.Label = "RAZON SOCIAL / APELLIDO Y NOMBRES";
            this.lblRazonSocial.Location = new System.Drawing.Point(0, 56);
            this.lblRazonSocial.Name = "lblRazonSocial";
            this.lblRazonSocial.Size = new System.Drawing.Size(238, 30);
            this.lblRazonSocial.TabIndex = 3;
            // 
            // lblClienteID
            // 
            this.lblClienteID.Label = "N° CLIENTE";
            this.lblClienteID.Location = new System.Drawing.Point(0, 27);
            this.lblClienteID.Name = "lblClienteID";
            this.lblClienteID.Size = new System.Drawing.Size(70, 30);
            this.lblClienteID.TabIndex = 4;
            // 
            // mobileToolBar1
            // 
            this.mobileToolBar1.Location = new System.Drawing.Point(0, 0);
            this.mobileToolBar1.Name = "mobileToolBar1";
            this.mobileToolBar1.Size = new System.Drawing.Size(238, 26);
            this.mobileToolBar1.TabIndex = 2;
            this.mobileToolBar1.ButtonCloseClick += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.ButtonCloseClickedEventhandler(this.mobileToolBar1_ButtonCloseClick);
            // 
            // lblCuit
            // 
            this.lblCuit.Label = "CUIT";
            this.lblCuit.Location = new System.Drawing.Point(145, 27);
            this.lblCuit.Name = "lblCuit";
            this.lblCuit.Size = new System.Drawing.Size(93, 30);
            this.lblCuit.TabIndex = 5;
            // 
            // lblDomicilio
            // 
            this.lblDomicilio.Label = "DOMICILIO";
            this.lblDomicilio.Location = new System.Drawing.Point(0, 85);
            this.lblDomicilio.Name = "lblDomicilio";
            this.lblDomicilio.Size = new System.Drawing.Size(238, 30);
            this.lblDomicilio.TabIndex = 6;
            // 
            // lblTelefono
            // 
            this.lblTelefono.Label = "TELEFONO";
            this.lblTelefono.Location = new System.Drawing.Point(0, 114);
            this.lblTelefono.Name = "lblTelefono";
            this.lblTelefono.Size = new System.Drawing.Size(238, 30);
            this.lblTelefono.TabIndex = 7;
            // 
            // lblTipoResponsable
            // 
            this.lblTipoResponsable.Label = "RESPONSABLE";
            this.lblTipoResponsable.Location = new System.Drawing.Point(71, 27);
            this.lblTipoResponsable.Name = "lblTipoResponsable";
            this.lblTipoResponsable.Size = new System.Drawing.Size(72, 30);
            this.lblTipoResponsable.TabIndex = 8;
            // 
            // ClienteForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 215);
            this.Controls.Add(this.lblTipoResponsable);
            this.Controls.Add(this.lblTelefono);
            this.Controls.Add(this.lblDomicilio);
            this.Controls.Add(this.lblCuit);
            this.Controls.Add(this.mobileToolBar1);
            this.Controls.Add(this.lblRazonSocial);
            this.Controls.Add(this.lblClienteID);
            this.Name = "ClienteForm";
            this.Text = "SELTARIX Mobile";
            this.Load += new System.EventHandler(this.ClienteForm_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private SELTARIX.Mobile.Controls.LabelData lblClienteID;
        private SELTARIX.Mobile.Controls.LabelData lblRazonSocial;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        private SELTARIX.Mobile.Controls.Buttons.MobileToolBar mobileToolBar1;
        private SELTARIX.Mobile.Controls.LabelData lblCuit;
        private SELTARIX.Mobile.Controls.LabelData lblDomicilio;
        private SELTARIX.Mobile.Controls.LabelData lblTelefono;
        private SELTARIX.Mobile.Controls.LabelData lblTipoResponsable;

    }
}
