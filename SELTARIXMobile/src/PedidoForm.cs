/*
 * Edits one order (Pedido) and its item lines on a Windows CE device, against a SQL Server Compact
 * database. The toolbar owns the active order row (ActiveRecord) and its item DataTable
 * (TableItems). ActiveRowChanged copies that row into the labels, and refreshItemsListView
 * rebuilds the list and totals from the table. The item pickers write straight into that same
 * table. savePedido copies the labels back into the row, writes Pedido, then replaces every
 * PedidoItem row. Database and config must be supplied first: Load hands them to the toolbar, and
 * InitData hands them to the product picker.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.WindowsCE.Forms;

using SELTARIX.Mobile.Controls.Buttons;
using SELTARIX.Mobile.Controls;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// Handlers share the toolbar's ActiveRecord and TableItems as the single working copy of the
    /// order, so labels and list are only views that must be synced in both directions.
    /// </summary>
    public class PedidoForm : Form
    {
        #region "Member Variables"
        /// <summary>
        /// Backing field for DefInstance; after Close it still points at the disposed form until
        /// the getter next replaces it.
        /// </summary>
        private static PedidoForm m_FormDefInstance;

		private SELTARIX.Mobile.VDMobileDataBase database;
        private MobileConfig config;
        private bool hideOnClose;
        /// <summary>
        /// Created once per form and reused for every add, so the picker keeps its state between
        /// openings; PedidoForm_Closing closes it and sets this to null.
        /// </summary>
        private ProductosForm seleccionarProductosForm;
        /// <summary>
        /// Set by cancel and delete. It lets savePedido run outside edit mode and makes it skip
        /// reinserting items. Only a valid save click clears it again.
        /// </summary>
        private bool cancelado;
        
        private System.ComponentModel.IContainer components;
        private InputPanel inputPanel1;
        private SELTARIX.Mobile.Controls.Buttons.MobileToolBar mobileToolBar1;
        private SELTARIX.Mobile.Controls.LabelData lblCliente;
        private SELTARIX.Mobile.Controls.LabelData lblRazonSocial;
        private SELTARIX.Mobile.Controls.LabelData lblFecha;
        private SELTARIX.Mobile.Controls.LabelData lblPedido;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 buttonBuscarCliente;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 buttonNuevoCliente;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 btnVerCliente;
        private SELTARIX.Mobile.Controls.LabelData lblTotal;
        private ListView listItems;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 btnAddItems;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 btnEditItems;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 btnDeleteItems;
        private SELTARIX.Mobile.Controls.LabelData lblCantidadItems;
        private SELTARIX.Mobile.Controls.LabelData lblObservaciones;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 btnEditObservaciones;
        #endregion
        #region "Member Functions"
        //
        // Factory method for instance creation
        //
        public static PedidoForm DefInstance
        {
            get
            {
                // A closed form is disposed, so the next access builds a fresh form, with a new
                // product picker and null database and config until they are supplied again.
                if (m_FormDefInstance == null || m_FormDefInstance.IsDisposed)
                {
                    m_FormDefInstance = new PedidoForm();
                }
                return m_FormDefInstance;
            }
            set
            {
                // Assigning null makes the next get create a new form.
                m_FormDefInstance = value;
            }
        }
        public PedidoForm()
            : base()
        {
            // Required by the Visual Designer.
            InitializeComponent();
            hideOnClose = true;
            seleccionarProductosForm = new ProductosForm();
            cancelado = false;
        }       
        
        //
        // Shows the default instance of this form.
        //
        public void VDShow(ref SELTARIX.Mobile.VDMobileDataBase db, ref MobileConfig cfg)
        {
            // Fills the default instance's fields only when they are empty, so a later call with
            // another database or config leaves the first ones in place.
            if ((m_FormDefInstance.database == null))
            {
                m_FormDefInstance.database = db;
            }
            if ((m_FormDefInstance.config == null))
            {
                m_FormDefInstance.config = cfg;
            }

            // Show raises Load on first display, and Load passes database and config to the
            // toolbar, so they are assigned above before this call.
            m_FormDefInstance.Show();
            this.hideOnClose = false;

        }

		public void InitData(ref SELTARIX.Mobile.VDMobileDataBase db, ref MobileConfig cfg)
		{
			// Same rule as VDShow: the first database and config given are kept and later ones are
			// ignored.
			if ((this.database == null))
			{
				this.database = db;
			}
			if ((this.config == null))
			{
				this.config = cfg;
			}

			// Passes the form's fields rather than the arguments, so the picker gets whichever
			// values were kept above.
			seleccionarProductosForm.LoadDataBaseReference(ref database, ref config);
		}

        public void RefrescarProductos()
        {
            // Repeats the hand-over that InitData does, using the fields as they are now.
            this.seleccionarProductosForm.LoadDataBaseReference(ref this.database, ref this.config);
        }
        private void initLabels()
        {
            lblCliente.DataType = LabelDataTypes.Integer;
            lblRazonSocial.DataType = LabelDataTypes.String;
            lblTotal.DataType = LabelDataTypes.Decimal;
            lblTotal.ForeColor = Color.Red;
            lblObservaciones.DataType = LabelDataTypes.String;

            // Every edit button starts disabled; mobileToolBar1_EditModeChanged turns them on and
            // off together. btnVerCliente is not in this set and stays enabled.
            buttonBuscarCliente.Enabled = false;
            buttonNuevoCliente.Enabled = false;
            btnEditItems.Enabled = false;
            btnAddItems.Enabled = false;
            btnDeleteItems.Enabled = false;
            btnEditObservaciones.Enabled = false;
        }
        private void initToolbar()
        {
            // The toolbar is given this form, then the database, config and the names of the order
            // and item tables that the SQL below also uses.
            mobileToolBar1.LoadParentForm(this);
            mobileToolBar1.InitData(ref database, ref config, "Pedido", "PedidoItem");
        }

        private void PedidoForm_Load(object sender, EventArgs e)
        {
            // Full-screen mode started here is ended in PedidoForm_Closing.
            FullScreen.StartFullScreen(this);
            // Keeps the soft keyboard off at load; the toolbar's keyboard button is shown only in
            // edit mode.
            inputPanel1.Enabled = false;

            initToolbar();
            initLabels();
        }
        /// <summary>
        /// The window is hidden when hideOnClose is set, and closed otherwise. The
        /// constructor sets it to true; VDShow sets it to false on this instance.
        /// </summary>
        private void mobileToolBar1_ButtonCloseClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonClickedEventArgs e)
        {
            if (hideOnClose)
            {
                this.Hide();
            }
            else
            {
                this.Close();
            }
        }
        private void mobileToolBar1_ActiveRowChanged(object sender, SELTARIX.Mobile.Controls.Buttons.ActiveRowChangedEventArgs e)
        {
            // A null row leaves the labels showing the previous order.
            if (e.Row != null)
            {
                // Fecha is parsed from its string form, so the conversion goes through the current
                // culture.
                DateTime fecha = Convert.ToDateTime(e.Row["Fecha"].ToString());
                // Day and month are written without padding, and Remove(0, 2) drops the first two
                // digits of a four-digit year, leaving the last two.
                this.lblFecha.Data = fecha.Day.ToString() + "/" + fecha.Month.ToString() + "/" + fecha.Year.ToString().Remove(0, 2);
                this.lblPedido.Data = e.Row["Numero"].ToString();
                this.lblTotal.Data = e.Row["Total"].ToString();
                this.lblCliente.Data = e.Row["ClienteID"].ToString();
                // Must follow the ClienteID line, because getClienteName reads the id from
                // lblCliente.
                this.lblRazonSocial.Data = this.getClienteName();
                this.lblObservaciones.Data = e.Row["Observaciones"].ToString();

                // Also recomputes the total from the items, overwriting both the label set from
                // Total above and ActiveRecord["Total"].
                this.refreshItemsListView();
            }
        }
        private string getClienteName()
        {
            // Returned unchanged when the search finds no row, more than one row, or a null
            // RazonSocial.
            string nombre = "No encontrado!!!!";
            this.database.Buscar("Cliente", "ClienteID = " + this.lblCliente.Data.Trim());
            if (this.database.SearchResults.Rows.Count == 1)
            {
                if (this.database.SearchResults.Rows[0]["RazonSocial"] != System.DBNull.Value)
                {
                    nombre = this.database.SearchResults.Rows[0]["RazonSocial"].ToString();
                }
            }
            return nombre;

        }
        private void buttonBuscarCliente_ButtonClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonBaseClickedEventArgs e)
        {
            // Searches the Cliente table by description; on OK, RowFound carries ClienteID and
            // RazonSocial.
            SearchForm sform = new SearchForm(ref database, 240, 240,"RazonSocial", "Cliente", "", false, "", VDSearchType.Description, "ClienteID, Razonsocial, Domicilio", "40,180,200", "ClienteID", "RazonSocial");
			sform.ShowDialog();

			// On cancel, the labels and ActiveRecord keep the previous customer.
			if (sform.DialogResult == DialogResult.OK)
			{
				lblRazonSocial.Data = sform.RowFound["RazonSocial"].ToString();
				lblCliente.Data = sform.RowFound["ClienteID"].ToString();
				// The customer id is also written to ActiveRecord, which savePedido reads; it
				// copies the label there again, so a number typed into the field is saved too.
				this.mobileToolBar1.ActiveRecord["ClienteID"] = sform.RowFound["ClienteID"];

			}
        }
        private void mobileToolBar1_EditModeChanged(object sender, SELTARIX.Mobile.Controls.Buttons.EditModeChangedEventArgs e)
        {
            // btnVerCliente is not switched here, so viewing the customer works both in and out of
            // edit mode.
            this.buttonBuscarCliente.Enabled = e.EditMode;
            this.buttonNuevoCliente.Enabled = e.EditMode;
            this.btnAddItems.Enabled = e.EditMode;
            this.btnDeleteItems.Enabled = e.EditMode;
            this.btnEditItems.Enabled = e.EditMode;
            this.btnEditObservaciones.Enabled = e.EditMode;
            this.mobileToolBar1.ShowBtnKeyboard = e.EditMode;
        }
        private void buttonNuevoCliente_ButtonClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonBaseClickedEventArgs e)
        {
            // Passes no record and true, where btnVerCliente passes the active order row and
            // false.
            ClienteForm.DefInstance.VDShow(ref database, ref config, null, true);
        }

        private void btnVerCliente_ButtonClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonBaseClickedEventArgs e)
        {
            ClienteForm.DefInstance.VDShow(ref database, ref config, this.mobileToolBar1.ActiveRecord, false);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            
        }

        private void PedidoForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Ends the full-screen mode begun in PedidoForm_Load.
            FullScreen.StopFullScreen(this);
            // The picker belongs to this form and closes with it; a new PedidoForm creates its
            // own.
            seleccionarProductosForm.Close();
            seleccionarProductosForm = null;
        }
        private void formatDataTableItems()
        {
        }
        private void savePedido()
        {

            // Runs in edit mode for a normal save, and outside it when cancelado was set by the
            // cancel button.
            if (this.mobileToolBar1.EditMode || this.cancelado)
            {
                // Observaciones and ClienteID are copied from the labels first, because
                // RegistroPedido is built from ActiveRecord and not from the labels.
                this.mobileToolBar1.ActiveRecord["Observaciones"] = this.lblObservaciones.Data;
                this.mobileToolBar1.ActiveRecord["ClienteID"] = this.lblCliente.Data.Trim();
                // NewMode chooses between INSERT and UPDATE of the Pedido row; in both cases the
                // items are then replaced below.
                if (this.mobileToolBar1.NewMode)
                {
                    try
                    {
                        // RegistroPedido is built from ActiveRecord after the copies above, so it
                        // sees the label values.
                        RegistroPedido reg = new RegistroPedido(this.mobileToolBar1.ActiveRecord);
                        // Numbers are spliced into the SQL text. Replace(',', '.') turns a decimal
                        // comma into the point SQL expects, e.g. 12,5 becomes 12.5. Fecha and
                        // Observaciones go as parameters, and a null Observaciones is sent as an
                        // empty string.
                        string command = "INSERT INTO Pedido (PedidoID, ClienteID, Prefijo, Numero, Total, Fecha, Observaciones) VALUES (" + reg.PedidoID.ToString() + ", " + reg.ClienteID.ToString() + ", " + reg.NumeroComprobante.Prefijo.ToString() + ", " + reg.NumeroComprobante.Numero.ToString() + ", " + reg.Total.ToString().Replace(',', '.') + ", @fcha, @obs )";
                        SqlCeCommand cm = new SqlCeCommand(command, this.database.Connection);
                        cm.Parameters.Add("@fcha", SqlDbType.DateTime).Value = reg.Fecha;
                        cm.Parameters.Add("@obs", SqlDbType.NVarChar).Value = reg.Observaciones ?? string.Empty;
                        cm.ExecuteNonQuery();
                        cm.Dispose();
                        // Only after a successful INSERT is this order's Numero stored in
                        // config.NumeradorPedido and config saved.
                        this.config.NumeradorPedido = reg.NumeroComprobante.Numero;
                        this.config.Save();
                    }
                    catch (Exception exep)
                    {
                        this.config.Messagebox("Error grabando pedido nuevo: " + exep.Message);
                        // Returns without touching the items or leaving edit mode.
                        return;
                    }
                }
                else
                {
                    try
                    {
                        RegistroPedido reg = new RegistroPedido(this.mobileToolBar1.ActiveRecord);
                        // Unlike the INSERT, Total here comes from lblTotal, and Fecha is not
                        // written.
                        string command = "UPDATE Pedido SET ClienteID = " + reg.ClienteID.ToString() + ", Prefijo = " + reg.NumeroComprobante.Prefijo.ToString() + ", Numero = " + reg.NumeroComprobante.Numero.ToString() + ", Total = " + this.lblTotal.Data.Replace(',', '.') + ", Observaciones = @obs WHERE (PedidoID = " + reg.PedidoID.ToString() + ") ";
                        SqlCeCommand cm = new SqlCeCommand(command, this.database.Connection);
                        cm.Parameters.Add("@obs", SqlDbType.NVarChar).Value = reg.Observaciones ?? string.Empty;
                        cm.ExecuteNonQuery();
                        cm.Dispose();
                    }
                    catch (Exception exep)
                    {
                        this.config.Messagebox("Error grabando modificacion de pedido: " + exep.Message);
                        return;
                    }
                }
                // esto vale para todos
                try
                {
                    // Deletes every item row of the order first. Items are then reinserted from
                    // TableItems, so rows removed from the list also disappear from the database.
                    string command = "DELETE FROM PedidoItem WHERE (PedidoID = " + this.mobileToolBar1.ActiveRecord["PedidoID"].ToString() + ") ";
                    SqlCeCommand cm = new SqlCeCommand(command, this.database.Connection);
                    cm.ExecuteNonQuery();
                    cm.Dispose();
                    // A cancelled order keeps no items: the delete above runs, but nothing is
                    // reinserted.
                    if (!this.cancelado)
                    {
                        foreach (DataRow fila in this.mobileToolBar1.TableItems.Rows)
                        {
                            // ComboID is written as 0 for every item, and the decimals get the
                            // same comma-to-point swap as the order total.
                            command = "INSERT INTO PedidoItem (PedidoItemID, PedidoID, ProductoID, ComboID, Cantidad, Bonificacion, SubTotal, Precio) VALUES (" + fila["PedidoItemID"].ToString() + ", " + fila["PedidoID"].ToString() + ", " + fila["ProductoID"].ToString() + ", 0, " + fila["Cantidad"].ToString() + ", " + fila["Bonificacion"].ToString().Replace(',', '.') + ", " + fila["SubTotal"].ToString().Replace(',', '.') + ", " + fila["Precio"].ToString().Replace(',', '.') + ")";
                            cm = new SqlCeCommand(command, this.database.Connection);
                            cm.ExecuteNonQuery();
                            cm.Dispose();
                        }
                    }
                }
                catch (Exception exep)
                {
                    this.config.Messagebox("Error grabando items de pedido: " + exep.Message);
                }
                // Leaves edit mode even if an item statement above failed and only showed a
                // message. A failed order INSERT or UPDATE has returned before the items, still in
                // edit mode, so the user's input is kept.
                this.mobileToolBar1.EditModeExit();

            }
        }
        private void mobileToolBar1_ButtonSaveClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonClickedEventArgs e)
        {
            // Starts as an error and is cleared only on the path that reaches savePedido. For
            // example, "abc" throws in ToInt32 and "0" fails the > 0 test; both end in the message
            // below.
            bool hayerror = true;
            if (this.lblCliente.Data.Trim() != string.Empty)
            {
                try
                {
                    int clienteid = Convert.ToInt32(this.lblCliente.Data.Trim());
                    if (clienteid > 0)
                    {
                        // A save click clears any earlier cancel flag, so the items are
                        // reinserted.
                        this.cancelado = false;
                        hayerror = false;
                        // An exception escaping savePedido lands in the empty catch below with
                        // hayerror already false, so no message is shown.
                        this.savePedido();
                    }
                }
                catch (Exception)
                {

                }
            }
            if (hayerror)
            {
                MessageBox.Show("Se debe ingresar un cliente!", "Error!", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                this.lblCliente.Focus();
            }
        }

        private void btnAddItems_ButtonClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonBaseClickedEventArgs e)
        {
            // The picker receives the toolbar's own DataTable and edits it in place.
            this.seleccionarProductosForm.PedidoItem = this.mobileToolBar1.TableItems;
            // Both the order number label and PedidoID must parse as integers, or the click throws
            // here before the picker opens.
            this.seleccionarProductosForm.PedidoNumero = Convert.ToInt32(this.lblPedido.Data.Trim());
            this.seleccionarProductosForm.PedidoID = Convert.ToInt32(this.mobileToolBar1.ActiveRecord["PedidoID"].ToString());
            this.seleccionarProductosForm.ShowDialog();
            // The list is rebuilt only when the picker returns OK.
            if (seleccionarProductosForm.DialogResult == DialogResult.OK)
            {
                this.refreshItemsListView();
            }
        }

        /// <summary>
        /// Opens the tree picker on the active order, as btnAddItems opens the list picker. It
        /// writes into the same DataTable, so the item list is rebuilt when it closes.
        /// </summary>
        private void btnEditItems_ButtonClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonBaseClickedEventArgs e)
        {
            // A new tree picker is built for each click and disposed after use, unlike the list
            // picker kept in seleccionarProductosForm.
            ProductosFormTree arbol = new ProductosFormTree();
            arbol.LoadDataBaseReference(ref database, ref config);
            arbol.PedidoItem = this.mobileToolBar1.TableItems;
            arbol.PedidoNumero = Convert.ToInt32(this.lblPedido.Data.Trim());
            arbol.PedidoID = Convert.ToInt32(this.mobileToolBar1.ActiveRecord["PedidoID"].ToString());
            arbol.ShowDialog();
            arbol.Dispose();
            this.refreshItemsListView();
        }
        /// <summary>
        /// Counts rows from TableItems but sums the Sub-Total column (SubItems index 5) of the
        /// list, so it gives the right total only after the list has been filled.
        /// </summary>
        private void refreshTotales()
        {
            if (this.mobileToolBar1.TableItems != null)
            {
                if (this.mobileToolBar1.TableItems.Rows.Count >= 1)
                {
                    this.lblCantidadItems.Data = this.mobileToolBar1.TableItems.Rows.Count.ToString().Trim();
                    double total = 0;
                    double subtotal;
                    // Sums the displayed text: two items showing 10.5 and 4 give 14.5, and an item
                    // whose text does not parse adds nothing.
                    foreach (ListViewItem item in listItems.Items)
                    {
                        subtotal = 0;
                        try
                        {
                            subtotal = Convert.ToDouble(item.SubItems[5].Text);
                            total = total + subtotal;
                        }
                        catch (Exception)
                        {
                            //no agrega nada al total si encuentra problemas
                        }
                    }
                    this.lblTotal.Data = total.ToString();
                    // The total is written back into ActiveRecord so the next save sees it. With no
                    // items the branch below writes 0 there; the last one only resets the labels.
                    mobileToolBar1.ActiveRecord["Total"] = total;
                }
                else
                {
                    this.lblCantidadItems.Data = "0";
                    this.lblTotal.Data = "0";
                    mobileToolBar1.ActiveRecord["Total"] = 0;
                }
            }
            else
            {
                this.lblCantidadItems.Data = "0";
                this.lblTotal.Data = "0";
            }
        }
        /// <summary>
        /// Same lookup pattern as getClienteName, reading Producto.DescripcionLarga.
        /// </summary>
        private string getProductoDescripcion(int productoID)
        {
            string nombre = "No encontrado!!!!";
            this.database.Buscar("Producto", "ProductoID = " + productoID.ToString().Trim());
            if (this.database.SearchResults.Rows.Count == 1)
            {
                if (this.database.SearchResults.Rows[0]["DescripcionLarga"] != System.DBNull.Value)
                {
                    nombre = this.database.SearchResults.Rows[0]["DescripcionLarga"].ToString();
                }
            }
            return nombre;
        }
        /// <summary>
        /// Hides the list while it is rebuilt; DoEvents lets the hide be processed before the rows
        /// are cleared and refilled.
        /// </summary>
        private void refreshItemsListView()
        {
            /// ocultamos el listview
            this.listItems.Visible = false;
            System.Windows.Forms.Application.DoEvents();

            /// limpiamos el listview
            this.listItems.Items.Clear();
            // Columns are created only on the first call; later calls only clear and refill the
            // rows.
            if (this.listItems.Columns.Count == 0)
            {
                // The column order fixes the SubItems indexes used elsewhere: 1 is ProductoID, 5
                // is Sub-Total and 6 is PedidoItemID, which refreshTotales and btnDeleteItems
                // read.
                ColumnHeader columnh1 = new ColumnHeader();
                columnh1.Text = "Descripcion";
                columnh1.Width = 112;
                this.listItems.Columns.Add(columnh1);

                ColumnHeader columnh2 = new ColumnHeader();
                columnh2.Text = "Codigo";
                columnh2.Width = 50;
                this.listItems.Columns.Add(columnh2);

                ColumnHeader columnh3 = new ColumnHeader();
                columnh3.Text = "Cant";
                columnh3.Width = 32;
                columnh3.TextAlign = HorizontalAlignment.Right;
                this.listItems.Columns.Add(columnh3);

                ColumnHeader columnh4 = new ColumnHeader();
                columnh4.Text = "Precio";
                columnh4.Width = 40;
                this.listItems.Columns.Add(columnh4);
                // These index-based lines right-align Cant, Precio and Bonif, each one set after
                // the next column is added; Sub-Total and ItemID keep the default alignment.
                this.listItems.Columns[2].TextAlign = HorizontalAlignment.Right;

                ColumnHeader columnh5 = new ColumnHeader();
                columnh5.Text = "Bonif";
                columnh5.Width = 50;
                this.listItems.Columns.Add(columnh5);
                this.listItems.Columns[3].TextAlign = HorizontalAlignment.Right;

                ColumnHeader columnh6 = new ColumnHeader();
                columnh6.Text = "Sub-Total";
                columnh6.Width = 40;
                this.listItems.Columns.Add(columnh6);
                this.listItems.Columns[4].TextAlign = HorizontalAlignment.Right;

                ColumnHeader columnh7 = new ColumnHeader();
                columnh7.Text = "ItemID";
                columnh7.Width = 40;
                this.listItems.Columns.Add(columnh7);

            }

            if (this.mobileToolBar1.TableItems != null)
            {
                //recorremos el dataset y agregamos los items al listview
                foreach (DataRow fila in this.mobileToolBar1.TableItems.Rows)
                {
                    if (this.mobileToolBar1.TableItems.Rows.Count >= 1)
                    {
                        // Each row costs one product lookup to get its description.
                        int productoID = Convert.ToInt32(fila["ProductoID"].ToString());
                        ListViewItem item = new ListViewItem(this.getProductoDescripcion(productoID));
                        ListViewItem.ListViewSubItem subitem1 = new ListViewItem.ListViewSubItem();
                        subitem1.Text = fila["ProductoID"].ToString();
                        item.SubItems.Add(subitem1);

                        ListViewItem.ListViewSubItem subitem2 = new ListViewItem.ListViewSubItem();
                        subitem2.Text = fila["Cantidad"].ToString();
                        item.SubItems.Add(subitem2);

                        ListViewItem.ListViewSubItem subitem3 = new ListViewItem.ListViewSubItem();
                        // Money values are rounded to two decimals and turned into text in the
                        // current culture, which refreshTotales parses back.
                        subitem3.Text = Math.Round(Convert.ToDouble(fila["Precio"].ToString()), 2).ToString();
                        item.SubItems.Add(subitem3);

                        ListViewItem.ListViewSubItem subitem4 = new ListViewItem.ListViewSubItem();
                        subitem4.Text = Math.Round(Convert.ToDouble(fila["Bonificacion"].ToString()), 2).ToString();
                        item.SubItems.Add(subitem4);

                        ListViewItem.ListViewSubItem subitem5 = new ListViewItem.ListViewSubItem();
                        subitem5.Text = Math.Round(Convert.ToDouble(fila["SubTotal"].ToString()), 2).ToString();
                        item.SubItems.Add(subitem5);

                        ListViewItem.ListViewSubItem subitem6 = new ListViewItem.ListViewSubItem();
                        subitem6.Text = fila["PedidoItemID"].ToString();
                        item.SubItems.Add(subitem6);


                        item.ForeColor = Color.Black;
                        this.listItems.Items.Add(item);


                    }
                }
            }
            // Totals are refreshed only after the rows exist, because refreshTotales reads the
            // list.
            this.refreshTotales();

            //activando el listview
            this.listItems.Visible = true;
        }
        /// <summary>
        /// Removes the selected item only from TableItems; the database changes on the next save,
        /// which rewrites all items.
        /// </summary>
        private void btnDeleteItems_ButtonClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonBaseClickedEventArgs e)
        {
            try
            {
                // obtenemos los datos del item seleccionado del listview
                ListViewItem itemselected = this.listItems.Items[this.listItems.SelectedIndices[0]];
                string pedidoitemid = itemselected.SubItems[6].Text.Trim();
                string productoids = itemselected.SubItems[1].Text.Trim();
                // Selects by the PedidoItemID shown in column 6; only the first match is removed.
                DataRow[] rows = this.mobileToolBar1.TableItems.Select("PedidoItemID = " + pedidoitemid);
                if (rows.Length >= 1)
                {
                    this.mobileToolBar1.TableItems.Rows.Remove(rows[0]);
                    this.seleccionarProductosForm.UnColorItemListView(productoids);
                    this.refreshItemsListView();

                }
            }
            catch (Exception)
            {
            }
        }

        private void btnEditObservaciones_ButtonClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonBaseClickedEventArgs e)
        {
            EditTextForm form = new EditTextForm(65, "Observaciones", this.lblObservaciones.Data);
            form.ShowDialog();
            // An empty result leaves the old text, so the observations cannot be cleared through
            // this dialog.
            if (form.Texto != string.Empty)
            {
                lblObservaciones.Data = form.Texto;
            }
        }

        private void mobileToolBar1_ButtonCancelClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonClickedEventArgs e)
        {
            if (MessageBox.Show("Seguro de cancelar el pedido?", "Atención!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                // Only a new order still in edit mode is cancelled; otherwise a Yes answer does
                // nothing.
                if (this.mobileToolBar1.EditMode && this.mobileToolBar1.NewMode)
                {
                    // cancelado lets savePedido write and makes it skip the item reinsert, so the
                    // order is still inserted, with customer 0, total 0 and no items.
                    this.cancelado = true;
                    // This timestamped note is what savePedido copies into Observaciones.
                    this.lblObservaciones.Data = "CANCELADO: " + DateTime.Now.ToString();
                    this.lblTotal.Data = "0";
                    this.lblCliente.Data = "0";
                    this.mobileToolBar1.ActiveRecord["Total"] = 0;
                    this.mobileToolBar1.ActiveRecord["ClienteID"] = 0;
                    this.lblRazonSocial.Data = string.Empty;
                    this.mobileToolBar1.TableItems.Rows.Clear();
                    // Calls savePedido directly, bypassing the save click's customer check, which
                    // would reject ClienteID 0.
                    this.savePedido();

                }

            }

        }

        /// <summary>
        /// After two confirmations, the Pedido row is kept but overwritten with customer 0, total 0
        /// and a deletion note, and its items are deleted.
        /// </summary>
        private void mobileToolBar1_ButtonEliminarClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonClickedEventArgs e)
        {
            if (MessageBox.Show("Seguro de eliminar el pedido?", "Atención!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
            {
                if (MessageBox.Show("Completamente seguro de eliminar el pedido?", "Atención!", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                {
                    // cancelado stays set until the next valid save click.
                    this.cancelado = true;
                    this.lblObservaciones.Data = "ELIMINADO: " + DateTime.Now.ToString();
                    this.lblTotal.Data = "0";
                    this.lblCliente.Data = "0";
                    this.mobileToolBar1.ActiveRecord["Total"] = 0;
                    this.mobileToolBar1.ActiveRecord["ClienteID"] = 0;
                    // Copied here directly because this path writes its own SQL instead of calling
                    // savePedido.
                    this.mobileToolBar1.ActiveRecord["Observaciones"] = this.lblObservaciones.Data;
                    this.lblRazonSocial.Data = string.Empty;
                    this.mobileToolBar1.TableItems.Rows.Clear();

                    // guardamos el pedido con observacion de borrado y 0 items
                    try
                    {
                        RegistroPedido reg = new RegistroPedido(this.mobileToolBar1.ActiveRecord);
                        // Prefijo, Numero and Fecha are left as they were in the database.
                        string command = "UPDATE Pedido SET ClienteID = " + reg.ClienteID.ToString() + ", Total = " + this.lblTotal.Data.Replace(',', '.') + ", Observaciones = @obs WHERE (PedidoID = " + reg.PedidoID.ToString() + ") ";
                        SqlCeCommand cm = new SqlCeCommand(command, this.database.Connection);
                        cm.Parameters.Add("@obs", SqlDbType.NVarChar).Value = reg.Observaciones ?? string.Empty;
                        cm.ExecuteNonQuery();
                    }
                    catch (Exception exep)
                    {
                        this.config.Messagebox("Error grabando baja de pedido: " + exep.Message);
                    }

                    // eliminamos los items del pedido
                    try
                    {
                        // Runs even if the order update above failed, since each step has its own
                        // try.
                        string command = "DELETE FROM PedidoItem WHERE (PedidoID = " + this.mobileToolBar1.ActiveRecord["PedidoID"].ToString() + ") ";
                        SqlCeCommand cm = new SqlCeCommand(command, this.database.Connection);
                        cm.ExecuteNonQuery();
                    }
                    catch (Exception exep)
                    {
                        this.config.Messagebox("Error eliminando items de pedido: " + exep.Message);
                    }

                    // Unlike savePedido, this path does not call EditModeExit; it ends with
                    // RefreshButtons.
                    this.mobileToolBar1.RefreshButtons();


                }
            }
        }
        #endregion

        #region "Windows Form Designer generated code"
        /// <summary>
        /// Disposing components also disposes inputPanel1, which was created inside that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// lblObservaciones is set ReadOnly false and lblCliente has no ReadOnly setting, while the
        /// other data labels are ReadOnly; the toolbar and button events are wired to the handlers
        /// above here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PedidoForm));
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.mobileToolBar1 = new SELTARIX.Mobile.Controls.Buttons.MobileToolBar();
            this.lblCliente = new SELTARIX.Mobile.Controls.LabelData();
            this.lblRazonSocial = new SELTARIX.Mobile.Controls.LabelData();
            this.lblFecha = new SELTARIX.Mobile.Controls.LabelData();
            this.lblPedido = new SELTARIX.Mobile.Controls.LabelData();
            this.buttonBuscarCliente = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.buttonNuevoCliente = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.btnVerCliente = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.lblTotal = new SELTARIX.Mobile.Controls.LabelData();
            this.listItems = new System.Windows.Forms.ListView();
            this.btnAddItems = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.btnEditItems = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.btnDeleteItems = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.lblCantidadItems = new SELTARIX.Mobile.Controls.LabelData();
            this.lblObservaciones = new SELTARIX.Mobile.Controls.LabelData();
            this.btnEditObservaciones = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.SuspendLayout();
            // 
            // mobileToolBar1
            // 
            this.mobileToolBar1.Location = new System.Drawing.Point(0, 0);
            this.mobileToolBar1.Name = "mobileToolBar1";
            this.mobileToolBar1.Size = new System.Drawing.Size(238, 26);
            this.mobileToolBar1.TabIndex = 0;
            this.mobileToolBar1.ButtonCancelClick += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.ButtonCancelClickedEventhandler(this.mobileToolBar1_ButtonCancelClick);
            this.mobileToolBar1.EditModeChanged += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.EditModeChangedEventhandler(this.mobileToolBar1_EditModeChanged);
            this.mobileToolBar1.ButtonSaveClick += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.ButtonSaveClickedEventhandler(this.mobileToolBar1_ButtonSaveClick);
            this.mobileToolBar1.ButtonEliminarClick += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.ButtonEliminarClickedEventhandler(this.mobileToolBar1_ButtonEliminarClick);
            this.mobileToolBar1.ButtonCloseClick += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.ButtonCloseClickedEventhandler(this.mobileToolBar1_ButtonCloseClick);
            this.mobileToolBar1.ActiveRowChanged += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.ActiveRowChangedEventhandler(this.mobileToolBar1_ActiveRowChanged);
            // 
            // lblCliente
            // 
            this.lblCliente.Data = "";
            this.lblCliente.Label = "Cliente N°";
            this.lblCliente.Location = new System.Drawing.Point(0, 27);
            this.lblCliente.Name = "lblCliente";
            this.lblCliente.Size = new System.Drawing.Size(51, 23);
            this.lblCliente.TabIndex = 22;
            // 
            // lblRazonSocial
            // 
            this.lblRazonSocial.Data = "";
            this.lblRazonSocial.Label = "NOMBRE";
            this.lblRazonSocial.Location = new System.Drawing.Point(0, 49);
            this.lblRazonSocial.Name = "lblRazonSocial";
            this.lblRazonSocial.ReadOnly = true;
            this.lblRazonSocial.Size = new System.Drawing.Size(238, 22);
            this.lblRazonSocial.TabIndex = 21;
            // 
            // lblFecha
            // 
            this.lblFecha.Data = "";
            this.lblFecha.Label = "Fecha";
            this.lblFecha.Location = new System.Drawing.Point(132, 27);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.ReadOnly = true;
            this.lblFecha.Size = new System.Drawing.Size(54, 22);
            this.lblFecha.TabIndex = 19;
            // 
            // lblPedido
            // 
            this.lblPedido.Data = "";
            this.lblPedido.Label = "Pedido N°";
            this.lblPedido.Location = new System.Drawing.Point(186, 27);
            this.lblPedido.Name = "lblPedido";
            this.lblPedido.ReadOnly = true;
            this.lblPedido.Size = new System.Drawing.Size(52, 22);
            this.lblPedido.TabIndex = 18;
            // 
            // buttonBuscarCliente
            // 
            this.buttonBuscarCliente.BackColor = System.Drawing.Color.White;
            this.buttonBuscarCliente.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.Buscar;
            this.buttonBuscarCliente.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonBuscarCliente.ImageDisabled")));
            this.buttonBuscarCliente.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonBuscarCliente.ImageDown")));
            this.buttonBuscarCliente.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonBuscarCliente.ImageNormal")));
            this.buttonBuscarCliente.Location = new System.Drawing.Point(52, 28);
            this.buttonBuscarCliente.Name = "buttonBuscarCliente";
            this.buttonBuscarCliente.Size = new System.Drawing.Size(26, 21);
            this.buttonBuscarCliente.TabIndex = 5;
            this.buttonBuscarCliente.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonBuscarCliente_ButtonClick);
            // 
            // buttonNuevoCliente
            // 
            this.buttonNuevoCliente.BackColor = System.Drawing.Color.White;
            this.buttonNuevoCliente.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.NuevaPersona;
            this.buttonNuevoCliente.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonNuevoCliente.ImageDisabled")));
            this.buttonNuevoCliente.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonNuevoCliente.ImageDown")));
            this.buttonNuevoCliente.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonNuevoCliente.ImageNormal")));
            this.buttonNuevoCliente.Location = new System.Drawing.Point(78, 28);
            this.buttonNuevoCliente.Name = "buttonNuevoCliente";
            this.buttonNuevoCliente.Size = new System.Drawing.Size(26, 21);
            this.buttonNuevoCliente.TabIndex = 11;
            this.buttonNuevoCliente.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonNuevoCliente_ButtonClick);
            // 
            // btnVerCliente
            // 
            this.btnVerCliente.BackColor = System.Drawing.Color.White;
            this.btnVerCliente.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.Lista;
            this.btnVerCliente.Location = new System.Drawing.Point(104, 28);
            this.btnVerCliente.Name = "btnVerCliente";
            this.btnVerCliente.Size = new System.Drawing.Size(26, 21);
            this.btnVerCliente.TabIndex = 12;
            this.btnVerCliente.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.btnVerCliente_ButtonClick);
            // 
            // lblTotal
            // 
            this.lblTotal.Data = "";
            this.lblTotal.Label = "Total";
            this.lblTotal.Location = new System.Drawing.Point(156, 92);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.ReadOnly = true;
            this.lblTotal.Size = new System.Drawing.Size(82, 22);
            this.lblTotal.TabIndex = 24;
            // 
            // listItems
            // 
            this.listItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listItems.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.listItems.FullRowSelect = true;
            this.listItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listItems.Location = new System.Drawing.Point(0, 113);
            this.listItems.Name = "listItems";
            this.listItems.Size = new System.Drawing.Size(238, 102);
            this.listItems.TabIndex = 26;
            this.listItems.View = System.Windows.Forms.View.Details;
            // 
            // btnAddItems
            // 
            this.btnAddItems.BackColor = System.Drawing.Color.White;
            this.btnAddItems.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.Agregar;
            this.btnAddItems.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("btnAddItems.ImageDisabled")));
            this.btnAddItems.ImageDown = ((System.Drawing.Image)(resources.GetObject("btnAddItems.ImageDown")));
            this.btnAddItems.ImageNormal = ((System.Drawing.Image)(resources.GetObject("btnAddItems.ImageNormal")));
            this.btnAddItems.Location = new System.Drawing.Point(79, 93);
            this.btnAddItems.Name = "btnAddItems";
            this.btnAddItems.Size = new System.Drawing.Size(26, 20);
            this.btnAddItems.TabIndex = 28;
            this.btnAddItems.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.btnAddItems_ButtonClick);
            // 
            // btnEditItems
            // 
            this.btnEditItems.BackColor = System.Drawing.Color.White;
            this.btnEditItems.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.Editar;
            this.btnEditItems.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("btnEditItems.ImageDisabled")));
            this.btnEditItems.ImageDown = ((System.Drawing.Image)(resources.GetObject("btnEditItems.ImageDown")));
            this.btnEditItems.ImageNormal = ((System.Drawing.Image)(resources.GetObject("btnEditItems.ImageNormal")));
            this.btnEditItems.Location = new System.Drawing.Point(105, 93);
            this.btnEditItems.Name = "btnEditItems";
            this.btnEditItems.Size = new System.Drawing.Size(26, 20);
            this.btnEditItems.TabIndex = 29;
            this.btnEditItems.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.btnEditItems_ButtonClick);
            // 
            // btnDeleteItems
            // 
            this.btnDeleteItems.BackColor = System.Drawing.Color.White;
            this.btnDeleteItems.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.Eliminar;
            this.btnDeleteItems.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("btnDeleteItems.ImageDisabled")));
            this.btnDeleteItems.ImageDown = ((System.Drawing.Image)(resources.GetObject("btnDeleteItems.ImageDown")));
            this.btnDeleteItems.ImageNormal = ((System.Drawing.Image)(resources.GetObject("btnDeleteItems.ImageNormal")));
            this.btnDeleteItems.Location = new System.Drawing.Point(131, 93);
            this.btnDeleteItems.Name = "btnDeleteItems";
            this.btnDeleteItems.Size = new System.Drawing.Size(26, 21);
            this.btnDeleteItems.TabIndex = 30;
            this.btnDeleteItems.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.btnDeleteItems_ButtonClick);
            // 
            // lblCantidadItems
            // 
            this.lblCantidadItems.Data = "";
            this.lblCantidadItems.ForeColor = System.Drawing.Color.Blue;
            this.lblCantidadItems.Label = "Cant. Items";
            this.lblCantidadItems.Location = new System.Drawing.Point(0, 92);
            this.lblCantidadItems.Name = "lblCantidadItems";
            this.lblCantidadItems.ReadOnly = true;
            this.lblCantidadItems.Size = new System.Drawing.Size(80, 22);
            this.lblCantidadItems.TabIndex = 31;
            // 
            // lblObservaciones
            // 
            this.lblObservaciones.Data = "";
            this.lblObservaciones.Label = "OBSERVACIONES";
            this.lblObservaciones.Location = new System.Drawing.Point(0, 70);
            this.lblObservaciones.Name = "lblObservaciones";
            this.lblObservaciones.ReadOnly = false;
            this.lblObservaciones.Size = new System.Drawing.Size(212, 23);
            this.lblObservaciones.TabIndex = 32;
            // 
            // btnEditObservaciones
            // 
            this.btnEditObservaciones.BackColor = System.Drawing.Color.White;
            this.btnEditObservaciones.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.Editar;
            this.btnEditObservaciones.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("btnEditObservaciones.ImageDisabled")));
            this.btnEditObservaciones.ImageDown = ((System.Drawing.Image)(resources.GetObject("btnEditObservaciones.ImageDown")));
            this.btnEditObservaciones.ImageNormal = ((System.Drawing.Image)(resources.GetObject("btnEditObservaciones.ImageNormal")));
            this.btnEditObservaciones.Location = new System.Drawing.Point(212, 71);
            this.btnEditObservaciones.Name = "btnEditObservaciones";
            this.btnEditObservaciones.Size = new System.Drawing.Size(26, 21);
            this.btnEditObservaciones.TabIndex = 33;
            this.btnEditObservaciones.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.btnEditObservaciones_ButtonClick);
            // 
            // PedidoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(238, 215);
            this.Controls.Add(this.btnEditObservaciones);
            this.Controls.Add(this.lblObservaciones);
            this.Controls.Add(this.listItems);
            this.Controls.Add(this.lblCantidadItems);
            this.Controls.Add(this.btnDeleteItems);
            this.Controls.Add(this.btnEditItems);
            this.Controls.Add(this.btnAddItems);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.buttonNuevoCliente);
            this.Controls.Add(this.btnVerCliente);
            this.Controls.Add(this.buttonBuscarCliente);
            this.Controls.Add(this.lblPedido);
            this.Controls.Add(this.lblFecha);
            this.Controls.Add(this.lblRazonSocial);
            this.Controls.Add(this.lblCliente);
            this.Controls.Add(this.mobileToolBar1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PedidoForm";
            this.Text = "SELTARIX Mobile";
            this.Load += new System.EventHandler(this.PedidoForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.PedidoForm_Closing);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
