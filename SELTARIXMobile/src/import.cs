using System;
using System.Security.Cryptography;
using System.IO;
using SELTARIX.Mobile.SyncService;

namespace SELTARIX.Mobile
{
    public class Import
    {

        /// <summary>
        /// Delegado para eventos de proceso.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ProcessStartEventhandler(object sender, ProcessStartEventArgs e);
        /// <summary>
        /// Each handler type pairs with one of the events declared below and with its own argument
        /// class at the end of the file.
        /// </summary>
        public delegate void ProcessProgressEventhandler(object sender, ProcessProgressEventArgs e);
        public delegate void ProcessEndEventhandler(object sender, ProcessEndEventArgs e);
        public delegate void InternetUseEventhandler(object sender, InternetUseEventArgs e);

        /// <summary>
        /// The service proxy and the credential header live as long as the instance; the header's
        /// UserName and Password are what DoImport passes as arguments to GetDataSetByteArray.
        /// </summary>
        SELTARIX.Mobile.SyncService.SyncService svc = new SELTARIX.Mobile.SyncService.SyncService();
        SELTARIX.Mobile.SyncService.AuthenticationHeader auth = new SELTARIX.Mobile.SyncService.AuthenticationHeader();
        /// <summary>
        /// Cleared by any caught exception during download, clearing or loading, and by a failed
        /// decompression. Only the initializer in the constructor sets it back to true.
        /// </summary>
        private bool todoOk;

        /// <summary>
        /// Read after DoImport returns: false means some stage failed, and the load stages after it
        /// wrote nothing.
        /// </summary>
        public bool TodoOk
        {
            get { return todoOk; }
        }


        /// <summary>
        /// When true, DoImport empties the listed tables before loading, but only once the package
        /// has been read.
        /// </summary>
        private bool cleartables;
        private short terminal;
        /// <summary>
        /// Supplies the connection that every DELETE and INSERT command runs on; this class neither
        /// opens nor closes it.
        /// </summary>
        private VDMobileDataBase vdDatabase;
        /// <summary>
        /// Provides the VendedorID sent to the service, and is reloaded after a package has been
        /// read.
        /// </summary>
        private MobileConfig config;

        /// <summary>
        /// Constructor del objeto.
        /// </summary>
        /// <param name="cleartables">Indica si limpiaremos las tablas o no.</param>
        /// <param name="db">Objeto DataBase usado para operar sobre la base SQL.</param>
        public Import(bool cleartables, VDMobileDataBase db, short terminal, ref MobileConfig cfg)
        {
            todoOk = true;
            this.cleartables = cleartables;
            vdDatabase = db;
            this.terminal = terminal;
            this.config = cfg;
            // These two values, together with the VendedorID, are the arguments of the later
            // service call.
            this.auth.UserName = "<SYNC_USER>";
            this.auth.Password = "<SYNC_PASSWORD>";
        }

        private string getTempFolder()
        {
            // The folder of the running assembly is used as the work folder: CodeBase is a file
            // URI, LocalPath turns it into a local path and GetDirectoryName drops the file name.
            return System.IO.Path.GetDirectoryName(new Uri(GetType().Assembly.GetName().CodeBase).LocalPath);
        }

        /// <summary>
        /// Obtener un nombre de archivo temporal.
        /// </summary>
        /// <returns></returns>
        private string getTempFileName()
        {
            DateTime d = DateTime.Now;
            // Builds the name from the current local time: the year as it is, month, day, hour,
            // minute and second padded to two digits, and milliseconds unpadded, so month 3 gives
            // 03 and 5 ms gives 5. Two calls in the same millisecond give the same name, and
            // File.Create overwrites any existing file of that name.
            return this.getTempFolder() + "\\tmp" + d.Year.ToString().Trim() + d.Month.ToString().Trim().PadLeft(2, '0') + d.Day.ToString().Trim().PadLeft(2, '0') + d.Hour.ToString().Trim().PadLeft(2, '0') + d.Minute.ToString().Trim().PadLeft(2, '0') + d.Second.ToString().Trim().PadLeft(2, '0') + d.Millisecond.ToString().Trim();
        }

        /// <summary>
        /// Metodo que hace la importación.
        /// </summary>
        public void DoImport()
        {

            processstart();

            //  Fecha y hora del tablet:
            SELTARIX.Mobile.SetSystemTime set = new SELTARIX.Mobile.SetSystemTime();
            // Runs outside any try block, so an exception here leaves DoImport before ProcessEnd
            // is raised.
            set.Set();

            string m    = String.Empty;

            #region Bajada del archivo ZIP
            processprogress("Bajando");

            //  Obtenemos una dataset del webservice ...
            System.Data.DataSet ds = null;
            // Becomes true only after ReadXml has succeeded; it gates both the clearing and all
            // loading.
            bool biendes = false;
            System.Data.DataTable dt2;

            // One timestamp base serves both work files, which differ only in the dw.VDZ and
            // dw.XML endings appended to it.
            string tmpname = this.getTempFileName();
            string zipname = tmpname + "dw.VDZ";
            string xmlname = tmpname + "dw.XML";
            byte[] bytes = null;
            try
            {
                //  Cuando se va a usar el acceso a internet, lo indicamos:
                internetuse(true);
                // A null return lands in the catch below as well, because bytes.Length then
                // throws; InternetUse is raised with true just before this call and with false
                // right after it.
                bytes = svc.GetDataSetByteArray(this.auth.UserName, this.auth.Password, this.config.User.VendedorID);
                internetuse(false);

                //  Creamos un archivo (overwrite) con los bytes que nos devolvió el WS.
                using (System.IO.Stream so = System.IO.File.Create(zipname))
                {
                    // The whole response is written in one call, and the using block closes the
                    // file before Decompress opens it.
                    so.Write(bytes, 0, bytes.Length);
                }
                
                // Descomprimir.
                processprogress("Descomp.");
                if (System.IO.File.Exists(zipname))
                {
                    // If decompression reports false, biendes stays false and none of the clearing or
                    // loading stages run. The zip is deleted either way.
                    if (Comprimir.Decompress(zipname, xmlname))
                    {
                        processprogress("Cargando");
                        // ReadXml takes the tables from the XML, so the table and column names
                        // used by the stages below must match what the package contains.
                        ds = new System.Data.DataSet("Received");
                        ds.ReadXml(xmlname);
                        biendes = true;
                        // The XML file is deleted only after ReadXml has returned; if ReadXml
                        // throws, control goes to the catch and neither work file is deleted.
                        System.IO.File.Delete(xmlname);
                    }
                    else
                    {
                        m = "No se pudo descomprimir";
                        todoOk = false;
                    }
                    System.IO.File.Delete(zipname);
                }
            }
            catch (Exception ws)
            {
                // Raised again here so listeners see the end of internet use even when the service
                // call threw; when the failure came after the call, false is raised a second time.
                internetuse(false);
                m = ws.Message;
                todoOk = false;
            }
            //  Limpiamos..
            bytes = null;

            #endregion
            #region Limpieza de las tablas
            // Reported whether or not any clearing happens.
            processprogress("Limpiando");


            // Only once the package is read, so a failed download leaves the local data as it was.
            if (cleartables && biendes)   // El parametro lo indica el constructor.
            {
                try
                {
                    System.Collections.ArrayList al = new System.Collections.ArrayList();
                    al.Add("Producto");
                    al.Add("ProductoMarca");
                    al.Add("ProductoListaPrecio");
                    al.Add("ProductoListaPrecioItem");
                    al.Add("ProductoDescuento");
                    al.Add("ProductoFamilia");
                    al.Add("Combo");
                    al.Add("ComboItem");
                    al.Add("Cliente");
                    al.Add("ClienteDatos");
                    al.Add("ClienteListaPrecio");
                    al.Add("Cobro");
                    al.Add("CobroItem");
                    al.Add("CobroInstrumento");
                    al.Add("CobroInstrumentoTipo");
                    al.Add("Banco");
                    al.Add("Pedido");
                    al.Add("PedidoItem");
                    al.Add("Venta");
                    al.Add("VentaItem");
                    al.Add("Pais");
                    al.Add("Provincia");
                    al.Add("Localidad");
                    al.Add("Novedad");

                    for (int i = 0; i < al.Count; i++)
                    {
                        // The table name is concatenated into the statement text; it comes only
                        // from the fixed list above.
                        string sql = "DELETE FROM " + al[i].ToString();

                        System.Data.SqlServerCe.SqlCeCommand command = new System.Data.SqlServerCe.SqlCeCommand(sql, this.vdDatabase.Connection);
                        command.ExecuteNonQuery();
                        command.Dispose();
                    }
                }
                catch (Exception cli)
                {
                    m = cli.Message;
                    todoOk = false;
                }

            }
            #endregion
            #region Grabado de P R O D U C T O 
            // guarda los productos y las marcas.
            if (biendes && ds != null)
            {
                processprogress("Productos");
                if (todoOk)
                {
                    #region P R O D U C T O S
                    try
                    {
                        // ds.Tables by name returns null when the package lacks the table;
                        // dt2.Rows then throws, the catch records the message and the later stages
                        // are skipped. The product, brand, price, family and customer stages read
                        // their tables this way without a null check.
                        dt2 = ds.Tables["Producto"];

                        foreach (System.Data.DataRow dr in dt2.Rows)
                        {
                            // Every column is turned into text with ToString, so a DBNull value
                            // becomes an empty string; the three descriptions and Inhabilitado are
                            // trimmed, while the IDs and unit counts are passed as they come.
                            string ProductoID = dr["ProductoID"].ToString();
                            string MarcaID = dr["MarcaID"].ToString();
                            string FamiliaID = dr["FamiliaID"].ToString();
                            string DescripcionLarga = dr["DescripcionLarga"].ToString();
                            string DescripcionCorta = dr["DescripcionCorta"].ToString();
                            string DescripcionExtra = dr["DescripcionExtra"].ToString();
                            string Inhabilitado = dr["Inhabilitado"].ToString();
                            string UnidadesCajaMadre = dr["UnidadesCajaMadre"].ToString();
                            string UnidadesCaja = dr["UnidadesCaja"].ToString();
                            string VentaPorUnidad = dr["VentaPorUnidad"].ToString();

                            //  Sacando por ahora el Codigo de Fabrica y la Ubicacion.
                            string sSql = "INSERT INTO Producto (ProductoID, MarcaID, FamiliaID, DescripcionLarga, DescripcionCorta, DescripcionExtra, Inhabilitado, UnidadesCajaMadre, UnidadesCaja, VentaPorUnidad, Ubicacion, CodigoFabrica, ProveedorID) " +
                                          "VALUES (@producto, @marca, @familia, @desclarga, @desccorta, @descextra, @inhabilitado, @cajamadre, @caja, @ventaunidad, '', '', 0 ) ";

                            // Each row gets its own command with named parameters; Ubicacion,
                            // CodigoFabrica and ProveedorID are fixed in the statement text as two
                            // empty strings and 0.
                            System.Data.SqlServerCe.SqlCeCommand command = new System.Data.SqlServerCe.SqlCeCommand(sSql, this.vdDatabase.Connection);
                            command.Parameters.AddWithValue("@producto", ProductoID);
                            command.Parameters.AddWithValue("@marca", MarcaID);
                            command.Parameters.AddWithValue("@familia", FamiliaID);
                            command.Parameters.AddWithValue("@desclarga", DescripcionLarga.Trim());
                            command.Parameters.AddWithValue("@desccorta", DescripcionCorta.Trim());
                            command.Parameters.AddWithValue("@descextra", DescripcionExtra.Trim());
                            command.Parameters.AddWithValue("@inhabilitado", Inhabilitado.Trim());
                            command.Parameters.AddWithValue("@cajamadre", UnidadesCajaMadre);
                            command.Parameters.AddWithValue("@caja", UnidadesCaja);
                            command.Parameters.AddWithValue("@ventaunidad", VentaPorUnidad);
                            // A throw on any row ends the stage: rows already inserted stay, and
                            // the rest of the table is skipped.
                            command.ExecuteNonQuery();
                            command.Dispose();
                        }
                    }
                    catch (Exception pr)
                    {
                        m = pr.Message;
                        todoOk = false;
                    }
                    #endregion
                }
                //  Grabado de MarcaProducto:
                processprogress("Marcas");
                if (todoOk)
                {
                    #region M A R C A S
                    try
                    {
                        // Same pattern as products: a package without ProductoMarca throws into
                        // the catch and stops the remaining stages.
                        dt2 = ds.Tables["ProductoMarca"];

                        foreach (System.Data.DataRow dr in dt2.Rows)
                        {
                            string MarcaID = dr["MarcaID"].ToString();
                            string Descripcion = dr["Descripcion"].ToString();

                            string sSql = "INSERT INTO ProductoMarca (MarcaID, Descripcion) " +
                                          "VALUES (@marca, @descripcion) ";

                            System.Data.SqlServerCe.SqlCeCommand command = new System.Data.SqlServerCe.SqlCeCommand(sSql, this.vdDatabase.Connection);
                            command.Parameters.AddWithValue("@marca", MarcaID);
                            command.Parameters.AddWithValue("@descripcion", Descripcion.Trim());
                            command.ExecuteNonQuery();
                            command.Dispose();
                        }
                    }
                    catch (Exception mr)
                    {
                        m = mr.Message;
                        todoOk = false;
                    }
                    #endregion
                }

                processprogress("Precios");
                if (todoOk)
                {
                    #region P R E C I O S 

                    try
                    {
                        // Price list items are inserted before the lists they belong to; if the
                        // ProductoListaPrecio part then throws, the items already inserted stay in
                        // the database.
                        dt2 = ds.Tables["ProductoListaPrecioItem"];

                        foreach (System.Data.DataRow dr in dt2.Rows)
                        {
                            string PrecioItemID = dr["PrecioItemID"].ToString();
                            string PrecioID = dr["PrecioID"].ToString();
                            string ProductoID = dr["ProductoID"].ToString();
                            // ToString follows the current culture, so with a comma as decimal
                            // separator a value shown as 12,5 is sent as 12.5.
                            string PrecioFinal = dr["PrecioFinal"].ToString().Replace(',', '.');

                            string sSql = "INSERT INTO ProductoListaPrecioItem (PrecioItemID, PrecioID, ProductoID, PrecioFinal) " +
                                          "VALUES (@precioitem, @precio, @producto, @preciofinal) ";

                            System.Data.SqlServerCe.SqlCeCommand command = new System.Data.SqlServerCe.SqlCeCommand(sSql, this.vdDatabase.Connection);
                            command.Parameters.AddWithValue("@precioitem", PrecioItemID);
                            command.Parameters.AddWithValue("@precio", PrecioID);
                            command.Parameters.AddWithValue("@producto", ProductoID);
                            command.Parameters.AddWithValue("@preciofinal", PrecioFinal);
                            command.ExecuteNonQuery();
                            command.Dispose();
                        }

                        dt2 = ds.Tables["ProductoListaPrecio"];

                        foreach (System.Data.DataRow dr in dt2.Rows)
                        {
                            string PrecioID = dr["PrecioID"].ToString();
                            string Descripcion = dr["Descripcion"].ToString();

                            string sSql = "INSERT INTO ProductoListaPrecio (PrecioID, Desde, Hasta, Descripcion) " +
                                          "VALUES (@precio, @desde, @hasta, @descripcion) ";

                            System.Data.SqlServerCe.SqlCeCommand command = new System.Data.SqlServerCe.SqlCeCommand(sSql, this.vdDatabase.Connection);
                            command.Parameters.AddWithValue("@precio", PrecioID);
                            // Desde and Hasta are passed as the raw row values, typed as DateTime,
                            // so a DBNull in the row is sent as a database null.
                            command.Parameters.Add("@desde", System.Data.SqlDbType.DateTime).Value = dr["Desde"];
                            command.Parameters.Add("@hasta", System.Data.SqlDbType.DateTime).Value = dr["Hasta"];
                            command.Parameters.AddWithValue("@descripcion", Descripcion.Trim());
                            command.ExecuteNonQuery();
                            command.Dispose();
                        }


                    }
                    catch (Exception pr)
                    {
                        m = pr.Message;
                        todoOk = false;
                    }
                    #endregion
                }

                processprogress("Bonific.");
                if (todoOk)
                {
                    #region B O N I F I C A C I O N E S 
                    try
                    {
                        if (ds.Tables["ProductoDescuento"] != null)
                        {
                            dt2 = ds.Tables["ProductoDescuento"];

                            foreach (System.Data.DataRow dr in dt2.Rows)
                            {
                                string DescuentoID = dr["DescuentoID"].ToString();
                                string ProductoID = dr["ProductoID"].ToString();
                                string Observaciones = dr["Observaciones"].ToString();

                                string sSql = "INSERT INTO ProductoDescuento (DescuentoID, ProductoID, Observaciones, Desde, Hasta) " +
                                              "VALUES (@descuento, @producto, @observaciones, " +
                                                           "@desde, @hasta) ";
                                System.Data.SqlServerCe.SqlCeCommand command = new System.Data.SqlServerCe.SqlCeCommand(sSql, this.vdDatabase.Connection);
                                command.Parameters.AddWithValue("@descuento", DescuentoID);
                                command.Parameters.AddWithValue("@producto", ProductoID);
                                command.Parameters.AddWithValue("@observaciones", Observaciones.Trim());
                                command.Parameters.Add("@desde", System.Data.SqlDbType.DateTime).Value = dr["Desde"];
                                command.Parameters.Add("@hasta", System.Data.SqlDbType.DateTime).Value = dr["Hasta"];
                                command.ExecuteNonQuery();
                                command.Dispose();
                            }
                        }
                    }
                    catch (Exception bo)
                    {
                        m = bo.Message;
                        todoOk = false;
                    }
                    #endregion
                }

                processprogress("Familias");
                if (todoOk)
                {
                    #region F A M I L I A S 
                    // FamiliaID, Orden, Descripcion
                    try
                    {
                        dt2 = ds.Tables["ProductoFamilia"];

                        foreach (System.Data.DataRow dr in dt2.Rows)
                        {
                            string FamiliaID = dr["FamiliaID"].ToString();
                            string Orden = dr["Orden"].ToString();
                            string Descripcion = dr["Descripcion"].ToString();

                            string sSql = "INSERT INTO ProductoFamilia (FamiliaID, Orden, Descripcion) " +
                                          "VALUES (@familia, @orden, @descripcion) ";


                            System.Data.SqlServerCe.SqlCeCommand command = new System.Data.SqlServerCe.SqlCeCommand(sSql, this.vdDatabase.Connection);
                            command.Parameters.AddWithValue("@familia", FamiliaID);
                            command.Parameters.AddWithValue("@orden", Orden);
                            // This is the only description column written without Trim; Orden is
                            // passed as the text ToString gives.
                            command.Parameters.AddWithValue("@descripcion", Descripcion);
                            command.ExecuteNonQuery();
                            command.Dispose();


                        }
                    }
                    catch (Exception pr)
                    {
                        m = pr.Message;
                        todoOk = false;
                    }
                    #endregion
                }

                processprogress("Combos");
                if (todoOk)
                {
                    #region C O M B O S
                    try
                    {
                        // Only Combo is checked for presence; if it exists but ComboItem does not,
                        // the items loop throws after the combos have been inserted, and the stage
                        // fails.
                        if (ds.Tables["Combo"] != null)
                        {
                            dt2 = ds.Tables["Combo"];
                            foreach (System.Data.DataRow dr in dt2.Rows)
                            {
                                string ComboID = dr["ComboID"].ToString();
                                string Descripcion = dr["Descripcion"].ToString();

                                string sSql = "INSERT INTO Combo (ComboID, Descripcion, Desde, Hasta ) " +
                                              "VALUES (@combo, @descripcion, @desde, @hasta)";

                                System.Data.SqlServerCe.SqlCeCommand command = new System.Data.SqlServerCe.SqlCeCommand(sSql, this.vdDatabase.Connection);
                                command.Parameters.AddWithValue("@combo", ComboID);
                                command.Parameters.AddWithValue("@descripcion", Descripcion.Trim());
                                command.Parameters.Add("@desde", System.Data.SqlDbType.DateTime).Value = dr["Desde"];
                                command.Parameters.Add("@hasta", System.Data.SqlDbType.DateTime).Value = dr["Hasta"];
                                command.ExecuteNonQuery();
                                command.Dispose();
                            }

                            // Items.
                            dt2 = ds.Tables["ComboItem"];
                            foreach (System.Data.DataRow dr in dt2.Rows)
                            {
                                string ComboItemID = dr["ComboItemID"].ToString();
                                string ComboID = dr["ComboID"].ToString();
                                string ProductoID = dr["ProductoID"].ToString();
                                string Cantidad = dr["Cantidad"].ToString();
                                // Descuento gets the same comma-to-dot change as PrecioFinal,
                                // while Cantidad is passed as ToString gives it.
                                string Descuento = dr["Descuento"].ToString().Replace(',', '.');

                                string sSql = "INSERT INTO ComboItem (ComboItemID, ComboID, ProductoID, Cantidad, Descuento ) " +
                                              "VALUES (@comboitem, @combo, @producto, @cantidad, @descuento)";

                                System.Data.SqlServerCe.SqlCeCommand command = new System.Data.SqlServerCe.SqlCeCommand(sSql, this.vdDatabase.Connection);
                                command.Parameters.AddWithValue("@comboitem", ComboItemID);
                                command.Parameters.AddWithValue("@combo", ComboID);
                                command.Parameters.AddWithValue("@producto", ProductoID);
                                command.Parameters.AddWithValue("@cantidad", Cantidad);
                                command.Parameters.AddWithValue("@descuento", Descuento);
                                command.ExecuteNonQuery();
                                command.Dispose();
                            }
                        }
                    }
                    catch (Exception bo)
                    {
                        m = bo.Message;
                        todoOk = false;
                    }
                    #endregion
                }

                processprogress("Clientes");
                if (todoOk)
                {
                    #region C L I E N T E S 
                    try
                    {
                        // Customers are inserted first and their price lists from
                        // ClienteListaPrecio after them; both tables must be present in the
                        // package, or the stage fails in the catch.
                        dt2 = ds.Tables["Cliente"];

                        foreach (System.Data.DataRow dr in dt2.Rows)
                        {
                            string ClienteID = dr["ClienteID"].ToString();
                            string RazonSocial = dr["RazonSocial"].ToString();
                            string CUIT = dr["CUIT"].ToString();
                            string Domicilio = dr["Domicilio"].ToString();
                            string Telefono = dr["Telefono"].ToString();
                            string TipoResponsable = dr["TipoResponsable"].ToString();
                            string ListaID = dr["ListaID"].ToString();
                            string ZonaID = dr["ZonaID"].ToString();
                            string SeccionID = dr["SeccionID"].ToString();
                            string DiasVisita = dr["DiasVisita"].ToString();
                            string LocalidadID = dr["LocalidadID"].ToString();

                            string sSql = "INSERT INTO Cliente (ClienteID, RazonSocial, CUIT, Domicilio, Telefono, TipoResponsable, ListaID, ZonaID, SeccionID, DiasVisita, LocalidadID) " +
                                          "VALUES (@cliente, @razonsocial, @cuit, @domicilio, @telefono, @tiporesponsable, @lista, @zona, @seccion, @diasvisita, @localidad)";


                            System.Data.SqlServerCe.SqlCeCommand command = new System.Data.SqlServerCe.SqlCeCommand(sSql, this.vdDatabase.Connection);
                            command.Parameters.AddWithValue("@cliente", ClienteID);
                            command.Parameters.AddWithValue("@razonsocial", RazonSocial.Trim());
                            command.Parameters.AddWithValue("@cuit", CUIT);
                            command.Parameters.AddWithValue("@domicilio", Domicilio.Trim());
                            command.Parameters.AddWithValue("@telefono", Telefono.Trim());
                            command.Parameters.AddWithValue("@tiporesponsable", TipoResponsable.Trim());
                            command.Parameters.AddWithValue("@lista", ListaID);
                            command.Parameters.AddWithValue("@zona", ZonaID);
                            command.Parameters.AddWithValue("@seccion", SeccionID);
                            command.Parameters.AddWithValue("@diasvisita", DiasVisita.Trim());
                            command.Parameters.AddWithValue("@localidad", LocalidadID);
                            command.ExecuteNonQuery();
                            command.Dispose();
                        }

                        // Listas de precios por cliente.
                        dt2 = ds.Tables["ClienteListaPrecio"];

                        foreach (System.Data.DataRow dr in dt2.Rows)
                        {
                            string ListaID = dr["ListaID"].ToString();
                            string Descripcion = dr["Descripcion"].ToString();
                            // Recargo is normalized like the prices, so 10,5 is sent as 10.5.
                            string Recargo = dr["Recargo"].ToString().Replace(',', '.');

                            string sSql = "INSERT INTO ClienteListaPrecio (ListaID, Descripcion, Recargo) " +
                                          "VALUES (@lista, @descripcion, @recargo)";
                            System.Data.SqlServerCe.SqlCeCommand command = new System.Data.SqlServerCe.SqlCeCommand(sSql, this.vdDatabase.Connection);
                            command.Parameters.AddWithValue("@lista", ListaID);
                            command.Parameters.AddWithValue("@descripcion", Descripcion.Trim());
                            command.Parameters.AddWithValue("@recargo", Recargo);
                            command.ExecuteNonQuery();
                            command.Dispose();
                        }
                    }
                    catch (Exception pr)
                    {
                        m = pr.Message;
                        todoOk = false;
                    }
                    #endregion
                }

                #region Indicar fin del proceso
                // Config is the last progress text; the reload itself happens after ProcessEnd.
                processprogress("Config");
                if (todoOk)
                {
                    // Ok replaces the message only when every stage succeeded; otherwise the last
                    // failure message is kept.
                    m = "Ok";
                }
                // ProcessEnd is raised before config.Reload, so its handlers run before the
                // configuration is reloaded; the reload happens whenever a package was read, even
                // if a load stage failed.
                processend(m);

                #endregion

                //  Acá recarga la tabla de configuración para que tome el nuevo estado.
                config.Reload();

            }
            else
            {
                // No package was read: the end is reported with the reason.
                processend(m);
            }
            #endregion
        }



        #region Evento de comienzo de proceso ....

        /// <summary>
        /// Evento para indicar el comiento de proceso.
        /// </summary>
        public event ProcessStartEventhandler ProcessStart;

        /// <summary>
        /// Invocador del evento.
        /// </summary>
        private void processstart()
        {
            // Nothing is raised when no handler is subscribed; handlers run on the thread that
            // called DoImport, and an exception thrown by one propagates out of DoImport.
            if (ProcessStart != null)
            {
                ProcessStart(this, new ProcessStartEventArgs());
            }
        }

        #endregion

        #region Evento de progreso del proceso
        /// <summary>
        /// Evento para indicar el progreso del proceso.
        /// </summary>
        public event ProcessProgressEventhandler ProcessProgress;

        /// <summary>
        /// Invocador del evento.
        /// </summary>
        /// <param name="text"></param>
        private void processprogress(string text)
        {
            // The text is one of the short stage labels DoImport passes, such as Bajando,
            // Limpiando or Clientes.
            if (ProcessProgress != null)
            {
                ProcessProgress(this, new ProcessProgressEventArgs(text));
            }
        }

        #endregion

        #region Evento de fin de proceso
        /// <summary>
        /// Evento para indicar el eventual fin del proceso.
        /// </summary>
        public event ProcessEndEventhandler ProcessEnd;

        /// <summary>
        /// Invocador del evento.
        /// </summary>
        /// <param name="text"></param>
        private void processend(string text)
        {
            // Raised once by every DoImport call that reaches its end, with Ok or the last
            // recorded message.
            if (ProcessEnd != null)
            {
                ProcessEnd(this, new ProcessEndEventArgs(text));
            }
        }

        #endregion

        #region Evento de uso de Internet

        /// <summary>
        /// Evento de uso de Internet.
        /// </summary>
        public event InternetUseEventhandler InternetUse;

        /// <summary>
        /// Invocador del evento.
        /// </summary>
        /// <param name="use"></param>
        private void internetuse(bool use)
        {
            // Raised with true just before the service call and with false after it or in the
            // download catch.
            if (InternetUse != null)
            {
                InternetUse(this, new InternetUseEventArgs(use));
            }
        }

        #endregion


    }

    #region Clases auxiliares para los envio de eventos ...
    /// <summary>
    /// Clase que representa los parámetros del evento de proceso.
    /// </summary>

    public class ProcessStartEventArgs : EventArgs
    {
        public ProcessStartEventArgs() : base() { }
    }

    /// <summary>
    /// Clase que representa los parámetros del evento de proceso.
    /// </summary>
    public class ProcessProgressEventArgs : EventArgs
    {
        /// <summary>
        /// Set once by the constructor and only read through Text.
        /// </summary>
        private string text;

        public string Text
        {
            get { return text; }
        }

        public ProcessProgressEventArgs(string text)
            : base()
        {
            this.text = text;
        }
    }

    /// <summary>
    /// Carries the end message: Ok on success, otherwise an exception message or the decompression
    /// failure text.
    /// </summary>
    public class ProcessEndEventArgs : EventArgs
    {
        private string text;


        public string Text
        {
            get { return text; }
        }

        public ProcessEndEventArgs(string text)
            : base()
        {
            this.text = text;
        }
    }

    /// <summary>
    /// Sent both when internet use starts and when it ends.
    /// </summary>
    public class InternetUseEventArgs : EventArgs
    {
        /// <summary>
        /// True when the service call is about to start, false once it has returned or the download
        /// stage failed.
        /// </summary>
        private bool connected;

        public bool Connected
        {
            get { return connected; }
        }

        public InternetUseEventArgs(bool connected)
        {
            this.connected = connected;
        }
    }
    #endregion
}
