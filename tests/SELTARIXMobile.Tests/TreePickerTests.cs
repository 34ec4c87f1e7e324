/*
 * Checks ProductosFormTree, the product tree opened from an order, on a fixed database: two
 * families, five priced products with 103 disabled, and one client. One test goes through
 * PedidoForm and finds the picker among the open forms from a timer while the btnEditItems tap has
 * not returned. The others build the picker directly with an order's PedidoItem table. The x1, x6
 * and xC toolbar buttons set the quantity of the selected product's line, and SubTotal is quantity
 * times the product's price. xC takes the quantity from the "(C..)" tag in the long description
 * and warns when there is none.
 */
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Windows.Forms;
using SELTARIX.Mobile.Controls.Buttons;
using Xunit;

namespace SELTARIX.Mobile.Tests
{
    public class TreePickerTests
    {
        private VDMobileDataBase db;
        private MobileConfig cfg;

        /// <summary>Two families with priced products, one product disabled, and a client.</summary>
        public TreePickerTests()
        {
            // The database stays open for the whole test, and each test closes it at its end.
            db = DataTests.NewDatabase();
            ejecutar("INSERT INTO ProductoFamilia (FamiliaID, Orden, Descripcion) VALUES (1, '01', 'BEBIDAS')");
            ejecutar("INSERT INTO ProductoFamilia (FamiliaID, Orden, Descripcion) VALUES (2, '02', 'ALMACEN')");
            producto(101, 1, "AGUA 2L", "AGUA MINERAL 2L (C6)", "False", 2.5);
            producto(102, 1, "JUGO", "JUGO NARANJA 1L (12C)", "False", 3.2);
            // SODA is disabled, so the tree must list only two BEBIDAS products.
            producto(103, 1, "SODA", "SODA 1.5L (C6)", "True", 1.0);
            producto(201, 2, "ARROZ 1KG", "ARROZ LARGO FINO 1KG (C10)", "False", 1.75);
            producto(202, 2, "YERBA 1KG", "YERBA MATE 1KG", "False", 4.0);
            ejecutar("INSERT INTO Cliente (ClienteID, RazonSocial, CUIT, Domicilio, Telefono, tipoResponsable, ListaID, ZonaID, SeccionID, DiasVisita, LocalidadID) VALUES (7, 'CLIENTE DE PRUEBA', 1, 'CALLE 1', '1', 'RI', 1, 1, 1, 'L', 1)");
            cfg = new MobileConfig(db);
            cfg.ScreenWidth = 240;
            cfg.ScreenHeight = 320;
        }

        private void ejecutar(string sql)
        {
            new SqlCeCommand(sql, db.Connection).ExecuteNonQuery();
        }

        private void producto(int id, int familia, string corta, string larga, string inhabilitado, double precio)
        {
            // Values are concatenated into the SQL. Every product gets brand 1, supplier 1, one
            // unit per case and per master case, and VentaPorUnidad True.
            ejecutar("INSERT INTO Producto (ProductoID, MarcaID, FamiliaID, DescripcionLarga, DescripcionCorta, DescripcionExtra, Inhabilitado, UnidadesCajaMadre, UnidadesCaja, VentaPorUnidad, Ubicacion, CodigoFabrica, ProveedorID) VALUES ("
                + id + ", 1, " + familia + ", '" + larga + "', '" + corta + "', '', '" + inhabilitado + "', 1, 1, 'True', '', '', 1)");
            // The price row reuses the product ID as PrecioItemID, with PrecioID 1. The invariant
            // culture writes "2.5" with a dot on any machine, so the SQL reads it as a number.
            ejecutar("INSERT INTO ProductoListaPrecioItem (PrecioItemID, PrecioID, ProductoID, PrecioFinal) VALUES (" + id + ", 1, " + id + ", " + precio.ToString(System.Globalization.CultureInfo.InvariantCulture) + ")");
        }

        /// <summary>A tap on an image button, as its picture box raises it.</summary>
        private static void pulsar(object dueño, string boton)
        {
            Formularios.Pulsar(Formularios.Campo<object>(dueño, boton));
        }

        private static TreeView arbol(ProductosFormTree picker)
        {
            return Formularios.Campo<TreeView>(Formularios.Campo<object>(picker, "selectProductUserControl1"), "treeProductos");
        }

        /// <summary>Selects the product's node and taps a button of the picker's toolbar.</summary>
        private static void pulsarEn(ProductosFormTree picker, int productoID, string boton)
        {
            // Walks the tree's two levels, families then products, and selects the node whose
            // FamilyCategory tag has the ID. If no node matches, the previous selection stays.
            foreach (TreeNode familia in arbol(picker).Nodes)
            {
                foreach (TreeNode nodo in familia.Nodes)
                {
                    if (((FamilyCategory)nodo.Tag).ProductoID == productoID) { arbol(picker).SelectedNode = nodo; }
                }
            }
            // The button is taken from the product control's own order toolbar, not from the
            // form's.
            pulsar(Formularios.Campo<object>(Formularios.Campo<object>(picker, "selectProductUserControl1"), "mobileToolbarOrders1"), boton);
        }

        private static DataRow linea(DataTable items, int productoID)
        {
            // Fails unless the product has exactly one line.
            DataRow[] filas = items.Select("ProductoID = " + productoID);
            Assert.Single(filas);
            return filas[0];
        }

        [Fact]
        public void InANewOrderTheItemsButtonOpensTheTreePickerAndX6AddsALineOfSix()
        {
            // PedidoForm is a shared instance shown with this test's database and config.
            // buttonNew1 starts a new order, so the items button has a PedidoID to fill.
            PedidoForm pedido = PedidoForm.DefInstance;
            pedido.VDShow(ref db, ref cfg);
            MobileToolBar barra = Formularios.Campo<MobileToolBar>(pedido, "mobileToolBar1");
            pulsar(barra, "buttonNew1");

            List<string> vistos = new List<string>();
            Timer timer = new Timer();
            timer.Interval = 200;
            // Fires while the btnEditItems tap has not returned. It finds the visible picker,
            // records each family with its product count, adds product 102 with x6 and closes the
            // picker with buttonCerrar.
            timer.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    ProductosFormTree picker = f as ProductosFormTree;
                    if (picker == null || !picker.Visible) { continue; }
                    // Stopped before acting, so the picker is handled only once.
                    timer.Stop();
                    foreach (TreeNode familia in arbol(picker).Nodes)
                    {
                        vistos.Add(familia.Text + ": " + familia.Nodes.Count);
                    }
                    pulsarEn(picker, 102, "buttonx6");
                    pulsar(Formularios.Campo<object>(Formularios.Campo<object>(picker, "selectProductUserControl1"), "mobileToolbarOrders1"), "buttonCerrar");
                }
            };
            timer.Start();
            pulsar(pedido, "btnEditItems");
            timer.Dispose();

            // BEBIDAS lists 2 of its 3 products because SODA is disabled.
            Assert.Equal(new[] { "BEBIDAS: 2", "ALMACEN: 2" }, vistos);
            DataRow fila = linea(barra.TableItems, 102);
            Assert.Equal(6, System.Convert.ToInt32(fila["Cantidad"]));
            // SubTotal is 6 × 3.2 = 19.2, compared to six decimal places to absorb floating-point
            // error.
            Assert.Equal(19.2, System.Convert.ToDouble(fila["SubTotal"]), 6);
            // The new line belongs to the order buttonNew1 created, and the form's list and item
            // counter both show one line.
            Assert.Equal(barra.ActiveRecord["PedidoID"].ToString(), fila["PedidoID"].ToString());
            Assert.Single(Formularios.Campo<ListView>(pedido, "listItems").Items);
            Assert.Equal("1", Formularios.Campo<SELTARIX.Mobile.Controls.LabelData>(pedido, "lblCantidadItems").Data);
            pedido.Close();
            db.Close();
        }

        [Fact]
        public void X1X6AndXcSetTheQuantityOfTheSelectedProductAndASecondPressReplacesItsLine()
        {
            ProductosFormTree picker = new ProductosFormTree();
            picker.LoadDataBaseReference(ref db, ref cfg);
            // PedidoID 5 has no items, so the table starts empty with the PedidoItem columns, and
            // the picker fills it.
            db.Buscar("PedidoItem", "PedidoID = 5");
            DataTable items = db.SearchResults;
            picker.PedidoItem = items;
            picker.PedidoNumero = 5;
            picker.PedidoID = 5;
            picker.Show();

            // x1 and then x6 on the same product replace its quantity instead of adding to it: 1,
            // then 6, with SubTotal 6 × 1.75 = 10.5.
            pulsarEn(picker, 201, "buttonx1");
            Assert.Equal(1, System.Convert.ToInt32(linea(items, 201)["Cantidad"]));
            pulsarEn(picker, 201, "buttonx6");
            Assert.Equal(6, System.Convert.ToInt32(linea(items, 201)["Cantidad"]));
            Assert.Equal(10.5, System.Convert.ToDouble(linea(items, 201)["SubTotal"]), 6);
            // xC sets the quantity to the case size: "(C10)" in ARROZ gives 10 and "(12C)" in JUGO
            // gives 12.
            pulsarEn(picker, 201, "buttonxC");
            Assert.Equal(10, System.Convert.ToInt32(linea(items, 201)["Cantidad"]));
            pulsarEn(picker, 102, "buttonxC");
            Assert.Equal(12, System.Convert.ToInt32(linea(items, 102)["Cantidad"]));
            // There are still only two lines, one per product, each with the picker's PedidoID 5.
            Assert.Equal(2, items.Rows.Count);
            Assert.Equal(5, System.Convert.ToInt32(items.Rows[1]["PedidoID"]));
            picker.Close();
            db.Close();
        }

        [Fact]
        public void XcOnAProductWithNoPackSizeOrAnUnclosedOneWarnsAndLeavesTheOrderAsItWas()
        {
            // FIDEOS has "(C20" with no closing parenthesis, and SAL has "12C)" with no opening
            // one before it.
            producto(203, 2, "FIDEOS", "FIDEOS 500G (C20", "False", 1.1);
            producto(204, 2, "SAL", "SAL FINA 12C) (NUEVA)", "False", 0.9);
            ProductosFormTree picker = new ProductosFormTree();
            picker.LoadDataBaseReference(ref db, ref cfg);
            db.Buscar("PedidoItem", "PedidoID = 5");
            picker.PedidoItem = db.SearchResults;
            picker.PedidoID = 5;
            picker.Show();

            // While the taps run, counts message boxes by type name and closes each one so the
            // taps can return.
            int avisos = 0;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (f.GetType().Name.Contains("MessageBox")) { avisos++; f.Close(); }
                }
            };
            timer.Start();
            // YERBA has no tag, so xC warns and adds no line.
            pulsarEn(picker, 202, "buttonxC");
            Assert.Empty(picker.PedidoItem.Rows);
            pulsarEn(picker, 202, "buttonx6");
            // x6 gives YERBA a line of 6, and the following xC warns again and keeps the 6.
            pulsarEn(picker, 202, "buttonxC");
            // No closing parenthesis, or one before the opening one: the same warning, no crash.
            pulsarEn(picker, 203, "buttonxC");
            pulsarEn(picker, 204, "buttonxC");
            timer.Dispose();

            // Four warnings: two for YERBA and one each for FIDEOS and SAL. Only the YERBA line of
            // 6 remains.
            Assert.Equal(4, avisos);
            Assert.Equal(6, System.Convert.ToInt32(linea(picker.PedidoItem, 202)["Cantidad"]));
            Assert.Single(picker.PedidoItem.Rows);
            picker.Close();
            db.Close();
        }
    }
}
