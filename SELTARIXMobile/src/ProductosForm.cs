/*
 * Lists the products of price list 1 in a grid where the user sets per-product quantities and
 * discounts for one order, and writes them into an order-item DataTable supplied by the caller.
 * The caller first calls LoadDataBaseReference to fill the grid and the family combo, then sets
 * PedidoItem and PedidoID, which repaints rows already in the order in blue. Activating a row
 * opens the shared quantity dialog, while the x1, x6 and xC buttons set a quantity directly. Every
 * path ends in a pedidoItem row with ComboID 0 for that product and a computed SubTotal. The
 * letter bar jumps to the first product whose description starts with the chosen letter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using System.Linq;
using System.Data.SqlServerCe;

using SELTARIX;
using SELTARIX.Mobile.Controls;
using SELTARIX.Mobile.Controls.Buttons;

namespace SELTARIX.Mobile
{
	/// <summary>
	/// Summary description for ProductosForm.
	/// </summary>
	public class ProductosForm : System.Windows.Forms.Form
	{
		private MobileConfig	config;
		/// <summary>
		/// Null until LoadDataBaseReference runs; every query in this form goes through its
		/// Connection, so nothing that reads data may run earlier.
		/// </summary>
		private VDMobileDataBase database;
		/// <summary>
		/// One quantity dialog, created in the constructor and reused for every activated row, so
		/// values left in it from one product must be overwritten before each ShowDialog.
		/// </summary>
		private ProductoCantidadForm cantidad;
		private SELTARIX.Mobile.Controls.Buttons.Button26x26 button26x261;
		private System.Windows.Forms.ListView listItems;
		private SELTARIX.Mobile.Controls.LabelData lblRazonSocial;
		/// <summary>
		/// Order-item table owned by the caller. This form adds, updates and removes rows by
		/// ProductoID, but only touches rows whose ComboID is 0.
		/// </summary>
		private DataTable pedidoItem;
		private bool resetearPedido;
        private int pedidoID;
		private int pedidoNumero;
		private string clienteDetalle;
		/// <summary>
		/// Last letter handled by the letter bar. Load resets it to empty so the first press always
		/// searches.
		/// </summary>
		private string ultimousado;
		/// <summary>
		/// Grid row being edited, kept so the same row can be updated after the modal dialog
		/// returns.
		/// </summary>
		private ListViewItem itemModificando;
		private RegistroProducto mostrarProducto;
		private System.Windows.Forms.Cursor cursoractual;
		/// <summary>
		/// Required designer variable.
		/// </summary>
        private TextBox txtDescripcionLarga;
        private Button button1;
        private Button button2;
        private Button button3;
        private ComboBox cboRubro;
        private SELTARIX.Mobile.ABCButtonSet abcButtonSet1;
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Hands out the same table object, so rows edited here are seen by the caller without
        /// copying back.
        /// </summary>
        public DataTable PedidoItem
        {
            get
            {
                return pedidoItem;
            }
            set
            {
                pedidoItem = value;
            }
        }
        public int PedidoID
        {
            get
            {
                    return pedidoID;
            }
            // The repaint runs before pedidoID is stored and reads only pedidoItem, so PedidoItem
            // must be set before PedidoID. Assigning the ID it already has skips the repaint.
            set
            {
                if (value != pedidoID)
                {
                    refreshListViewItems();
                }
                pedidoID = value;
            }
        }
        public int PedidoNumero
        {
            set
            {
                pedidoNumero = value;
            }
            get
            {
                return pedidoNumero;
            }
        }
        public string ClienteDetalle
        {
            // Write-only: the text goes straight to the client label at the top of the form.
            set
            {
                clienteDetalle = value;
                lblRazonSocial.Data = clienteDetalle;
            }
        }

		public ProductosForm()
		{
            //
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            //
            // Cantidades de cada producto
            //
            cantidad = new ProductoCantidadForm();
            // Owning the dialog keeps it tied to this form while it is shown.
            cantidad.Owner = this;
            resetearPedido = false;
		}

		/// <summary>
		/// Only the references are stored; the grid is filled first and the family combo second.
		/// </summary>
		public void LoadDataBaseReference(ref VDMobileDataBase db, ref MobileConfig cfg)
		{
			database = db;
			config = cfg;
			fillListViewItems();
            fillCboRubros();
		}

        private void fillCboRubros()
        {
            string SQL = @"SELECT ProductoFamilia.Descripcion, ProductoFamilia.FamiliaID, ProductoFamilia.Orden
FROM            ProductoFamilia 
                ORDER BY ProductoFamilia.Orden";
            SqlCeCommand cmd = new SqlCeCommand(SQL, database.Connection);
            SqlCeDataAdapter sqlDA = new SqlCeDataAdapter(cmd);
            DataTable dt = new DataTable("Results");
            sqlDA.Fill(dt);
            sqlDA.Dispose();

            cboRubro.Items.Clear();
            FamiliaComboBoxItem comboitem0;
            comboitem0 = new FamiliaComboBoxItem(0, "TODOS", "");
            cboRubro.Items.Add(comboitem0);
            string sDescrip;
            short sidFamilia;
            string sOrden;

            FamiliaComboBoxItem comboitem;
            foreach (DataRow dr in dt.Rows)
            {
                sDescrip = dr["Descripcion"].ToString();
                sidFamilia = Convert.ToInt16(dr["FamiliaID"].ToString());
                sOrden = dr["Orden"].ToString().Trim();
                comboitem = new FamiliaComboBoxItem(sidFamilia, sDescrip, sOrden);
                cboRubro.Items.Add(comboitem);
            }
            dt.Dispose();
        }

		private void fillListViewItems()
		{
			// The inner join keeps only products with a price in list 1. The left join keeps
			// products with no stock row, whose Stock cell then shows empty text.
			string SQL = @"SELECT Producto.DescripcionCorta, ProductoListaPrecioItem.PrecioFinal AS PrecioGeneral, ProductoStock.Stock, Producto.ProductoID
FROM            Producto INNER JOIN
                         ProductoListaPrecioItem ON Producto.ProductoID = ProductoListaPrecioItem.ProductoID LEFT OUTER JOIN
                         ProductoStock ON Producto.ProductoID = ProductoStock.ProductoID
WHERE        (Producto.Inhabilitado = 'False') AND (ProductoListaPrecioItem.PrecioID = 1) ORDER BY Producto.DescripcionCorta";

			SqlCeCommand cmd = new SqlCeCommand(SQL, database.Connection);
			SqlCeDataAdapter sqlDA = new SqlCeDataAdapter(cmd);
			DataTable dt = new DataTable("Results");

			/* Populates a DataTable from a source table, using the SQL statement or stored procedure.
			 Returns the number of rows successfully added or refreshed in the DataTable. This does not include rows affected by statements that do not return rows.
			*/
			sqlDA.Fill(dt);
			sqlDA.Dispose();
			cmd.Dispose();

			// Rebuilds the grid from scratch, so quantities shown earlier are lost until
			// refreshListViewItems runs again.
			fillListViewItemsRange(dt);
		}

		private void refreshListViewItems()
		{
            // Before the grid is filled there is nothing to repaint.
            if (listItems.Items.Count > 0)
			{
                string pitems = string.Empty;
                if(pedidoItem != null && pedidoItem.Rows.Count > 0)
                {
                    // Builds a slash-delimited ID set, for example "/12/5/" for products 12 and 5.
                    pitems = "/";
                    foreach (DataRow dr in this.pedidoItem.Rows)
				    {
                        pitems = pitems + dr["ProductoID"].ToString().Trim() + "/";
				    }
                }
				foreach (ListViewItem lvi in this.listItems.Items)
				{
                    int sid = Convert.ToInt32(lvi.SubItems[5].Text);
                    // The delimiters stop partial matches: "/2/" is not found in "/12/5/", so
                    // product 2 is not taken as being in the order.
                    string searchid = "/" + lvi.SubItems[5].Text.Trim() + "/";
                    if (pitems.Contains(searchid))
                    {
                        // A product present only in combo rows finds no ComboID 0 row here and is
                        // shown as not ordered.
                        DataRow[] drs = pedidoItem.Select("ProductoID = " + sid.ToString() + " AND ComboID = 0");
                        if (drs.Length > 0)
                        {
                            lvi.SubItems[0].Text = drs[0]["Cantidad"].ToString().Trim();
                            lvi.SubItems[4].Text = drs[0]["Bonificacion"].ToString().Trim();
                            lvi.ForeColor = Color.Blue;
                        }
                        else
                        {
                            lvi.SubItems[0].Text = "0";
                            lvi.SubItems[4].Text = "0";
                            lvi.ForeColor = Color.Black;
                        }
                    }
                    else
                    {
                        lvi.SubItems[0].Text = "0";
                        lvi.SubItems[4].Text = "0";
                        lvi.ForeColor = Color.Black;
					}
                }
			}
		}

		private void fillListViewItemsRange( DataTable dt)
		{
            // Removes every row before refilling, so calling this twice does not duplicate
            // products.
            listItems.Clear();
			if(dt.Rows.Count >= 1)
			{
				// Are there any Headers allready in place ?
				if (listItems.Columns.Count == 0)
				{
					// The column order fixes the SubItems indexes used across this form: 0 Cant, 1
					// Descripcion, 2 Precio, 3 Stock, 4 Bonif, 5 Codigo (ProductoID).
					ColumnHeader chCANT = new ColumnHeader();
					chCANT.Text = "Cant";
					chCANT.Width = 32;
					listItems.Columns.Add(chCANT);
                    
					ColumnHeader chdesc = new ColumnHeader();
					chdesc.Text = "Descripcion";
					chdesc.Width = 112;
					listItems.Columns.Add(chdesc);

					ColumnHeader chPrecio = new ColumnHeader();
					chPrecio.Text = "Precio";
					chPrecio.Width = 40;
					chPrecio.TextAlign = HorizontalAlignment.Center;
					listItems.Columns.Add(chPrecio);

					ColumnHeader chStock = new ColumnHeader();
					chStock.Text = "Stock";
					chStock.Width = 40;
					chStock.TextAlign = HorizontalAlignment.Center;
					listItems.Columns.Add(chStock);

					ColumnHeader chBonif = new ColumnHeader();
					chBonif.Text = "Bonif";
					chBonif.Width = 50;
					chBonif.TextAlign = HorizontalAlignment.Center;
					listItems.Columns.Add(chBonif);


					ColumnHeader chID = new ColumnHeader();
					chID.Text = "Codigo";
					chID.Width = 50;
					listItems.Columns.Add(chID);
				}

				foreach (DataRow dr in dt.Rows)
				{
					// Each product starts unordered: quantity "0", discount "00.0", black text.
					ListViewItem lvi = new ListViewItem("0");
					ListViewItem.ListViewSubItem descrip = new ListViewItem.ListViewSubItem();
					descrip.Text = dr["DescripcionCorta"].ToString();
					lvi.SubItems.Add(descrip);

					ListViewItem.ListViewSubItem precio = new ListViewItem.ListViewSubItem();
					precio.Text = dr["PrecioGeneral"].ToString();
					lvi.SubItems.Add(precio);

					ListViewItem.ListViewSubItem stock = new ListViewItem.ListViewSubItem();
					stock.Text = dr["Stock"].ToString();
					lvi.SubItems.Add(stock);

                    ListViewItem.ListViewSubItem bonif = new ListViewItem.ListViewSubItem();
                    bonif.Text = "00.0";
                    lvi.SubItems.Add(bonif);

					ListViewItem.ListViewSubItem productoid = new ListViewItem.ListViewSubItem();
					productoid.Text = dr["ProductoID"].ToString();
					lvi.SubItems.Add(productoid);

					lvi.ForeColor = Color.Black;
					listItems.Items.Add(lvi);
				}
			}
			Cursor.Hide();
			Cursor.Current = cursoractual;

		}
        
		private void listView1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			
		}

        private void listView1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {

        }

		private void button26x261_ButtonClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonBaseClickedEventArgs e)
		{
			// Setting DialogResult closes the form when it was opened with ShowDialog.
			this.DialogResult = System.Windows.Forms.DialogResult.OK;
		}

		private void ProductosForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Full-screen mode is switched on at Load and again at each Activated, and switched
			// off here when the form closes.
			FullScreen.StopFullScreen(this);
		}

		private void ProductosForm_Load(object sender, System.EventArgs e)
		{
			FullScreen.StartFullScreen(this);
			ultimousado = "";
		}


		private void listItems_ItemActivate(object sender, System.EventArgs e)
		{
            // Buscar si el producto contiene Cantidades de Unidades x Bulto
            itemModificando = null;

            // The product ID comes from column 5 of the first selected row; the grid allows a
            // single selection only.
            this.database.Buscar("Producto", "ProductoID = " + listItems.Items[listItems.SelectedIndices[0]].SubItems[5].Text);
            DataTable dtr = this.database.SearchResults;

            if (dtr.Rows.Count > 0)
            {
                // The unit price is the list-1 price displayed in column 2, not a value read from
                // the product record.
                RegistroProducto rp = new RegistroProducto(Convert.ToInt32(listItems.Items[listItems.SelectedIndices[0]].SubItems[5].Text),                                                         dtr.Rows[0]["DescripcionLarga"].ToString(),
                                                         Convert.ToInt16(dtr.Rows[0]["UnidadesCaja"].ToString()),
                                                         Convert.ToDouble(listItems.Items[listItems.SelectedIndices[0]].SubItems[2].Text),
                                                         Convert.ToBoolean(dtr.Rows[0]["VentaPorUnidad"].ToString()));

                this.cantidad.SetProduct(rp);
                itemModificando = listItems.Items[listItems.SelectedIndices[0]];
                // Pre-filling the dialog with the row's current quantity and discount lets the
                // user see and change what was already ordered.
                this.cantidad.PedidoCantidad = Convert.ToInt32(itemModificando.SubItems[0].Text);
                this.cantidad.PedidoBonificacion = Convert.ToDouble(itemModificando.SubItems[4].Text);
                this.cantidad.ShowDialog();

                // On OK with a quantity of 0, the product's plain order row is removed and its
                // line goes back to black.
                if (this.cantidad.DialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    // The quantity cell is written even when it is 0; the branch below decides
                    // between saving the row and removing it.
                    listItems.Items[itemModificando.Index].SubItems[0].Text = cantidad.PedidoCantidad.ToString();
                    if (this.cantidad.PedidoCantidad > 0) 
                    {
                        listItems.Items[itemModificando.Index].SubItems[4].Text = cantidad.PedidoBonificacion.ToString();
                        listItems.Items[itemModificando.Index].ForeColor = Color.Blue;
                        // The colour and grid text are changed first; the order row is then
                        // created or updated with the dialog's values.
                        addmodifyitem(rp, cantidad.PedidoCantidad, cantidad.PedidoBonificacion);
                    }
                    else
                    {
                        foreach (DataRow dr in pedidoItem.Select("ProductoID = " + rp.ProductoID.ToString() + " AND ComboID = 0")) { pedidoItem.Rows.Remove(dr); }
                        UnColorItemListView(rp.ProductoID.ToString());
                    }
			    }
            }
		}

        private void addmodifyitem(RegistroProducto rp, int cantidad, double descuento)
		{
            // Only the product's plain row (ComboID 0) is updated; combo rows for the same product
            // are left as they are.
            DataRow[] drs = pedidoItem.Select("ProductoID = " + rp.ProductoID.ToString() + " AND ComboID = 0");
            // Only a single ComboID 0 row is updated in place; with none, or with more than one, a
            // new row is appended.
            if (drs.Length == 1)
			{
                drs[0]["PedidoID"] = this.pedidoID;
                drs[0]["ComboID"] = 0;
                drs[0]["Cantidad"] = cantidad;
                drs[0]["Bonificacion"] = descuento;
                drs[0]["Precio"] = rp.PrecioFinalBulto;
                double desc;
                // Discount is a percentage of the line total: 3 units at 100 with discount 10
                // gives desc 30 and SubTotal 270.
                if (descuento != 0) { desc = cantidad * rp.PrecioFinalBulto * descuento / 100; } else { desc = 0; }
                drs[0]["SubTotal"] = cantidad * rp.PrecioFinalBulto - desc;
            }
            else
            {
                DataRow r = pedidoItem.NewRow();
                r["PedidoItemID"] = getNewItemID();
                r["PedidoID"] = this.pedidoID;
                r["ProductoID"] = rp.ProductoID;
                r["ComboID"] = 0;
                r["Cantidad"] = cantidad;
                r["Bonificacion"] = descuento;
                double desc;
                if (descuento != 0) { desc = cantidad * rp.PrecioFinalBulto * descuento / 100; } else { desc = 0; }
                r["Precio"] = rp.PrecioFinalBulto;
                r["SubTotal"] = cantidad * rp.PrecioFinalBulto - desc;
                this.pedidoItem.Rows.Add(r);
            }
        }

        /// <summary>
        /// Builds the ID by padding the order ID to 7 digits, adding "0" and then HHmmss. For order
        /// 42 at 09:05:07 this gives 00000420090507, read as 420090507. An ID already in the order
        /// is raised by one until it is free.
        /// </summary>
        private Int64 getNewItemID()
        {
            Int64 rdo = 0;
            string stime;
            stime = DateTime.Now.Hour.ToString().PadLeft(2, '0') + DateTime.Now.Minute.ToString().PadLeft(2, '0') + DateTime.Now.Second.ToString().PadLeft(2, '0');
            rdo = Convert.ToInt64(this.pedidoID.ToString().Trim().PadLeft(7, '0') + "0" + stime);
            // Two items added in the same second would share an ID; the loop raises it until no
            // row in this order uses it.
            while (pedidoItem.Select("PedidoItemID = " + rdo.ToString()).Length > 0) { rdo++; }
            return rdo;
         }

        private void ProductosForm_Activated(object sender, EventArgs e)
        {
            FullScreen.StartFullScreen(this);
        }

        public void UnColorItemListView(string pid)
        {
            foreach (ListViewItem lvi in this.listItems.Items)
            {
                // Compares trimmed column-5 text with the ID as a string, so the match is exact
                // text, not numeric.
                if (lvi.SubItems[5].Text.Trim() == pid)
                {
                    lvi.ForeColor = Color.Black;
                    lvi.SubItems[0].Text = "0";
                    lvi.SubItems[4].Text = "0.00";
                }
            }
        }

        private void listItems_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs only when exactly one row is selected; the product ID is passed as a parameter.
            if (listItems.SelectedIndices.Count == 1)
            {
                string sSQL = @"SELECT DescripcionLarga FROM Producto WHERE Producto.ProductoID = @ProductoID";
                SqlCeCommand cmd = new SqlCeCommand(sSQL, database.Connection);
                cmd.Parameters.AddWithValue("@ProductoID", Convert.ToInt32(listItems.Items[listItems.SelectedIndices[0]].SubItems[5].Text));
                object rdo = cmd.ExecuteScalar();
                cmd.Dispose();

                // ExecuteScalar returns null when there is no matching product, and ToString then
                // throws. An empty description clears the box.
                if (rdo.ToString().Trim().Length > 0)
                {
                    txtDescripcionLarga.Text = rdo.ToString();
                }
                else
                {
                    txtDescripcionLarga.Text = string.Empty;
                }
            }
        }

        private void buttonAgregar_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
        }

        private void addModifyItemOneOnly(int productoID, double pFinal, int cantidad, double descuento)
        {
            DataRow[] drs = pedidoItem.Select("ProductoID = " + productoID.ToString() + " AND ComboID = 0");

            if (drs.Length == 1)
            {
                    // Unlike addmodifyitem, an update here also gives the existing row a fresh
                    // PedidoItemID.
                    drs[0]["PedidoItemID"] = getNewItemID();
                    drs[0]["PedidoID"] = this.pedidoID;
                    drs[0]["ProductoID"] = productoID;
                    drs[0]["ComboID"] = 0;
                    drs[0]["Cantidad"] = cantidad;
                    drs[0]["Bonificacion"] = descuento;
                    drs[0]["Precio"] = pFinal;
                    // SubTotal ignores the discount; the only caller passes 0.
                    drs[0]["SubTotal"] = cantidad * pFinal;
            }
            else
            {
                DataRow r = pedidoItem.NewRow();
                r["PedidoItemID"] = getNewItemID();
                r["PedidoID"] = this.pedidoID;
                r["ProductoID"] = productoID;
                r["ComboID"] = 0;
                r["Cantidad"] = cantidad;
                r["Bonificacion"] = descuento;
                r["Precio"] = pFinal;
                r["SubTotal"] = cantidad * pFinal;
                this.pedidoItem.Rows.Add(r);
            }
        }


        private void modificarItemAgregarCantidad(int cantidad)
        {
            // The quantity replaces the row's value instead of adding to it. A quantity of 0, as
            // returned by a failed xC parse, changes nothing.
            if (listItems.SelectedIndices.Count >= 1 && cantidad > 0)
            {
                itemModificando = listItems.Items[listItems.SelectedIndices[0]];
                listItems.Items[itemModificando.Index].SubItems[0].Text = cantidad.ToString();
                // Quick buttons always clear the discount.
                listItems.Items[itemModificando.Index].SubItems[4].Text = "0.00";
                int pid = Convert.ToInt32(listItems.Items[itemModificando.Index].SubItems[5].Text);
                // Price comes from the grid's column 2, so it matches what the user sees.
                double pfinal = Convert.ToDouble(listItems.Items[itemModificando.Index].SubItems[2].Text);
                listItems.Items[itemModificando.Index].ForeColor = Color.Blue;
                addModifyItemOneOnly(pid, pfinal, cantidad, 0);
            }            
        }

        private void button1_Click(object sender, EventArgs e)
        {
            modificarItemAgregarCantidad(1);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            modificarItemAgregarCantidad(6);
        }

        private void button3_Click(object sender, EventArgs e)
        {
            // The xC button reads the box size from the long description shown in the text box,
            // which the selection change fills.
            if (txtDescripcionLarga.Text.Trim().Length > 0)
            {
                modificarItemAgregarCantidad(getCantXBulto(txtDescripcionLarga.Text));
            }
        }

        private short getCantXBulto(string desc)
        {
            short cantidad = 0;
            string sCantidad = "0";
            // Upper-casing lets a lowercase c in the description match.
            string rdo = desc.Trim().ToUpper();

            // Requires at least one character between the parentheses, since ')' must come two or
            // more places after '('.
            if ((rdo.Contains('(') || rdo.Contains(')')) && rdo.IndexOf(')') >= rdo.IndexOf('(') + 2)
            {
                if (rdo.Contains("(C"))
                {
                    // "(C12)": '(' at 0 and ')' at 4, so Substring(2, 2) gives "12".
                    sCantidad = rdo.Substring(rdo.IndexOf('(') + 2, rdo.IndexOf(')') - rdo.IndexOf('(') - 2);
                }
                if (rdo.Contains("C)"))
                {
                    // "(12C)": '(' at 0 and ')' at 4, so Substring(1, 2) gives "12".
                    sCantidad = rdo.Substring(rdo.IndexOf('(') + 1, rdo.IndexOf(')') - rdo.IndexOf('(') - 2);
                }
            }

            try
            {
                // Text that is not a number leaves cantidad at 0 and the exception is swallowed.
                cantidad = Convert.ToInt16(sCantidad);
            }
            catch (Exception)
            {
            }
            // A zero result warns the user; the caller then ignores it.
            if (cantidad == 0) { MessageBox.Show("El producto no tiene Cant X Bulto, avisar a oficina de facturacion!"); }
            
            return cantidad;
        }

        private void cboRubro_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each selection change opens a new non-modal family selection form sharing this
            // form's database and config.
            FamiliaSelectForm frmfams = new FamiliaSelectForm();
            frmfams.LoadDataBaseReference(ref this.database, ref this.config);
            frmfams.Show();
        }

        private void abcButtonSet1_SelectedChanged(object sender, SelectedChangedEventArgs e)
        {
            // Pressing the same letter twice does nothing the second time; a different letter
            // always searches again.
            if (ultimousado != e.SelectedChar)
            {
                ultimousado = e.SelectedChar;
                for (int i = 0; i < this.listItems.Items.Count; i++)
                {
                    // An empty description matches no letter. Matching is case-sensitive and
                    // compares against the letter as sent.
                    if (this.listItems.Items[i].SubItems[1].Text.Trim().StartsWith(e.SelectedChar, StringComparison.Ordinal))
                    {
                        // The grid needs focus so that the selected row is highlighted and
                        // scrolled into view.
                        this.listItems.Focus();
                        this.listItems.Items[i].Focused = true;
                        this.listItems.Items[i].Selected = true;
                        this.listItems.EnsureVisible(i);
                        break;
                    }
                }
            }
        }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer container is disposed here; the quantity dialog is not in that
			// container.
			if( disposing && components != null )
			{
				components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductosForm));
            this.listItems = new System.Windows.Forms.ListView();
            this.txtDescripcionLarga = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.cboRubro = new System.Windows.Forms.ComboBox();
            this.button26x261 = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.abcButtonSet1 = new SELTARIX.Mobile.ABCButtonSet();
            this.lblRazonSocial = new SELTARIX.Mobile.Controls.LabelData();
            this.SuspendLayout();
            // 
            // listItems
            // 
            this.listItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listItems.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.listItems.FullRowSelect = true;
            this.listItems.Location = new System.Drawing.Point(0, 86);
            this.listItems.MultiSelect = false;
            this.listItems.Name = "listItems";
            this.listItems.Size = new System.Drawing.Size(238, 128);
            this.listItems.TabIndex = 7;
            this.listItems.View = System.Windows.Forms.View.Details;
            this.listItems.ItemActivate += new System.EventHandler(this.listItems_ItemActivate);
            this.listItems.SelectedIndexChanged += new System.EventHandler(this.listItems_SelectedIndexChanged);
            // 
            // txtDescripcionLarga
            // 
            this.txtDescripcionLarga.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.txtDescripcionLarga.ForeColor = System.Drawing.Color.Navy;
            this.txtDescripcionLarga.Location = new System.Drawing.Point(0, 25);
            this.txtDescripcionLarga.Multiline = true;
            this.txtDescripcionLarga.Name = "txtDescripcionLarga";
            this.txtDescripcionLarga.Size = new System.Drawing.Size(238, 39);
            this.txtDescripcionLarga.TabIndex = 28;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(213, 43);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(21, 20);
            this.button1.TabIndex = 30;
            this.button1.Text = "x1";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(186, 43);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(21, 20);
            this.button2.TabIndex = 31;
            this.button2.Text = "x6";
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(158, 43);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(22, 20);
            this.button3.TabIndex = 32;
            this.button3.Text = "xC";
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // cboRubro
            // 
            this.cboRubro.Location = new System.Drawing.Point(0, 43);
            this.cboRubro.Name = "cboRubro";
            this.cboRubro.Size = new System.Drawing.Size(121, 23);
            this.cboRubro.TabIndex = 33;
            this.cboRubro.SelectedIndexChanged += new System.EventHandler(this.cboRubro_SelectedIndexChanged);
            // 
            // button26x261
            // 
            this.button26x261.BackColor = System.Drawing.Color.White;
            this.button26x261.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Cerrar;
            this.button26x261.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("button26x261.ImageDisabled")));
            this.button26x261.ImageDown = ((System.Drawing.Image)(resources.GetObject("button26x261.ImageDown")));
            this.button26x261.ImageNormal = ((System.Drawing.Image)(resources.GetObject("button26x261.ImageNormal")));
            this.button26x261.Location = new System.Drawing.Point(212, 0);
            this.button26x261.Name = "button26x261";
            this.button26x261.Size = new System.Drawing.Size(26, 26);
            this.button26x261.TabIndex = 0;
            this.button26x261.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.button26x261_ButtonClick);
            // 
            // abcButtonSet1
            // 
            this.abcButtonSet1.Location = new System.Drawing.Point(0, 64);
            this.abcButtonSet1.Name = "abcButtonSet1";
            this.abcButtonSet1.Size = new System.Drawing.Size(238, 20);
            this.abcButtonSet1.TabIndex = 34;
            this.abcButtonSet1.SelectedChanged += new SELTARIX.Mobile.ABCButtonSet.SelectedChangedEventhandler(this.abcButtonSet1_SelectedChanged);
            // 
            // lblRazonSocial
            // 
            this.lblRazonSocial.Label = "CLIENTE";
            this.lblRazonSocial.Location = new System.Drawing.Point(0, 0);
            this.lblRazonSocial.Name = "lblRazonSocial";
            this.lblRazonSocial.Size = new System.Drawing.Size(212, 26);
            this.lblRazonSocial.TabIndex = 8;
            // 
            // ProductosForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 215);
            this.Controls.Add(this.abcButtonSet1);
            this.Controls.Add(this.cboRubro);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtDescripcionLarga);
            this.Controls.Add(this.lblRazonSocial);
            this.Controls.Add(this.listItems);
            this.Controls.Add(this.button26x261);
            this.Name = "ProductosForm";
            this.Text = "SELTARIX Mobile";
            this.Load += new System.EventHandler(this.ProductosForm_Load);
            this.Activated += new System.EventHandler(this.ProductosForm_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ProductosForm_Closing);
            this.ResumeLayout(false);
        }
		#endregion
	}
}
