/*
 * Shows one product as a fixed grid of labelled LabelData fields on a white panel 235 pixels wide.
 * Assigning Producto copies the record's values into the labels. Setting ShowDescripcionExtra
 * shows or hides the multi-line extra description and resizes the panel to match.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SELTARIX.Mobile.Controls;

namespace SELTARIX.Mobile
{
    public class MostrarProductoUserControl : UserControl
    {
        private RegistroProducto producto;
        /// <summary>
        /// Starts false, yet the designer size is 130 high with the extra description visible, so
        /// the layout only follows this flag once ShowDescripcionExtra has been assigned.
        /// </summary>
        private bool showDescripcionExtra;

        private IContainer components;
        private LabelData lblCodigo;
        private LabelData lblDescripcion;
        private LabelData lblRubroCodigo;
        private LabelData lblPrecioUnitario;
        private LabelData lblUnidades;
        private LabelData lblUnidadesCaja;
        private LabelData lblMaxBonif;
        private LabelData lblDescripcionExtra;

        public RegistroProducto Producto
        {
            get { return producto; }
            set { 
                // The value must not be null, because loadPropiedades reads the record's members
                // directly.
                producto = value;
                loadPropiedades();
            }
        }

        public bool ShowDescripcionExtra
        {
            get { return showDescripcionExtra; }
            set { 
                showDescripcionExtra = value;
                refreshDescripcionExtra();
            }
        }

        public MostrarProductoUserControl()
        {
            // Runs first because the labels typed below are only created there.
            InitializeComponent();
            lblCodigo.DataType = LabelDataTypes.Integer;
            lblDescripcion.DataType = LabelDataTypes.String;
            lblMaxBonif.DataType = LabelDataTypes.Decimal;
            lblPrecioUnitario.DataType = LabelDataTypes.Decimal;
            lblRubroCodigo.DataType = LabelDataTypes.Decimal;
            lblUnidades.DataType = LabelDataTypes.Integer;
            lblUnidadesCaja.DataType = LabelDataTypes.Integer;
            lblDescripcionExtra.DataType = LabelDataTypes.String; 
            lblDescripcionExtra.MultiLineTextBox = true;
        }

        private void refreshDescripcionExtra()
        {
            lblDescripcionExtra.Visible = showDescripcionExtra;
            if (showDescripcionExtra)
            {
                // 130 is the extra description's top at 75 plus its 55-pixel height.
                this.Height = 130;
            }
            else
            {
                // 75 cuts the panel off at the top edge of the hidden extra description.
                this.Height = 75;
            }

            this.lblDescripcionExtra.Refresh();
        }

        private void loadPropiedades()
        {
            // Numeric values are turned into text with ToString before being handed to each label.
            lblCodigo.Data = producto.ProductoID.ToString();
            lblRubroCodigo.Data = producto.Rub_cod;
            lblPrecioUnitario.Data = producto.PrecioFinalBulto.ToString();
            lblDescripcion.Data = producto.DescripcionLarga;
            lblUnidades.Data = producto.Unidades.ToString();
            lblUnidadesCaja.Data = producto.UnidadesPorCaja.ToString();
            lblDescripcionExtra.Data = producto.DescripcionExtra;
        }

        public void LoadPropiedades(int pid, string rc, double pu, string de, short uni, short uc)
        {
        }

        protected override void Dispose(bool disposing)
        {
            // The designer container is released only on explicit disposal, and the base class
            // then disposes the child labels.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDescripcionExtra = new LabelData();
            this.lblMaxBonif = new LabelData();
            this.lblUnidadesCaja = new LabelData();
            this.lblUnidades = new LabelData();
            this.lblPrecioUnitario = new LabelData();
            this.lblRubroCodigo = new LabelData();
            this.lblCodigo = new LabelData();
            this.lblDescripcion = new LabelData();
            this.SuspendLayout();
            // 
            // lblDescripcionExtra
            // 
            this.lblDescripcionExtra.ForeColor = Color.Blue;
            this.lblDescripcionExtra.Label = "DESCRIPCION";
            this.lblDescripcionExtra.Location = new Point(0, 75);
            this.lblDescripcionExtra.Name = "lblDescripcionExtra";
            this.lblDescripcionExtra.Size = new Size(235, 55);
            this.lblDescripcionExtra.TabIndex = 7;
            // 
            // lblMaxBonif
            // 
            this.lblMaxBonif.ForeColor = Color.Red;
            this.lblMaxBonif.Label = "MAX.BONI";
            this.lblMaxBonif.Location = new Point(86, 50);
            this.lblMaxBonif.Name = "lblMaxBonif";
            this.lblMaxBonif.Size = new Size(65, 26);
            this.lblMaxBonif.TabIndex = 6;
            // 
            // lblUnidadesCaja
            // 
            this.lblUnidadesCaja.ForceLeftAligment = true;
            this.lblUnidadesCaja.ForeColor = Color.Green;
            this.lblUnidadesCaja.Label = "UxCAJA";
            this.lblUnidadesCaja.Location = new Point(42, 50);
            this.lblUnidadesCaja.Name = "lblUnidadesCaja";
            this.lblUnidadesCaja.Size = new Size(45, 26);
            this.lblUnidadesCaja.TabIndex = 5;
            // 
            // lblUnidades
            // 
            this.lblUnidades.ForceLeftAligment = true;
            this.lblUnidades.ForeColor = Color.Blue;
            this.lblUnidades.Label = "UNID.";
            this.lblUnidades.Location = new Point(0, 50);
            this.lblUnidades.Name = "lblUnidades";
            this.lblUnidades.Size = new Size(43, 26);
            this.lblUnidades.TabIndex = 4;
            // 
            // lblPrecioUnitario
            // 
            this.lblPrecioUnitario.ForeColor = Color.Red;
            this.lblPrecioUnitario.Label = "PRECIO UNITARIO";
            this.lblPrecioUnitario.Location = new Point(116, 0);
            this.lblPrecioUnitario.Name = "lblPrecioUnitario";
            this.lblPrecioUnitario.Size = new Size(56, 26);
            this.lblPrecioUnitario.TabIndex = 3;
            // 
            // lblRubroCodigo
            // 
            this.lblRubroCodigo.ForeColor = Color.Blue;
            this.lblRubroCodigo.Label = "CODIGO ALFA";
            this.lblRubroCodigo.Location = new Point(60, 0);
            this.lblRubroCodigo.Name = "lblRubroCodigo";
            this.lblRubroCodigo.Size = new Size(57, 26);
            this.lblRubroCodigo.TabIndex = 2;
            // 
            // lblCodigo
            // 
            this.lblCodigo.ForeColor = Color.Blue;
            this.lblCodigo.Label = "CODIGO";
            this.lblCodigo.Location = new Point(0, 0);
            this.lblCodigo.Name = "lblCodigo";
            this.lblCodigo.Size = new Size(61, 26);
            this.lblCodigo.TabIndex = 0;
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.ForeColor = Color.Blue;
            this.lblDescripcion.Label = "DESCRIPCION";
            this.lblDescripcion.Location = new Point(0, 25);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new Size(235, 26);
            this.lblDescripcion.TabIndex = 1;
            // 
            // MostrarProductoUserControl
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            this.Controls.Add(this.lblDescripcionExtra);
            this.Controls.Add(this.lblMaxBonif);
            this.Controls.Add(this.lblUnidadesCaja);
            this.Controls.Add(this.lblUnidades);
            this.Controls.Add(this.lblPrecioUnitario);
            this.Controls.Add(this.lblRubroCodigo);
            this.Controls.Add(this.lblCodigo);
            this.Controls.Add(this.lblDescripcion);
            this.Name = "MostrarProductoUserControl";
            this.Size = new Size(235, 130);
            this.ResumeLayout(false);
        }
    }
}
