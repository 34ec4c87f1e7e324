using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Text.RegularExpressions;

namespace SELTARIX.Mobile
{
    /// <summary>
    /// Registro de un producto con su precio general y los recargos de las listas 1 a 3.
    /// </summary>
    public class RegistroProducto
    {
        #region Constantes
        /// <summary>
        /// The general price is the PrecioID 1 row of ProductoListaPrecioItem, the same list that
        /// the product list of ProductosForm shows as PrecioGeneral.
        /// </summary>
        private const int PRECIO_GENERAL_ID = 1;
        #endregion
        #region Variables Privadas
        private int productoID;
        private string descripcionLarga;
        private string descripcionExtra;
        private string rub_cod;
        private double precioFinalBulto;
        private short unidades;
        private short unidadesPorCaja;
        private bool ventaPorUnidad;
        private double lista1;
        private double lista2;
        private double lista3;
        #endregion
        #region Metodos Publicos
        #region Properties
        public int ProductoID
        {
            get { return this.productoID; }
            set { this.productoID = value; }
        }
        public string DescripcionLarga
        {
            get { return this.descripcionLarga; }
            set { this.descripcionLarga = value; }
        }
        public string DescripcionExtra
        {
            get { return this.descripcionExtra; }
            set { this.descripcionExtra = value; }
        }
        /// <summary>
        /// Rubro y codigo del producto, "rubro/codigo": ProductoID 1200034 gives "12/34", the form
        /// the price check accepts as a factory code.
        /// </summary>
        public string Rub_cod
        {
            get { return this.rub_cod; }
            set { this.rub_cod = value; }
        }
        /// <summary>
        /// Precio general de la caja (bulto), before any list surcharge or discount.
        /// </summary>
        public double PrecioFinalBulto
        {
            get { return this.precioFinalBulto; }
            set { this.precioFinalBulto = value; }
        }
        /// <summary>
        /// Unidades de la caja (Producto.UnidadesCaja): the per-unit price is PrecioFinalBulto
        /// divided by this.
        /// </summary>
        public short Unidades
        {
            get { return this.unidades; }
            set { this.unidades = value; }
        }
        /// <summary>
        /// Cantidad por bulto read from the long description, "(C12)" or "(12C)" giving 12; 0 when
        /// the description has no such mark.
        /// </summary>
        public short UnidadesPorCaja
        {
            get { return this.unidadesPorCaja; }
            set { this.unidadesPorCaja = value; }
        }
        public bool VentaPorUnidad
        {
            get { return this.ventaPorUnidad; }
            set { this.ventaPorUnidad = value; }
        }
        /// <summary>
        /// Recargo de la lista 1 en porcentaje (ClienteListaPrecio.Recargo of ListaID 1).
        /// </summary>
        public double Lista1
        {
            get { return this.lista1; }
            set { this.lista1 = value; }
        }
        /// <summary>
        /// Recargo de la lista 2 en porcentaje.
        /// </summary>
        public double Lista2
        {
            get { return this.lista2; }
            set { this.lista2 = value; }
        }
        /// <summary>
        /// Recargo de la lista 3 en porcentaje.
        /// </summary>
        public double Lista3
        {
            get { return this.lista3; }
            set { this.lista3 = value; }
        }
        #endregion
        /// <summary>
        /// A product as the order's product list knows it: no list surcharges are loaded, so
        /// Lista1 to Lista3 stay 0.
        /// </summary>
        public RegistroProducto(int productoID, string descripcionLarga, short unidades, double precioFinalBulto, bool ventaPorUnidad)
        {
            this.initVars();
            this.productoID = productoID;
            this.rub_cod = rubroCodigo(productoID);
            this.descripcionLarga = (descripcionLarga == null) ? string.Empty : descripcionLarga;
            this.unidadesPorCaja = cantidadPorBulto(this.descripcionLarga);
            this.unidades = unidades;
            this.precioFinalBulto = precioFinalBulto;
            this.ventaPorUnidad = ventaPorUnidad;
        }

        /// <summary>
        /// Only the row's ProductoID is used; the product, its general price and the surcharges of
        /// lists 1 to 3 are read from the device database. A product missing from Producto keeps
        /// its ID and empty values.
        /// </summary>
        public RegistroProducto(DataRow dr, ref VDMobileDataBase db)
        {
            this.initVars();
            //Cargo ProductoID
            if (dr["ProductoID"] != DBNull.Value)
            {
                if (dr["ProductoID"].ToString().Trim().Length >= 1)
                {
                    try
                    {
                        this.productoID = Convert.ToInt32(dr["ProductoID"].ToString());
                    }
                    catch (Exception ex) { }
                }
            }
            this.rub_cod = rubroCodigo(this.productoID);

            if (!db.Opened) { db.Open(); }
            this.cargarProducto(db.Connection);
            this.cargarPrecioGeneral(db.Connection);
            this.cargarRecargosListas(db.Connection);
        }
        #endregion

        #region Metodos Privados
        private void initVars()
        {
            this.productoID = 0;
            this.descripcionLarga = string.Empty;
            this.descripcionExtra = string.Empty;
            this.rub_cod = string.Empty;
            this.precioFinalBulto = 0;
            this.unidades = 0;
            this.unidadesPorCaja = 0;
            this.ventaPorUnidad = false;
            this.lista1 = 0;
            this.lista2 = 0;
            this.lista3 = 0;
        }

        private void cargarProducto(SqlCeConnection conn)
        {
            // The import writes the bit as the text "True"/"False". SQL Server Compact turns it into
            // 1/0 and the SQLite stand-in keeps the text, which its reader then gives back as false;
            // comparing in SQL reads it right on both.
            string sql = "SELECT DescripcionLarga, DescripcionExtra, UnidadesCaja, " +
                "CASE WHEN VentaPorUnidad = 'True' OR VentaPorUnidad = 1 THEN 1 ELSE 0 END AS VentaPorUnidad " +
                "FROM Producto WHERE ProductoID = @ProductoID";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.Parameters.AddWithValue("@ProductoID", this.productoID);
            SqlCeDataAdapter adp = new SqlCeDataAdapter(cmd);
            DataTable dt = new DataTable("Producto");
            adp.Fill(dt);
            adp.Dispose();
            cmd.Dispose();
            if (dt.Rows.Count == 0) { return; }

            DataRow dr = dt.Rows[0];
            if (dr["DescripcionLarga"] != DBNull.Value)
            {
                this.descripcionLarga = dr["DescripcionLarga"].ToString().Trim();
                this.unidadesPorCaja = cantidadPorBulto(this.descripcionLarga);
            }
            if (dr["DescripcionExtra"] != DBNull.Value)
            {
                this.descripcionExtra = dr["DescripcionExtra"].ToString().Trim();
            }
            if (dr["UnidadesCaja"] != DBNull.Value)
            {
                try
                {
                    this.unidades = Convert.ToInt16(dr["UnidadesCaja"]);
                }
                catch (Exception ex) { }
            }
            this.ventaPorUnidad = (Convert.ToInt32(dr["VentaPorUnidad"]) == 1);
        }

        private void cargarPrecioGeneral(SqlCeConnection conn)
        {
            string sql = "SELECT PrecioFinal FROM ProductoListaPrecioItem WHERE ProductoID = @ProductoID AND PrecioID = @PrecioID";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.Parameters.AddWithValue("@ProductoID", this.productoID);
            cmd.Parameters.AddWithValue("@PrecioID", PRECIO_GENERAL_ID);
            object precio = cmd.ExecuteScalar();
            cmd.Dispose();
            if (precio != null && precio != DBNull.Value)
            {
                try
                {
                    this.precioFinalBulto = Convert.ToDouble(precio);
                }
                catch (Exception ex) { }
            }
        }

        /// <summary>
        /// The surcharges are per list, not per product: the same three percentages apply to every
        /// product. A list missing from ClienteListaPrecio stays 0.
        /// </summary>
        private void cargarRecargosListas(SqlCeConnection conn)
        {
            string sql = "SELECT ListaID, Recargo FROM ClienteListaPrecio";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            SqlCeDataAdapter adp = new SqlCeDataAdapter(cmd);
            DataTable dt = new DataTable("ClienteListaPrecio");
            adp.Fill(dt);
            adp.Dispose();
            cmd.Dispose();
            foreach (DataRow dr in dt.Rows)
            {
                if (dr["ListaID"] == DBNull.Value || dr["Recargo"] == DBNull.Value) { continue; }
                try
                {
                    int lista = Convert.ToInt32(dr["ListaID"]);
                    double recargo = Convert.ToDouble(dr["Recargo"]);
                    if (lista == 1) { this.lista1 = recargo; }
                    if (lista == 2) { this.lista2 = recargo; }
                    if (lista == 3) { this.lista3 = recargo; }
                }
                catch (Exception ex) { }
            }
        }

        /// <summary>
        /// The ten-digit layout of the product code: the first five digits are the rubro and the
        /// last five the codigo.
        /// </summary>
        private static string rubroCodigo(int productoID)
        {
            if (productoID <= 0) { return string.Empty; }
            return (productoID / 100000).ToString() + "/" + (productoID % 100000).ToString();
        }

        /// <summary>
        /// The pack size mark of a long description: "(C12)", "(C 12)" or "(12C)" give 12, in any
        /// case and wherever the mark is in the text. No mark, or a number that does not fit a
        /// short, gives 0.
        /// </summary>
        private static short cantidadPorBulto(string descripcion)
        {
            Match m = Regex.Match(descripcion, @"\(\s*C\s*(\d+)\s*\)|\(\s*(\d+)\s*C\s*\)", RegexOptions.IgnoreCase);
            if (!m.Success) { return 0; }
            string numero = m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value;
            short cantidad;
            if (short.TryParse(numero, out cantidad)) { return cantidad; }
            return 0;
        }
        #endregion
    }
}
