/*
 * Opens the device database when the main window is built, wraps it in a MobileConfig that also
 * holds the primary screen's size, and passes both by reference to the toolbar and to each screen
 * it opens. Each toolbar or button click shows a shared instance of another form (configuration,
 * sync, prices or order) through DefInstance and VDShow. When the config raises SyncReady, the
 * open order forms reload their products. The database is closed when this window closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELTARIX.Mobile.Controls.Buttons;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// Ventana principal: abre la base del dispositivo y la configuración, y desde su barra abre
    /// las demás pantallas.
    /// </summary>
    public class Mainform : Form
    {
        private MobileToolBar mobileToolBar1;
        private SELTARIX.Mobile.Controls.Buttons.Button100x70 buttonPedido;
        /// <summary>
        /// Opened once in the constructor and closed in Mainform_Closed. The toolbar and every
        /// screen opened from here get this same instance by reference.
        /// </summary>
        private VDMobileDataBase database;
        private MobileConfig config;
        private string pedidoID;

        private void InitializeComponent()
        {
            this.mobileToolBar1 = new SELTARIX.Mobile.Controls.Buttons.MobileToolBar();
            this.buttonPedido = new SELTARIX.Mobile.Controls.Buttons.Button100x70();
            this.SuspendLayout();
            // 
            // mobileToolBar1
            // 
            this.mobileToolBar1.Location = new System.Drawing.Point(0, 0);
            this.mobileToolBar1.Name = "mobileToolBar1";
            this.mobileToolBar1.Size = new System.Drawing.Size(238, 26);
            this.mobileToolBar1.ButtonConfigClick += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.ButtonConfigClickedEventhandler(this.mobileToolBar1_ButtonConfigClick);
            this.mobileToolBar1.ButtonCloseClick += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.ButtonCloseClickedEventhandler(this.mobileToolBar1_ButtonCloseClick);
            this.mobileToolBar1.ButtonMinimizeClick += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.ButtonMinimizeClickedEventhandler(this.mobileToolBar1_ButtonMinimizeClick);
            this.mobileToolBar1.ButtonSyncClick += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.ButtonSyncClickedEventhandler(this.mobileToolBar1_ButtonSyncClick);
            this.mobileToolBar1.ButtonPrecioClick += new SELTARIX.Mobile.Controls.Buttons.MobileToolBar.ButtonPrecioClickedEventhandler(this.mobileToolBar1_ButtonPrecioClick);
            // 
            // buttonPedido
            // 
            this.buttonPedido.BackColor = System.Drawing.Color.White;
            this.buttonPedido.ButtonType = SELTARIX.Mobile.Controls.Buttons.Button100x70Type.Pedido;
            this.buttonPedido.Location = new System.Drawing.Point(14, 40);
            this.buttonPedido.Name = "buttonPedido";
            this.buttonPedido.Size = new System.Drawing.Size(100, 70);
            this.buttonPedido.TabIndex = 1;
            this.buttonPedido.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonPedido_ButtonClick);
            // 
            // Mainform
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(240, 294);
            this.Controls.Add(this.buttonPedido);
            this.Controls.Add(this.mobileToolBar1);
            this.Name = "Mainform";
            this.Text = "SELTARIX Mobile";
            this.Load += new System.EventHandler(this.Mainform_Load);
            this.Closed += new System.EventHandler(this.Mainform_Closed);
            this.ResumeLayout(false);
        }

        /// <param name="pedidoID">El argumento de la línea de comandos; ninguna pantalla lo usa.</param>
        public Mainform(string pedidoID)
        {
            InitializeComponent();
            this.pedidoID = pedidoID;
            this.database = new VDMobileDataBase();
            // Open runs before MobileConfig is built, so the config receives a database that is
            // already open.
            this.database.Open();
            this.config = new MobileConfig(this.database);
            this.config.ScreenWidth = Screen.PrimaryScreen.Bounds.Width;
            this.config.ScreenHeight = Screen.PrimaryScreen.Bounds.Height;
            this.config.SyncReady += new MobileConfig.SyncReadyEventhandler(this.config_SyncReady);
        }

        private void Mainform_Load(object sender, EventArgs e)
        {
            FullScreen.StartFullScreen(this);
            this.mobileToolBar1.FormType = MobileToolBar.FormTypes.Principal;
            // The toolbar gets the same database and config that this form hands to the screens it
            // opens.
            this.mobileToolBar1.InitData(ref this.database, ref this.config);
            this.mobileToolBar1.ShowBtnEditGroup = false;
            this.mobileToolBar1.ShowBtnRowScrollGroup = false;
            this.mobileToolBar1.ShowBtnConfig = true;
            this.mobileToolBar1.ShowBtnSync = true;
            this.mobileToolBar1.ShowBtnPrecio = true;
            this.mobileToolBar1.ShowBtnCalc = true;
            this.mobileToolBar1.ShowBtnMinimize = true;
            this.mobileToolBar1.ShowBtnClose = true;
        }

        private void mobileToolBar1_ButtonConfigClick(object sender, ButtonClickedEventArgs e)
        {
            ConfigForm.DefInstance.VDShow(ref this.database, ref this.config);
        }

        private void mobileToolBar1_ButtonSyncClick(object sender, ButtonClickedEventArgs e)
        {
            SyncForm.DefInstance.VDShow(ref this.database, ref this.config);
        }

        /// <summary>
        /// Tras sincronizar, las pantallas abiertas recargan lo que leyeron de la base.
        /// </summary>
        private void config_SyncReady(object sender, SyncReadyEventArgs e)
        {
            // Walks Application.OpenForms so that every PedidoForm on screen reloads its product
            // list, not only the shared instance.
            foreach (Form f in Application.OpenForms)
            {
                if (f is PedidoForm)
                    ((PedidoForm)f).RefrescarProductos();
            }
        }

        private void mobileToolBar1_ButtonPrecioClick(object sender, ButtonClickedEventArgs e)
        {
            PreciosForm.DefInstance.VDShow(ref this.database, ref this.config);
        }

        /// <summary>
        /// InitData hands the database to the order's product picker; VDShow then shows the form.
        /// </summary>
        private void buttonPedido_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            PedidoForm.DefInstance.InitData(ref this.database, ref this.config);
            PedidoForm.DefInstance.VDShow(ref this.database, ref this.config);
        }

        private void mobileToolBar1_ButtonMinimizeClick(object sender, ButtonClickedEventArgs e)
        {
            // Minimizing only changes the window state, so the database stays open.
            this.WindowState = FormWindowState.Minimized;
        }

        private void mobileToolBar1_ButtonCloseClick(object sender, ButtonClickedEventArgs e)
        {
            this.Close();
        }

        private void Mainform_Closed(object sender, EventArgs e)
        {
            // The database is closed here, once, when the main window closes.
            this.database.Close();
        }
    }
}
