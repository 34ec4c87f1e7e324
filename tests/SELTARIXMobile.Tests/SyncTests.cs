/*
 * Runs the sync end to end through the UI. The constructor saves a config for seller 1 and creates
 * an empty database. Each test opens Mainform and SyncForm through the toolbar's private click
 * handler and presses the form's buttons. It then checks the labels, the orders the server
 * recorded, the device table counts and the BACKUP files in the program folder. Message boxes are
 * caught by Mensajes and counted or read. Dispose closes every open form before the base cleanup,
 * and backups are deleted both before and after each test, so no window or file carries over to
 * the next test.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using SELTARIX.Mobile.Controls.Buttons;
using SELTARIX.Mobile.Users;
using Xunit;

namespace SELTARIX.Mobile.Tests
{
    /// <summary>
    /// The sync as the user runs it: the main window's Sync button opens SyncForm, whose buttons
    /// send the orders and load the catalogue from the server stand-in (reached through a proxy, as
    /// http_proxy does), or resend a backup.
    /// </summary>
    public class SyncTests : ConServidor
    {
        public SyncTests()
        {
            // A device set up for seller 1, with an empty database.
            File.Delete(Path.Combine(DataTests.ProgramFolder, "VDConfig.xml"));
            MobileConfig cfg = new MobileConfig(new VDMobileDataBase());
            cfg.User = new User();
            cfg.User.Llave = "ABC123";
            cfg.User.VendedorID = 1;
            cfg.Save();
            // The fresh database is closed at once, so the forms open their own connection to it.
            DataTests.NewDatabase().Close();
            borrarBackups();
        }

        public override void Dispose()
        {
            // OpenForms is copied first because closing a form removes it from the collection
            // being iterated.
            foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                f.Close();
            base.Dispose();
            borrarBackups();
        }

        private static void borrarBackups()
        {
            foreach (string f in Directory.GetFiles(DataTests.ProgramFolder, "BACKUP*"))
                File.Delete(f);
        }

        private static int contar(string tabla)
        {
            VDMobileDataBase db = new VDMobileDataBase();
            db.Open();
            // The table name is concatenated into the SQL, and only the fixed names used in this
            // file are passed.
            int n = Convert.ToInt32(new SqlCeCommand("SELECT COUNT(*) FROM " + tabla, db.Connection).ExecuteScalar());
            db.Close();
            return n;
        }

        /// <summary>Two orders of seller 1 (three items) in the device database.</summary>
        private static void tomarPedidos()
        {
            VDMobileDataBase db = new VDMobileDataBase();
            db.Open();
            // Each entry is PedidoID, ClienteID, Numero and Total. Prefijo 1, the empty
            // Observaciones and the current date are set for both orders.
            foreach (object[] p in new[] { new object[] { 1, 1001, 121, 2750m }, new object[] { 2, 1002, 122, 850m } })
            {
                SqlCeCommand cmd = new SqlCeCommand("INSERT INTO Pedido (PedidoID, ClienteID, Fecha, Prefijo, Numero, Total, Observaciones) VALUES (@id, @cli, @fecha, 1, @num, @total, '')", db.Connection);
                cmd.Parameters.AddWithValue("@id", p[0]);
                cmd.Parameters.AddWithValue("@cli", p[1]);
                cmd.Parameters.AddWithValue("@fecha", DateTime.Now);
                cmd.Parameters.AddWithValue("@num", p[2]);
                cmd.Parameters.AddWithValue("@total", p[3]);
                cmd.ExecuteNonQuery();
            }
            // Each entry is PedidoItemID, PedidoID, ProductoID and price. Order 1 gets products
            // 101 and 102 and order 2 gets 101, which makes three items. The price fills both
            // SubTotal and Precio.
            foreach (object[] i in new[] { new object[] { 1L, 1, 101, 850m }, new object[] { 2L, 1, 102, 1900m }, new object[] { 3L, 2, 101, 850m } })
            {
                SqlCeCommand cmd = new SqlCeCommand("INSERT INTO PedidoItem (PedidoItemID, PedidoID, ProductoID, ComboID, Cantidad, Bonificacion, SubTotal, Precio) VALUES (@id, @ped, @prod, 0, 1, 0, @precio, @precio)", db.Connection);
                cmd.Parameters.AddWithValue("@id", i[0]);
                cmd.Parameters.AddWithValue("@ped", i[1]);
                cmd.Parameters.AddWithValue("@prod", i[2]);
                cmd.Parameters.AddWithValue("@precio", i[3]);
                cmd.ExecuteNonQuery();
            }
            db.Close();
        }

        private DataSet pedidosRecibidos()
        {
            DataSet ds = new DataSet();
            // With no file, an empty DataSet with no tables is returned, so callers index Tables
            // only when orders are expected.
            if (File.Exists(servidor.ArchivoPedidos))
                ds.ReadXml(servidor.ArchivoPedidos);
            return ds;
        }

        /// <summary>The main window, and SyncForm opened from its toolbar's Sync button once the
        /// form has checked the server.</summary>
        private SyncForm abrirSync()
        {
            Mainform main = new Mainform("");
            main.Show();
            MobileToolBar barra = Formularios.Campo<MobileToolBar>(main, "mobileToolBar1");
            // The handler is private, so it is invoked by reflection with a null sender and null
            // event args.
            typeof(MobileToolBar).GetMethod("buttonSync1_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(barra, new object[] { null, null });
            // SyncForm is a single shared instance, reached through DefInstance after the handler
            // has shown it.
            SyncForm sync = SyncForm.DefInstance;
            Assert.True(sync.Visible);
            // Polls at most 50 times, 20 ms apart (about one second), pumping messages so the form
            // can finish. If ShowBtnWebService never becomes true, the form is returned anyway.
            for (int i = 0; i < 50 && !Formularios.Campo<MobileToolBar>(sync, "mobileToolBar1").ShowBtnWebService; i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return sync;
        }

        /// <summary>Clicks button, closing the message boxes it shows; returns their count.</summary>
        private static int pulsar(Button boton)
        {
            return Mensajes<Form>(() => boton.PerformClick()).Count;
        }

        [Fact]
        public void SyncSendsTheOrdersLoadsTheCatalogueAndEmptiesTheOrderTables()
        {
            tomarPedidos();
            SyncForm sync = abrirSync();
            // The down-server test expects this button disabled, so here it must be enabled after
            // a good check.
            Button sincronizar = Formularios.Campo<Button>(sync, "btnProcesarImportacion");
            Assert.True(sincronizar.Enabled);

            pulsar(sincronizar);

            Assert.Equal("Enviado", Formularios.Campo<Label>(sync, "lblPaso3").Text);
            Assert.Equal("Listo!", Formularios.Campo<Label>(sync, "lblPaso10").Text);
            DataSet recibidos = pedidosRecibidos();
            // Both orders, numbers 121 and 122, must reach the server, sorted by Numero, along
            // with their three items.
            Assert.Equal(new[] { 121, 122 }, Array.ConvertAll(recibidos.Tables["Pedido"].Select("", "Numero"), r => (int)r["Numero"]));
            Assert.Equal(3, recibidos.Tables["PedidoItem"].Rows.Count);
            // After the import the device holds 8 products and 3 clients. Both order tables are
            // empty after the successful send, and exactly one compressed backup remains.
            Assert.Equal(8, contar("Producto"));
            Assert.Equal(3, contar("Cliente"));
            Assert.Equal(0, contar("Pedido"));
            Assert.Equal(0, contar("PedidoItem"));
            Assert.Single(Directory.GetFiles(DataTests.ProgramFolder, "BACKUP*.VDZ"));
        }

        [Fact]
        public void WithNoOrdersTheSyncGoesStraightToTheImport()
        {
            SyncForm sync = abrirSync();
            pulsar(Formularios.Campo<Button>(sync, "btnProcesarImportacion"));

            // With no orders, step 3 shows "Sin pedidos", nothing reaches the server and no backup
            // is written.
            Assert.Equal("Sin pedidos", Formularios.Campo<Label>(sync, "lblPaso3").Text);
            Assert.Equal("Listo!", Formularios.Campo<Label>(sync, "lblPaso10").Text);
            Assert.False(File.Exists(servidor.ArchivoPedidos));
            Assert.Empty(Directory.GetFiles(DataTests.ProgramFolder, "BACKUP*"));
            Assert.Equal(8, contar("Producto"));
        }

        [Fact]
        public void WithTheServerDownNothingIsSentOrDeleted()
        {
            tomarPedidos();
            ServidorCaido();
            SyncForm sync = abrirSync();
            Button sincronizar = Formularios.Campo<Button>(sync, "btnProcesarImportacion");
            // After a failed check the Sync button is disabled, so the click below must change
            // nothing: no orders sent and none deleted.
            Assert.False(sincronizar.Enabled);

            pulsar(sincronizar);

            Assert.False(File.Exists(servidor.ArchivoPedidos));
            Assert.Equal(2, contar("Pedido"));
            Assert.Equal(3, contar("PedidoItem"));
        }

        [Fact]
        public void AServerLostAfterTheCheckShowsSinConexion()
        {
            tomarPedidos();
            SyncForm sync = abrirSync();
            // The server goes down after the check passed, so the button is enabled. Step 2 must
            // report the lost connection and both orders must stay.
            ServidorCaido();
            pulsar(Formularios.Campo<Button>(sync, "btnProcesarImportacion"));

            Assert.Equal("Sin conexion", Formularios.Campo<Label>(sync, "lblPaso2").Text);
            Assert.Equal(2, contar("Pedido"));
        }

        [Fact]
        public void ASendThatFailsKeepsTheOrdersAndABackupThatReenviarSendsAgain()
        {
            tomarPedidos();
            ServidorCaido();
            VDMobileDataBase db = new VDMobileDataBase();
            db.Open();
            MobileConfig cfg = new MobileConfig(db);
            // Export runs directly with the server down, outside the form, to produce a failed
            // send and its backup. ProcessEnd hands back the final text, which must not be "Ok".
            Export export = new Export(db, 1, ref cfg);
            string fin = null;
            export.ProcessEnd += delegate (object s, ProcessEndEventArgs e) { fin = e.Text; };
            export.DoExport();
            db.Close();
            Assert.False(export.EnvioOk);
            Assert.NotEqual("Ok", fin);
            Assert.Equal(2, contar("Pedido"));
            // The failed send must still write exactly one BACKUP*.VDZ file.
            string backup = Path.GetFileName(Assert.Single(Directory.GetFiles(DataTests.ProgramFolder, "BACKUP*.VDZ")));

            // Requests from here on go through proxyServidor, so the resend can reach the server.
            WebRequest.DefaultWebProxy = proxyServidor;
            SyncForm sync = abrirSync();
            pulsar(Formularios.Campo<Button>(sync, "btnReenviarPrevio"));
            ComboBox lista = Formularios.Campo<ComboBox>(sync, "cboReenviar");
            Assert.Equal(new object[] { backup }, new System.Collections.ArrayList(lista.Items).ToArray());
            lista.SelectedIndex = 0;
            // The 12 characters after "BACKUP" (index 6) hold the timestamp as yyyyMMddHHmm.
            // lblPedidos must show it as dd/MM/yyyy HH:mm together with the order count.
            DateTime fecha = DateTime.ParseExact(backup.Substring(6, 12), "yyyyMMddHHmm", null);
            Assert.Equal("2 pedidos del " + fecha.ToString("dd/MM/yyyy HH:mm", System.Globalization.CultureInfo.InvariantCulture) + " Hs.", Formularios.Campo<Label>(sync, "lblPedidos").Text);

            Button reenviar = Formularios.Campo<Button>(sync, "btnReenviar");
            // A successful resend must show exactly one message, "Re-envio Ok!".
            Assert.Equal(new[] { "Re-envio Ok!" }, Mensajes<Form>(() => reenviar.PerformClick()));

            // The backup delivers the two orders and three items to the server.
            Assert.Equal(2, pedidosRecibidos().Tables["Pedido"].Rows.Count);
            Assert.Equal(3, pedidosRecibidos().Tables["PedidoItem"].Rows.Count);
            // The backup can be resent again, or another one picked.
            Assert.True(lista.Enabled);
            Assert.True(reenviar.Enabled);

            // A resend that does not reach the server says so.
            ServidorCaido();
            // A resend with the server down must show a single message starting "Re-envio
            // fallido", and the button must stay enabled for another try.
            string mensaje = Assert.Single(Mensajes<Form>(() => reenviar.PerformClick()));
            Assert.StartsWith("Re-envio fallido", mensaje);
            Assert.True(reenviar.Enabled);
        }

        [Fact]
        public void AnImportThatFailsKeepsTheCatalogueAndShowsWhy()
        {
            SyncForm sync = abrirSync();
            Button sincronizar = Formularios.Campo<Button>(sync, "btnProcesarImportacion");
            // A first good sync fills the catalogue, so the failed sync can be checked not to
            // clear it.
            pulsar(sincronizar);
            Assert.Equal(8, contar("Producto"));

            // The server answers, but fails to build the package.
            File.WriteAllText(Path.Combine(carpeta, "Datos.xml"), "roto");
            pulsar(sincronizar);

            // Step 6 must show the error icon and must not be left at "Bajando". The 8 products
            // and 3 clients from the first sync must remain.
            Assert.Equal(SELTARIX.Mobile.Controls.Buttons.ButtonOkError19x19Type.Error, Formularios.Campo<ButtonOkError19x19>(sync, "btnPaso6").ButtonType);
            Assert.NotEqual("Bajando", Formularios.Campo<Label>(sync, "lblPaso6").Text);
            Assert.Equal(8, contar("Producto"));
            Assert.Equal(3, contar("Cliente"));
        }
    }
}
