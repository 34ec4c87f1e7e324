/*
 * Reads enabled products that have a general-list price from SQL Server CE into familias, grouped
 * by family. It then draws them in a TreeView, either as family nodes with products beneath or as
 * one flat sorted list, depending on the toolbar's view state. Each product node carries its
 * FamilyCategory in Tag, which selection, search and marking read back. The host must call
 * LoadDataBaseReference first. After that, changing the view rebuilds the nodes from familias
 * without querying again. UpdateItemValues records ordered products so they stay blue across
 * rebuilds.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using SELTARIX.Mobile.Controls.Buttons;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// Selector de productos: las familias y sus productos en un arbol (o todos los productos en
    /// una lista), con la barra de pedidos para cambiar la vista, expandir, retraer, buscar, cerrar
    /// y cargar cantidades.
    /// </summary>
    public class SelectProductUserControl : System.Windows.Forms.UserControl
    {
        #region Atributos
        /// <summary>
        /// The general price list, the one the order's product list shows.
        /// </summary>
        private const int PRECIO_GENERAL_ID = 1;

        /// <summary>
        /// Set only by LoadDataBaseReference. cargarProductos opens it if it is closed.
        /// </summary>
        private VDMobileDataBase database;
        private MobileConfig config;
        /// <summary>
        /// Families in Orden order, each with its products by short description.
        /// </summary>
        private List<KeyValuePair<string, List<FamilyCategory>>> familias;
        /// <summary>
        /// Products already put in the order from this picker; their nodes show in blue.
        /// </summary>
        private List<int> enPedido;
        /// <summary>
        /// The backing delegate for the ButtonClick event. It is null while nobody is subscribed.
        /// </summary>
        private ButtonClickEventhandler eventhandler;
        #endregion

        #region Eventos
        public delegate void ButtonClickEventhandler(object sender, ButtonClickEventArgs e);

        /// <summary>
        /// The toolbar buttons this control does not act on itself (x1, x6, xC) are passed on to
        /// the host, with the toolbar's arguments.
        /// </summary>
        public event ButtonClickEventhandler ButtonClick
        {
            add
            {
                eventhandler += value;
            }
            remove
            {
                eventhandler -= value;
            }
        }

        private void onButtonClick(ButtonClickEventArgs e)
        {
            // Checked for null because invoking a delegate with no subscribers would throw.
            if (eventhandler != null)
            {
                eventhandler(this, e);
            }
        }
        #endregion

        #region Designer generated code
        private System.ComponentModel.IContainer components = null;
        private SELTARIX.Mobile.Controls.Buttons.MobileToolbarOrders mobileToolbarOrders1;
        private System.Windows.Forms.TextBox txtBuscar;
        private System.Windows.Forms.Label lblDescripcionLarga;
        private System.Windows.Forms.TreeView treeProductos;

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
            this.mobileToolbarOrders1 = new SELTARIX.Mobile.Controls.Buttons.MobileToolbarOrders();
            this.txtBuscar = new System.Windows.Forms.TextBox();
            this.lblDescripcionLarga = new System.Windows.Forms.Label();
            this.treeProductos = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // mobileToolbarOrders1
            // 
            this.mobileToolbarOrders1.Location = new System.Drawing.Point(0, 0);
            this.mobileToolbarOrders1.Name = "mobileToolbarOrders1";
            this.mobileToolbarOrders1.Size = new System.Drawing.Size(240, 21);
            this.mobileToolbarOrders1.TabIndex = 0;
            this.mobileToolbarOrders1.ViewStatusChanged += new SELTARIX.Mobile.Controls.Buttons.MobileToolbarOrders.ViewStatusChangedEventhandler(this.mobileToolbarOrders1_ViewStatusChanged);
            this.mobileToolbarOrders1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.MobileToolbarOrders.ButtonClickEventhandler(this.mobileToolbarOrders1_ButtonClick);
            // 
            // txtBuscar
            // 
            this.txtBuscar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBuscar.Location = new System.Drawing.Point(0, 22);
            this.txtBuscar.Name = "txtBuscar";
            this.txtBuscar.Size = new System.Drawing.Size(238, 23);
            this.txtBuscar.TabIndex = 1;
            this.txtBuscar.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBuscar_KeyPress);
            // 
            // lblDescripcionLarga
            // 
            this.lblDescripcionLarga.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDescripcionLarga.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.lblDescripcionLarga.ForeColor = System.Drawing.Color.Navy;
            this.lblDescripcionLarga.Location = new System.Drawing.Point(0, 46);
            this.lblDescripcionLarga.Name = "lblDescripcionLarga";
            this.lblDescripcionLarga.Size = new System.Drawing.Size(238, 30);
            // 
            // treeProductos
            // 
            this.treeProductos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.treeProductos.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.treeProductos.HideSelection = false;
            this.treeProductos.Location = new System.Drawing.Point(0, 77);
            this.treeProductos.Name = "treeProductos";
            this.treeProductos.Size = new System.Drawing.Size(238, 138);
            this.treeProductos.TabIndex = 2;
            this.treeProductos.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeProductos_AfterSelect);
            // 
            // SelectProductUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.treeProductos);
            this.Controls.Add(this.lblDescripcionLarga);
            this.Controls.Add(this.txtBuscar);
            this.Controls.Add(this.mobileToolbarOrders1);
            this.Name = "SelectProductUserControl";
            this.Size = new System.Drawing.Size(238, 215);
            this.ResumeLayout(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// The product of the selected node; null when nothing or a family is selected.
        /// </summary>
        public FamilyCategory ProductoActualSeleccionado
        {
            get
            {
                // Family nodes are built with no Tag, so the as cast returns null for them as
                // well.
                if (treeProductos.SelectedNode == null) { return null; }
                return treeProductos.SelectedNode.Tag as FamilyCategory;
            }
        }

        /// <summary>
        /// The long description of the selected product, empty when there is none.
        /// </summary>
        public string DescripcionLargaActual
        {
            get
            {
                FamilyCategory fc = ProductoActualSeleccionado;
                if (fc == null || fc.DescripcionLarga == null) { return string.Empty; }
                return fc.DescripcionLarga;
            }
        }
        #endregion

        public SelectProductUserControl()
        {
            InitializeComponent();
            familias = new List<KeyValuePair<string, List<FamilyCategory>>>();
            // Both lists exist before any data is loaded, so nodoProducto and UpdateItemValues can
            // use them at any time.
            enPedido = new List<int>();
        }

        /// <summary>
        /// Needs the database before the picker is shown: it reads the families and their products
        /// and fills the view the toolbar is in.
        /// </summary>
        public void LoadDataBaseReference(ref VDMobileDataBase db, ref MobileConfig cfg)
        {
            database = db;
            config = cfg;
            // Products are read first because llenarArbol draws only from familias.
            cargarProductos();
            llenarArbol();
        }

        /// <summary>
        /// Marks the product as put in the order: its node turns blue and shows the item's
        /// description and price again.
        /// </summary>
        public void UpdateItemValues(FamilyCategory item)
        {
            if (item == null) { return; }
            // Contains keeps each product ID only once, however many times it is marked.
            if (!enPedido.Contains(item.ProductoID))
            {
                enPedido.Add(item.ProductoID);
            }
            // The scan covers whichever view is shown, because nodosProducto returns product nodes
            // from either layout.
            foreach (TreeNode node in nodosProducto())
            {
                FamilyCategory fc = (FamilyCategory)node.Tag;
                if (fc.ProductoID == item.ProductoID)
                {
                    // The text is rebuilt from the passed item, while the node's Tag keeps the
                    // object read from the database. A later rebuild draws from familias again, so
                    // only the blue colour, kept in enPedido, carries over.
                    node.Text = textoNodo(item);
                    node.ForeColor = Color.Blue;
                }
            }
        }

        #region Privados
        /// <summary>
        /// Enabled products with a general price, grouped by family. Families with no such product
        /// are left out.
        /// </summary>
        private void cargarProductos()
        {
            if (!database.Opened) { database.Open(); }
            // The inner joins drop products that have no family or no price on the requested list.
            // Ordering by family Orden and then FamiliaID keeps each family's rows together, and
            // the grouping loop below depends on that.
            string SQL = @"SELECT ProductoFamilia.FamiliaID, ProductoFamilia.Descripcion AS Familia, Producto.ProductoID, Producto.DescripcionCorta, Producto.DescripcionLarga, ProductoListaPrecioItem.PrecioFinal AS PrecioGeneral
FROM            Producto INNER JOIN
                         ProductoFamilia ON Producto.FamiliaID = ProductoFamilia.FamiliaID INNER JOIN
                         ProductoListaPrecioItem ON Producto.ProductoID = ProductoListaPrecioItem.ProductoID
WHERE        (Producto.Inhabilitado = 'False') AND (ProductoListaPrecioItem.PrecioID = @PrecioID)
ORDER BY ProductoFamilia.Orden, ProductoFamilia.FamiliaID, Producto.DescripcionCorta";
            SqlCeCommand cmd = new SqlCeCommand(SQL, database.Connection);
            cmd.Parameters.AddWithValue("@PrecioID", PRECIO_GENERAL_ID);
            SqlCeDataAdapter sqlDA = new SqlCeDataAdapter(cmd);
            DataTable dt = new DataTable("Productos");
            sqlDA.Fill(dt);
            sqlDA.Dispose();
            cmd.Dispose();

            // Cleared so that a second load replaces the families instead of appending to them.
            familias.Clear();
            string familiaActual = null;
            List<FamilyCategory> productos = null;
            foreach (DataRow dr in dt.Rows)
            {
                string familiaID = dr["FamiliaID"].ToString();
                // A new group starts whenever FamiliaID differs from the previous row. For
                // example, rows with FamiliaID 3, 3, 7 give two entries, the first holding two
                // products.
                if (familiaID != familiaActual)
                {
                    familiaActual = familiaID;
                    productos = new List<FamilyCategory>();
                    // The family description is only the entry's key, so two families with the
                    // same description stay as separate entries.
                    familias.Add(new KeyValuePair<string, List<FamilyCategory>>(dr["Familia"].ToString().Trim(), productos));
                }
                // productos is set by this point, because the first row's ID always differs from
                // the null familiaActual. A DBNull description becomes an empty string through
                // ToString.
                productos.Add(new FamilyCategory(Convert.ToInt32(dr["ProductoID"]),
                                                 dr["DescripcionCorta"].ToString().Trim(),
                                                 dr["DescripcionLarga"].ToString().Trim(),
                                                 Convert.ToDouble(dr["PrecioGeneral"])));
            }
            dt.Dispose();
        }

        /// <summary>
        /// Tree view: a node per family with its products under it. List view: every product at
        /// the top level, by short description, all in sight. The selected product stays selected.
        /// </summary>
        private void llenarArbol()
        {
            // Read before the nodes are cleared, because clearing drops the selection. The product
            // is then found again by ID.
            FamilyCategory seleccionado = ProductoActualSeleccionado;
            TreeNode nodoSeleccionado = null;
            // BeginUpdate and EndUpdate stop the tree from repainting for every node that is
            // added.
            treeProductos.BeginUpdate();
            treeProductos.Nodes.Clear();
            if (mobileToolbarOrders1.ViewState == ToolBarOrdersState.ListView)
            {
                List<FamilyCategory> todos = new List<FamilyCategory>();
                foreach (KeyValuePair<string, List<FamilyCategory>> familia in familias)
                {
                    todos.AddRange(familia.Value);
                }
                // All products from every family are sorted by short description, using
                // current-culture rules.
                todos.Sort(delegate (FamilyCategory a, FamilyCategory b) { return string.Compare(a.Descripcion, b.Descripcion, StringComparison.CurrentCulture); });
                // Root lines are turned off because the list view has only one level.
                treeProductos.ShowRootLines = false;
                foreach (FamilyCategory fc in todos)
                {
                    TreeNode node = nodoProducto(fc);
                    treeProductos.Nodes.Add(node);
                    if (seleccionado != null && fc.ProductoID == seleccionado.ProductoID) { nodoSeleccionado = node; }
                }
            }
            else
            {
                treeProductos.ShowRootLines = true;
                foreach (KeyValuePair<string, List<FamilyCategory>> familia in familias)
                {
                    TreeNode nodoFamilia = new TreeNode(familia.Key);
                    foreach (FamilyCategory fc in familia.Value)
                    {
                        TreeNode node = nodoProducto(fc);
                        nodoFamilia.Nodes.Add(node);
                        if (seleccionado != null && fc.ProductoID == seleccionado.ProductoID) { nodoSeleccionado = node; }
                    }
                    treeProductos.Nodes.Add(nodoFamilia);
                }
            }
            treeProductos.EndUpdate();
            // If the previous product is not among the new nodes, nothing is selected and the
            // description label is cleared.
            if (nodoSeleccionado != null)
            {
                treeProductos.SelectedNode = nodoSeleccionado;
                nodoSeleccionado.EnsureVisible();
            }
            mostrarDescripcion();
        }

        private TreeNode nodoProducto(FamilyCategory fc)
        {
            TreeNode node = new TreeNode(textoNodo(fc));
            node.Tag = fc;
            // The colour comes from enPedido, so marks survive view changes and rebuilds.
            if (enPedido.Contains(fc.ProductoID))
            {
                node.ForeColor = Color.Blue;
            }
            return node;
        }

        private string textoNodo(FamilyCategory fc)
        {
            // For example, "AGUA 500" with a price of 45.678 gives "AGUA 500  $ 45.68", using the
            // culture's decimal separator.
            return fc.Descripcion + "  $ " + Math.Round(fc.PrecioGeneral, 2).ToString();
        }

        /// <summary>
        /// The product nodes in display order, in either view.
        /// </summary>
        private List<TreeNode> nodosProducto()
        {
            List<TreeNode> nodos = new List<TreeNode>();
            // The list view holds tagged products at the top level, and the tree view holds them
            // as children of untagged family nodes. Taking tagged top nodes plus every child
            // covers both views.
            foreach (TreeNode node in treeProductos.Nodes)
            {
                if (node.Tag is FamilyCategory)
                {
                    nodos.Add(node);
                }
                foreach (TreeNode hijo in node.Nodes)
                {
                    nodos.Add(hijo);
                }
            }
            return nodos;
        }

        /// <summary>
        /// Finds the next product, after the selected one and round to the start, whose short or
        /// long description holds the search text, whatever its case. An empty text puts the
        /// cursor in the search box.
        /// </summary>
        private void buscar()
        {
            string texto = txtBuscar.Text.Trim().ToUpper();
            if (texto.Length == 0)
            {
                txtBuscar.Focus();
                return;
            }
            List<TreeNode> nodos = nodosProducto();
            // IndexOf returns -1 when nothing or a family is selected, so the search then starts
            // at the first product.
            int inicio = nodos.IndexOf(treeProductos.SelectedNode) + 1;
            // Each product is visited once and the selected one last. With 5 products and index 2
            // selected, the order is 3, 4, 0, 1, 2, so a sole match is found again.
            for (int i = 0; i < nodos.Count; i++)
            {
                TreeNode node = nodos[(inicio + i) % nodos.Count];
                FamilyCategory fc = (FamilyCategory)node.Tag;
                // DescripcionLarga was trimmed from the row's ToString value in cargarProductos,
                // so it is not null here.
                if (fc.Descripcion.ToUpper().Contains(texto) || fc.DescripcionLarga.ToUpper().Contains(texto))
                {
                    treeProductos.SelectedNode = node;
                    node.EnsureVisible();
                    treeProductos.Focus();
                    return;
                }
            }
            MessageBox.Show("No se encontró ningún producto con \"" + txtBuscar.Text.Trim() + "\"");
            txtBuscar.SelectAll();
            txtBuscar.Focus();
        }

        /// <summary>
        /// Closes the picker's form. A form shown as a dialog closes with OK, as the list picker's
        /// close button does.
        /// </summary>
        private void cerrar()
        {
            Form form = this.FindForm();
            if (form == null) { return; }
            // Setting DialogResult ends a ShowDialog call, while a form shown modelessly needs
            // Close.
            if (form.Modal)
            {
                form.DialogResult = DialogResult.OK;
            }
            else
            {
                form.Close();
            }
        }

        private void mostrarDescripcion()
        {
            lblDescripcionLarga.Text = DescripcionLargaActual;
        }
        #endregion

        #region Eventos Controles
        private void mobileToolbarOrders1_ViewStatusChanged(object sender, ViewStatusChangedEventArgs e)
        {
            llenarArbol();
        }

        private void mobileToolbarOrders1_ButtonClick(object sender, ButtonClickEventArgs e)
        {
            // Agregar and Restar expand and collapse every node. In the list view there are no
            // child nodes, so they change nothing there.
            switch (e.ButtonType)
            {
                case ButtonButton26x21Type.Agregar:
                    treeProductos.ExpandAll();
                    break;
                case ButtonButton26x21Type.Restar:
                    treeProductos.CollapseAll();
                    break;
                case ButtonButton26x21Type.Buscar:
                    buscar();
                    break;
                case ButtonButton26x21Type.Cerrar:
                    cerrar();
                    break;
                default:
                    // Any other button type goes to the host unchanged.
                    onButtonClick(e);
                    break;
            }
        }

        private void txtBuscar_KeyPress(object sender, KeyPressEventArgs e)
        {
            // 13 is the carriage return sent by Enter. Marking it handled keeps the character out
            // of the search box.
            if (e.KeyChar == 13)
            {
                e.Handled = true;
                buscar();
            }
        }

        private void treeProductos_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // Keeps the long-description label in step with every selection change, including
            // those made by buscar and llenarArbol.
            mostrarDescripcion();
        }
        #endregion
    }
}
