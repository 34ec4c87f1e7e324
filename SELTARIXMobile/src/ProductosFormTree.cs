/*
 * Form that shows a product picker filling its client area and turns the picker's quantity buttons
 * into lines of the order table PedidoItem. LoadDataBaseReference must run first, so that the form
 * and the picker share the caller's database and configuration. PedidoItem and PedidoID must also
 * be set before any button is pressed. A click picks a quantity (1, 6, or the case size read from
 * the product's long description), writes one plain line for the selected product and asks the
 * picker to refresh it. The form enters full screen on load and activation and leaves it on
 * closing.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using SELTARIX.Mobile.Controls.Buttons;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// Summary description for ProductosFormTree.
    /// </summary>
    public partial class ProductosFormTree : System.Windows.Forms.Form
    {
        private MobileConfig config;
        private VDMobileDataBase database;
        /// <summary>
        /// Order lines supplied by the caller; rows need the PedidoItemID, PedidoID, ProductoID,
        /// ComboID, Cantidad, Bonificacion, Precio and SubTotal columns.
        /// </summary>
        private DataTable pedidoItem;

        private bool resetearPedido;
        private int pedidoID;
        private int pedidoNumero;
        private string ultimousado;
        private FamilyCategory itemModificando;
        private RegistroProducto mostrarProducto;
        public DataTable PedidoItem
        {
            get { return pedidoItem; }
            set { pedidoItem = value; }
        }

        public int PedidoID
        {
            get { return pedidoID; }
            set
            {
                pedidoID = value;
            }
        }
        public int PedidoNumero
        {
            get { return pedidoNumero; }
            set { pedidoNumero = value; }
        }

        private System.Windows.Forms.Cursor cursoractual;

        public ProductosFormTree()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            resetearPedido = false;
        }

        public void LoadDataBaseReference(ref VDMobileDataBase db, ref MobileConfig cf)
        {
            database = db;
            config = cf;
            this.selectProductUserControl1.LoadDataBaseReference(ref database, ref config);
        }


        private void ProductosForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FullScreen.StopFullScreen(this);
        }

        private void ProductosForm_Load(object sender, System.EventArgs e)
        {
            FullScreen.StartFullScreen(this);
            ultimousado = "";
        }

        /// <summary>
        /// Builds an item ID from the order ID padded to seven digits, a zero, then HHmmss.
        /// Example: order 42 at 09:05:07 gives 00000420090507, that is 420090507. An ID already in
        /// the order is raised by one until it is free.
        /// </summary>
        private long getNewItemID()
        {
            long newid = 0;
            string stime;
            stime = System.DateTime.Now.Hour.ToString().PadLeft(2, '0') + System.DateTime.Now.Minute.ToString().PadLeft(2, '0') + System.DateTime.Now.Second.ToString().PadLeft(2, '0');
            newid = Convert.ToInt64(pedidoID.ToString().Trim().PadLeft(7, '0') + "0" + stime);
            // Needed because the time part repeats for any two items created within the same
            // second.
            while (pedidoItem.Select("PedidoItemID = " + newid.ToString()).Length > 0) { newid++; }
            return newid;
        }

        private void ProductosForm_Activated(object sender, System.EventArgs e)
        {
            FullScreen.StartFullScreen(this);
        }

        #region carrito

        public void UnColorItemListView(string pid)
        {
        }
        /// <summary>
        /// Sets the quantity for a product rather than adding to it: its existing plain row (ComboID
        /// 0) is overwritten, otherwise a new row is added. Combo rows are left as they are.
        /// </summary>
        private void addModifyItemOneOnly(int productoID, double pFinal, int cantidad, double descuento)
        {
            // Only an exact single match is overwritten; with two or more plain lines for the
            // product, one more line is added.
            DataRow[] drs = this.pedidoItem.Select("ProductoID = " + productoID.ToString() + " AND ComboID = 0");
            if (drs.Length == 1)
            {
                // The overwritten line also gets a fresh ID, so its old PedidoItemID does not
                // survive the change.
                drs[0]["PedidoItemID"] = this.getNewItemID();
                drs[0]["PedidoID"] = this.pedidoID;
                drs[0]["ProductoID"] = productoID;
                drs[0]["ComboID"] = 0;
                drs[0]["Cantidad"] = cantidad;
                drs[0]["Bonificacion"] = descuento;
                drs[0]["Precio"] = pFinal;
                // The discount goes into Bonificacion but is not taken off the subtotal: 6 units
                // at 2.50 give 15.00 whatever descuento is.
                drs[0]["SubTotal"] = cantidad * pFinal;
            }
            else
            {
                DataRow r = this.pedidoItem.NewRow();
                r["PedidoItemID"] = this.getNewItemID();
                r["PedidoID"] = this.pedidoID;
                r["ProductoID"] = productoID;
                r["ComboID"] = 0;
                r["Cantidad"] = cantidad;
                r["Bonificacion"] = descuento;
                r["Precio"] = pFinal;
                r["SubTotal"] = cantidad * pFinal;
                this.pedidoItem.Rows.Add(r);
            }
            // Relies on itemModificando having been set by the caller before this method runs.
            this.selectProductUserControl1.UpdateItemValues(itemModificando);
        }

        private void modificarItemAgregarCantidad(int cantidad)
        {
            // Zero quantities are ignored, so a failed case-size parse writes nothing.
            if (this.selectProductUserControl1.ProductoActualSeleccionado != null && cantidad > 0)
            {
                // Assigned before the write because addModifyItemOneOnly refreshes the picker from
                // this field; the list price PrecioGeneral is used with no discount.
                itemModificando = this.selectProductUserControl1.ProductoActualSeleccionado;
                this.addModifyItemOneOnly(itemModificando.ProductoID, itemModificando.PrecioGeneral, cantidad, 0);
            }
        }

        #endregion

        private void selectProductUserControl1_ButtonClick(object sender, ButtonClickEventArgs e)
        {
            switch (e.ButtonType)
            {
                case ButtonButton26x21Type.x1:
                    this.modificarItemAgregarCantidad(1);
                    break;
                case ButtonButton26x21Type.x6:
                    this.modificarItemAgregarCantidad(6);
                    break;
                case ButtonButton26x21Type.xC:
                    // An empty description skips parsing, so no warning is shown.
                    if (this.selectProductUserControl1.DescripcionLargaActual.Trim().Length > 0)
                    {
                        // A description without a case size gives 0, which writes nothing.
                        this.modificarItemAgregarCantidad(this.getCantXBulto(this.selectProductUserControl1.DescripcionLargaActual));
                    }
                    break;
            }
        }

        /// <summary>
        /// Reads the units per case from a bracketed marker in the upper-cased description, so
        /// (C12) and (12C) both give 12. For CAJA (C12), '(' is at 5 and ')' at 9, so the text
        /// starts two characters after '(' and is 9-5-2 = 2 long. For (12C) it starts one after '('
        /// and drops the C. Only the first '(' and ')' count, and when both forms match, the second
        /// reading wins.
        /// </summary>
        private short getCantXBulto(string desc)
        {
            short cantxbulto = 0;
            string cantxbstr = "0";
            string dn = desc.Trim().ToUpper();
            if ((dn.Contains('(') || dn.Contains(')')) && dn.IndexOf(')') >= dn.IndexOf('(') + 2)
            {
                if (dn.Contains("(C"))
                {
                    cantxbstr = dn.Substring(dn.IndexOf('(') + 2, dn.IndexOf(')') - dn.IndexOf('(') - 2);
                }
                if (dn.Contains("C)"))
                {
                    cantxbstr = dn.Substring(dn.IndexOf('(') + 1, dn.IndexOf(')') - dn.IndexOf('(') - 2);
                }
            }
            // Text that is not a number, or is above 32767, leaves the result at 0.
            try
            {
                cantxbulto = Convert.ToInt16(cantxbstr);
            }
            catch (Exception)
            {
            }
            // A zero result shows a message asking to notify the billing office, and the caller
            // then writes nothing.
            if (cantxbulto == 0)
            {
                System.Windows.Forms.MessageBox.Show("El producto no tiene Cant X Bulto, avisar a oficina de facturacion!");
            }
            return cantxbulto;
        }
    }
}
