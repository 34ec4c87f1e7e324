/*
 * Shows a product's prices on a mobile device, looked up from what is typed or scanned into
 * txtBarra, across two PrecioUserControl panels and a product view. Pressing Enter or the search
 * button sets llamar and moves focus to the tab control, and the resulting LostFocus on txtBarra
 * runs buscarProducto against the SQL Server CE database. A found row becomes one RegistroProducto
 * shared by both panels and kept in ultimoUsado. When nothing is found, the panels' no-exist
 * buttons open the "Nuevo" tab, whose save button links the typed code to ultimoUsado in
 * NuevosCodigos. The form is reached through the lazily created DefInstance, and VDShow supplies
 * the database and config that Load passes to the toolbar.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlServerCe;
using SELTARIX.Mobile.Controls.Buttons;

namespace SELTARIX.Mobile
{
    public class PreciosForm : Form
    {
        #region Atributos

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabGeneral;
        private System.Windows.Forms.TabPage tabLista1;
        private System.Windows.Forms.TextBox txtBarra;
        private System.Windows.Forms.TextBox txtDescripcion;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtBonificacion;
        private PrecioUserControl precioUserControl1;
        private PrecioUserControl precioUserControl2;
        private System.Windows.Forms.TabPage tabCodigo;
        private MostrarProductoUserControl mostrarProductoUserControl1;
        private SELTARIX.Mobile.Controls.Buttons.MobileToolBar mobileToolBar1;
        private SELTARIX.Mobile.Controls.Buttons.Button26x21 buttonBuscar;
        private SELTARIX.Mobile.Controls.Buttons.ButtonWindowSave buttonBigSave1;

        /// <summary>
        /// Single cached instance; DefInstance creates a new form when this is null or the previous
        /// form was disposed.
        /// </summary>
        private static PreciosForm m_FormDefInstance;

        /// <summary>
        /// Request flag set by Enter or the search button and consumed by txtBarra_LostFocus, so a
        /// search runs once per request and not on every ordinary focus loss.
        /// </summary>
        private bool llamar;
        /// <summary>
        /// Mirrors the selected tab index: 0 General, 1 Final, 2 Nuevo.
        /// </summary>
        private int activePage;

        private VDMobileDataBase vdDatabase;
        private MobileConfig config;

        /// <summary>
        /// Last product found; a failed search does not clear it, so the save button can still link
        /// a new code to the previous product.
        /// </summary>
        private RegistroProducto ultimoUsado;
        #endregion

        #region Constructors
        /// <summary>
        /// Constructeur pour la classe PreciosForm
        /// </summary>
        public PreciosForm()
        {
            //
            // requis pour la prise en charge du Concepteur Windows Forms
            //
            InitializeComponent();

            // Runs after InitializeComponent because it sets properties on the designer-created
            // controls.
            initVars();

            mobileToolBar1.ShowBtnClose = true;
            mobileToolBar1.ShowBtnConfig = false;
            mobileToolBar1.ShowBtnSync = false;
            mobileToolBar1.ShowBtnKeyboard = true;
            mobileToolBar1.ShowBtnEditGroup = false;

            precioUserControl1.ColorSetSkin = DisplayColorSet.PlasticBlue;
            precioUserControl2.ColorSetSkin = DisplayColorSet.PlasticRed;
        }

        #endregion

        #region Designer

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreciosForm));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabGeneral = new System.Windows.Forms.TabPage();
            this.precioUserControl1 = new PrecioUserControl();
            this.txtBonificacion = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabLista1 = new System.Windows.Forms.TabPage();
            this.precioUserControl2 = new PrecioUserControl();
            this.tabCodigo = new System.Windows.Forms.TabPage();
            this.mostrarProductoUserControl1 = new MostrarProductoUserControl();
            this.buttonBigSave1 = new SELTARIX.Mobile.Controls.Buttons.ButtonWindowSave();
            this.txtBarra = new System.Windows.Forms.TextBox();
            this.txtDescripcion = new System.Windows.Forms.TextBox();
            this.buttonBuscar = new SELTARIX.Mobile.Controls.Buttons.Button26x21();
            this.mobileToolBar1 = new SELTARIX.Mobile.Controls.Buttons.MobileToolBar();
            this.tabControl1.SuspendLayout();
            this.tabGeneral.SuspendLayout();
            this.tabLista1.SuspendLayout();
            this.tabCodigo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            this.tabControl1.Controls.Add(this.tabGeneral);
            this.tabControl1.Controls.Add(this.tabLista1);
            this.tabControl1.Controls.Add(this.tabCodigo);
            this.tabControl1.Location = new System.Drawing.Point(0, 99);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(238, 216);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabGeneral
            // 
            this.tabGeneral.Controls.Add(this.precioUserControl1);
            this.tabGeneral.Controls.Add(this.txtBonificacion);
            this.tabGeneral.Controls.Add(this.label1);
            this.tabGeneral.Location = new System.Drawing.Point(4, 25);
            this.tabGeneral.Name = "tabGeneral";
            this.tabGeneral.Size = new System.Drawing.Size(230, 187);
            this.tabGeneral.Text = "General";
            // 
            // precioUserControl1
            // 
            this.precioUserControl1.Location = new System.Drawing.Point(0, 27);
            this.precioUserControl1.Name = "precioUserControl1";
            this.precioUserControl1.Size = new System.Drawing.Size(230, 158);
            this.precioUserControl1.TabIndex = 0;
            this.precioUserControl1.NoExistClicked += new PrecioUserControl.ButtonNoExistClickEventhandler(this.precioUserControl1_NoExistClicked);
            // 
            // txtBonificacion
            // 
            this.txtBonificacion.Location = new System.Drawing.Point(85, 3);
            this.txtBonificacion.Name = "txtBonificacion";
            this.txtBonificacion.Size = new System.Drawing.Size(71, 23);
            this.txtBonificacion.TabIndex = 4;
            this.txtBonificacion.Text = "0";
            this.txtBonificacion.TextChanged += new System.EventHandler(this.txtBonificacion_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(0, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(79, 20);
            this.label1.Text = "Bonificación";
            // 
            // tabLista1
            // 
            this.tabLista1.Controls.Add(this.precioUserControl2);
            this.tabLista1.Location = new System.Drawing.Point(4, 25);
            this.tabLista1.Name = "tabLista1";
            this.tabLista1.Size = new System.Drawing.Size(230, 187);
            this.tabLista1.Text = "Final";
            // 
            // precioUserControl2
            // 
            this.precioUserControl2.Location = new System.Drawing.Point(0, 27);
            this.precioUserControl2.Name = "precioUserControl2";
            this.precioUserControl2.Size = new System.Drawing.Size(230, 158);
            this.precioUserControl2.TabIndex = 1;
            this.precioUserControl2.NoExistClicked += new PrecioUserControl.ButtonNoExistClickEventhandler(this.precioUserControl2_NoExistClicked);
            // 
            // tabCodigo
            // 
            this.tabCodigo.BackColor = System.Drawing.Color.White;
            this.tabCodigo.Controls.Add(this.mostrarProductoUserControl1);
            this.tabCodigo.Controls.Add(this.buttonBigSave1);
            this.tabCodigo.Location = new System.Drawing.Point(4, 25);
            this.tabCodigo.Name = "tabCodigo";
            this.tabCodigo.Size = new System.Drawing.Size(230, 187);
            this.tabCodigo.Text = "Nuevo";
            // 
            // mostrarProductoUserControl1
            // 
            this.mostrarProductoUserControl1.Location = new System.Drawing.Point(3, 7);
            this.mostrarProductoUserControl1.Name = "mostrarProductoUserControl1";
            this.mostrarProductoUserControl1.Size = new System.Drawing.Size(224, 85);
            this.mostrarProductoUserControl1.TabIndex = 5;
            // 
            // buttonBigSave1
            // 
            this.buttonBigSave1.Location = new System.Drawing.Point(3, 148);
            this.buttonBigSave1.Name = "buttonBigSave1";
            this.buttonBigSave1.TabIndex = 6;
            this.buttonBigSave1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonBigSave1_ButtonClick);
            // 
            // txtBarra
            // 
            this.txtBarra.AcceptsReturn = true;
            this.txtBarra.Location = new System.Drawing.Point(0, 29);
            this.txtBarra.Name = "txtBarra";
            this.txtBarra.Size = new System.Drawing.Size(135, 23);
            this.txtBarra.TabIndex = 1;
            this.txtBarra.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBarra_KeyPress);
            this.txtBarra.LostFocus += new System.EventHandler(this.txtBarra_LostFocus);
            // 
            // txtDescripcion
            // 
            this.txtDescripcion.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular);
            this.txtDescripcion.ForeColor = System.Drawing.Color.Navy;
            this.txtDescripcion.Location = new System.Drawing.Point(0, 52);
            this.txtDescripcion.Multiline = true;
            this.txtDescripcion.Name = "txtDescripcion";
            this.txtDescripcion.Size = new System.Drawing.Size(237, 43);
            this.txtDescripcion.TabIndex = 2;
            // 
            // buttonBuscar
            // 
            this.buttonBuscar.BackColor = System.Drawing.Color.White;
            this.buttonBuscar.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x21Type.Buscar;
            this.buttonBuscar.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonBuscar.ImageDisabled")));
            this.buttonBuscar.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonBuscar.ImageDown")));
            this.buttonBuscar.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonBuscar.ImageNormal")));
            this.buttonBuscar.Location = new System.Drawing.Point(135, 29);
            this.buttonBuscar.Name = "buttonBuscar";
            this.buttonBuscar.Size = new System.Drawing.Size(26, 21);
            this.buttonBuscar.TabIndex = 8;
            this.buttonBuscar.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonBuscar_ButtonClick);
            // 
            // mobileToolBar1
            // 
            this.mobileToolBar1.Location = new System.Drawing.Point(0, 1);
            this.mobileToolBar1.Name = "mobileToolBar1";
            this.mobileToolBar1.Size = new System.Drawing.Size(238, 26);
            this.mobileToolBar1.TabIndex = 7;
            this.mobileToolBar1.ButtonCloseClick += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.ButtonCloseClickedEventhandler(this.mobileToolBar1_ButtonCloseClick);
            // 
            // PreciosForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(238, 315);
            this.Controls.Add(this.buttonBuscar);
            this.Controls.Add(this.mobileToolBar1);
            this.Controls.Add(this.txtDescripcion);
            this.Controls.Add(this.txtBarra);
            this.Controls.Add(this.tabControl1);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "PreciosForm";
            this.Text = "SELTARIX Mobile";
            this.Load += new System.EventHandler(this.PreciosForm_Load);
            this.Activated += new System.EventHandler(this.PreciosForm_Activated);
            this.tabControl1.ResumeLayout(false);
            this.tabGeneral.ResumeLayout(false);
            this.tabLista1.ResumeLayout(false);
            this.tabCodigo.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Callers go through this property so that VDShow, which writes into m_FormDefInstance
        /// rather than this, finds a non-null instance.
        /// </summary>
        public static PreciosForm DefInstance
        {
            get
            {
                if (m_FormDefInstance == null || m_FormDefInstance.IsDisposed)
                    m_FormDefInstance = new PreciosForm();
                return m_FormDefInstance;
            }
            set
            {
                m_FormDefInstance = value;
            }
        }

        public RegistroProducto UltimoUsado
        {
            get { return ultimoUsado; }
            set { ultimoUsado = value; }
        }
        #endregion

        #region Public's
        /// <summary>
        /// Only the first non-null database and config are kept; later calls with other objects
        /// leave the stored ones unchanged and just show the form again.
        /// </summary>
        public void VDShow(ref VDMobileDataBase db, ref MobileConfig cfg)
        {
            if (m_FormDefInstance.vdDatabase == null)
                m_FormDefInstance.vdDatabase = db;

            if (m_FormDefInstance.config == null)
                m_FormDefInstance.config = cfg;

            m_FormDefInstance.Show();
        }
        #endregion

        #region Privates

        /// <summary>
        /// Inicializa las variables necesarias la constructura
        /// </summary>
        private void initVars()
        {
            // Start on the General tab, with each price panel bound to its own list type.
            activePage = 0;
            tabControl1.SelectedIndex = activePage;
            precioUserControl1.Lista = ListType.General;
            precioUserControl2.Lista = ListType.Lista1;
            llamar = false;
        }

 

        /// <summary>
        /// Metodo para buscar un producto
        /// </summary>
        private void buscarProducto()
        {
            bool encontro = false;
            DataRow encontro_row = null;
            string ProductoID = "";            

            //Tomar el campo ingresado
            string barCode = txtBarra.Text.Trim().PadRight(20, ' ');
            
            //Evaluar que el campo ingresado
            SearchType tipoBusqueda = SELTARIX.Mobile.Functions.EvaluarCadenaBuscar(barCode);
            // The input was padded to 20 characters, but each query compares trimmed stored codes
            // with the trimmed input, so the padding never affects a match.
            if (tipoBusqueda == SearchType.CodigoBarra)
            {
                //Buscar el codigo dentro de la tabla ProductoCodigoBarra

                string sqlQuery = "SELECT ProductoID, Codigo FROM ProductoCodigoBarra " +
                    "WHERE LTRIM(RTRIM(ProductoCodigoBarra.Codigo)) = @CodigoBarra";
                SqlCeCommand sqlCmd = new SqlCeCommand(sqlQuery, this.vdDatabase.Connection);
                sqlCmd.Parameters.AddWithValue("@CodigoBarra", barCode.Trim());
                // ExecuteScalar returns the first column of the first row, here ProductoID, or
                // null when no row matches.
                object value = sqlCmd.ExecuteScalar();
                sqlCmd.Dispose();
                if (value != null)
                {
                    encontro = true;
                    ProductoID = value.ToString();
                }

                // Fallback to codes that were added from this form's Nuevo tab.
                if (encontro == false)
                {
                    sqlQuery = "SELECT ProductoID, CodigoBarra FROM NuevosCodigos " +
                    "WHERE LTRIM(RTRIM(NuevosCodigos.CodigoBarra)) = @CodigoBarra";
                    SqlCeCommand cmdNuevos = new SqlCeCommand(sqlQuery, this.vdDatabase.Connection);
                    cmdNuevos.Parameters.AddWithValue("@CodigoBarra", barCode.Trim());
                    object valueNew = cmdNuevos.ExecuteScalar();
                    cmdNuevos.Dispose();
                    if (valueNew != null)
                    {
                        encontro = true;
                        ProductoID = valueNew.ToString();
                    }
                }

                //Si lo encontro -> mostrar la descripcion y el registro del producto
                if (encontro == true)
                {
                    //recuperar el producto 
                    encontro = false;

                    sqlQuery = "SELECT Producto.ProductoID, Producto.Descripcionlarga, Producto.UnidadesCaja, " +
                    " Producto.MarcaID, Producto.Ubicacion, Producto.CodigoFabrica, Producto.ProveedorID, " +
                    " Producto.VentaPorUnidad FROM Producto WHERE Producto.ProductoID = " +
                    ProductoID.Trim();

                    SqlCeCommand sqlCmd2 = new SqlCeCommand(sqlQuery, this.vdDatabase.Connection);
                    DataTable dtBuscar = new DataTable("Buscar");
                    SqlCeDataAdapter sqlAd = new SqlCeDataAdapter(sqlCmd2);
                    sqlAd.Fill(dtBuscar);
                    sqlAd.Dispose();
                    sqlCmd2.Dispose();

                    // Exactly one row is required; zero rows leave encontro false and the search
                    // falls through to the not-found path.
                    if (dtBuscar.Rows.Count == 1)
                    {
                        encontro = true;
                        ProductoID = dtBuscar.Rows[0]["ProductoID"].ToString();

                        encontro_row = dtBuscar.Rows[0];                    
                        // The description shows as "text (12u)".
                        txtDescripcion.Text = dtBuscar.Rows[0]["DescripcionLarga"].ToString().Trim() + " (" + dtBuscar.Rows[0]["UnidadesCaja"].ToString().Trim() + "u)";
                    }
                }
            }


            if (tipoBusqueda == SearchType.RubroCodigo)
            {
                // The padded input is converted to a product id, which is then loaded by the same
                // Producto query as the barcode path.
                int productoID = Functions.rubcod2productoID(barCode);
                encontro = false;


                string sqlQuery = "SELECT Producto.ProductoID, Producto.Descripcionlarga, Producto.UnidadesCaja, " +
                    " Producto.MarcaID, Producto.Ubicacion, Producto.CodigoFabrica, Producto.ProveedorID, " +
                    " Producto.VentaPorUnidad FROM Producto WHERE Producto.ProductoID = " + productoID.ToString().Trim();
                SqlCeCommand sqlCmd = new SqlCeCommand(sqlQuery, this.vdDatabase.Connection);
                DataTable dtBuscar = new DataTable("Buscar");
                SqlCeDataAdapter sqlAd = new SqlCeDataAdapter(sqlCmd);
                sqlAd.Fill(dtBuscar);
                sqlAd.Dispose();
                sqlCmd.Dispose();

                if (dtBuscar.Rows.Count == 1)
                {
                    encontro = true;
                    ProductoID = dtBuscar.Rows[0]["ProductoID"].ToString();
                    encontro_row = dtBuscar.Rows[0];
                    txtDescripcion.Text = dtBuscar.Rows[0]["DescripcionLarga"].ToString().Trim() + " (" + dtBuscar.Rows[0]["UnidadesCaja"].ToString().Trim() + "u)";
                }
            }

            if (tipoBusqueda == SearchType.Descripcion)
            {                
                // Description searches open a modal SearchForm; RowFound is read after ShowDialog
                // returns and before the dialog is disposed.
                SearchForm f = new SearchForm( ref this.vdDatabase, this.Width, this.Height, "DescripcionLarga", "Producto", barCode.Trim(), false, "", VDSearchType.Description, "ProductoID, DescripcionLarga", "50,400", "ProductoID", "DescripcionLarga");
                f.ShowDialog();

                if (f.RowFound != null)
                {
                    encontro = true;
                    encontro_row = f.RowFound;
                    txtDescripcion.Text = f.RowFound["DescripcionLarga"].ToString().Trim() + " (" + f.RowFound["UnidadesCaja"].ToString().Trim() + "u)";
                }
                f.Dispose();
            
            }


            // One RegistroProducto instance is shared by both price panels and the product view,
            // so they always show the same product.
            if (encontro == true)
            {
                RegistroProducto reg = new RegistroProducto(encontro_row, ref vdDatabase);
                precioUserControl1.RegistroActual = reg;
                precioUserControl2.RegistroActual = reg;
                mostrarProductoUserControl1.Producto = reg;
                ultimoUsado = reg;

            }
            else
            {
                // Not-found path: the General panel receives the config for its no-exist display,
                // and both panels drop their current record.
                txtDescripcion.Text = "";
                precioUserControl1.NoExiste(ref config);
                precioUserControl1.RegistroActual = null;
                precioUserControl2.NoExiste();
                precioUserControl2.RegistroActual = null;
            }
            // Selecting the text lets the next scan or keystroke replace the previous code.
            txtBarra.SelectAll();
            txtBarra.Focus();

        }
    
        #endregion

        #region Events
        /// <summary>
        /// The flag is cleared before searching so that focus changes during the search, such as
        /// the SearchForm dialog, do not start a second search.
        /// </summary>
        private void txtBarra_LostFocus(object sender, EventArgs e)
        {
            if (llamar == true)
            {
                llamar = false;
                mobileToolBar1.HideKeyBoard();
                buscarProducto();
            }
        }

        private void txtBarra_KeyPress(object sender, KeyPressEventArgs e)
        {
            // KeyChar 13 is the Enter key; moving focus to the tab control raises txtBarra's
            // LostFocus, which performs the search.
            if (e.KeyChar == 13)
            {
                llamar = true;                
                tabControl1.Focus();
            }

        }

        /// <summary>
        /// The raw text is passed on unparsed, and only to the General panel.
        /// </summary>
        private void txtBonificacion_TextChanged(object sender, EventArgs e)
        {
            precioUserControl1.Bonificacion = txtBonificacion.Text;
        }

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // On the two price tabs the no-exist buttons are hidden and the barcode box is
            // refocused; the Nuevo tab keeps its own focus.
            if ((tabControl1.SelectedIndex == 0) || (tabControl1.SelectedIndex == 1) )
            {
                precioUserControl1.VisibleNoExiste = false;
                precioUserControl2.VisibleNoExiste = false;
                activePage = tabControl1.SelectedIndex;
                txtBarra.SelectAll();
                txtBarra.Focus();
                
            }

        }

        private void btnAgregarCodigo_Click(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Full-screen mode is ended before closing so the device display is restored.
        /// </summary>
        private void mobileToolBar1_ButtonCloseClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonClickedEventArgs e)
        {
            FullScreen.StopFullScreen(this);
            this.Close();

        }

        private void buttonBigSave1_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            // With no product found yet there is nothing to link the code to.
            if (txtBarra.Text.Trim() != "" && ultimoUsado != null)
            {
                // The code is stored left-padded to 20 characters, for example "123" as 17 spaces
                // followed by "123". buscarProducto's LTRIM(RTRIM()) reduces that back to "123",
                // so the stored code still matches.
                string SQLInsert = "INSERT INTO NuevosCodigos (ProductoID, CodigoBarra) "
                    + " VALUES (" + ultimoUsado.ProductoID.ToString() + ", @CodigoBarra )";
                SqlCeCommand cmd = new SqlCeCommand(SQLInsert, this.vdDatabase.Connection);
                cmd.Parameters.AddWithValue("@CodigoBarra", txtBarra.Text.Trim().PadLeft(20, ' '));
                try
                {
                    cmd.ExecuteNonQuery();
                    // On success the form returns to the General tab; on failure the message is
                    // shown and the Nuevo tab stays open.
                    tabControl1.SelectedIndex = 0;
                    activePage = 0;
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                cmd.Dispose();
            }
        }

        /// <summary>
        /// Both no-exist buttons lead to the Nuevo tab, where the unmatched code can be saved.
        /// </summary>
        private void precioUserControl2_NoExistClicked(object sender, ButtonNoExistClickedEventArgs e)
        {
            tabControl1.SelectedIndex = 2;
            activePage = 2;            
        }

        private void precioUserControl1_NoExistClicked(object sender, ButtonNoExistClickedEventArgs e)
        {
            tabControl1.SelectedIndex = 2;
            activePage = 2;
        }

        private void PreciosForm_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, including after the SearchForm dialog closes, and places
            // the tab control at 105 instead of the designer's 99.
            FullScreen.StartFullScreen(this);
            tabControl1.Top = 105; 
        }

        private void buttonBuscar_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            llamar = true;
            tabControl1.Focus();
        }

        private void PreciosForm_Load(object sender, EventArgs e)
        {
            FullScreen.StartFullScreen(this);
            // Hands the toolbar the database and config stored by VDShow, so they must be set
            // before the form is shown.
            mobileToolBar1.InitData(ref vdDatabase, ref config);
            txtBarra.Focus();
            // Heights of 240 pixels or less switch both price panels to their small-screen layout.
            if (this.Height <= 240)
            {
                precioUserControl1.SmallScreen = true;
                precioUserControl2.SmallScreen = true;    
            }
            else
            {
                precioUserControl1.SmallScreen = false;
                precioUserControl2.SmallScreen = false;   
            }
        }

    }
}
