/*
 * A modal dialog for one order line. The caller calls SetProduct, sets PedidoCantidad and
 * PedidoBonificacion, and then shows the form; every edit in either box recomputes the subtotal
 * from the product's box price. Accepting with the OK button or Enter parses both boxes, stores
 * the values in the fields and sets DialogResult to OK. Cancel or Escape sets Cancel and leaves
 * the fields unchanged. The property setters write the text boxes, so setting them also refreshes
 * the subtotal.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELTARIX.Mobile.Controls.Buttons;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// Dialogo para cargar la cantidad y la bonificacion de un producto del pedido.
    /// </summary>
    public class ProductoCantidadForm : System.Windows.Forms.Form
    {
        #region Atributos
        /// <summary>
        /// Null until SetProduct runs. While it is null, refrescarSubTotal leaves the subtotal
        /// blank.
        /// </summary>
        private RegistroProducto producto;
        private int pedidoCantidad;
        private double pedidoBonificacion;
        #endregion

        #region Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblDescripcion;
        private System.Windows.Forms.Label lblPrecio;
        private System.Windows.Forms.Label lblCantidad;
        private System.Windows.Forms.TextBox txtCantidad;
        private System.Windows.Forms.Label lblBonificacion;
        private System.Windows.Forms.TextBox txtBonificacion;
        private System.Windows.Forms.Label lblSubTotal;
        private SELTARIX.Mobile.Controls.Buttons.Button75x35 buttonOk;
        private SELTARIX.Mobile.Controls.Buttons.Button75x35 buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblDescripcion = new System.Windows.Forms.Label();
            this.lblPrecio = new System.Windows.Forms.Label();
            this.lblCantidad = new System.Windows.Forms.Label();
            this.txtCantidad = new System.Windows.Forms.TextBox();
            this.lblBonificacion = new System.Windows.Forms.Label();
            this.txtBonificacion = new System.Windows.Forms.TextBox();
            this.lblSubTotal = new System.Windows.Forms.Label();
            this.buttonOk = new SELTARIX.Mobile.Controls.Buttons.Button75x35();
            this.buttonCancel = new SELTARIX.Mobile.Controls.Buttons.Button75x35();
            this.SuspendLayout();
            // 
            // lblDescripcion
            // 
            this.lblDescripcion.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblDescripcion.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblDescripcion.ForeColor = System.Drawing.Color.Navy;
            this.lblDescripcion.Location = new System.Drawing.Point(0, 0);
            this.lblDescripcion.Name = "lblDescripcion";
            this.lblDescripcion.Size = new System.Drawing.Size(238, 32);
            // 
            // lblPrecio
            // 
            this.lblPrecio.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPrecio.Location = new System.Drawing.Point(0, 34);
            this.lblPrecio.Name = "lblPrecio";
            this.lblPrecio.Size = new System.Drawing.Size(238, 16);
            // 
            // lblCantidad
            // 
            this.lblCantidad.Location = new System.Drawing.Point(0, 56);
            this.lblCantidad.Name = "lblCantidad";
            this.lblCantidad.Size = new System.Drawing.Size(100, 20);
            this.lblCantidad.Text = "Cantidad";
            // 
            // txtCantidad
            // 
            this.txtCantidad.Location = new System.Drawing.Point(110, 53);
            this.txtCantidad.Name = "txtCantidad";
            this.txtCantidad.Size = new System.Drawing.Size(70, 23);
            this.txtCantidad.TabIndex = 0;
            this.txtCantidad.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblBonificacion
            // 
            this.lblBonificacion.Location = new System.Drawing.Point(0, 84);
            this.lblBonificacion.Name = "lblBonificacion";
            this.lblBonificacion.Size = new System.Drawing.Size(100, 20);
            this.lblBonificacion.Text = "Bonificación %";
            // 
            // txtBonificacion
            // 
            this.txtBonificacion.Location = new System.Drawing.Point(110, 81);
            this.txtBonificacion.Name = "txtBonificacion";
            this.txtBonificacion.Size = new System.Drawing.Size(70, 23);
            this.txtBonificacion.TabIndex = 1;
            this.txtBonificacion.TextChanged += new System.EventHandler(this.txt_TextChanged);
            // 
            // lblSubTotal
            // 
            this.lblSubTotal.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.lblSubTotal.ForeColor = System.Drawing.Color.Blue;
            this.lblSubTotal.Location = new System.Drawing.Point(0, 110);
            this.lblSubTotal.Name = "lblSubTotal";
            this.lblSubTotal.Size = new System.Drawing.Size(238, 16);
            // 
            // buttonOk
            // 
            this.buttonOk.BackColor = System.Drawing.Color.White;
            this.buttonOk.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton75x35Type.Ok;
            this.buttonOk.Location = new System.Drawing.Point(40, 130);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 35);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonOk_ButtonClick);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.White;
            this.buttonCancel.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton75x35Type.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(123, 130);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 35);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonCancel_ButtonClick);
            // 
            // ProductoCantidadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(238, 170);
            this.ControlBox = false;
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.lblSubTotal);
            this.Controls.Add(this.txtBonificacion);
            this.Controls.Add(this.lblBonificacion);
            this.Controls.Add(this.txtCantidad);
            this.Controls.Add(this.lblCantidad);
            this.Controls.Add(this.lblPrecio);
            this.Controls.Add(this.lblDescripcion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.Name = "ProductoCantidadForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Cantidad";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ProductoCantidadForm_KeyDown);
            this.VisibleChanged += new System.EventHandler(this.ProductoCantidadForm_VisibleChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        #region Properties
        /// <summary>
        /// Set it before ShowDialog to show the current quantity; after OK it holds the quantity
        /// typed (0 or more). Cancel leaves it as it was set.
        /// </summary>
        public int PedidoCantidad
        {
            get { return pedidoCantidad; }
            set
            {
                pedidoCantidad = value;
                // Writing the box raises TextChanged when the text differs, and that recomputes
                // the subtotal with the new value.
                txtCantidad.Text = pedidoCantidad.ToString();
            }
        }

        /// <summary>
        /// Bonificacion en porcentaje (0 a 100), the same way as PedidoCantidad.
        /// </summary>
        public double PedidoBonificacion
        {
            get { return pedidoBonificacion; }
            set
            {
                pedidoBonificacion = value;
                txtBonificacion.Text = pedidoBonificacion.ToString();
            }
        }
        #endregion

        public ProductoCantidadForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the product the quantity is for: its description and its box price.
        /// </summary>
        public void SetProduct(RegistroProducto rp)
        {
            producto = rp;
            lblDescripcion.Text = rp.DescripcionLarga;
            // The price is rounded for display only. For example, a box price of 123.456 for 12
            // units shows as 123.46 and "(12 u.)".
            lblPrecio.Text = "Precio x Caja: $ " + Math.Round(rp.PrecioFinalBulto, 2).ToString() + " (" + rp.Unidades.ToString() + " u.)";
            refrescarSubTotal();
        }

        #region Privados
        /// <summary>
        /// The line total as the order stores it: 3 boxes at 100 with 10% give 300 - 30 = 270.
        /// </summary>
        private void refrescarSubTotal()
        {
            int cantidad;
            double bonificacion;
            // If either box does not read (text, a negative quantity, or a discount outside 0 to
            // 100), the subtotal is blanked so that no stale value is shown.
            if (producto != null && leerCantidad(out cantidad) && leerBonificacion(out bonificacion))
            {
                double total = cantidad * producto.PrecioFinalBulto;
                // The percentage is taken once from the whole line, not per box. Rounding applies
                // only to the text shown.
                lblSubTotal.Text = "Subtotal: $ " + Math.Round(total - total * bonificacion / 100, 2).ToString();
            }
            else
            {
                lblSubTotal.Text = "";
            }
        }

        private bool leerCantidad(out int cantidad)
        {
            string texto = txtCantidad.Text.Trim();
            // An empty or all-blank box reads as 0, so clearing a box is valid and gives a zero
            // value.
            if (texto.Length == 0) { texto = "0"; }
            // Values such as "2.5" fail to parse, and "-1" parses but fails the >= 0 check, so
            // both return false. Callers use the out value only when the result is true.
            return int.TryParse(texto, out cantidad) && cantidad >= 0;
        }

        private bool leerBonificacion(out double bonificacion)
        {
            string texto = txtBonificacion.Text.Trim();
            if (texto.Length == 0) { texto = "0"; }
            // Both bounds are inclusive, so 0 and 100 pass and 100.5 fails. The decimal separator
            // follows the current culture.
            return double.TryParse(texto, out bonificacion) && bonificacion >= 0 && bonificacion <= 100;
        }

        /// <summary>
        /// Closes with OK only when both values read; otherwise it says which one is wrong and
        /// stays open on it. An empty box counts as 0.
        /// </summary>
        private void aceptar()
        {
            int cantidad;
            double bonificacion;
            // Quantity is checked first, so when both values are wrong only the quantity message
            // shows.
            if (!leerCantidad(out cantidad))
            {
                MessageBox.Show("La cantidad debe ser un número entero mayor o igual a 0");
                txtCantidad.SelectAll();
                txtCantidad.Focus();
                return;
            }
            if (!leerBonificacion(out bonificacion))
            {
                MessageBox.Show("La bonificación debe ser un porcentaje entre 0 y 100");
                txtBonificacion.SelectAll();
                txtBonificacion.Focus();
                return;
            }
            // The fields are written only after both values pass, so a rejected entry never
            // changes what the caller reads.
            pedidoCantidad = cantidad;
            pedidoBonificacion = bonificacion;
            this.DialogResult = DialogResult.OK;
        }

        private void cancelar()
        {
            this.DialogResult = DialogResult.Cancel;
        }
        #endregion

        #region Eventos Controles
        private void buttonOk_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            aceptar();
        }

        private void buttonCancel_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            cancelar();
        }

        /// <summary>
        /// Enter accepts and Escape cancels, from either box.
        /// </summary>
        private void ProductoCantidadForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // KeyPreview lets the form see these keys before the focused box does. Marking
                // them handled keeps the box from acting on them too.
                e.Handled = true;
                aceptar();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                cancelar();
            }
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            refrescarSubTotal();
        }

        /// <summary>
        /// The dialog is reused for every product, so each time it shows the quantity is selected
        /// to be typed over.
        /// </summary>
        private void ProductoCantidadForm_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires on hiding, so the box is selected only when the form
            // becomes visible.
            if (this.Visible)
            {
                txtCantidad.SelectAll();
                txtCantidad.Focus();
            }
        }
        #endregion
    }
}
