/*
 * Drives SearchForm modally, the way its callers show it. A WinForms timer fires inside the
 * ShowDialog message loop, selects a list row by name and presses Save, so RowFound can be read
 * after the dialog returns. xUnit builds a new instance for each test, so every test gets its own
 * database with two Cliente rows, and Dispose closes it.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using Xunit;

namespace SELTARIX.Mobile.Tests
{
    /// <summary>The search picker, shown as a dialog the way its callers show it.</summary>
    public class SearchFormTests : IDisposable
    {
        private VDMobileDataBase db = DataTests.NewDatabase();

        public SearchFormTests()
        {
            new SqlCeCommand("INSERT INTO Cliente VALUES (101, 'ALMACEN DON PEPE', 20111111112, 'CALLE 1 123', '555-1234', 'RI', 1, 1, 1, 'LUN', 1)", db.Connection).ExecuteNonQuery();
            new SqlCeCommand("INSERT INTO Cliente VALUES (102, 'KIOSCO LA ESQUINA', 20222222223, 'CALLE 2 456', '555-5678', 'CF', 1, 1, 1, 'MAR', 1)", db.Connection).ExecuteNonQuery();
        }

        public void Dispose()
        {
            db.Close();
        }

        /// <summary>Shows the dialog; while it shows, taps the row with this name and then Save.</summary>
        private static DataRow elegir(SearchForm f, string nombre)
        {
            // An assertion that fails inside the Tick handler would be lost in the message loop.
            // So it is stored here, the dialog is cancelled to end ShowDialog, and the failure is
            // re-raised by the assertion after the dialog returns.
            Exception falla = null;
            Timer timer = new Timer();
            timer.Interval = 100;
            timer.Tick += delegate
            {
                // Stopped first so the handler runs only once, even if the dialog stays open
                // longer.
                timer.Stop();
                try
                {
                    ListView lista = Formularios.Campo<ListView>(f, "listView1");
                    Assert.Equal(2, lista.Items.Count);
                    // Selects the row whose second column (RazonSocial in the query used) matches,
                    // and clears the selection on every other row.
                    foreach (ListViewItem item in lista.Items) { item.Selected = item.SubItems[1].Text == nombre; }
                    Control guardar = Formularios.Campo<Control>(f, "buttonWindowSave1");
                    Assert.True(guardar.Enabled, "Save is disabled");
                    Formularios.Pulsar(guardar);
                }
                catch (Exception ex) { falla = ex; f.DialogResult = DialogResult.Cancel; }
            };
            timer.Start();
            f.ShowDialog();
            timer.Dispose();
            Assert.Null(falla);
            Assert.Equal(DialogResult.OK, f.DialogResult);
            return f.RowFound;
        }

        [Fact]
        public void BothCallerSqlConstructorsListTheRowsAndReturnThePickedOne()
        {
            string sql = "SELECT ClienteID, RazonSocial, Domicilio FROM Cliente ORDER BY ClienteID";
            // One constructor takes a VDSearchType and the other an empty ArrayList. Both get the
            // same SQL and column list and must return the picked row with its RazonSocial column.
            SearchForm f = new SearchForm(ref db, 240, 240, sql, VDSearchType.Other, "ClienteID, RazonSocial");
            Assert.Equal("KIOSCO LA ESQUINA", elegir(f, "KIOSCO LA ESQUINA")["RazonSocial"]);
            f = new SearchForm(ref db, 240, 240, sql, new ArrayList(), "ClienteID, RazonSocial");
            Assert.Equal("ALMACEN DON PEPE", elegir(f, "ALMACEN DON PEPE")["RazonSocial"]);
        }
    }
}
