/*
 * Lists the product families in their Orden order. Picking a family shows its enabled products
 * that have a price in list 1, with the price rounded to two decimals. LoadDataBaseReference must
 * run before the form is shown: it stores the database, opens it if it is closed, and fills the
 * families. Only after that can the product query use the connection. The form goes full screen on
 * Load and leaves full screen when it closes.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Drawing;
using System.Windows.Forms;
using SELTARIX.Mobile.Controls.Buttons;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// Lista las familias de productos; al elegir una muestra sus productos con el precio general.
    /// </summary>
    public class FamiliaSelectForm : System.Windows.Forms.Form
    {
        #region Atributos
        /// <summary>
        /// The general price list, the one the order's product list shows.
        /// </summary>
        private const int PRECIO_GENERAL_ID = 1;

        /// <summary>
        /// Null until LoadDataBaseReference; both queries use its connection.
        /// </summary>
        private VDMobileDataBase database;
        private MobileConfig config;
        #endregion

        #region Designer generated code
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblTitulo;
        private SELTARIX.Mobile.Controls.Buttons.Button26x26 buttonCerrar;
        private System.Windows.Forms.ListBox lstFamilias;
        private System.Windows.Forms.ListView listProductos;
        private System.Windows.Forms.ColumnHeader chDescripcion;
        private System.Windows.Forms.ColumnHeader chPrecio;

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
            this.lblTitulo = new System.Windows.Forms.Label();
            this.buttonCerrar = new SELTARIX.Mobile.Controls.Buttons.Button26x26();
            this.lstFamilias = new System.Windows.Forms.ListBox();
            this.listProductos = new System.Windows.Forms.ListView();
            this.chDescripcion = new System.Windows.Forms.ColumnHeader();
            this.chPrecio = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Bold);
            this.lblTitulo.ForeColor = System.Drawing.Color.Navy;
            this.lblTitulo.Location = new System.Drawing.Point(0, 4);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new System.Drawing.Size(200, 20);
            this.lblTitulo.Text = "FAMILIAS";
            // 
            // buttonCerrar
            // 
            this.buttonCerrar.BackColor = System.Drawing.Color.White;
            this.buttonCerrar.ButtonType = SELTARIX.Mobile.Controls.Buttons.ButtonButton26x26Type.Cerrar;
            this.buttonCerrar.Location = new System.Drawing.Point(212, 0);
            this.buttonCerrar.Name = "buttonCerrar";
            this.buttonCerrar.Size = new System.Drawing.Size(26, 26);
            this.buttonCerrar.TabIndex = 2;
            this.buttonCerrar.ButtonClick += new SELTARIX.Mobile.Controls.Buttons.ButtonBase.ButtonClickEventhandler(this.buttonCerrar_ButtonClick);
            // 
            // lstFamilias
            // 
            this.lstFamilias.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstFamilias.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.lstFamilias.Location = new System.Drawing.Point(0, 28);
            this.lstFamilias.Name = "lstFamilias";
            this.lstFamilias.Size = new System.Drawing.Size(238, 82);
            this.lstFamilias.TabIndex = 0;
            this.lstFamilias.SelectedIndexChanged += new System.EventHandler(this.lstFamilias_SelectedIndexChanged);
            // 
            // listProductos
            // 
            this.listProductos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listProductos.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chDescripcion,
            this.chPrecio});
            this.listProductos.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Regular);
            this.listProductos.FullRowSelect = true;
            this.listProductos.Location = new System.Drawing.Point(0, 112);
            this.listProductos.Name = "listProductos";
            this.listProductos.Size = new System.Drawing.Size(238, 103);
            this.listProductos.TabIndex = 1;
            this.listProductos.View = System.Windows.Forms.View.Details;
            // 
            // chDescripcion
            // 
            this.chDescripcion.Text = "Descripcion";
            this.chDescripcion.Width = 170;
            // 
            // chPrecio
            // 
            this.chPrecio.Text = "Precio";
            this.chPrecio.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.chPrecio.Width = 60;
            // 
            // FamiliaSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(238, 215);
            this.Controls.Add(this.listProductos);
            this.Controls.Add(this.lstFamilias);
            this.Controls.Add(this.buttonCerrar);
            this.Controls.Add(this.lblTitulo);
            this.Name = "FamiliaSelectForm";
            this.Text = "SELTARIX Mobile";
            this.Load += new System.EventHandler(this.FamiliaSelectForm_Load);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FamiliaSelectForm_Closing);
            this.ResumeLayout(false);
        }
        #endregion

        public FamiliaSelectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Needs the database before Show: it fills the family list in Orden order.
        /// </summary>
        public void LoadDataBaseReference(ref VDMobileDataBase db, ref MobileConfig cfg)
        {
            database = db;
            config = cfg;
            llenarFamilias();
        }

        #region Privados
        private void llenarFamilias()
        {
            // The product query opens nothing itself, so the connection opened here is the one it
            // later relies on.
            if (!database.Opened) { database.Open(); }
            string SQL = "SELECT FamiliaID, Descripcion, Orden FROM ProductoFamilia ORDER BY Orden";
            SqlCeCommand cmd = new SqlCeCommand(SQL, database.Connection);
            SqlCeDataAdapter sqlDA = new SqlCeDataAdapter(cmd);
            DataTable dt = new DataTable("Familias");
            sqlDA.Fill(dt);
            sqlDA.Dispose();
            cmd.Dispose();

            lstFamilias.BeginUpdate();
            lstFamilias.Items.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                // Convert.ToInt16 throws if a FamiliaID falls outside the short range, and then
                // the list is left half filled.
                lstFamilias.Items.Add(new FamiliaComboBoxItem(Convert.ToInt16(dr["FamiliaID"]), dr["Descripcion"].ToString().Trim(), dr["Orden"].ToString().Trim()));
            }
            lstFamilias.EndUpdate();
            // After a refill no family is selected, so any products from an earlier family are
            // cleared.
            listProductos.Items.Clear();
            dt.Dispose();
        }

        /// <summary>
        /// The family's enabled products that have a general price, by short description.
        /// </summary>
        private void llenarProductos(short familiaID)
        {
            // The inner join leaves out products that have no row for the general price list, and
            // a disabled product is matched by the text 'False'.
            string SQL = @"SELECT Producto.DescripcionCorta, ProductoListaPrecioItem.PrecioFinal AS PrecioGeneral
FROM            Producto INNER JOIN
                         ProductoListaPrecioItem ON Producto.ProductoID = ProductoListaPrecioItem.ProductoID
WHERE        (Producto.Inhabilitado = 'False') AND (Producto.FamiliaID = @FamiliaID) AND (ProductoListaPrecioItem.PrecioID = @PrecioID)
ORDER BY Producto.DescripcionCorta";
            SqlCeCommand cmd = new SqlCeCommand(SQL, database.Connection);
            cmd.Parameters.AddWithValue("@FamiliaID", familiaID);
            cmd.Parameters.AddWithValue("@PrecioID", PRECIO_GENERAL_ID);
            SqlCeDataAdapter sqlDA = new SqlCeDataAdapter(cmd);
            DataTable dt = new DataTable("Productos");
            sqlDA.Fill(dt);
            sqlDA.Dispose();
            cmd.Dispose();

            listProductos.BeginUpdate();
            listProductos.Items.Clear();
            foreach (DataRow dr in dt.Rows)
            {
                ListViewItem lvi = new ListViewItem(dr["DescripcionCorta"].ToString().Trim());
                // Math.Round keeps two decimals but does not pad them, so 10.5 shows as "10.5" and
                // 3.14159 as "3.14", using the current culture's decimal separator.
                lvi.SubItems.Add(Math.Round(Convert.ToDouble(dr["PrecioGeneral"]), 2).ToString());
                listProductos.Items.Add(lvi);
            }
            listProductos.EndUpdate();
            dt.Dispose();
        }
        #endregion

        #region Eventos Controles
        private void lstFamilias_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast gives null when the selection is cleared (index -1), so no query runs then.
            FamiliaComboBoxItem familia = lstFamilias.SelectedItem as FamiliaComboBoxItem;
            if (familia != null)
            {
                llenarProductos(familia.FamiliaID);
            }
        }

        private void buttonCerrar_ButtonClick(object sender, ButtonBaseClickedEventArgs e)
        {
            this.Close();
        }

        private void FamiliaSelectForm_Load(object sender, EventArgs e)
        {
            // Full screen starts here and is undone in Closing, so every way of closing this form
            // restores the screen.
            FullScreen.StartFullScreen(this);
        }

        private void FamiliaSelectForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FullScreen.StopFullScreen(this);
        }
        #endregion
    }
}
