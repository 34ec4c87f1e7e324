/*
 * Runs a mobile sync screen. Sincronizar deletes temporary files, counts local orders and checks
 * the sync service login, then sends the orders through an Export object, imports through an
 * Import object, and at the end reopens the database and checks the product and client counts.
 * Each of ten steps has a label and a status icon that are updated and refreshed as the run goes.
 * The chain moves forward through the ProcessEnd events of the exporter and the importer, not
 * through return values. A second mode, switched by btnReenviarPrevio, lists compressed backups
 * from the program folder, loads the chosen one into a DataSet and resends its orders. The form is
 * used as one shared instance through DefInstance, and VDShow must supply the database and config
 * before Load runs.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using System.IO;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// Each label and icon change is followed by Refresh, so the screen repaints at once instead of
    /// after the current handler returns.
    /// </summary>
    public class SyncForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Frees the component container only on an explicit dispose. base.Dispose then releases
        /// the form and its child controls.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;

        //NOTE: The following procedure is required by the Windows Form Designer
        //It can be modified using the Windows Form Designer.  
        //Do not modify it using the code editor.
        private System.Windows.Forms.Button btnProcesarImportacion;
        private SELTARIX.Mobile.Controls.Buttons.MobileToolBar mobileToolBar1;
        private System.Windows.Forms.Label lblPaso1;
        private SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19 btnPaso1;
        private System.Windows.Forms.Label lblPaso2;
        private SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19 btnPaso2;
        private SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19 btnPaso3;
        private SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19 btnPaso4;
        private System.Windows.Forms.Label lblPaso3;
        private System.Windows.Forms.Label lblPaso4;
        private System.Windows.Forms.Label lblPaso5;
        private SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19 btnPaso5;
        private SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19 btnPaso10;
        private System.Windows.Forms.Label lblPaso10;
        private System.Windows.Forms.Label lblPaso9;
        private System.Windows.Forms.Label lblPaso8;
        private SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19 btnPaso9;
        private SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19 btnPaso8;
        private SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19 btnPaso7;
        private System.Windows.Forms.Label lblPaso7;
        private SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19 btnPaso6;
        private System.Windows.Forms.Label lblPaso6;
        private System.Windows.Forms.Label lblInternet;
        private System.Windows.Forms.Button btnReenviarPrevio;
        /// <summary>
        /// Builds the controls. Every step icon starts as Error and every step label has text, but
        /// the constructor then calls resetLabels, so a new form shows them blank. btnReenviar,
        /// cboReenviar, lblReenviar and lblPedidos start hidden in the area the sync button
        /// occupies.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.btnProcesarImportacion = new System.Windows.Forms.Button();
            this.btnReenviar = new System.Windows.Forms.Button();
            this.cboReenviar = new System.Windows.Forms.ComboBox();
            this.lblReenviar = new System.Windows.Forms.Label();
            this.lblPedidos = new System.Windows.Forms.Label();
            this.lblPaso1 = new System.Windows.Forms.Label();
            this.lblPaso2 = new System.Windows.Forms.Label();
            this.lblPaso3 = new System.Windows.Forms.Label();
            this.lblPaso4 = new System.Windows.Forms.Label();
            this.lblPaso5 = new System.Windows.Forms.Label();
            this.lblPaso10 = new System.Windows.Forms.Label();
            this.lblPaso9 = new System.Windows.Forms.Label();
            this.lblPaso8 = new System.Windows.Forms.Label();
            this.lblPaso7 = new System.Windows.Forms.Label();
            this.lblPaso6 = new System.Windows.Forms.Label();
            this.btnPaso10 = new SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19();
            this.btnPaso9 = new SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19();
            this.btnPaso8 = new SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19();
            this.btnPaso7 = new SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19();
            this.btnPaso6 = new SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19();
            this.btnPaso5 = new SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19();
            this.btnPaso4 = new SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19();
            this.btnPaso3 = new SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19();
            this.btnPaso2 = new SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19();
            this.btnPaso1 = new SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19();
            this.lblInternet = new System.Windows.Forms.Label();
            this.mobileToolBar1 = new SELTARIX.Mobile.Controls.Buttons.MobileToolBar();
            this.btnReenviarPrevio = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnProcesarImportacion
            // 
            this.btnProcesarImportacion.Location = new System.Drawing.Point(14, 32);
            this.btnProcesarImportacion.Name = "btnProcesarImportacion";
            this.btnProcesarImportacion.Size = new System.Drawing.Size(211, 47);
            this.btnProcesarImportacion.TabIndex = 19;
            this.btnProcesarImportacion.Text = "Sincronizar";
            this.btnProcesarImportacion.Click += new System.EventHandler(this.btnProcesarImportacion_Click);
            // 
            // btnReenviar
            // 
            this.btnReenviar.Location = new System.Drawing.Point(165, 32);
            this.btnReenviar.Name = "btnReenviar";
            this.btnReenviar.Size = new System.Drawing.Size(71, 37);
            this.btnReenviar.TabIndex = 36;
            this.btnReenviar.Text = "Reenviar";
            this.btnReenviar.Visible = false;
            this.btnReenviar.Click += new System.EventHandler(this.btnReenviar_Click);
            // 
            // cboReenviar
            // 
            this.cboReenviar.Location = new System.Drawing.Point(7, 44);
            this.cboReenviar.Name = "cboReenviar";
            this.cboReenviar.Size = new System.Drawing.Size(153, 23);
            this.cboReenviar.TabIndex = 37;
            this.cboReenviar.Visible = false;
            this.cboReenviar.SelectedIndexChanged += new System.EventHandler(this.cboReenviar_SelectedIndexChanged);
            // 
            // lblReenviar
            // 
            this.lblReenviar.Location = new System.Drawing.Point(6, 29);
            this.lblReenviar.Name = "lblReenviar";
            this.lblReenviar.Size = new System.Drawing.Size(154, 20);
            this.lblReenviar.Text = "Historico a Reenviar";
            this.lblReenviar.Visible = false;
            // 
            // lblPedidos
            // 
            this.lblPedidos.Location = new System.Drawing.Point(14, 69);
            this.lblPedidos.Name = "lblPedidos";
            this.lblPedidos.Size = new System.Drawing.Size(213, 20);
            this.lblPedidos.Visible = false;
            // 
            // lblPaso1
            // 
            this.lblPaso1.BackColor = System.Drawing.Color.White;
            this.lblPaso1.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPaso1.Location = new System.Drawing.Point(4, 118);
            this.lblPaso1.Name = "lblPaso1";
            this.lblPaso1.Size = new System.Drawing.Size(64, 15);
            this.lblPaso1.Text = "Preparando";
            // 
            // lblPaso2
            // 
            this.lblPaso2.BackColor = System.Drawing.Color.White;
            this.lblPaso2.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPaso2.Location = new System.Drawing.Point(4, 137);
            this.lblPaso2.Name = "lblPaso2";
            this.lblPaso2.Size = new System.Drawing.Size(64, 15);
            this.lblPaso2.Text = "Conectando";
            // 
            // lblPaso3
            // 
            this.lblPaso3.BackColor = System.Drawing.Color.White;
            this.lblPaso3.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPaso3.Location = new System.Drawing.Point(4, 156);
            this.lblPaso3.Name = "lblPaso3";
            this.lblPaso3.Size = new System.Drawing.Size(64, 15);
            this.lblPaso3.Text = "Enviando";
            // 
            // lblPaso4
            // 
            this.lblPaso4.BackColor = System.Drawing.Color.White;
            this.lblPaso4.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPaso4.Location = new System.Drawing.Point(4, 175);
            this.lblPaso4.Name = "lblPaso4";
            this.lblPaso4.Size = new System.Drawing.Size(74, 15);
            this.lblPaso4.Text = "Comprobando";
            // 
            // lblPaso5
            // 
            this.lblPaso5.BackColor = System.Drawing.Color.White;
            this.lblPaso5.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPaso5.Location = new System.Drawing.Point(4, 194);
            this.lblPaso5.Name = "lblPaso5";
            this.lblPaso5.Size = new System.Drawing.Size(64, 15);
            this.lblPaso5.Text = "Recibiendo";
            // 
            // lblPaso10
            // 
            this.lblPaso10.BackColor = System.Drawing.Color.White;
            this.lblPaso10.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPaso10.Location = new System.Drawing.Point(118, 194);
            this.lblPaso10.Name = "lblPaso10";
            this.lblPaso10.Size = new System.Drawing.Size(64, 15);
            this.lblPaso10.Text = "Listo!";
            // 
            // lblPaso9
            // 
            this.lblPaso9.BackColor = System.Drawing.Color.White;
            this.lblPaso9.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPaso9.Location = new System.Drawing.Point(118, 175);
            this.lblPaso9.Name = "lblPaso9";
            this.lblPaso9.Size = new System.Drawing.Size(64, 15);
            this.lblPaso9.Text = "AbreCierra";
            // 
            // lblPaso8
            // 
            this.lblPaso8.BackColor = System.Drawing.Color.White;
            this.lblPaso8.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPaso8.Location = new System.Drawing.Point(118, 156);
            this.lblPaso8.Name = "lblPaso8";
            this.lblPaso8.Size = new System.Drawing.Size(64, 15);
            this.lblPaso8.Text = "Grabando";
            // 
            // lblPaso7
            // 
            this.lblPaso7.BackColor = System.Drawing.Color.White;
            this.lblPaso7.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPaso7.Location = new System.Drawing.Point(118, 137);
            this.lblPaso7.Name = "lblPaso7";
            this.lblPaso7.Size = new System.Drawing.Size(78, 15);
            this.lblPaso7.Text = "Desconectando";
            // 
            // lblPaso6
            // 
            this.lblPaso6.BackColor = System.Drawing.Color.White;
            this.lblPaso6.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lblPaso6.Location = new System.Drawing.Point(118, 118);
            this.lblPaso6.Name = "lblPaso6";
            this.lblPaso6.Size = new System.Drawing.Size(74, 15);
            this.lblPaso6.Text = "Comprobando";
            // 
            // btnPaso10
            // 
            this.btnPaso10.BackColor = System.Drawing.Color.White;
            this.btnPaso10.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Error;
            this.btnPaso10.Location = new System.Drawing.Point(205, 192);
            this.btnPaso10.Name = "btnPaso10";
            this.btnPaso10.Size = new System.Drawing.Size(20, 19);
            this.btnPaso10.TabIndex = 75;
            // 
            // btnPaso9
            // 
            this.btnPaso9.BackColor = System.Drawing.Color.White;
            this.btnPaso9.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Error;
            this.btnPaso9.Location = new System.Drawing.Point(205, 173);
            this.btnPaso9.Name = "btnPaso9";
            this.btnPaso9.Size = new System.Drawing.Size(20, 19);
            this.btnPaso9.TabIndex = 74;
            // 
            // btnPaso8
            // 
            this.btnPaso8.BackColor = System.Drawing.Color.White;
            this.btnPaso8.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Error;
            this.btnPaso8.Location = new System.Drawing.Point(205, 154);
            this.btnPaso8.Name = "btnPaso8";
            this.btnPaso8.Size = new System.Drawing.Size(20, 19);
            this.btnPaso8.TabIndex = 73;
            // 
            // btnPaso7
            // 
            this.btnPaso7.BackColor = System.Drawing.Color.White;
            this.btnPaso7.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Error;
            this.btnPaso7.Location = new System.Drawing.Point(205, 135);
            this.btnPaso7.Name = "btnPaso7";
            this.btnPaso7.Size = new System.Drawing.Size(20, 19);
            this.btnPaso7.TabIndex = 72;
            // 
            // btnPaso6
            // 
            this.btnPaso6.BackColor = System.Drawing.Color.White;
            this.btnPaso6.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Error;
            this.btnPaso6.Location = new System.Drawing.Point(205, 116);
            this.btnPaso6.Name = "btnPaso6";
            this.btnPaso6.Size = new System.Drawing.Size(20, 19);
            this.btnPaso6.TabIndex = 71;
            // 
            // btnPaso5
            // 
            this.btnPaso5.BackColor = System.Drawing.Color.White;
            this.btnPaso5.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Error;
            this.btnPaso5.Location = new System.Drawing.Point(82, 192);
            this.btnPaso5.Name = "btnPaso5";
            this.btnPaso5.Size = new System.Drawing.Size(20, 19);
            this.btnPaso5.TabIndex = 65;
            // 
            // btnPaso4
            // 
            this.btnPaso4.BackColor = System.Drawing.Color.White;
            this.btnPaso4.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Error;
            this.btnPaso4.Location = new System.Drawing.Point(82, 173);
            this.btnPaso4.Name = "btnPaso4";
            this.btnPaso4.Size = new System.Drawing.Size(20, 19);
            this.btnPaso4.TabIndex = 58;
            // 
            // btnPaso3
            // 
            this.btnPaso3.BackColor = System.Drawing.Color.White;
            this.btnPaso3.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Error;
            this.btnPaso3.Location = new System.Drawing.Point(82, 154);
            this.btnPaso3.Name = "btnPaso3";
            this.btnPaso3.Size = new System.Drawing.Size(20, 19);
            this.btnPaso3.TabIndex = 57;
            // 
            // btnPaso2
            // 
            this.btnPaso2.BackColor = System.Drawing.Color.White;
            this.btnPaso2.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Error;
            this.btnPaso2.Location = new System.Drawing.Point(82, 135);
            this.btnPaso2.Name = "btnPaso2";
            this.btnPaso2.Size = new System.Drawing.Size(20, 19);
            this.btnPaso2.TabIndex = 56;
            // 
            // btnPaso1
            // 
            this.btnPaso1.BackColor = System.Drawing.Color.White;
            this.btnPaso1.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Error;
            this.btnPaso1.Location = new System.Drawing.Point(82, 116);
            this.btnPaso1.Name = "btnPaso1";
            this.btnPaso1.Size = new System.Drawing.Size(20, 19);
            this.btnPaso1.TabIndex = 53;
            // 
            // lblInternet
            // 
            this.lblInternet.BackColor = System.Drawing.Color.White;
            this.lblInternet.ForeColor = System.Drawing.Color.Blue;
            this.lblInternet.Location = new System.Drawing.Point(82, 91);
            this.lblInternet.Name = "lblInternet";
            this.lblInternet.Size = new System.Drawing.Size(74, 15);
            this.lblInternet.Text = "INTERNET";
            this.lblInternet.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.lblInternet.Visible = false;
            // 
            // mobileToolBar1
            // 
            this.mobileToolBar1.Location = new System.Drawing.Point(0, 0);
            this.mobileToolBar1.Name = "mobileToolBar1";
            this.mobileToolBar1.ShowBtnClose = true;
            this.mobileToolBar1.ShowBtnKeyboard = true;
            this.mobileToolBar1.Size = new System.Drawing.Size(238, 26);
            this.mobileToolBar1.TabIndex = 34;
            this.mobileToolBar1.ButtonCloseClick += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.ButtonCloseClickedEventhandler(this.mobileToolBar1_ButtonCloseClick);
            // 
            // btnReenviarPrevio
            // 
            this.btnReenviarPrevio.Location = new System.Drawing.Point(162, 90);
            this.btnReenviarPrevio.Name = "btnReenviarPrevio";
            this.btnReenviarPrevio.Size = new System.Drawing.Size(63, 20);
            this.btnReenviarPrevio.TabIndex = 90;
            this.btnReenviarPrevio.Text = "Reenviar";
            this.btnReenviarPrevio.Click += new System.EventHandler(this.btnReenviarPrevio_Click);
            // 
            // SyncForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(561, 215);
            this.ControlBox = false;
            this.Controls.Add(this.btnReenviar);
            this.Controls.Add(this.cboReenviar);
            this.Controls.Add(this.lblReenviar);
            this.Controls.Add(this.btnReenviarPrevio);
            this.Controls.Add(this.lblInternet);
            this.Controls.Add(this.btnProcesarImportacion);
            this.Controls.Add(this.btnPaso10);
            this.Controls.Add(this.lblPaso10);
            this.Controls.Add(this.lblPaso9);
            this.Controls.Add(this.lblPaso8);
            this.Controls.Add(this.btnPaso9);
            this.Controls.Add(this.btnPaso8);
            this.Controls.Add(this.btnPaso7);
            this.Controls.Add(this.lblPaso7);
            this.Controls.Add(this.btnPaso6);
            this.Controls.Add(this.lblPaso6);
            this.Controls.Add(this.btnPaso5);
            this.Controls.Add(this.lblPaso5);
            this.Controls.Add(this.lblPaso4);
            this.Controls.Add(this.lblPaso3);
            this.Controls.Add(this.btnPaso4);
            this.Controls.Add(this.btnPaso3);
            this.Controls.Add(this.btnPaso2);
            this.Controls.Add(this.lblPaso2);
            this.Controls.Add(this.btnPaso1);
            this.Controls.Add(this.lblPaso1);
            this.Controls.Add(this.mobileToolBar1);
            this.Controls.Add(this.lblPedidos);
            this.Name = "SyncForm";
            this.Text = "SELTARIX Mobile";
            this.Load += new System.EventHandler(this.SyncForm_Load);
            this.Shown += new System.EventHandler(this.SyncForm_Shown);
            this.ResumeLayout(false);

        }
        #region Default Instance
        /// <summary>
        /// Holds the shared form. It stays null until DefInstance is first read or set.
        /// </summary>
        private static SyncForm m_FormDefInstance;
        /// <summary>
        /// One shared form instance is kept and rebuilt after it is disposed. VDShow works through
        /// this field, so it must be reached through DefInstance.
        /// </summary>
        public static SyncForm DefInstance
        {
            // A form closed after Show is disposed, so the next read builds a fresh form with a
            // null database and config, which VDShow must fill again.
            get
            {
                if (m_FormDefInstance == null || m_FormDefInstance.IsDisposed)
                    m_FormDefInstance = new SyncForm();
                return m_FormDefInstance;
            }

            set
            {
                // Setting null makes the next read build a new form.
                m_FormDefInstance = value;
            }
        }
        #endregion

        #region Atributos
        #region Miembros
        /// <summary>
        /// The database and config come only from VDShow. Load, the sync steps and the toolbar all
        /// use these same references.
        /// </summary>
        private VDMobileDataBase vdDatabase;
        private MobileConfig config;
        /// <summary>
        /// The service proxy and credentials are created with each form instance. The constructor
        /// fills in the credentials, and every sync passes them to ServiceAliveMobile.
        /// </summary>
        private SELTARIX.Mobile.SyncService.SyncService svc = new SELTARIX.Mobile.SyncService.SyncService();
        private SELTARIX.Mobile.SyncService.AuthenticationHeader auth = new SELTARIX.Mobile.SyncService.AuthenticationHeader();
        private bool envioOk;
        /// <summary>
        /// Holds the order set loaded from the chosen backup. It is replaced on each combo
        /// selection and read by btnReenviar_Click.
        /// </summary>
        private System.Data.DataSet ds;
        /// <summary>
        /// exportador is rebuilt on every sync run and reexportador on every resend, so handlers
        /// from an earlier run are not attached to the current object.
        /// </summary>
        private Export exportador;
        private Export reexportador;

        private Import importador;
        #endregion

        #region Eventos
        #endregion
        #endregion

        #region Constructor
        public SyncForm()
        {
            InitializeComponent();

            // At construction the toolbar shows only the close and keyboard buttons. Config, sync,
            // edit group and web service start hidden.
            mobileToolBar1.ShowBtnClose = true;
            mobileToolBar1.ShowBtnConfig = false;
            mobileToolBar1.ShowBtnSync = false;
            mobileToolBar1.ShowBtnKeyboard = true;
            mobileToolBar1.ShowBtnWebService = false;
            mobileToolBar1.ShowBtnEditGroup = false;

            this.auth.UserName = "vdadminsync";
            this.auth.Password = "SYNC_PASSWORD_PLACEHOLDER";

            // lblPedidos and envioOk start empty and false. resetLabels then blanks the ten steps
            // that InitializeComponent filled.
            this.lblPedidos.Text = String.Empty;
            this.envioOk = false;
            this.resetLabels();

        }

        #endregion

        #region Inicializacion
        /// <summary>
        /// Clears every step label and puts each status icon back to Listo before a new run or a
        /// mode switch.
        /// </summary>
        private void resetLabels()
        {
            this.lblPaso1.Text = String.Empty;
            this.lblPaso2.Text = String.Empty;
            this.lblPaso3.Text = String.Empty;
            this.lblPaso4.Text = String.Empty;
            this.lblPaso5.Text = String.Empty;
            this.lblPaso6.Text = String.Empty;
            this.lblPaso7.Text = String.Empty;
            this.lblPaso8.Text = String.Empty;
            this.lblPaso9.Text = String.Empty;
            this.lblPaso10.Text = String.Empty;

            this.btnPaso1.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Nothing;
            this.btnPaso2.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Nothing;
            this.btnPaso3.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Nothing;
            this.btnPaso4.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Nothing;
            this.btnPaso5.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Nothing;
            this.btnPaso6.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Nothing;
            this.btnPaso7.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Nothing;
            this.btnPaso8.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Nothing;
            this.btnPaso9.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Nothing;
            this.btnPaso10.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Nothing;
            // lblInternet is hidden as well, and reappears when an InternetUse event arrives with
            // Connected true.
            this.lblInternet.Visible = false;
        }
        /// <summary>
        /// Metodo de menu menu principal
        /// </summary>
        public void VDShow(ref VDMobileDataBase db, ref MobileConfig cfg)
        {
            // Database and config are set only on the first call. Later calls keep the first
            // references, even when others are passed.
            if (m_FormDefInstance.vdDatabase == null)
                m_FormDefInstance.vdDatabase = db;

            if (m_FormDefInstance.config == null)
                m_FormDefInstance.config = cfg;
            // Show is called on the shared instance, so calling VDShow through any SyncForm object
            // shows the DefInstance form.
            m_FormDefInstance.Show();
        }

        private void SyncForm_Load(object sender, System.EventArgs e)
        {
            // Sync stays disabled until the toolbar reports the web service as not OffLine.
            this.btnProcesarImportacion.Enabled = false;
            // These toolbar handlers are attached here, not in InitializeComponent, so each new
            // form attaches them once in its own Load.
            this.mobileToolBar1.WebServiceStatusChanged += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.WebServiceStatusChangedEventhandler(mobileToolBar1_WebServiceStatusChanged);
            this.mobileToolBar1.ButtonWebServiceClick += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.ButtonWebServiceClickedEventhandler(mobileToolBar1_ButtonWebServiceClick);
            // Load needs config set beforehand through VDShow, since a null config throws here.
            if (this.config.IsConfigOk)
            {
                // Full screen, the toolbar data and the parent form are set only when config is
                // valid. Otherwise the form shows a message and closes.
                global::FullScreen.StartFullScreen(this);
                this.mobileToolBar1.InitData(ref  this.vdDatabase, ref this.config);
                this.mobileToolBar1.LoadParentForm(this);
            }
            else
            {
                this.config.Messagebox("La Configuracion no es correcta!");
                this.Close();
            }

        }

        /// <summary>
        /// Pressing the web service button disables sync at once. It stays disabled until a later
        /// status change or the end of a run enables it again.
        /// </summary>
        private void mobileToolBar1_ButtonWebServiceClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonClickedEventArgs e)
        {
            this.btnProcesarImportacion.Enabled = false;
            this.btnProcesarImportacion.Refresh();
        }

        /// <summary>
        /// Every status except OffLine enables the sync button.
        /// </summary>
        private void mobileToolBar1_WebServiceStatusChanged(object sender, SELTARIX.Mobile.Controls.Buttons.WebServiceStatusEventArgs e)
        {
            if (e.Status == SELTARIX.Mobile.Controls.Buttons.VDWebServiceStatus.OffLine)
            {
                this.btnProcesarImportacion.Enabled = false;

                this.btnProcesarImportacion.Refresh();
            }
            else
            {
                this.btnProcesarImportacion.Enabled = true;
                this.btnProcesarImportacion.Refresh();
            }
        }
        #endregion

        #region Eventos

        private void btnProcesarImportacion_Click(object sender, System.EventArgs e)
        {
            // All labels and icons are cleared before the run, so results from a previous run do
            // not mix with the new one.
            this.resetLabels();
            this.exportarDatos();
        }

        /// <summary>
        /// Exporta la tabla Pedidos
        /// </summary>
        private void exportarDatos()
        {
            // Step 1 prepares the run. The resend button is blocked until the run ends or the
            // login fails.
            this.lblPaso1.Text = "Preparando";
            this.lblPaso1.Refresh();

            this.btnReenviarPrevio.Enabled = false;

            // CodeBase is a file URI. Uri.LocalPath turns it into a local path and
            // GetDirectoryName keeps its folder, which is how fillCbo and
            // cboReenviar_SelectedIndexChanged also find the backups.
            string path = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(path);

            // Every file in the program folder whose name contains "tmp" is deleted, in any
            // position and with this case only. The loop runs before each sync.
            foreach (System.IO.FileInfo fi in di.GetFiles())
            {
                // Example: "data.tmp" and "tmpsync.xml" are deleted, but "DATA.TMP" is kept
                // because Contains is case-sensitive.
                if (fi.Name.Contains("tmp"))
                {
                    System.IO.File.Delete(fi.FullName);
                }
            }

            // The sync and resend buttons are disabled for the run. They are enabled again at its
            // end, or on a failed login, send or import.
            this.btnProcesarImportacion.Enabled = false;
            this.btnReenviar.Enabled = false;
            string strSQL = "SELECT COUNT(*) FROM Pedido";

            // The count runs on the database's current connection. ExecuteScalar returns a boxed
            // count, which is converted through its string form.
            SqlCeCommand cmdCantidad = new SqlCeCommand(strSQL, this.vdDatabase.Connection);
            // This count decides between sending through the exporter and going straight to
            // import. A zero skips DoExport and marks steps 3 and 4 as done.
            int cantPedidos = Convert.ToInt32(cmdCantidad.ExecuteScalar().ToString());
            cmdCantidad.Dispose();

            // The seller ID is converted to short here as well, so it has the same range limit.
            this.exportador = new Export(this.vdDatabase, Convert.ToInt16(this.config.User.VendedorID), ref this.config);
            this.lblPaso1.Text = "Preparado";
            this.lblPaso1.Refresh();
            this.btnPaso1.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Ok;
            this.btnPaso1.Refresh();

            this.lblPaso2.Text = "Conectando";
            this.lblPaso2.Refresh();
            // logued starts false, so an exception from ServiceAliveMobile is swallowed and counts
            // as a failed login.
            bool logued = false;
            try
            {
                logued = this.svc.ServiceAliveMobile(this.auth.UserName,this.auth.Password);
            }
            catch (Exception) { }

            if (logued)
            {
                this.lblPaso2.Text = "Conectado";
                this.btnPaso2.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Ok;
                this.btnPaso2.Refresh();
                this.lblPaso2.Refresh();
            }
            else
            {
                this.lblPaso2.Text = "Sin conexion";
                this.btnPaso2.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Error;
                this.btnPaso2.Refresh();
                this.lblPaso2.Refresh();
            }

            // On a failed login nothing is sent or imported, and both buttons are enabled again
            // here. The other paths leave that to terminar or to a failed send or import.
            if (logued)
            {
                // With orders present, steps 3 and later continue only inside
                // exportador_ProcessEnd. This method does nothing after DoExport.
                if (cantPedidos > 0)
                {
                    this.lblPaso3.Text = "Enviando";
                    this.lblPaso3.Refresh();
                   
                    // The handlers are attached to the new exporter made above for this run.
                    // DoExport must come after them, or its ProcessEnd is missed and import never
                    // starts.
                    this.exportador.ProcessStart += new Export.ProcessStartEventhandler(exportador_ProcessStart);
                    this.exportador.ProcessProgress += new Export.ProcessProgressEventhandler(exportador_ProcessProgress);
                    this.exportador.ProcessEnd += new Export.ProcessEndEventhandler(exportador_ProcessEnd);
                    this.exportador.InternetUse += new Export.InternetUseEventhandler(exportador_InternetUse);

                    this.exportador.DoExport();
                }
                else
                {
                    // Example: with cantPedidos at 0, steps 3 and 4 show Ok as "Sin pedidos" and
                    // "Sin envio", and import starts at once without calling the exporter.
                    this.lblPaso3.Text = "Sin pedidos";
                    this.btnPaso3.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Ok;
                    this.btnPaso3.Refresh();
                    this.lblPaso3.Refresh();

                    this.lblPaso4.Text = "Sin envio";
                    this.btnPaso4.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Ok;
                    this.btnPaso4.Refresh();
                    this.lblPaso4.Refresh();
                    this.importarDatos();
                }
            }
            else
            {
                this.btnProcesarImportacion.Enabled = true;
                this.btnReenviarPrevio.Enabled = true;
            }
        }

        /// <summary>
        /// Shows the INTERNET label while the exporter reports a live connection, and clears it
        /// otherwise.
        /// </summary>
        private void exportador_InternetUse(object sender, InternetUseEventArgs e)
        {
            // The label's text and its visibility both follow e.Connected. With false the label is
            // emptied and hidden.
            if (e.Connected == true)
            {
                this.lblInternet.Text = "INTERNET";
            }
            else
            {
                this.lblInternet.Text = String.Empty;
            }
            this.lblInternet.Visible = e.Connected;
            this.lblInternet.Refresh();
        }

        /// <summary>
        /// Importa los datos
        /// </summary>
        private void importarDatos()
        {
            // Step 5 is marked Ok before the import runs. The import's result appears only on step
            // 6.
            this.lblPaso5.Text = "Importando";
            this.btnPaso5.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Ok;
            this.btnPaso5.Refresh();
            this.lblPaso5.Refresh();

            // The Import takes the seller ID as a short. An ID above 32767 makes Convert.ToInt16
            // throw.
            this.importador = new Import(true, this.vdDatabase, Convert.ToInt16(this.config.User.VendedorID), ref this.config);
            // As with the exporter, the handlers go on the new importer before DoImport, so its
            // ProcessEnd reaches importador_ProcessEnd and then terminar.
            this.importador.ProcessStart += new Import.ProcessStartEventhandler(importador_ProcessStart);
            this.importador.ProcessProgress += new Import.ProcessProgressEventhandler(importador_ProcessProgress);
            this.importador.ProcessEnd += new Import.ProcessEndEventhandler(importador_ProcessEnd);
            this.importador.InternetUse += new Import.InternetUseEventhandler(importador_InternetUse);

            this.importador.DoImport();
        }

        /// <summary>
        /// Does the same as the exporter's handler, but for the import phase.
        /// </summary>
        private void importador_InternetUse(object sender, InternetUseEventArgs e)
        {
            if (e.Connected == true)
            {
                this.lblInternet.Text = "INTERNET";
            }
            else
            {
                this.lblInternet.Text = String.Empty;
            }
            this.lblInternet.Visible = e.Connected;
            this.lblInternet.Refresh();
        }

        /// <summary>
        /// Runs after a successful import. Steps 7 and 8 close and reopen the database, step 9
        /// counts products and clients, and step 10 notifies config only when both counts are
        /// positive.
        /// </summary>
        private void terminar()
        {
            this.lblPaso7.Text = "Cerrar Base";
            this.lblPaso7.Refresh();

            // The database is closed and opened again so the counts below are read from what the
            // import wrote. Connection is taken again after Open.
            this.vdDatabase.Close();
            // Steps 7 and 8 are marked Ok as soon as Close and Open return, with no further check.
            this.btnPaso7.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Ok;
            this.btnPaso7.Refresh();
            this.lblPaso7.Text = "Cerrada";
            this.lblPaso7.Refresh();

            this.lblPaso8.Text = "Abrir Base";
            this.lblPaso8.Refresh();
            this.vdDatabase.Open();
            this.btnPaso8.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Ok;
            this.btnPaso8.Refresh();
            this.lblPaso8.Text = "Abierta";
            this.lblPaso8.Refresh();

            this.lblPaso9.Text = "Verificar";
            this.lblPaso9.Refresh();

            string str = string.Empty;
            // Both counts start at zero, so a null result or a failed conversion reads as an empty
            // table, because null.ToString throws inside the guarded block.
            int cantProd = 0;
            int cantCli = 0;
            string strSQL = "SELECT COUNT(*) FROM Producto";
            SqlCeCommand cmd = new SqlCeCommand(strSQL, this.vdDatabase.Connection);
            // ExecuteScalar runs outside the try, so a missing table throws out of terminar. Only
            // the conversion of the result is guarded, leaving the count at zero on failure.
            object retProd = cmd.ExecuteScalar();
            cmd.Dispose();
            try
            {
                cantProd = Convert.ToInt32(retProd.ToString());
            }
            catch (Exception) { }

            strSQL = "SELECT COUNT(*) FROM Cliente";
            SqlCeCommand cmd1 = new SqlCeCommand(strSQL, this.vdDatabase.Connection);
            object retCli = cmd1.ExecuteScalar();
            cmd1.Dispose();
            try
            {
                cantCli = Convert.ToInt32(retCli.ToString());
            }
            catch (Exception) { }

            // Example: 120 products and 0 clients give "120P/SC", which fails the check below and
            // marks step 9 as Error. 120 products and 45 clients give "120P/45C" and pass.
            if (cantProd > 0)
                str += cantProd.ToString() + "P/";
            else
                str += "SP/";
            if (cantCli > 0)
                str += cantCli.ToString() + "C";
            else
                str += "SC";

            // The single | evaluates both sides; either count at zero fails the check.
            // NotifySyncReady then never runs, and the sync is left shown as an error.
            if (cantProd <= 0 | cantCli <= 0) //!! si no se baja ninguna de estas tablas las listas de precio y cuentas corrientes, el programa no funciona bien
            {

                this.btnPaso9.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Error;
                this.btnPaso9.Refresh();
                this.lblPaso9.Text = str;
                this.lblPaso9.Refresh();
            }
            else
            {
                this.btnPaso9.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Ok;
                this.btnPaso9.Refresh();
                this.lblPaso9.Text = str;
                this.lblPaso9.Refresh();
                this.lblPaso10.Text = "Recargando";
                this.lblPaso10.Refresh();
                // NotifySyncReady runs only when both counts are positive, and step 10 is marked
                // Ok right after it.
                this.config.NotifySyncReady();
                this.btnPaso10.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Ok;
                this.lblPaso10.Text = "Listo!";
                this.btnPaso10.Refresh();
            }
            // The sync and resend buttons are enabled again on both outcomes of the check.
            this.btnProcesarImportacion.Enabled = true;
            this.btnReenviarPrevio.Enabled = true;
        }
        /// <summary>
        /// Disables sync again when the exporter starts, although exportarDatos has already
        /// disabled it.
        /// </summary>
        private void exportador_ProcessStart(object sender, ProcessStartEventArgs e)
        {
            this.btnProcesarImportacion.Enabled = false;
        }
        /// <summary>
        /// Export progress is ignored. Only import progress is shown, on step 6.
        /// </summary>
        private void exportador_ProcessProgress(object sender, ProcessProgressEventArgs e)
        {
        }
        /// <summary>
        /// Import only follows a successful send. On failure terminar is not reached, so the sync
        /// buttons are enabled again here.
        /// </summary>
        private void exportador_ProcessEnd(object sender, ProcessEndEventArgs e)
        {
            if (this.exportador.EnvioOk == true)
            {
                this.lblPaso3.Text = "Enviado";
                this.btnPaso3.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Ok;
                this.btnPaso3.Refresh();
                this.lblPaso3.Refresh();
                // Step 4 is left as "Pendiente" with no icon, and the import starts next within
                // this same call.
                this.lblPaso4.Text = "Pendiente";
                this.lblPaso4.Refresh();
                this.importarDatos();
            }
            else
            {
                this.lblPaso3.Text = "SIN ENVIAR";
                this.btnPaso3.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Error;
                this.btnPaso3.Refresh();
                this.lblPaso3.Refresh();
                this.btnProcesarImportacion.Enabled = true;
                this.btnReenviarPrevio.Enabled = true;
            }
        }

        private void importador_ProcessEnd(object sender, ProcessEndEventArgs e)
        {
            if (this.importador.TodoOk)
            {
                this.btnPaso6.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Ok;
                this.btnPaso6.Refresh();
                this.terminar();
            }
            else
            {
                this.btnPaso6.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Error;
                this.btnPaso6.Refresh();
                this.lblPaso6.Text = e.Text.Trim();
                this.lblPaso6.Refresh();
                this.btnProcesarImportacion.Enabled = true;
                this.btnReenviarPrevio.Enabled = true;
            }
        }
        /// <summary>
        /// Each progress message overwrites step 6, so the label shows only the latest text.
        /// </summary>
        private void importador_ProcessProgress(object sender, ProcessProgressEventArgs e)
        {
            this.lblPaso6.Text = e.Text.Trim();
            this.lblPaso6.Refresh();
        }
        /// <summary>
        /// Disables sync when the importer starts, matching the exporter's start handler.
        /// </summary>
        private void importador_ProcessStart(object sender, ProcessStartEventArgs e)
        {
            this.btnProcesarImportacion.Enabled = false;
        }

        /// <summary>
        /// Sets the range of a progress bar. A min above max is not checked here.
        /// </summary>
        private void progressControlsReset(System.Windows.Forms.ProgressBar br, int min, int max)
        {
            br.Minimum = min;
            br.Maximum = max;
        }


        /// <summary>
        /// Full screen is stopped before closing, so the shell is restored.
        /// </summary>
        private void mobileToolBar1_ButtonCloseClick(object sender, SELTARIX.Mobile.Controls.Buttons.ButtonClickedEventArgs e)
        {
            global::FullScreen.StopFullScreen(this);
            this.Close();
        }

        /// <summary>
        /// The web service button is shown only once the form is first shown (Shown: Mono raises no
        /// GotFocus for a form with controls), while the constructor hides it.
        /// </summary>
        private void SyncForm_Shown(object sender, System.EventArgs e)
        {
            if (!this.mobileToolBar1.ShowBtnWebService)
            {
                this.mobileToolBar1.ShowBtnWebService = true;
            }
        }

        #endregion
        #region reexportacion
        /// <summary>
        /// Controls of the resend panel, which btnReenviarPrevio_Click shows in place of the sync
        /// button.
        /// </summary>
        private System.Windows.Forms.Button btnReenviar;
        private System.Windows.Forms.ComboBox cboReenviar;
        private System.Windows.Forms.Label lblReenviar;
        private System.Windows.Forms.Label lblPedidos;
        private void btnReenviar_Click(object sender, System.EventArgs e)
        {
            this.lblPedidos.Enabled = false;
            this.lblReenviar.Enabled = false;
            this.btnReenviar.Enabled = false;
            this.cboReenviar.Enabled = false;


            // Re-sending needs an order set loaded from a backup in which both Pedido and
            // PedidoItem have rows. Otherwise nothing is sent. The controls are enabled again once
            // the resend has ended.
            if (this.ds != null)
            {
                if (this.ds.Tables != null)
                {
                    if (this.ds.Tables["Pedido"] != null)
                    {
                        if (this.ds.Tables["Pedido"].Rows.Count > 0)
                        {
                            if (this.ds.Tables["PedidoItem"] != null)
                            {
                                if (this.ds.Tables["PedidoItem"].Rows.Count > 0)
                                {
                                    // This Export is built from the DataSet, not the database, so
                                    // it resends the contents of the backup.
                                    this.reexportador = new Export(this.ds, ref config);
                                    // A new reexportador on each click means the object being sent
                                    // has exactly one ProcessEnd handler from this form.
                                    this.reexportador.ProcessEnd += new Export.ProcessEndEventhandler(reexportador_ProcessEnd);
                                    this.reexportador.DoExport();
                                }
                            }
                        }
                    }
                }
            }
            // These lines run on every path, including when ds is null or has no orders or items.
            this.lblPedidos.Enabled = true;
            this.lblReenviar.Enabled = true;
            this.btnReenviar.Enabled = true;
            this.cboReenviar.Enabled = true;
        }

        private void reexportador_ProcessEnd(object sender, ProcessEndEventArgs e)
        {
            // The result appears only in a message box. The step labels are not changed during a
            // resend.
            if (this.reexportador.EnvioOk)
                MessageBox.Show("Re-envio Ok!");
            else
                MessageBox.Show("Re-envio fallido: " + e.Text);
        }

        /// <summary>
        /// Lists the program folder's files by name only. cboReenviar_SelectedIndexChanged rebuilds
        /// each full path from the same folder.
        /// </summary>
        private void fillCbo()
        {
            string path = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(path);

            System.IO.FileInfo[] files = di.GetFiles();
            // The items are cleared first, so opening the panel again does not list names twice.
            this.cboReenviar.Items.Clear();
            for (int i = 0; i <= files.Length - 1; i++)
            {
                // The single & evaluates both tests. A file is listed when its full path,
                // case-insensitive, holds both "BACKUP" and "VDZ", so a matching folder name lists
                // every file in it.
                if (files[i].FullName.ToUpper().Contains("BACKUP") == true & files[i].FullName.ToUpper().Contains("VDZ") == true)
                {
                    this.cboReenviar.Items.Add(files[i].Name);
                }
            }
        }

        /// <summary>
        /// Hides the resend controls and shows the sync button, leaving btnReenviarPrevio's caption
        /// unchanged.
        /// </summary>
        private void btnCancelar_Click(object sender, System.EventArgs e)
        {
            this.lblPedidos.Visible = false;
            this.lblReenviar.Visible = false;
            this.btnReenviar.Visible = false;
            this.cboReenviar.Visible = false;
            this.btnProcesarImportacion.Visible = true;
        }

        /// <summary>
        /// Runs on each selection. It decompresses the chosen backup beside itself as XML, reads
        /// that into ds, and enables btnReenviar only when the Pedido table has rows.
        /// </summary>
        private void cboReenviar_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (this.cboReenviar.SelectedItem != null)
            {
                string path = System.IO.Path.GetDirectoryName(new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
                // change is a backslash followed by the trimmed file name, so pathFinal is the
                // program folder plus that name.
                string change = "\\" + this.cboReenviar.SelectedItem.ToString().Trim();
                string pathFinal = path + change;
                // The XML path is the backup path with its extension, in any case, changed to XML.
                // Decompress writes to this path, and ReadXml reads it back.
                string pathxml = System.IO.Path.ChangeExtension(pathFinal, "XML");

                // The previous backup is dropped first, so a missing file or a failed decompression
                // leaves nothing to resend.
                this.ds = null;
                this.lblPedidos.Text = String.Empty;
                this.btnReenviar.Enabled = false;
                // When the file is missing or Decompress returns false, ds stays null and
                // btnReenviar stays disabled, as set just above.
                if (System.IO.File.Exists(pathFinal) == true)
                {
                    if (Comprimir.Decompress(pathFinal, pathxml) == true)
                    {

                        // A new DataSet is made for each selection. ReadXml names its tables as
                        // the XML does, and the check below needs one named Pedido.
                        this.ds = new System.Data.DataSet();
                        this.ds.ReadXml(pathxml);
                        // A backup with no Pedido rows leaves the label empty and btnReenviar
                        // disabled.
                        if (this.ds.Tables != null && this.ds.Tables["Pedido"] != null && this.ds.Tables["Pedido"].Rows.Count > 0)
                        {
                            // The file name is read at fixed offsets of change, which starts with
                            // a backslash; a name shorter than 19 characters throws here. Offsets
                            // 7-10 give the year, 11-12 the month, 13-14 the day, 15-16 the hour
                            // and 17-18 the minutes, so the label reads day/month/year.
                            string fecha = change.Substring(13, 2) + "/" + change.Substring(11, 2) + "/" + change.Substring(7, 4);
                            string hora = change.Substring(15, 2) + ":" + change.Substring(17, 2) + " Hs.";
                            // The label shows the order count first, then the date and time taken
                            // from the file name.
                            this.lblPedidos.Text = this.ds.Tables["Pedido"].Rows.Count.ToString() + " pedidos del " + fecha.Trim() + " " + hora;
                            this.btnReenviar.Enabled = true;
                        }
                        else
                        {
                            this.lblPedidos.Text = String.Empty;
                        }
                    }
                }
            }
            else
            {
                // With no selection, the label and button are cleared, but ds keeps any backup
                // loaded earlier.
                this.lblPedidos.Text = String.Empty;
                this.btnReenviar.Enabled = false;
            }
        }

        private void btnReenviarPrevio_Click(object sender, System.EventArgs e)
        {
            // The button toggles by its own caption between "Reenviar", which opens the backup
            // picker, and "Cancelar", which returns to sync. Renaming the caption breaks the
            // toggle.
            if (this.btnReenviarPrevio.Text.ToUpper().Contains("REENVIAR"))
            {
                // fillCbo reloads the list each time the panel opens, so backups added since last
                // time appear.
                this.fillCbo();
                this.btnReenviarPrevio.Text = "Cancelar";
                this.btnReenviar.Visible = true;
                this.btnProcesarImportacion.Visible = false;
                this.lblInternet.Visible = false;
                this.cboReenviar.Visible = true;
                this.lblPedidos.Visible = true;
                this.lblReenviar.Visible = true;
                this.resetLabels();

            }
            else
            {
                this.btnReenviarPrevio.Text = "Reenviar";
                this.btnReenviar.Visible = false;
                this.btnProcesarImportacion.Visible = true;
                // resetLabels below hides lblInternet again, so it ends up hidden in both
                // branches.
                this.lblInternet.Visible = true;
                this.cboReenviar.Visible = false;
                this.lblPedidos.Visible = false;
                this.lblReenviar.Visible = false;
                this.resetLabels();

            }
        }
        #endregion
    }
}
