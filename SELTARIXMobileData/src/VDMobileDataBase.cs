/*
 * Manages a local SQL Server Compact database file, VDMobile.sdf, kept in the assembly's folder.
 * On first use, Open builds the file and every table if the file is missing, then keeps one shared
 * connection open. Buscar, HasRows and BuscarUno open that connection lazily and run SQL built by
 * concatenating the table, condition and field arguments. Errors are shown in a message box and
 * swallowed, so callers see an empty table, false or null instead of an exception. Close disposes
 * the connection, and a later Open creates a fresh one.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using System.IO;

namespace SELTARIX.Mobile
{
   /// <summary>
   /// Esta clase maneja la base de datos del dispositivo móvil remoto.
   /// </summary>
   public class VDMobileDataBase
   {
       #region Variables Privadas
       /// <summary>
       /// Single connection shared by every query method. Open creates it and Close disposes it.
       /// </summary>
       private SqlCeConnection connection;
       /// <summary>
       /// Replaced by a new table on every Buscar call, so it only ever holds the last query's
       /// rows.
       /// </summary>
       private DataTable searchResults;
       private string database;
       private string connectionString;
       /// <summary>
       /// Open, Close and the query methods rely on this flag instead of the connection's own
       /// state. Setting it through the public property does not open or close anything.
       /// </summary>
       private bool opened;
       #endregion

       /// <summary>
       /// Replacing the connection here does not update opened, so the two can disagree.
       /// </summary>
       public SqlCeConnection Connection
       {
           get { return this.connection; }
           set { this.connection = value; }
       }
       /// <summary>
       /// Resultados de la última consulta.
       /// </summary>
       public DataTable SearchResults
       {
           get { return this.searchResults; }
           set { this.searchResults = value; }
       }
       public bool Opened
       {
           get { return this.opened; }
           set { this.opened = value; }
       }
       
       public VDMobileDataBase()
        {
            // CodeBase is a URI, so it is converted to a local path before taking the directory.
            // The database always sits beside the assembly as VDMobile.sdf.
            database = System.IO.Path.GetDirectoryName(new Uri(this.GetType().Assembly.GetName().CodeBase).LocalPath) + "\\VDMobile.sdf";
            connectionString = "Data Source = " + database;
            opened = false;           
        }

       /// <summary>
       /// Creates the empty file, then opens a separate connection used only to create the tables,
       /// and closes it at the end. A failure at any table shows the message and skips the
       /// remaining tables. The partly built file stays on disk, and Open only calls this when the
       /// file is missing, so later runs do not retry.
       /// </summary>
       private void crearEstructura()
       { 
           try
           {  
                SqlCeEngine engine = new SqlCeEngine(connectionString);
                engine.CreateDatabase();
                engine.Dispose();

           
                SqlCeConnection conn = new SqlCeConnection(connectionString);
                conn.Open();

                // None of the tables declare foreign keys, so this order carries no constraint
                // dependency.
                this.crearTablaProducto(conn);
                this.crearTablaProductoMarca(conn);
                this.crearTablaProductoListaPrecioItem(conn);
                this.crearTablaProductoListaPrecio(conn);                                             
                this.crearTablaProductoDescuento(conn);
                this.crearTablaProductoFamilia(conn);
                this.crearTablaProductoCodigoBarra(conn);
                this.crearTablaCombo(conn);
                this.crearTablaComboItem(conn);
                this.crearTablaCliente(conn);
                this.crearTablaClienteDatos(conn);
                this.crearTablaClienteListaPrecio(conn);
                this.crearTablaCobro(conn);
                this.crearTablaCobroItem(conn);
                this.crearTablaCobroInstrumento(conn);
                this.crearTablaCobroInstrumentoTipo(conn);
                this.crearTablaBanco(conn);                
                this.crearTablaPedido(conn);
                this.crearTablaPedidoItem(conn);              
                this.crearTablaVenta(conn);
                this.crearTablaVentaItem(conn);
                this.crearTablaPais(conn);
                this.crearTablaProvincia(conn);
                this.crearTablaLocalidad(conn);
                this.crearTablaNovedad(conn);
                this.crearTablaProductoStock(conn);
                this.crearTablaNuevosCodigos(conn);
                conn.Close();
                conn.Dispose();
           }
           catch (Exception ex)
           {
               MessageBox.Show(ex.Message);
           }
       }

       /// <summary>
       /// Each crearTabla method runs one CREATE TABLE on the open connection passed in. It throws
       /// if the table already exists, and crearEstructura catches that.
       /// </summary>
       private void crearTablaProducto(SqlCeConnection conn)
       {
            string sql = @"CREATE TABLE Producto (
                                ProductoID          int             NOT NULL PRIMARY KEY, 
                                MarcaID	            int	            NOT NULL,
                                FamiliaID           int	            NOT NULL,
                                DescripcionLarga	nvarchar(100)	NOT NULL,
                                DescripcionCorta    nvarchar(20)    NOT NULL,
                                DescripcionExtra    nvarchar(254)   NOT NULL,
                                Inhabilitado        bit             NOT NULL,
                                UnidadesCajaMadre   smallint	    NOT NULL,
                                UnidadesCaja        smallint	    NOT NULL,
                                VentaPorUnidad	    bit	            NOT NULL,
                                Ubicacion	        nvarchar(16)    NOT NULL,
                                CodigoFabrica	    nvarchar(15)    NOT NULL,
                                ProveedorID	        int	            NOT NULL )";              
           SqlCeCommand cmd = new SqlCeCommand(sql, conn);
           cmd.ExecuteNonQuery();
       }
       private void crearTablaProductoMarca(SqlCeConnection conn)
       {
            string sql = @"CREATE TABLE ProductoMarca (
                                MarcaID	                int	         NOT NULL PRIMARY KEY,
                                Descripcion             nvarchar(50) NOT NULL )";
           SqlCeCommand cmd = new SqlCeCommand(sql, conn);
           cmd.ExecuteNonQuery();
       }
       private void crearTablaProductoListaPrecioItem(SqlCeConnection conn)
       {
           // PrecioID and ProductoID refer to ProductoListaPrecio and Producto by value only; no
           // constraint ties them.
           string sql = @"CREATE TABLE ProductoListaPrecioItem (
                                PrecioItemID	int	        NOT NULL PRIMARY KEY,
                                PrecioID	    int	        NOT NULL,
                                ProductoID	    int     	NOT NULL,
                                PrecioFinal     money	    NOT NULL )";
           SqlCeCommand cmd = new SqlCeCommand(sql, conn);
           cmd.ExecuteNonQuery();
       }
       private void crearTablaProductoListaPrecio(SqlCeConnection conn)
       {
           string sql = @"CREATE TABLE ProductoListaPrecio (
                                PrecioID	    int	        NOT NULL PRIMARY KEY,
                                Desde	    datetime     	NOT NULL,
                                Hasta	    datetime     	NOT NULL,
                                Descripcion     nvarchar(20)   NOT NULL )";
           SqlCeCommand cmd = new SqlCeCommand(sql, conn);
           cmd.ExecuteNonQuery();
       }
       private void crearTablaProductoDescuento(SqlCeConnection conn)
       {
           string sql = @"CREATE TABLE ProductoDescuento (
                                DescuentoID	    int	         NOT NULL PRIMARY KEY,
                                ProductoID	    int    NOT NULL,
                                Observaciones	nvarchar(50)	 NOT NULL,
                                Desde       datetime    NOT NULL,
                                Hasta       datetime    NOT NULL )";
           SqlCeCommand cmd = new SqlCeCommand(sql, conn);
           cmd.ExecuteNonQuery();
       }
       private void crearTablaProductoFamilia(SqlCeConnection conn)
       {
           // Orden is fixed-width nchar(60), so stored values are space-padded to 60 characters;
           // compare or sort with that in mind.
           string sql = @"CREATE TABLE ProductoFamilia (
                                FamiliaID                   int	         NOT NULL PRIMARY KEY,
                                Orden  	                nchar(60)     NOT NULL,
                                Descripcion  	            nvarchar(50)	 NOT NULL)";
           SqlCeCommand cmd = new SqlCeCommand(sql, conn);
           cmd.ExecuteNonQuery();
       }
       private void crearTablaProductoCodigoBarra(SqlCeConnection conn)
       {
           // Codigo is nchar(20) and therefore space-padded, so a shorter barcode must be matched
           // with the padding or trimmed.
           string sql = @"CREATE TABLE ProductoCodigoBarra (
                                CodigoBarraID	                int	         NOT NULL PRIMARY KEY,
                                ProductoID             int NOT NULL, 
                                Codigo  nchar(20) NOT NULL )";
           SqlCeCommand cmd = new SqlCeCommand(sql, conn);
           cmd.ExecuteNonQuery();
       }
       private void crearTablaCombo(SqlCeConnection conn)
       {
           string sql = @"CREATE TABLE Combo (
                                ComboID	    int	        NOT NULL PRIMARY KEY,
                                Descripcion     nvarchar(50)   NOT NULL,
                                Desde	    datetime     	NOT NULL,
                                Hasta	    datetime     	NOT NULL)";
           SqlCeCommand cmd = new SqlCeCommand(sql, conn);
           cmd.ExecuteNonQuery();
       }       
       private void crearTablaComboItem(SqlCeConnection conn)
       {
           // ComboItemID is bigint, unlike the int keys of most other tables.
           string sql = @"CREATE TABLE ComboItem (
                                ComboItemID	    bigint	        NOT NULL PRIMARY KEY,
                                ComboID	    int	        NOT NULL ,
                                ProductoID     int   NOT NULL,
                                Cantidad   int     	NOT NULL,
                                Descuento	    money     	NOT NULL)";
           SqlCeCommand cmd = new SqlCeCommand(sql, conn);
           cmd.ExecuteNonQuery();
       }

        private void crearTablaCliente(SqlCeConnection conn)
       {
                // ListaID is tinyint (0 to 255) to match ClienteListaPrecio.ListaID. CUIT is
                // stored as a number, so any leading zeros or separators are not kept.
                string sql = @"CREATE TABLE Cliente (
                                ClienteID	        int	    NOT NULL PRIMARY KEY,
                                RazonSocial	            nvarchar(50)	NOT NULL,
                                CUIT             bigint	            NOT NULL,
                                Domicilio	        nvarchar(100)	    NOT NULL,
                                Telefono              nvarchar(50)	    NOT NULL,
                                tipoResponsable  nvarchar(3)    NOT NULL,   
                                ListaID         tinyint	            NOT NULL,
                                ZonaID         smallint	            NOT NULL,
                                SeccionID         smallint	            NOT NULL,
                                DiasVisita          nchar(10)  NOT NULL,
                                LocalidadID         smallint    NOT NULL )";
                SqlCeCommand cmd = new SqlCeCommand(sql, conn);
                cmd.ExecuteNonQuery();
       }
 
        private void crearTablaClienteDatos(SqlCeConnection conn)
       {
                // Repeats Cliente's columns and adds PedidoID and VendedorID, so each row ties a
                // copy of client data to one order.
                string sql = @"CREATE TABLE ClienteDatos (
                                ClienteDatosID	        int	    NOT NULL PRIMARY KEY,
                                PedidoID        int NOT NULL,
                                VendedorID      int NOT NULL,
                                RazonSocial	            nvarchar(50)	NOT NULL,
                                CUIT             bigint	            NOT NULL,
                                Domicilio	        nvarchar(100)	    NOT NULL,
                                Telefono              nvarchar(50)	    NOT NULL,
                                tipoResponsable  nvarchar(3)    NOT NULL,   
                                ListaID         tinyint	            NOT NULL,
                                ZonaID         smallint	            NOT NULL,
                                SeccionID         smallint	            NOT NULL,
                                DiasVisita          nchar(10)  NOT NULL,
                                LocalidadID         smallint    NOT NULL )";
               SqlCeCommand cmd = new SqlCeCommand(sql, conn);
               cmd.ExecuteNonQuery();
       }
       
        private void crearTablaClienteListaPrecio(SqlCeConnection conn)
       {
           string sql = @"CREATE TABLE ClienteListaPrecio (
                                ListaID	    tinyint	        NOT NULL PRIMARY KEY,
                                Descripcion     nvarchar(20)   NOT NULL,
                                Recargo     money       NOT NULL)";
           SqlCeCommand cmd = new SqlCeCommand(sql, conn);
           cmd.ExecuteNonQuery();
       }

        private void crearTablaCobro(SqlCeConnection conn)
        {
            string sql = "CREATE TABLE Cobro (" +
                "CobroID	    int	        NOT NULL PRIMARY KEY, " +
                "ClienteID     int   NOT NULL, " +
                "Fecha   datetime       NOT NULL," +
                "Prefijo smallint    NOT NULL, " +
                "Numero  int     NOT NULL, " +
                "Total   money   NOT NULL)";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
        private void crearTablaCobroItem(SqlCeConnection conn)
        {
            string sql = "CREATE TABLE CobroItem (" +
                "CobroItemID	    int	        NOT NULL PRIMARY KEY, " +
                "CobroID     int   NOT NULL, " +
                "VentaID   int  NOT NULL, " +
                "Importe  money   NOT NULL)";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
       private void crearTablaCobroInstrumento(SqlCeConnection conn)
        {
            // Emisor is the only nullable column here; a row must supply every other value,
            // including both dates.
            string sql = "CREATE TABLE CobroInstrumento (" +
                "InstrumentoID	    int	        NOT NULL PRIMARY KEY, " +
                "CobroID     int   NOT NULL, " +
                "InstrumentoTipoID     tinyint  NOT NULL," +
                "Descripcion  nvarchar(20)   NOT NULL," +
                "BancoID smallint    NOT NULL, " +
                "Sucursal smallint   NOT NULL, " +
                "CodigoPostal    smallint    NOT NULL, " +
                "Numero  bigint  NOT NULL, " +
                "FechaPago   datetime    NOT NULL,"+
                "Cruzado bit NOT NULL, "+
                "FechaEmision    datetime NOT NULL,"+
                "CuitEmisor  bigint NOT NULL,"+
                "Emisor nvarchar(50))";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
       private void crearTablaCobroInstrumentoTipo(SqlCeConnection conn)
        {
            string sql = "CREATE TABLE CobroInstrumentoTipo (" +
                "InstrumentoTipoID	    tinyint	        NOT NULL PRIMARY KEY, " +
                "Descripcion     nchar(10)   NOT NULL," +
                "OperacionTipo tinyint   NOT NULL)";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
       private void crearTablaBanco(SqlCeConnection conn)
        {
            string sql = @"CREATE TABLE Banco (
                                BancoID	    smallint       NOT NULL PRIMARY KEY,
                                Descripcion     nvarchar(50)   NOT NULL)";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
        private void crearTablaPedido(SqlCeConnection conn)
        {
            // Observaciones is the table's only nullable column, which is why RegistroPedido
            // checks it for DBNull. Prefijo is smallint (up to 32767), while PrefijoNumero holds
            // an int and pads it to 4 digits.
            string sql = "CREATE TABLE Pedido (" +
                "PedidoID	    int	        NOT NULL PRIMARY KEY, " +
                "ClienteID     int   NOT NULL, " +
                "Fecha   datetime       NOT NULL," +
                "Prefijo smallint    NOT NULL, " +
                "Numero  int     NOT NULL, " +
                "Total   money   NOT NULL," +
                "Observaciones nvarchar(250))";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
        private void crearTablaPedidoItem(SqlCeConnection conn)
        {
            // ComboID is NOT NULL, so every item row needs a ComboID value, combo or not.
            string sql = "CREATE TABLE PedidoItem (" +
                "PedidoItemID	    bigint	        NOT NULL PRIMARY KEY, " +
                "PedidoID     int   NOT NULL," +
                "ProductoID int       NOT NULL, " +
                "ComboID int NOT NULL, " +
                "Cantidad  int     NOT NULL," +
                "Bonificacion   money   NOT NULL," +
                "SubTotal   money   NOT NULL," +
                "Precio  money   NOT NULL)";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
        private void crearTablaVenta(SqlCeConnection conn)
        {
            // Saldo is kept next to Total. CobroItem.VentaID refers to VentaID by value.
            string sql = "CREATE TABLE Venta (" +
                "VentaID	    int	        NOT NULL PRIMARY KEY, " +
                "ClienteID     int   NOT NULL, " +
                "Fecha   datetime       NOT NULL," +
                "TipoComprobante nchar(3) NOT NULL,"+
                "Prefijo smallint    NOT NULL, " +
                "Numero  int     NOT NULL, " +
                "Total   money   NOT NULL," +
                "Saldo   money   NOT NULL)";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
        private void crearTablaVentaItem(SqlCeConnection conn)
        {
            string sql = "CREATE TABLE VentaItem (" +
                "VentaItemID	    int	        NOT NULL PRIMARY KEY, " +
                "VentaID     int   NOT NULL," +
                "ProductoID   int       NOT NULL, " +
                "Cantidad int NOT NULL, " +
                "Bonificacion   money   NOT NULL," +
                "SubTotal   money   NOT NULL)";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }

        private void crearTablaPais(SqlCeConnection conn)
        {
            string sql = @"CREATE TABLE Pais (
                                PaisID	    smallint	        NOT NULL PRIMARY KEY,
                                Descripcion     nvarchar(30)  NOT NULL)";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
        private void crearTablaProvincia(SqlCeConnection conn)
        {
            string sql = @"CREATE TABLE Provincia (
                                ProvinciaID	    smallint       NOT NULL PRIMARY KEY,
                                PaisID          smallint    NOT NULL,
                                Descripcion     nvarchar(30)  NOT NULL)";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
        private void crearTablaLocalidad(SqlCeConnection conn)
        {
            string sql = @"CREATE TABLE Localidad (
                                LocalidadID	    smallint       NOT NULL PRIMARY KEY,
                                ProvinciaID          smallint    NOT NULL,
                                Descripcion     nvarchar(30)  NOT NULL,
                                CodigoPostal    smallint NOT NULL)";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }

        private void crearTablaNovedad(SqlCeConnection conn)
        {
            // Contenido is ntext, the only unbounded text column in the schema.
            string sql = "CREATE TABLE Novedad (" +
                "NovedadID	    int	        NOT NULL PRIMARY KEY, " +
                "Titulo     nvarchar(50)  NOT NULL," +
                "Contenido ntext NOT NULL," +                                
                "Desde   datetime       NOT NULL," +
                "Hasta   datetime    NOT NULL,"+
                "TiempoLectura int NOT NULL)";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
      
        private void crearTablaProductoStock(SqlCeConnection conn)
        {
            // Keyed by ProductoID, so there is at most one stock row per product.
            string sql = "CREATE TABLE ProductoStock (" +
                "ProductoID	    int	        NOT NULL PRIMARY KEY, " +
                "Stock     int  NOT NULL," +
                "StockMinimo int NOT NULL," +                                
                "StockSugerido  int NOT NULL,"+
                "StockEntrante   int NOT NULL)";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
        private void crearTablaNuevosCodigos(SqlCeConnection conn)
        {
            // Has no primary key, so identical ProductoID and CodigoBarra pairs can be inserted
            // more than once.
            string sql = @"CREATE TABLE NuevosCodigos (
                                ProductoID             int NOT NULL, 
                                CodigoBarra  nchar(20) NOT NULL )";
            SqlCeCommand cmd = new SqlCeCommand(sql, conn);
            cmd.ExecuteNonQuery();
        }
        /// <summary>
        /// Does nothing when already opened. A missing file is built first on its own connection,
        /// and then the shared connection is opened. On failure the message is shown and opened
        /// stays false, so the next query method tries again.
        /// </summary>
        public void Open()
        {
            if (!opened)
            {
                if (!File.Exists(database))
                {
                    this.crearEstructura();
                }

                try
                {
                    connection = new SqlCeConnection(connectionString);
                    connection.Open();
                    opened = true;
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
        }

        /// <summary>
        /// Only acts when opened. Afterwards connection still references the disposed object until
        /// the next Open replaces it.
        /// </summary>
        public void Close()
        {
            if (opened)
            {
                connection.Close();
                connection.Dispose();
                opened = false;
            }
        }

        /// <summary>
        /// Both arguments are pasted into the SQL text, so condicion must be a valid WHERE body
        /// with literals already quoted. Buscar("Pedido", "ClienteID = 5") runs SELECT * FROM
        /// Pedido WHERE ClienteID = 5 and fills a table named "PedidoSearchResults". A blank or
        /// whitespace-only condition selects the whole table. A null condicion throws inside the
        /// try and only shows a message.
        /// </summary>
        public void Buscar(string tabla,string condicion)
        {
            if (!opened) { Open(); }
            try
            {
                // The table is created before the query, so after a failure SearchResults is empty
                // rather than holding the previous results.
                searchResults = new DataTable(tabla + "SearchResults");
                string sql = (condicion.Trim() != "") ? "SELECT * FROM " + tabla + " WHERE " + condicion : "SELECT * FROM " + tabla;
                SqlCeCommand cmd = new SqlCeCommand(sql,connection);
                SqlCeDataAdapter adp = new SqlCeDataAdapter(cmd);
                adp.Fill(searchResults);
                adp.Dispose();
                cmd.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
       
        /// <summary>
        /// Counts every row of the table and returns true for one or more. Any error, such as an
        /// unknown table name, shows a message and returns false, which looks the same as an empty
        /// table.
        /// </summary>
        public bool HasRows(string tabla)
        {
            bool ret = false;
            if (!opened) { Open(); }
            try
            {
                string sql = "SELECT Count(*) FROM " + tabla;
                SqlCeCommand c = new SqlCeCommand(sql, connection);
                object cuenta = c.ExecuteScalar();
                // The scalar is converted through its string form. A count of 3 becomes "3" and
                // then the integer 3.
                int cuentaint = Convert.ToInt32(cuenta.ToString());
                if (cuentaint >= 1) { ret = true; }
                c.Dispose();
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); }
            return ret;
        }  
       
        /// <summary>
        /// respField is pasted in after SELECT, so it can be a column or an expression.
        /// ExecuteScalar yields the first column of the first row, so with several matches only the
        /// first is returned. The result is null when no row matches or on error, and DBNull.Value
        /// when the matched value is NULL. BuscarUno("Cliente", "ClienteID = 3", "RazonSocial")
        /// returns that client's name.
        /// </summary>
        public object BuscarUno(string tabla, string condicion,string respField)
        {
            object ret = null;
            if (!opened) { Open(); }
            try
            {
                string sql = (condicion.Trim() == "") ? "SELECT "+respField+" FROM " + tabla : "SELECT "+respField+" FROM " + tabla + " WHERE " + condicion;
                SqlCeCommand cmd = new SqlCeCommand(sql, connection);
                ret = cmd.ExecuteScalar();
                cmd.Dispose();
            }

            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            return ret;
        }

   }
}
