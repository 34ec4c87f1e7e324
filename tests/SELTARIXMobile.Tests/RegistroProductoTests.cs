/*
 * Exercises RegistroProducto's two constructors. The DataRow constructor takes only the ProductoID
 * from the row and must look up the rest in the database: the product fields, the price of price
 * list 1, and the surcharges of client lists 1 to 3. The values constructor keeps its arguments
 * and reads units per case from a "(C12)"-style tag in the description. Missing product, price or
 * list rows must leave defaults instead of failing.
 */
using System.Data;
using System.Data.SqlServerCe;
using Xunit;

namespace SELTARIX.Mobile.Tests
{
    public class RegistroProductoTests
    {
        /// <summary>
        /// Runs a statement on the database's open connection, to seed rows before the object under
        /// test reads them.
        /// </summary>
        private static void ejecutar(VDMobileDataBase db, string sql)
        {
            new SqlCeCommand(sql, db.Connection).ExecuteNonQuery();
        }

        /// <summary>
        /// Builds a one-row table shaped like a search result. The ID goes in as a string, so the
        /// constructor has to convert it.
        /// </summary>
        private static DataRow filaProducto(int productoID)
        {
            DataTable t = new DataTable();
            t.Columns.Add("ProductoID");
            t.Columns.Add("DescripcionLarga");
            // Only the ID is read from the row; the rest comes from the database.
            return t.Rows.Add(productoID.ToString(), "OTRA DESCRIPCION");
        }

        [Fact]
        public void ARowLoadsTheProductItsGeneralPriceAndTheListSurcharges()
        {
            VDMobileDataBase db = DataTests.NewDatabase();
            // The expected Rub_cod "12/34" fits 1200034 / 100000 = 12 and 1200034 % 100 = 34. The
            // values test below gives 5 and 12 for 500012 the same way.
            ejecutar(db, "INSERT INTO Producto (ProductoID, MarcaID, FamiliaID, DescripcionLarga, DescripcionCorta, DescripcionExtra, Inhabilitado, UnidadesCajaMadre, UnidadesCaja, VentaPorUnidad, Ubicacion, CodigoFabrica, ProveedorID) " +
                "VALUES (1200034, 1, 1, 'GALLETITAS DULCES (C12) ', 'GALLETITAS', '', 'False', 48, 24, 'True', '', '', 0)");
            // There are two price rows for the product. Only the PrecioID 1 value (120.50) is
            // expected in PrecioFinalBulto, so the 999 of PrecioID 2 must be ignored.
            ejecutar(db, "INSERT INTO ProductoListaPrecioItem (PrecioItemID, PrecioID, ProductoID, PrecioFinal) VALUES (1, 1, 1200034, '120.50')");
            ejecutar(db, "INSERT INTO ProductoListaPrecioItem (PrecioItemID, PrecioID, ProductoID, PrecioFinal) VALUES (2, 2, 1200034, '999')");
            // Recargo is stored as text, and Lista1 to Lista3 must come back as the numbers 10,
            // 12.5 and 20, matched by ListaID.
            ejecutar(db, "INSERT INTO ClienteListaPrecio (ListaID, Descripcion, Recargo) VALUES (1, 'Lista 1', '10')");
            ejecutar(db, "INSERT INTO ClienteListaPrecio (ListaID, Descripcion, Recargo) VALUES (2, 'Lista 2', '12.5')");
            ejecutar(db, "INSERT INTO ClienteListaPrecio (ListaID, Descripcion, Recargo) VALUES (3, 'Lista 3', '20')");

            RegistroProducto r = new RegistroProducto(filaProducto(1200034), ref db);

            Assert.Equal(1200034, r.ProductoID);
            // The stored description ends in a space, so the loaded value must be trimmed.
            // UnidadesPorCaja 12 comes from its "(C12)" tag, not from UnidadesCaja 24, which goes
            // to Unidades.
            Assert.Equal("GALLETITAS DULCES (C12)", r.DescripcionLarga);
            Assert.Equal("12/34", r.Rub_cod);
            Assert.Equal(120.5, r.PrecioFinalBulto);
            Assert.Equal(24, r.Unidades);
            Assert.Equal(12, r.UnidadesPorCaja);
            Assert.True(r.VentaPorUnidad);
            Assert.Equal(10, r.Lista1);
            Assert.Equal(12.5, r.Lista2);
            Assert.Equal(20, r.Lista3);
            db.Close();
        }

        [Fact]
        public void AProductWithNoPriceNoListsOrNoRowKeepsZeros()
        {
            VDMobileDataBase db = DataTests.NewDatabase();
            ejecutar(db, "INSERT INTO Producto (ProductoID, MarcaID, FamiliaID, DescripcionLarga, DescripcionCorta, DescripcionExtra, Inhabilitado, UnidadesCajaMadre, UnidadesCaja, VentaPorUnidad, Ubicacion, CodigoFabrica, ProveedorID) " +
                "VALUES (7, 1, 1, 'YERBA 1KG', 'YERBA', '', 'False', 1, 10, 'False', '', '', 0)");

            // With no price row and no lists, price and surcharges stay 0. "YERBA 1KG" has no
            // "(C..)" tag, so UnidadesPorCaja stays 0 as well.
            RegistroProducto sinPrecio = new RegistroProducto(filaProducto(7), ref db);
            Assert.Equal("YERBA 1KG", sinPrecio.DescripcionLarga);
            Assert.Equal(10, sinPrecio.Unidades);
            Assert.False(sinPrecio.VentaPorUnidad);
            Assert.Equal(0, sinPrecio.PrecioFinalBulto);
            Assert.Equal(0, sinPrecio.UnidadesPorCaja);
            Assert.Equal(0, sinPrecio.Lista1 + sinPrecio.Lista2 + sinPrecio.Lista3);

            // ID 8 has no Producto row. The ID from the row is kept, while the description falls
            // back to an empty string and units to 0.
            RegistroProducto noExiste = new RegistroProducto(filaProducto(8), ref db);
            Assert.Equal(8, noExiste.ProductoID);
            Assert.Equal(string.Empty, noExiste.DescripcionLarga);
            Assert.Equal(0, noExiste.Unidades);
            db.Close();
        }

        /// <summary>
        /// Covers the pack-size tag with "C" before or after the number, a space after C, an
        /// unrelated earlier parenthesis, no tag at all, and 99999, which does not fit the short
        /// the expected value is declared as and must give 0.
        /// </summary>
        [Theory]
        [InlineData("ACEITE 900CC (C12)", 12)]
        [InlineData("ACEITE 900CC (12c)", 12)]
        [InlineData("ACEITE (NUEVO) (C 6)", 6)]
        [InlineData("ACEITE 900CC", 0)]
        [InlineData("ACEITE (C99999)", 0)]
        public void TheValuesCtorKeepsItsValuesAndReadsThePackSizeFromTheDescription(string descripcion, short porCaja)
        {
            // This constructor takes no database, so the list surcharges stay 0.
            RegistroProducto r = new RegistroProducto(500012, descripcion, 12, 80.25, true);
            Assert.Equal(500012, r.ProductoID);
            Assert.Equal(descripcion, r.DescripcionLarga);
            Assert.Equal("5/12", r.Rub_cod);
            Assert.Equal(12, r.Unidades);
            Assert.Equal(80.25, r.PrecioFinalBulto);
            Assert.True(r.VentaPorUnidad);
            Assert.Equal(porCaja, r.UnidadesPorCaja);
            Assert.Equal(0, r.Lista1);
        }
    }
}
