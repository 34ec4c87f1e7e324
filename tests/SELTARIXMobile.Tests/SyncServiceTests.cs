/*
 * Calls the SyncService web client, Comprimir and Updater against the server reached through the
 * ConServidor base, using its folder carpeta, and calls ServidorCaido before the failure cases.
 * Downloaded packages are written to disk and decompressed before being read as a DataSet. Orders
 * are written as XML with schema and compressed before being sent. Update manifests are written
 * under mobileupdate in carpeta before Updater runs.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Reflection;
using SELTARIX.Mobile.AutoUpdate;
using Xunit;

namespace SELTARIX.Mobile.Tests
{
    /// <summary>The web-service client, Comprimir and Updater against the server stand-in.</summary>
    public class SyncServiceTests : ConServidor
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own client and no state
        /// carries over.
        /// </summary>
        private readonly SyncService.SyncService svc = new SyncService.SyncService();

        [Fact]
        public void ServiceAliveMobileAndGetDateTimeAnswer()
        {
            Assert.True(svc.ServiceAliveMobile("u", "p"));
            // The server time, converted to UTC, must be within one minute of the local clock in
            // either direction.
            Assert.InRange((svc.GetDateTime("u", "p").ToUniversalTime() - DateTime.UtcNow).TotalMinutes, -1, 1);
        }

        [Fact]
        public void ServerDownMakesTheCallThrow()
        {
            ServidorCaido();
            // ThrowsAny accepts WebException or any subclass of it.
            Assert.ThrowsAny<WebException>(() => svc.ServiceAliveMobile("u", "p"));
        }

        [Fact]
        public void GetUserDataFindsTheUserByKey()
        {
            DataTable usuario = svc.GetUserData("u", "p", "abc123");
            Assert.Equal(1, usuario.Rows.Count);
            // Inhabilitado is read as text and then parsed, so the check holds whether the column
            // arrives as a string or a bool.
            Assert.False(Convert.ToBoolean(usuario.Rows[0]["Inhabilitado"].ToString()));
            Assert.Equal("Juan Perez", usuario.Rows[0]["NombreCompleto"]);
            Assert.Equal(1, Convert.ToInt32(usuario.Rows[0]["VendedorID"]));
            // NumeroPedido is compared as text, so its column type does not matter.
            Assert.Equal("120", usuario.Rows[0]["NumeroPedido"].ToString());

            // A disabled user is still returned, with Inhabilitado true, so callers must check
            // that column themselves.
            DataTable inhabilitado = svc.GetUserData("u", "p", "BAJA01");
            Assert.True(Convert.ToBoolean(inhabilitado.Rows[0]["Inhabilitado"].ToString()));

            // An unknown key gives an empty table, not an exception.
            Assert.Equal(0, svc.GetUserData("u", "p", "NOEXISTE").Rows.Count);
        }

        [Fact]
        public void GetDataSetByteArrayDecompressesToTheCatalogueWithTheSellersClients()
        {
            string zip = Path.Combine(carpeta, "dw.VDZ"), xml = Path.Combine(carpeta, "dw.XML");
            // The package for seller 1 arrives as compressed bytes. Decompress writes the XML next
            // to it and reports success as a bool.
            File.WriteAllBytes(zip, svc.GetDataSetByteArray("u", "p", 1));
            Assert.True(Comprimir.Decompress(zip, xml));
            DataSet ds = new DataSet("Received");
            ds.ReadXml(xml);

            // Every catalogue table must have rows. The message argument names the table that
            // failed.
            foreach (string tabla in new[] { "Producto", "ProductoMarca", "ProductoListaPrecio", "ProductoListaPrecioItem",
                "ProductoDescuento", "ProductoFamilia", "Combo", "ComboItem", "Cliente", "ClienteListaPrecio" })
                Assert.True(ds.Tables[tabla].Rows.Count > 0, tabla);
            // Usuario must not be in the package. Cliente must be limited to seller 1's clients
            // (1001, 1002, 1004) and must not carry the VendedorID column.
            Assert.Null(ds.Tables["Usuario"]);
            Assert.Equal(new[] { "1001", "1002", "1004" }, Array.ConvertAll(ds.Tables["Cliente"].Select("", "ClienteID"), r => r["ClienteID"].ToString()));
            Assert.False(ds.Tables["Cliente"].Columns.Contains("VendedorID"));
            // Desde must come back typed as DateTime, so the XML must carry type information;
            // columns that ReadXml infers come back as strings.
            Assert.IsType<DateTime>(ds.Tables["ProductoListaPrecio"].Rows[0]["Desde"]);

            // Plain text is not a valid package, so Decompress must return false rather than
            // throw.
            File.WriteAllText(zip, "no comprimido");
            Assert.False(Comprimir.Decompress(zip, xml));
        }

        [Fact]
        public void SendOrdersStoresTheOrdersAndReplacesOnesSentAgain()
        {
            DataSet ds = new DataSet("Pedidos");
            DataTable pedido = ds.Tables.Add("Pedido");
            pedido.Columns.Add("PedidoID", typeof(int));
            pedido.Columns.Add("ClienteID", typeof(int));
            pedido.Columns.Add("Fecha", typeof(DateTime));
            pedido.Columns.Add("Prefijo", typeof(short));
            pedido.Columns.Add("Numero", typeof(int));
            pedido.Columns.Add("Total", typeof(decimal));
            pedido.Columns.Add("Observaciones", typeof(string));
            pedido.Rows.Add(1, 1001, DateTime.Now, 1, 121, 2750m, "Entregar a la tarde");
            DataTable item = ds.Tables.Add("PedidoItem");
            foreach (string c in new[] { "PedidoItemID:Int64", "PedidoID:Int32", "ProductoID:Int32", "ComboID:Int32", "Cantidad:Int32", "Bonificacion:Decimal", "SubTotal:Decimal", "Precio:Decimal" })
                item.Columns.Add(c.Split(':')[0], Type.GetType("System." + c.Split(':')[1]));
            item.Rows.Add(1L, 1, 101, 0, 1, 0m, 850m, 850m);
            item.Rows.Add(2L, 1, 102, 0, 1, 0m, 1900m, 1900m);
            string xml = Path.Combine(carpeta, "envio.xml"), zip = Path.Combine(carpeta, "envio.vdz");
            // WriteSchema writes the column types along with the data.
            ds.WriteXml(xml, XmlWriteMode.WriteSchema);
            Assert.True(Comprimir.Compress(xml, zip));

            // Sending the same package twice must still leave a single copy of order 1. Bytes that
            // are not a package must return false.
            Assert.True(svc.SendOrders("u", "p", 1, File.ReadAllBytes(zip)));
            Assert.True(svc.SendOrders("u", "p", 1, File.ReadAllBytes(zip)));
            Assert.False(svc.SendOrders("u", "p", 1, new byte[] { 1, 2, 3 }));

            DataSet recibidos = new DataSet();
            // The server keeps what it received in ArchivoPedidos. VendedorID 1 there matches the
            // seller argument, since the sent Pedido table has no such column.
            recibidos.ReadXml(servidor.ArchivoPedidos);
            Assert.Equal(1, recibidos.Tables["Pedido"].Rows.Count);
            Assert.Equal(121, recibidos.Tables["Pedido"].Rows[0]["Numero"]);
            Assert.Equal(1, recibidos.Tables["Pedido"].Rows[0]["VendedorID"]);
            Assert.Equal(2, recibidos.Tables["PedidoItem"].Rows.Count);
        }

        /// <summary>Runs CheckForNewVersion, closing any message it shows; true if it showed one.</summary>
        private bool actualizar(string version)
        {
            // The manifest gives the version to compare and the file to fetch from the same
            // mobileupdate folder.
            File.WriteAllText(Path.Combine(carpeta, "mobileupdate", "update.xml"),
                "<Actualizacion><Version>" + version + "</Version><Archivo>Prueba.exe</Archivo></Actualizacion>");
            // Counts the forms Mensajes caught while the check ran; any caught form counts as a
            // message to the user.
            return Mensajes<System.Windows.Forms.Form>(() => new Updater("http://updates.example/sync/mobileupdate/update.xml").CheckForNewVersion()).Count > 0;
        }

        [Fact]
        public void UpdaterFetchesANewerVersionIntoTheProgramFolderAndTellsTheUser()
        {
            // GetEntryAssembly can be null under a test runner, so the Updater's own assembly is
            // used instead to get the version and folder.
            Assembly programa = Assembly.GetEntryAssembly() ?? typeof(Updater).Assembly;
            string destino = Path.Combine(CarpetaDe(programa), "Prueba.exe");
            File.WriteAllText(Path.Combine(carpeta, "mobileupdate", "Prueba.exe"), "version nueva");
            try
            {
                // A version one major number above the program's must count as newer: the file
                // must be copied into the program folder and a message shown.
                Assert.True(actualizar(new Version(programa.GetName().Version.Major + 1, 0).ToString()));
                Assert.Equal("version nueva", File.ReadAllText(destino));
            }
            finally
            {
                // Deletes the copied file so other tests see the program folder without it.
                File.Delete(destino);
            }
        }

        [Fact]
        public void UpdaterDoesNothingWithNoNewerVersionOrNoServer()
        {
            Assembly programa = Assembly.GetEntryAssembly() ?? typeof(Updater).Assembly;
            File.WriteAllText(Path.Combine(carpeta, "mobileupdate", "Prueba.exe"), "version nueva");
            // The program's own version is not newer. With the server down, the check must show no
            // message and write no file.
            Assert.False(actualizar(programa.GetName().Version.ToString()));
            ServidorCaido();
            Assert.False(actualizar("99.0"));
            Assert.False(File.Exists(Path.Combine(CarpetaDe(programa), "Prueba.exe")));
        }
    }
}
