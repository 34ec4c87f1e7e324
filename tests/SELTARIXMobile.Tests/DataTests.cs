/*
 * Tests the device database class and the order record types against a database file recreated
 * beside the program's assembly. Parallel test runs are off for the whole assembly, because these
 * tests delete and reopen the same VDMobile.sdf and the server tests swap the process-wide
 * WebRequest.DefaultWebProxy.
 */
using System;
using System.Data;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace SELTARIX.Mobile.Tests
{
    public class DataTests
    {
        internal static string ProgramFolder
        {
            // CodeBase is a file URI, so it goes through Uri.LocalPath to become a path, and the
            // folder of the assembly holding VDMobileDataBase is taken from it.
            get { return Path.GetDirectoryName(new Uri(typeof(VDMobileDataBase).Assembly.GetName().CodeBase).LocalPath); }
        }

        /// <summary>A device database made anew beside the program, as on a first start.</summary>
        internal static VDMobileDataBase NewDatabase()
        {
            // Deleting the file first makes Open create the database anew, as on a first start.
            File.Delete(Path.Combine(ProgramFolder, "VDMobile.sdf"));
            VDMobileDataBase db = new VDMobileDataBase();
            db.Open();
            return db;
        }

        [Fact]
        public void FirstOpenCreatesTheDatabaseBesideTheProgramWithAllTables()
        {
            VDMobileDataBase db = NewDatabase();
            Assert.True(db.Opened);
            Assert.True(File.Exists(Path.Combine(ProgramFolder, "VDMobile.sdf")));
            foreach (string table in new[] { "Producto", "ProductoMarca", "ProductoListaPrecioItem", "ProductoListaPrecio",
                "ProductoDescuento", "ProductoFamilia", "ProductoCodigoBarra", "Combo", "ComboItem", "Cliente", "ClienteDatos",
                "ClienteListaPrecio", "Cobro", "CobroItem", "CobroInstrumento", "CobroInstrumentoTipo", "Banco", "Pedido",
                "PedidoItem", "Venta", "VentaItem", "Pais", "Provincia", "Localidad", "Novedad", "ProductoStock", "NuevosCodigos" })
            {
                // An empty condition is passed, so this only checks that each table can be queried
                // and holds no rows.
                db.Buscar(table, "");
                Assert.NotNull(db.SearchResults);
                Assert.False(db.HasRows(table));
            }
            db.Close();
        }

        [Fact]
        public void BuscarHasRowsAndBuscarUnoReadWhatWasWritten()
        {
            VDMobileDataBase db = NewDatabase();
            // Rows are written straight through SqlCeCommand on the database's own connection,
            // bypassing the class under test.
            new System.Data.SqlServerCe.SqlCeCommand("INSERT INTO Banco (BancoID, Descripcion) VALUES (7, 'Nacion')", db.Connection).ExecuteNonQuery();
            new System.Data.SqlServerCe.SqlCeCommand("INSERT INTO Banco (BancoID, Descripcion) VALUES (9, 'Galicia')", db.Connection).ExecuteNonQuery();

            Assert.True(db.HasRows("Banco"));
            db.Buscar("Banco", "BancoID = 9");
            Assert.Single(db.SearchResults.Rows);
            Assert.Equal("Galicia", db.SearchResults.Rows[0]["Descripcion"]);
            Assert.Equal("Nacion", db.BuscarUno("Banco", "BancoID = 7", "Descripcion"));
            Assert.Null(db.BuscarUno("Banco", "BancoID = 8", "Descripcion"));
            db.Close();
        }

        [Fact]
        public void AFailedQueryIsReportedAndNotTakenForNoRowsOrAValue()
        {
            VDMobileDataBase db = NewDatabase();
            // The test expects the condition on Codigo to fail. Exactly one message window must
            // appear, and SearchResults must be left with no rows.
            Assert.Single(ConServidor.Mensajes<System.Windows.Forms.Form>(() => db.Buscar("Banco", "Codigo = 9")));
            Assert.Empty(db.SearchResults.Rows);
            // uno starts as a non-null value, so the Null check proves that BuscarUno returned
            // null on failure rather than leaving the variable unset.
            object uno = "";
            Assert.Single(ConServidor.Mensajes<System.Windows.Forms.Form>(() => uno = db.BuscarUno("Banco", "Codigo = 9", "Descripcion")));
            Assert.Null(uno);
            db.Close();
        }

        [Fact]
        public void AnOpenDatabaseIsKeptAndNotRecreated()
        {
            VDMobileDataBase db = NewDatabase();
            new System.Data.SqlServerCe.SqlCeCommand("INSERT INTO Banco (BancoID, Descripcion) VALUES (1, 'x')", db.Connection).ExecuteNonQuery();
            db.Close();
            // A second instance over the file the first one closed must still see the row, so Open
            // keeps an existing file.
            VDMobileDataBase again = new VDMobileDataBase();
            again.Open();
            Assert.True(again.HasRows("Banco"));
            again.Close();
        }

        [Fact]
        public void PrefijoNumeroPadsPrefixAndNumber()
        {
            // The prefix pads to 4 digits and the number to 8: 3 and 42 give 0003-00000042.
            Assert.Equal("0003-00000042", new PrefijoNumero(3, 42).ToString());
            Assert.Equal("0000-00000000", new PrefijoNumero().ToString());
            DataTable t = new DataTable();
            t.Columns.Add("Prefijo"); t.Columns.Add("Numero");
            // A non-numeric prefix x gives all zeros, and the number 1 is not kept either.
            Assert.Equal("0000-00000000", new PrefijoNumero(t.Rows.Add("x", "1")).ToString());
        }

        [Fact]
        public void RegistroPedidoLoadsARowAndKeepsDefaultsForEmptyFields()
        {
            DataTable t = new DataTable();
            foreach (string c in new[] { "PedidoID", "ClienteID", "Total", "Fecha", "Prefijo", "Numero", "Observaciones" }) t.Columns.Add(c);
            // Every value is given as a string, so the record must parse each one; a DBNull
            // Observaciones becomes an empty string.
            RegistroPedido r = new RegistroPedido(t.Rows.Add("12", "34", "150.5", "2026-03-01", "2", "77", DBNull.Value));
            Assert.Equal(12, r.PedidoID);
            Assert.Equal(34, r.ClienteID);
            Assert.Equal(150.5, r.Total);
            Assert.Equal(new DateTime(2026, 3, 1), r.Fecha);
            Assert.Equal("0002-00000077", r.NumeroComprobante.ToString());
            Assert.Equal(string.Empty, r.Observaciones);
        }
    }
}
