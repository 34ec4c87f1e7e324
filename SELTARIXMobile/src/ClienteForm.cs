/*
 * Shows one customer record on a single shared form instance, in view, edit or new mode. Callers
 * get the form through DefInstance and then call VDShow, which stores the database and config,
 * shows the form and sets the mode flags. The first Show raises Load, which sets up full screen,
 * the toolbar and the label types. initControls then fills the labels from the Cliente table
 * unless the mode is new. The close button leaves full screen and closes the form, after which
 * DefInstance builds a fresh one.
 */
using System;
using System.Windows.Forms;
using SELTARIX.Mobile.Controls;
using SELTARIX.Mobile.Controls.Buttons;

namespace SELTARIX.Mobile
{
    public partial class ClienteForm : Form
    {
        /// <summary>
        /// Shared instance handed out by DefInstance. VDShow reads and writes it directly, so it
        /// must already exist when VDShow runs.
        /// </summary>
        private static ClienteForm m_FormDefInstance;
        /// <summary>
        /// Mode flags set by VDShow. After each call exactly one mode holds: view-only
        /// (onlyShowData), new (newData with editData) or edit (editData alone).
        /// </summary>
        private bool onlyShowData = false;
        private bool newData = false;
        private bool editData = false;
        private System.Data.DataRow dataRow;
        /// <summary>
        /// Set only by the first VDShow call on this instance, because later calls keep a value
        /// that is already present.
        /// </summary>
        private VDMobileDataBase database;
        private MobileConfig config;

        public static ClienteForm DefInstance
        {
            get {
                // A closed form is disposed, so a new one is built in that case as well as on
                // first use.
                if (m_FormDefInstance == null || m_FormDefInstance.IsDisposed) {
                    m_FormDefInstance = new ClienteForm();
                }
                return m_FormDefInstance;
            }
            set { m_FormDefInstance = value; }
        }

        public ClienteForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// dr is the customer row to show, or null for a new customer. edt asks for edit mode when
        /// a row is given.
        /// </summary>
        public void VDShow(ref VDMobileDataBase db, ref MobileConfig cfg, System.Data.DataRow dr, bool edt) {
            // Database and config must be in place before Show, because Load passes them on to the
            // toolbar.
            if (m_FormDefInstance.database == null) {
                m_FormDefInstance.database = db;
            }
            if (m_FormDefInstance.config == null) {
                m_FormDefInstance.config = cfg;
            }
            // Show raises Load the first time, so initLabels runs before editData is set by this
            // call. The toolbar takes the edit mode again once the flags are set, below.
            m_FormDefInstance.Show();
            this.dataRow = dr;
            
            // A null row always means new mode, whatever edt says.
            if ((dr == null && edt == true) || (dr == null && !edt)) {
                this.onlyShowData = false;
                this.newData = true;
                this.editData = true;
            } 
            else if ((dr != null && edt == true)) 
            {
                this.onlyShowData = false;
                this.newData = false;
                this.editData = true;
            }
            else
            {
                // View-only mode, a row without edt. The toolbar's edit buttons are hidden.
                this.onlyShowData = true;
                this.editData = false;
                this.newData = false;
                this.mobileToolBar1.ShowBtnEditGroup = false;
            }
            if (this.editData)
            {
                this.mobileToolBar1.EditMode = true;
            }
            this.initControls();
        }

        #region Inits
        private void initToolbar() {
            // Passed by ref, so the toolbar gets the fields that VDShow set.
            this.mobileToolBar1.InitData(ref this.database, ref this.config);
            this.mobileToolBar1.LoadParentForm(this);
        }

        private void initLabels()
        {
            // CUIT and the customer number are typed as integers and the other labels as strings.
            // The number label stays read-only.
            this.lblClienteID.DataType = LabelDataTypes.Integer;
            this.lblRazonSocial.DataType = LabelDataTypes.String;
            this.lblCuit.DataType = LabelDataTypes.Integer;
            this.lblDomicilio.DataType = LabelDataTypes.String;
            this.lblTelefono.DataType = LabelDataTypes.String;

            this.lblClienteID.ReadOnly = true;

            this.lblTipoResponsable.DataType = LabelDataTypes.String;
            // The responsable label offers a fixed choice of four codes.
            this.lblTipoResponsable.ComboItems = new string[] { "RI", "CF", "RM", "EX" };

            if (editData)
            {
                this.mobileToolBar1.EditMode = true;
            }
        }
        #endregion

        private void ClienteForm_Load(object sender, EventArgs e)
        {
            // Load runs once per instance, on its first Show.
            FullScreen.StartFullScreen(this);
            this.inputPanel1.Enabled = false;
            this.initToolbar();
            this.initLabels();
        }

        private void initControls() {

            // View and edit modes load the row's data. New mode leaves the labels empty.
            if (!newData)
            {
                fillControls();                
            }
        }

        private void mobileToolBar1_ButtonCloseClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonClickedEventArgs e)
        {
            // Full screen is ended before the form is closed.
            FullScreen.StopFullScreen(this);
            this.Close();
        }

        private void fillControls() {
            if (!this.newData)
            {
                // The customer number comes from the caller's row, but the other fields are read
                // fresh from the Cliente table.
                string codigo = this.dataRow["ClienteID"].ToString();
                this.lblClienteID.Data = codigo;

                int clienteId;
                // If the text is not a number, TryParse leaves clienteId at 0, so the search
                // becomes "ClienteID = 0". For "42" it becomes "ClienteID = 42".
                int.TryParse(codigo, out clienteId);
                this.database.Buscar("Cliente", "ClienteID = " + clienteId.ToString());
                System.Data.DataTable tabla = this.database.SearchResults;

                // Only a single exact match fills the labels. No match, or several matches, puts a
                // message in the name label and leaves the other labels as they were.
                if (tabla.Rows.Count == 1)
                {
                    this.lblCuit.Data = tabla.Rows[0]["CUIT"].ToString();
                    this.lblDomicilio.Data = tabla.Rows[0]["Domicilio"].ToString();
                    this.lblRazonSocial.Data = tabla.Rows[0]["RazonSocial"].ToString();
                    this.lblTelefono.Data = tabla.Rows[0]["Telefono"].ToString();
                    this.lblTipoResponsable.Data = tabla.Rows[0]["TipoResponsable"].ToString();   
                }
                else
                {
                   this.lblRazonSocial.Data = "No Existe el cliente";
                }
                // The results table is disposed once its values have been copied into the labels.
                tabla.Dispose();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {

        }

        private void button1_Click_1(object sender, EventArgs e)
        {
            // Toggles between Edit, which switches to Show, and any other mode, which switches
            // to Edit. Only the number, name and tax ID labels change.
            if (this.lblClienteID.DataMode == LabelDataMode.Edit) {
                this.lblClienteID.DataMode = LabelDataMode.Show;
                this.lblRazonSocial.DataMode = LabelDataMode.Show;
                this.lblCuit.DataMode = LabelDataMode.Show;
            } else
            {
                this.lblClienteID.DataMode = LabelDataMode.Edit;
                this.lblRazonSocial.DataMode = LabelDataMode.Edit;                
                this.lblCuit.DataMode = LabelDataMode.Edit;
            }
        }
    }
}
