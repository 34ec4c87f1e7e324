/*
 * Lets the user enter a key, fetch that user's settings from a sync web service, show them in
 * read-only boxes and store them in a shared MobileConfig. One shared form is reached through
 * DefInstance, and VDShow fills the boxes from the passed config the first time before showing the
 * form. Load fills in the service credentials, goes full screen, sets the server address and hides
 * the input panel. The R button calls the service and overwrites config values in memory. Within
 * this form only Save writes them with config.Save and Reload, and both Save and Cancel leave full
 * screen before closing.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using SELTARIX.Mobile.Controls.Buttons;
using SELTARIX.Mobile.SyncService;
using System.Data.SqlServerCe;

using SELTARIX.Mobile.Users;

namespace SELTARIX.Mobile
{
    public class ConfigForm : Form
    {
        private IContainer components;
        private TextBox txtLlave;
        private Label label1;
        private TextBox txtWebServer;
        private Label label7;
        private Button button1;
        private ButtonWindowSave buttonWindowSave1;
        private ButtonWindowCancel buttonWindowCancel1;
        private TextBox txtNombreCompleto;
        private Label label2;
        private TextBox txtNombre;
        private Label label3;
        private TextBox txtVendedorID;
        private Label label4;
        private TextBox txtPedido;
        private Label label5;
        private TextBox txtCobro;
        private Label label6;
        private Button26x26 button26x261;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
        static ConfigForm m_FormDefInstance;
        
        /// <summary>
        /// Both are set by VDShow, and only when still null, so the first database and config
        /// passed in stay in use for the life of this instance.
        /// </summary>
        VDMobileDataBase database;
        MobileConfig config;
        
        #region Windows Forms Designer generated code
        
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigForm));
            this.txtLlave = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtWebServer = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonWindowSave1 = new SELTARIX.Mobile.Controls.Buttons.ButtonWindowSave();
            this.buttonWindowCancel1 = new SELTARIX.Mobile.Controls.Buttons.ButtonWindowCancel();
            this.txtNombreCompleto = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtNombre = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtVendedorID = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txtPedido = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtCobro = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.button26x261 = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel(this.components);
            this.SuspendLayout();
            // 
            // txtLlave
            // 
            this.txtLlave.Location = new System.Drawing.Point(4, 39);
            this.txtLlave.Name = "txtLlave";
            this.txtLlave.PasswordChar = '*';
            this.txtLlave.Size = new System.Drawing.Size(56, 23);
            this.txtLlave.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(3, 28);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(59, 20);
            this.label1.Text = "Llave";
            // 
            // txtWebServer
            // 
            this.txtWebServer.Enabled = false;
            this.txtWebServer.Location = new System.Drawing.Point(3, 73);
            this.txtWebServer.Name = "txtWebServer";
            this.txtWebServer.Size = new System.Drawing.Size(231, 23);
            this.txtWebServer.TabIndex = 29;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label7.Location = new System.Drawing.Point(3, 62);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(210, 20);
            this.label7.Text = "Web Service Server";
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(62, 39);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(22, 22);
            this.button1.TabIndex = 39;
            this.button1.Text = "R";
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonWindowSave1
            // 
            this.buttonWindowSave1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonWindowSave1.BackColor = System.Drawing.Color.White;
            this.buttonWindowSave1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonWindowSave1.ImageDisabled")));
            this.buttonWindowSave1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonWindowSave1.ImageDown")));
            this.buttonWindowSave1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonWindowSave1.ImageNormal")));
            this.buttonWindowSave1.Location = new System.Drawing.Point(5, 172);
            this.buttonWindowSave1.Name = "buttonWindowSave1";
            this.buttonWindowSave1.Size = new System.Drawing.Size(75, 35);
            this.buttonWindowSave1.TabIndex = 44;
            this.buttonWindowSave1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonWindowSave1_ButtonClick);
            // 
            // buttonWindowCancel1
            // 
            this.buttonWindowCancel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonWindowCancel1.BackColor = System.Drawing.Color.White;
            this.buttonWindowCancel1.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("buttonWindowCancel1.ImageDisabled")));
            this.buttonWindowCancel1.ImageDown = ((System.Drawing.Image)(resources.GetObject("buttonWindowCancel1.ImageDown")));
            this.buttonWindowCancel1.ImageNormal = ((System.Drawing.Image)(resources.GetObject("buttonWindowCancel1.ImageNormal")));
            this.buttonWindowCancel1.Location = new System.Drawing.Point(157, 172);
            this.buttonWindowCancel1.Name = "buttonWindowCancel1";
            this.buttonWindowCancel1.Size = new System.Drawing.Size(75, 35);
            this.buttonWindowCancel1.TabIndex = 45;
            this.buttonWindowCancel1.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonWindowCancel1_ButtonClick);
            // 
            // txtNombreCompleto
            // 
            this.txtNombreCompleto.Enabled = false;
            this.txtNombreCompleto.Location = new System.Drawing.Point(4, 107);
            this.txtNombreCompleto.Name = "txtNombreCompleto";
            this.txtNombreCompleto.Size = new System.Drawing.Size(230, 23);
            this.txtNombreCompleto.TabIndex = 47;
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(4, 96);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(209, 20);
            this.label2.Text = "Nombre Completo";
            // 
            // txtNombre
            // 
            this.txtNombre.Enabled = false;
            this.txtNombre.Location = new System.Drawing.Point(87, 39);
            this.txtNombre.Name = "txtNombre";
            this.txtNombre.Size = new System.Drawing.Size(93, 23);
            this.txtNombre.TabIndex = 50;
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(87, 28);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(93, 20);
            this.label3.Text = "Usuario";
            // 
            // txtVendedorID
            // 
            this.txtVendedorID.Enabled = false;
            this.txtVendedorID.Location = new System.Drawing.Point(181, 39);
            this.txtVendedorID.Name = "txtVendedorID";
            this.txtVendedorID.Size = new System.Drawing.Size(52, 23);
            this.txtVendedorID.TabIndex = 53;
            // 
            // label4
            // 
            this.label4.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label4.Location = new System.Drawing.Point(180, 28);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(57, 20);
            this.label4.Text = "Vendedor ID";
            // 
            // txtPedido
            // 
            this.txtPedido.Enabled = false;
            this.txtPedido.Location = new System.Drawing.Point(4, 141);
            this.txtPedido.Name = "txtPedido";
            this.txtPedido.Size = new System.Drawing.Size(105, 23);
            this.txtPedido.TabIndex = 56;
            // 
            // label5
            // 
            this.label5.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label5.Location = new System.Drawing.Point(4, 130);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(84, 20);
            this.label5.Text = "Ultimo Pedido";
            // 
            // txtCobro
            // 
            this.txtCobro.Enabled = false;
            this.txtCobro.Location = new System.Drawing.Point(128, 141);
            this.txtCobro.Name = "txtCobro";
            this.txtCobro.Size = new System.Drawing.Size(105, 23);
            this.txtCobro.TabIndex = 59;
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Regular);
            this.label6.Location = new System.Drawing.Point(128, 130);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(84, 20);
            this.label6.Text = "Ultimo Cobro";
            // 
            // button26x261
            // 
            this.button26x261.BackColor = System.Drawing.Color.White;
            this.button26x261.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Teclado;
            this.button26x261.ImageDisabled = ((System.Drawing.Image)(resources.GetObject("button26x261.ImageDisabled")));
            this.button26x261.ImageDown = ((System.Drawing.Image)(resources.GetObject("button26x261.ImageDown")));
            this.button26x261.ImageNormal = ((System.Drawing.Image)(resources.GetObject("button26x261.ImageNormal")));
            this.button26x261.Location = new System.Drawing.Point(128, 0);
            this.button26x261.Name = "button26x261";
            this.button26x261.Size = new System.Drawing.Size(26, 26);
            this.button26x261.TabIndex = 61;
            this.button26x261.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.button26x261_ButtonClick);
            // 
            // ConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(238, 217);
            this.ControlBox = false;
            this.Controls.Add(this.button26x261);
            this.Controls.Add(this.txtCobro);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txtPedido);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txtVendedorID);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txtNombre);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txtNombreCompleto);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonWindowCancel1);
            this.Controls.Add(this.buttonWindowSave1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.txtWebServer);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtLlave);
            this.Controls.Add(this.label1);
            this.Name = "ConfigForm";
            this.Text = "SELTARIX Mobile";
            this.Load += new System.EventHandler(this.ConfigForm_Load);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// Creates a new form when none exists or the previous one is disposed, so a form reopened
        /// after being closed and disposed starts with empty fields and null database and config.
        /// </summary>
        public static ConfigForm DefInstance
        {
            get
            {
                if (m_FormDefInstance == null || m_FormDefInstance.IsDisposed)
                {
                    m_FormDefInstance = new ConfigForm();
                }
                return m_FormDefInstance;
            }
            set
            {
                m_FormDefInstance = value;
            }
        }
        /// <summary>
        /// Proxy and SOAP header are created with each form; Load sets the header credentials and
        /// each R click sets svc.Url.
        /// </summary>
        SyncService.SyncService svc = new SyncService.SyncService();
        SyncService.AuthenticationHeader auth = new SyncService.AuthenticationHeader();
        
        public ConfigForm()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Call this on DefInstance: database, config and Show go through m_FormDefInstance, while
        /// the text boxes are filled through this. The ref parameters are never reassigned.
        /// </summary>
        public void VDShow(ref VDMobileDataBase db, ref MobileConfig cfg)
        {
            if (m_FormDefInstance.database == null)
            {
                m_FormDefInstance.database = db;
            }
            
            if (m_FormDefInstance.config == null)
            {
                m_FormDefInstance.config = cfg;
                this.txtLlave.Text = cfg.User.Llave;
                this.txtNombre.Text = cfg.Username;
                this.txtNombreCompleto.Text = cfg.User.NombreCompleto;
                // Prefix and number are zero-padded to 4 and 8 digits, e.g. prefix 1 and number 25
                // give "0001-00000025"; PadLeft never truncates longer values.
                this.txtPedido.Text = cfg.NumeradorPrefijoPedido.ToString().Trim().PadLeft(4, '0') + "-" + cfg.NumeradorPedido.ToString().Trim().PadLeft(8, '0');
                this.txtCobro.Text = cfg.NumeradorPrefijoCobro.ToString().Trim().PadLeft(4, '0') + "-" + cfg.NumeradorCobro.ToString().Trim().PadLeft(8, '0');
                this.txtVendedorID.Text = cfg.User.VendedorID.ToString();
            }
            
            m_FormDefInstance.Show();
        }
        
        void ConfigForm_Load(object sender, EventArgs e)
        {
            auth.UserName = "SYNC_USER_PLACEHOLDER";
            auth.Password = "SYNC_PASSWORD_PLACEHOLDER";

            // Full screen is left again only by the Save and Cancel handlers.
            FullScreen.StartFullScreen(this);

            string osVersion = Functions.GetOsVersionString().Trim() + " - Version: " +
                System.Environment.OSVersion.Version.Major.ToString().Trim() +
                "." +
                System.Environment.OSVersion.Version.Minor.ToString().Trim();

            this.txtWebServer.Text = "http://sync.example/sync/";
            this.inputPanel1.Enabled = false;
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // The server text is joined directly to "SyncService.asmx", so it must end with a
            // slash.
            this.svc.Url = this.txtWebServer.Text.Trim() + "SyncService.asmx";
            this.inputPanel1.Enabled = false;

            try
            {
                // The key is trimmed and uppercased before being sent with the header credentials.
                DataTable userTable = svc.GetUserData(
                    auth.UserName
                    , auth.Password
                    , this.txtLlave.Text.Trim().ToUpper()
                    );

                // Only exactly one row counts as a match; zero or several rows give the not-found
                // message.
                if (userTable.Rows.Count == 1)//se encontro el usuario
                {
                    // Convert.ToBoolean accepts only "True" or "False" text (any case); other text
                    // throws and ends in the catch below.
                    if (Convert.ToBoolean(userTable.Rows[0]["Inhabilitado"].ToString()) == false)
                    {
                        this.txtNombre.Text = userTable.Rows[0]["Nombre"].ToString().Trim();
                        this.txtNombreCompleto.Text = userTable.Rows[0]["NombreCompleto"].ToString().Trim();
                        this.txtVendedorID.Text = userTable.Rows[0]["VendedorID"].ToString().Trim();
                        this.txtPedido.Text = userTable.Rows[0]["PrefijoPedido"].ToString().Trim().PadLeft(4, '0') + "-" + userTable.Rows[0]["NumeroPedido"].ToString().Trim().PadLeft(8, '0');
                        this.txtCobro.Text = userTable.Rows[0]["PrefijoCobro"].ToString().Trim().PadLeft(4, '0') + "-" + userTable.Rows[0]["NumeroCobro"].ToString().Trim().PadLeft(8, '0');

                        // The text boxes above are already updated, so if a conversion below
                        // throws, the boxes and any config fields set before it keep their new
                        // values.
                        this.config.WebServiceServer = this.txtWebServer.Text.Trim();
                        // Values outside the Int16 or Int32 range throw OverflowException, which
                        // is reported as a network error.
                        this.config.NumeradorPrefijoPedido = Convert.ToInt16(userTable.Rows[0]["PrefijoPedido"].ToString());
                        this.config.NumeradorPedido = Convert.ToInt32(userTable.Rows[0]["NumeroPedido"].ToString());
                        this.config.NumeradorPrefijoCobro = Convert.ToInt16(userTable.Rows[0]["PrefijoCobro"].ToString());
                        this.config.NumeradorCobro = Convert.ToInt32(userTable.Rows[0]["NumeroCobro"].ToString());
                        // Terminal takes the VendedorID value, not a separate column.
                        this.config.Terminal = Convert.ToInt16(userTable.Rows[0]["VendedorID"].ToString());
                        this.config.User = new User(userTable.Rows[0]);
                        this.config.Username = userTable.Rows[0]["Nombre"].ToString().Trim();
                        
                        this.config.Messagebox("La configuracion se recupero correctamente!");
                    }
                    else
                    {
                        this.txtNombre.Text = "";
                        this.txtNombreCompleto.Text = "";
                        this.txtVendedorID.Text = "";
                        this.txtPedido.Text = "";
                        this.txtCobro.Text = "";
                        // A disabled user resets the numbering and Terminal to zero and clears the
                        // user, but the server address is still stored.
                        this.config.WebServiceServer = this.txtWebServer.Text.Trim();
                        this.config.NumeradorPrefijoPedido = 0;
                        this.config.NumeradorPedido = 0;
                        this.config.NumeradorPrefijoCobro = 0;
                        this.config.NumeradorCobro = 0;
                        this.config.Terminal = 0;
                        this.config.User = new User();
                        this.config.Username = "";

                        this.config.Messagebox("Usuario Inhabilitado!");
                    }
                }
                else//no se encontro el usuario
                {
                    this.config.Messagebox("No disponible, o código de usuario incorrecto!");
                }

            }
            catch (Exception)
            {
                // Every exception, including format and overflow errors from the parsing above,
                // shows the same network message.
                config.Messagebox("Error de Red!");
            }

        }

        private void buttonWindowSave1_ButtonClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonBaseClickedEventArgs e)
        {
            // Reload runs after Save so the config is read back from what was just stored.
            config.Save();
            config.Reload();
            FullScreen.StopFullScreen(this);
            this.Close();
        }

        private void button26x261_ButtonClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonBaseClickedEventArgs e)
        {
            // Toggles the on-screen keyboard; Load and the R button switch it off.
            this.inputPanel1.Enabled = this.inputPanel1.Enabled == true ? false : true;
        }

        private void buttonWindowCancel1_ButtonClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonBaseClickedEventArgs e)
        {
            // Closes without calling config.Save.
            FullScreen.StopFullScreen(this);
            this.Close();
        }
    }
}
