/*
 * Drives the order screens end to end against a fresh device database, then checks the rows the
 * forms wrote. The database holds two families, four products (one disabled), list prices, one
 * stock row and two clients. The constructor sets the order counter to prefix 5, number 41, so a
 * new order gets number 42. Each test queues the dialogs it expects with cuando and then presses a
 * button. On each 50 ms tick, responder records any message box and answers it yes, or runs the
 * queue's head once its form type is on top. terminar fails the test if an action threw or an
 * answer was never used.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SELTARIX.Mobile.Controls;
using SELTARIX.Mobile.Controls.Buttons;
using Xunit;

namespace SELTARIX.Mobile.Tests
{
    /// <summary>
    /// Orders taken through the forms as the main window opens them. A timer answers each modal
    /// dialog in turn, acting on the form showing on top; message boxes are noted and answered yes.
    /// </summary>
    public class OrdersTests : IDisposable
    {
        /// <summary>
        /// Expected dialogs in the order they will open, each with the form type it waits for and
        /// the action to run on it. Only the head is ever checked, so answers queued out of order
        /// are never used and terminar fails.
        /// </summary>
        private readonly Queue<KeyValuePair<Type, Action<Form>>> respuestas = new Queue<KeyValuePair<Type, Action<Form>>>();
        /// <summary>
        /// The text of each message box met, in order, for tests to compare with the exact prompts.
        /// </summary>
        private readonly List<string> mensajes = new List<string>();
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread and keeps ticking inside a modal dialog's
        /// message loop. That is what lets it answer dialogs while the press that opened them is
        /// still blocked.
        /// </summary>
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        /// <summary>
        /// Only the first exception from a posted action is kept, so terminar reports the original
        /// cause.
        /// </summary>
        private Exception falla;
        private VDMobileDataBase db;
        private Mainform main;
        /// <summary>
        /// Set by abrirPedidos to the instance that PedidoForm.DefInstance returns after the tile
        /// press.
        /// </summary>
        private PedidoForm pedido;
        private MobileToolBar barra;

        public OrdersTests()
        {
            // Removing the settings file first keeps counters saved by an earlier test from
            // carrying over into this one.
            File.Delete(Path.Combine(DataTests.ProgramFolder, "VDConfig.xml"));
            MobileConfig cfg = new MobileConfig(new VDMobileDataBase());
            // With prefix 5 and number 41, a new order takes number 42 and is stored as 5000042.
            // Any save that fails or is refused must leave 41 in the file.
            cfg.NumeradorPrefijoPedido = 5;
            cfg.NumeradorPedido = 41;
            cfg.Save();
            db = DataTests.NewDatabase();
            // Family 2 holds the water and a soft drink marked Inhabilitado 'True', which no
            // picker may list. Product 1200034 also has a price of 999 on list 2 that must not
            // show. It is the only product with a stock row, holding 40.
            ejecutar("INSERT INTO ProductoFamilia VALUES (1, '01', 'ALMACEN')", "INSERT INTO ProductoFamilia VALUES (2, '02', 'BEBIDAS')",
                "INSERT INTO Producto VALUES (1200034, 1, 1, 'GALLETITAS DULCES 200G (C12)', 'GALLETITAS DULCES', '', 'False', 48, 12, 'False', '', '', 0)",
                "INSERT INTO Producto VALUES (1200035, 1, 1, 'ACEITE GIRASOL 900CC', 'ACEITE GIRASOL', '', 'False', 24, 6, 'False', '', '', 0)",
                "INSERT INTO Producto VALUES (2200001, 1, 2, 'AGUA MINERAL 2L (C6)', 'AGUA MINERAL', '', 'False', 6, 6, 'False', '', '', 0)",
                "INSERT INTO Producto VALUES (2200002, 1, 2, 'GASEOSA VIEJA', 'GASEOSA VIEJA', '', 'True', 6, 6, 'False', '', '', 0)",
                "INSERT INTO ProductoListaPrecioItem VALUES (1, 1, 1200034, 120.5)", "INSERT INTO ProductoListaPrecioItem VALUES (2, 2, 1200034, 999)",
                "INSERT INTO ProductoListaPrecioItem VALUES (3, 1, 1200035, 300)", "INSERT INTO ProductoListaPrecioItem VALUES (4, 1, 2200001, 90)",
                "INSERT INTO ProductoListaPrecioItem VALUES (5, 1, 2200002, 50)", "INSERT INTO ProductoStock VALUES (1200034, 40, 0, 0, 0)",
                "INSERT INTO Cliente VALUES (101, 'ALMACEN DON PEPE', 20111111112, 'CALLE 1 123', '555-1234', 'RI', 1, 1, 1, 'LUN', 1)",
                "INSERT INTO Cliente VALUES (102, 'KIOSCO LA ESQUINA', 20222222223, 'CALLE 2 456', '555-5678', 'CF', 1, 1, 1, 'MAR', 1)");
        }

        public void Dispose()
        {
            // The timer is disposed first so no tick acts on forms while they close. The order
            // form is closed only if it is still alive, as a test may already have closed it.
            timer.Dispose();
            if (pedido != null && !pedido.IsDisposed) { pedido.Close(); }
            if (main != null) { main.Close(); }
            db.Close();
        }

        /// <summary>
        /// Runs each statement in turn on the test's connection; a failing insert throws and fails
        /// the test at that point.
        /// </summary>
        private void ejecutar(params string[] sqls)
        {
            foreach (string sql in sqls) { new SqlCeCommand(sql, db.Connection).ExecuteNonQuery(); }
        }

        /// <summary>
        /// Fills a new table with the query's rows, so tests check what the forms actually wrote.
        /// </summary>
        private DataTable leer(string sql)
        {
            DataTable t = new DataTable();
            new SqlCeDataAdapter(new SqlCeCommand(sql, db.Connection)).Fill(t);
            return t;
        }

        private static string dato(Form f, string nombre)
        {
            // Formularios.Campo looks up a member by its name, here a LabelData, whose Data is the
            // text it shows.
            return Formularios.Campo<LabelData>(f, nombre).Data;
        }

        /// <summary>A press on an image button (ButtonBase or a letter key) that is showing and enabled.</summary>
        private static void clic(Control boton)
        {
            // A hidden or disabled button fails the test here, since a user could not press it.
            Assert.True(boton.Visible && boton.Enabled, boton.Name + " no se puede pulsar");
            Formularios.Pulsar(boton);
        }

        private static void clic(object form, string boton)
        {
            clic(Formularios.Campo<Control>(form, boton));
        }

        /// <summary>Picks the row with this text, as a double click or Enter on it does.</summary>
        private static void activar(ListView lista, string texto)
        {
            foreach (ListViewItem item in lista.Items)
            {
                // Matches the short description in the second column. Every matching row is
                // selected and focused.
                if (item.SubItems[1].Text == texto) { item.Selected = true; item.Focused = true; }
            }
            // OnItemActivate is protected, so reflection raises ItemActivate directly and the
            // form's handler runs as it would on a real activation.
            typeof(ListView).GetMethod("OnItemActivate", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(lista, new object[] { EventArgs.Empty });
        }

        private void cuando<T>(Action<T> accion) where T : Form
        {
            // The wrapper casts back to T so typed actions can share one queue. The type is kept
            // so responder can match it against the top form.
            respuestas.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => accion((T)f)));
        }

        private void responder(object sender, EventArgs e)
        {
            Form arriba = null;
            // The last visible form in OpenForms is taken as the one on top, since a dialog opens
            // after the form it covers.
            foreach (Form f in Application.OpenForms) { if (f.Visible) { arriba = f; } }
            if (arriba == null) { return; }
            // Message boxes are recognised by type name. The text comes from lblTexto for
            // MessageBoxForm, and from the msgbox_text field for any other type of that name.
            // Otherwise the queue's head is used only when the top form is of its type. If it is
            // not, the tick does nothing and later ticks try again.
            if (arriba.GetType().Name == "MessageBoxForm")
            {
                mensajes.Add(arriba is MessageBoxForm ? Formularios.Campo<Label>(arriba, "lblTexto").Text : Formularios.Campo<string>(arriba, "msgbox_text"));
                // Setting DialogResult ends the box's modal loop. Yes confirms every question, so
                // these tests never take a "no" branch.
                arriba.DialogResult = DialogResult.Yes;
            }
            else if (respuestas.Count > 0 && respuestas.Peek().Key.IsInstanceOfType(arriba))
            {
                // Posted, not run here: a dialog it opens is answered by later ticks, which Mono
                // holds back while this one runs.
                Action<Form> accion = respuestas.Dequeue().Value;
                arriba.BeginInvoke(new MethodInvoker(delegate
                {
                    // A failing action cancels its dialog, so the press that opened it returns
                    // instead of hanging; terminar then fails on the stored exception.
                    try { accion(arriba); }
                    catch (Exception ex) { falla = falla ?? ex; arriba.DialogResult = DialogResult.Cancel; }
                }));
            }
        }

        /// <summary>The orders screen, opened from the main window's order tile.</summary>
        private void abrirPedidos()
        {
            // The timer and main window are created once per test; a later call only opens the
            // orders screen again.
            if (main == null)
            {
                timer.Interval = 50;
                timer.Tick += responder;
                timer.Start();
                main = new Mainform("");
                main.Show();
            }
            // The tile press shows the form, and the assert checks that DefInstance is the one
            // showing.
            clic(main, "buttonPedido");
            pedido = PedidoForm.DefInstance;
            Assert.True(pedido.Visible);
            barra = Formularios.Campo<MobileToolBar>(pedido, "mobileToolBar1");
        }

        private void terminar()
        {
            // Runs at the end of each test. A leftover answer means an expected dialog never
            // opened.
            Assert.Null(falla);
            Assert.Empty(respuestas);
        }

        [Fact]
        public void ANewOrderForAClientWithTwoItemsIsSavedAndReadBack()
        {
            abrirPedidos();
            clic(barra, "buttonNew1");
            // New shows 41 + 1 = 42 before anything is saved.
            Assert.Equal("42", dato(pedido, "lblPedido"));

            // The search dialog picks the client whose name contains pepe, and the order form then
            // shows that client's name.
            cuando<SearchForm>(f => { Formularios.Campo<TextBox>(f, "txtBuscar").Text = "pepe"; clic(f, "btnBuscar"); clic(f, "buttonWindowSave1"); });
            clic(pedido, "buttonBuscarCliente");
            Assert.Equal("ALMACEN DON PEPE", dato(pedido, "lblRazonSocial"));

            string subtotal = null;
            cuando<ProductosForm>(f =>
            {
                // Enabled products only, with the price of list 1 and the stock (blank with no stock row).
                ListView lista = Formularios.Campo<ListView>(f, "listItems");
                // Rows are sorted by short description, and the disabled soft drink is left out.
                Assert.Equal(new[] { "ACEITE GIRASOL", "AGUA MINERAL", "GALLETITAS DULCES" }, new[] { lista.Items[0].SubItems[1].Text, lista.Items[1].SubItems[1].Text, lista.Items[2].SubItems[1].Text });
                // This is list 1's price, not list 2's 999.
                Assert.Equal("120.5", lista.Items[2].SubItems[2].Text);
                Assert.Equal("40", lista.Items[2].SubItems[3].Text);
                Assert.Equal("", lista.Items[0].SubItems[3].Text);
                activar(lista, "GALLETITAS DULCES");
            });
            cuando<ProductoCantidadForm>(f =>
            {
                Formularios.Campo<TextBox>(f, "txtCantidad").Text = "3";
                Formularios.Campo<TextBox>(f, "txtBonificacion").Text = "10";
                // The subtotal is read inside the action, while the quantity dialog still exists.
                subtotal = Formularios.Campo<Label>(f, "lblSubTotal").Text;
                clic(f, "buttonOk");
            });
            // An item's ID is the order's ID and the time to the second.
            cuando<ProductosForm>(f => { Thread.Sleep(1100); activar(Formularios.Campo<ListView>(f, "listItems"), "ACEITE GIRASOL"); });
            cuando<ProductoCantidadForm>(f => { Formularios.Campo<TextBox>(f, "txtCantidad").Text = "2"; clic(f, "buttonOk"); });
            // The picker is on top again after each quantity dialog closes, so the queue
            // alternates picker and quantity answers; button26x261 finally closes the picker.
            cuando<ProductosForm>(f => clic(f, "button26x261"));
            clic(pedido, "btnAddItems");
            // 3 × 120.5 = 361.5, less 10% (36.15), gives 325.35. Adding 2 × 300 = 600 for the oil
            // makes the total 925.35.
            Assert.Equal("Subtotal: $ 325.35", subtotal);
            Assert.Equal("925.35", dato(pedido, "lblTotal"));

            cuando<EditTextForm>(f => { Formularios.Campo<TextBox>(f, "txtTexto").Text = "Entregar lunes"; clic(f, "buttonWindowSave1"); });
            clic(pedido, "btnEditObservaciones");
            // A successful save leaves edit mode.
            clic(barra, "buttonSave1");
            Assert.False(barra.EditMode);
            clic(barra, "buttonClose1");

            // When opened again, the screen shows the stored order.
            abrirPedidos();
            Assert.Equal("42", dato(pedido, "lblPedido"));
            Assert.Equal("101", dato(pedido, "lblCliente"));
            Assert.Equal("925.35", dato(pedido, "lblTotal"));
            Assert.Equal("Entregar lunes", dato(pedido, "lblObservaciones"));
            ListView items = Formularios.Campo<ListView>(pedido, "listItems");
            Assert.Equal(2, items.Items.Count);
            // Columns read here: description, quantity in SubItems[2], discount in [4] and
            // subtotal in [5].
            Assert.Equal(new[] { "GALLETITAS DULCES 200G (C12)", "3", "10", "325.35" }, new[] { items.Items[0].Text, items.Items[0].SubItems[2].Text, items.Items[0].SubItems[4].Text, items.Items[0].SubItems[5].Text });
            Assert.Equal(new[] { "ACEITE GIRASOL 900CC", "2", "600" }, new[] { items.Items[1].Text, items.Items[1].SubItems[2].Text, items.Items[1].SubItems[5].Text });
            // The stored ID joins prefix 5 and number 42 as 5000042.
            Assert.Equal("5000042", leer("SELECT PedidoID FROM Pedido").Rows[0][0].ToString());
            // The counter in the settings file now holds 42.
            Assert.Equal(42, new MobileConfig(new VDMobileDataBase()).NumeradorPedido);
            Assert.Empty(mensajes);
            terminar();
        }

        [Fact]
        public void AnOrderFoundWithTheToolbarIsUpdatedAndShowsItsClient()
        {
            // Two orders for different clients. The second has two items, one of them the water at
            // 90, and an observation.
            ejecutar("INSERT INTO Pedido VALUES (5000001, 102, '2026-03-01 10:00:00', 5, 1, 300, '')",
                "INSERT INTO PedidoItem VALUES (1, 5000001, 1200035, 0, 1, 0, 300, 300)",
                "INSERT INTO Pedido VALUES (5000002, 101, '2026-03-02 10:00:00', 5, 2, 210.5, 'primera')",
                "INSERT INTO PedidoItem VALUES (2, 5000002, 1200034, 0, 1, 0, 120.5, 120.5)",
                "INSERT INTO PedidoItem VALUES (3, 5000002, 2200001, 0, 1, 0, 90, 90)");
            abrirPedidos();
            // The screen opens on order number 1; last, first and next move between the two
            // orders.
            Assert.Equal("1", dato(pedido, "lblPedido"));
            clic(barra, "buttonUltimo");
            Assert.Equal("2", dato(pedido, "lblPedido"));
            clic(barra, "buttonPrimero");
            Assert.Equal("1", dato(pedido, "lblPedido"));
            clic(barra, "buttonSiguiente");
            // Next from order 1 lands on order 2, whose client 101 is shown by name.
            Assert.Equal("ALMACEN DON PEPE", dato(pedido, "lblRazonSocial"));

            // btnVerCliente opens the client screen on the order's client, and the phone number
            // shows which record loaded.
            clic(pedido, "btnVerCliente");
            Assert.True(ClienteForm.DefInstance.Visible);
            Assert.Equal("555-1234", dato(ClienteForm.DefInstance, "lblTelefono"));
            ClienteForm.DefInstance.Close();

            clic(barra, "buttonEdit1");
            // Items[1] is the water line, so deleting it leaves only 1200034.
            Formularios.Campo<ListView>(pedido, "listItems").Items[1].Selected = true;
            clic(pedido, "btnDeleteItems");
            cuando<EditTextForm>(f => { Formularios.Campo<TextBox>(f, "txtTexto").Text = "segunda"; clic(f, "buttonWindowSave1"); });
            clic(pedido, "btnEditObservaciones");
            clic(barra, "buttonSave1");

            DataRow fila = leer("SELECT * FROM Pedido WHERE PedidoID = 5000002").Rows[0];
            // Client and number stay the same. The total drops from 210.5 to 120.5 as the 90 water
            // line goes.
            Assert.Equal(new object[] { 101, 2, 120.5, "segunda" }, new object[] { Convert.ToInt32(fila["ClienteID"]), Convert.ToInt32(fila["Numero"]), Convert.ToDouble(fila["Total"]), fila["Observaciones"] });
            Assert.Equal("1200034", leer("SELECT ProductoID FROM PedidoItem WHERE PedidoID = 5000002").Rows[0][0].ToString());
            Assert.Single(leer("SELECT * FROM PedidoItem WHERE PedidoID = 5000002").Rows);
            // The other order's item is untouched by this edit.
            Assert.Single(leer("SELECT * FROM PedidoItem WHERE PedidoID = 5000001").Rows);
            terminar();
        }

        [Fact]
        public void EliminarMarksTheOrderAfterTwoQuestionsAndDropsItsItems()
        {
            ejecutar("INSERT INTO Pedido VALUES (5000001, 101, '2026-03-01 10:00:00', 5, 1, 120.5, 'x')",
                "INSERT INTO PedidoItem VALUES (1, 5000001, 1200034, 0, 1, 0, 120.5, 120.5)");
            abrirPedidos();
            // Eliminar asks twice, and responder answers yes to both questions.
            clic(barra, "buttonEliminar");

            Assert.Equal(new[] { "Seguro de eliminar el pedido?", "Completamente seguro de eliminar el pedido?" }, mensajes);
            // The order row is kept and marked rather than deleted.
            DataRow fila = leer("SELECT * FROM Pedido").Rows[0];
            Assert.Equal(0, Convert.ToInt32(fila["ClienteID"]));
            Assert.Equal(0, Convert.ToDouble(fila["Total"]));
            Assert.StartsWith("ELIMINADO: ", fila["Observaciones"].ToString());
            // Its items are deleted, and editing is then disabled for the marked order.
            Assert.Empty(leer("SELECT * FROM PedidoItem").Rows);
            Assert.False(Formularios.Campo<Control>(barra, "buttonEdit1").Enabled);
            terminar();
        }

        [Fact]
        public void SaveWithNoClientSavesNothing()
        {
            abrirPedidos();
            clic(barra, "buttonNew1");
            // A save with no client is refused before any write: no Pedido row, edit mode kept and
            // the counter still at 41, so no number is spent.
            clic(barra, "buttonSave1");

            Assert.Equal(new[] { "Se debe ingresar un cliente!" }, mensajes);
            Assert.True(barra.EditMode);
            Assert.Empty(leer("SELECT * FROM Pedido").Rows);
            Assert.Equal(41, new MobileConfig(new VDMobileDataBase()).NumeradorPedido);
            terminar();
        }

        [Fact]
        public void ACancelledNewOrderIsKeptMarkedWithNoItems()
        {
            ejecutar("INSERT INTO Pedido VALUES (5000001, 101, '2026-03-01 10:00:00', 5, 1, 120.5, 'x')");
            abrirPedidos();
            clic(barra, "buttonNew1");
            cuando<ProductosForm>(f => { activar(Formularios.Campo<ListView>(f, "listItems"), "AGUA MINERAL"); });
            cuando<ProductoCantidadForm>(f => { Formularios.Campo<TextBox>(f, "txtCantidad").Text = "1"; clic(f, "buttonOk"); });
            cuando<ProductosForm>(f => clic(f, "button26x261"));
            clic(pedido, "btnAddItems");
            // Cancelling a new order that has an item keeps its row as 5000042, marked CANCELADO
            // with client 0. The item is removed, yet number 42 is still spent.
            clic(barra, "buttonCancel1");

            Assert.Equal(new[] { "Seguro de cancelar el pedido?" }, mensajes);
            DataRow fila = leer("SELECT * FROM Pedido WHERE PedidoID = 5000042").Rows[0];
            Assert.Equal(0, Convert.ToInt32(fila["ClienteID"]));
            Assert.StartsWith("CANCELADO: ", fila["Observaciones"].ToString());
            Assert.Empty(leer("SELECT * FROM PedidoItem").Rows);
            // The new order is the last row, where the toolbar stays after the cancel.
            Assert.Equal("2 de 2", Formularios.Campo<Label>(barra, "lblScroll").Text);
            Assert.Equal(42, new MobileConfig(new VDMobileDataBase()).NumeradorPedido);
            terminar();
        }

        #region Saving an order and the client screen (PedidoForm, ClienteForm)

        [Fact]
        public void NewClientOpensTheClientScreenInEditMode()
        {
            abrirPedidos();
            clic(barra, "buttonNew1");
            // From a new order, buttonNuevoCliente shows the client screen ready for entry: its
            // toolbar in edit mode and the name field editable.
            clic(pedido, "buttonNuevoCliente");

            ClienteForm cliente = ClienteForm.DefInstance;
            Assert.True(cliente.Visible);
            Assert.True(Formularios.Campo<MobileToolBar>(cliente, "mobileToolBar1").EditMode);
            Assert.Equal(LabelDataMode.Edit, Formularios.Campo<LabelData>(cliente, "lblRazonSocial").DataMode);
            cliente.Close();
            terminar();
        }

        [Fact]
        public void ANewOrderWhoseItemsWereAllDeletedIsSavedWithTotalZeroAndTheTypedClient()
        {
            abrirPedidos();
            clic(barra, "buttonNew1");
            // The client number typed in its field, as the save's message asks.
            Formularios.Campo<TextBox>(Formularios.Campo<LabelData>(pedido, "lblCliente"), "txtData").Text = "102";
            cuando<ProductosForm>(f => activar(Formularios.Campo<ListView>(f, "listItems"), "AGUA MINERAL"));
            cuando<ProductoCantidadForm>(f => { Formularios.Campo<TextBox>(f, "txtCantidad").Text = "2"; clic(f, "buttonOk"); });
            cuando<ProductosForm>(f => clic(f, "button26x261"));
            clic(pedido, "btnAddItems");
            Formularios.Campo<ListView>(pedido, "listItems").Items[0].Selected = true;
            // With its only item deleted, the order still saves, with total 0 and the client typed
            // in the field.
            clic(pedido, "btnDeleteItems");
            clic(barra, "buttonSave1");

            DataRow fila = leer("SELECT * FROM Pedido WHERE PedidoID = 5000042").Rows[0];
            Assert.Equal(new object[] { 102, 0.0 }, new object[] { Convert.ToInt32(fila["ClienteID"]), Convert.ToDouble(fila["Total"]) });
            Assert.Empty(leer("SELECT * FROM PedidoItem").Rows);
            terminar();
        }

        [Fact]
        public void AFailedOrderInsertKeepsEditModeAndTouchesNoItems()
        {
            // An order already holds the number the counter gives next, so the INSERT breaks the key.
            ejecutar("INSERT INTO Pedido VALUES (5000042, 102, '2026-03-01 10:00:00', 5, 42, 300, 'previo')",
                "INSERT INTO PedidoItem VALUES (9, 5000042, 1200035, 0, 1, 0, 300, 300)");
            abrirPedidos();
            clic(barra, "buttonNew1");
            // The pick sets client 101, so the save passes the client check and fails at the
            // insert.
            cuando<SearchForm>(f => { Formularios.Campo<TextBox>(f, "txtBuscar").Text = "pepe"; clic(f, "btnBuscar"); clic(f, "buttonWindowSave1"); });
            clic(pedido, "buttonBuscarCliente");
            cuando<ProductosForm>(f => activar(Formularios.Campo<ListView>(f, "listItems"), "AGUA MINERAL"));
            cuando<ProductoCantidadForm>(f => { Formularios.Campo<TextBox>(f, "txtCantidad").Text = "1"; clic(f, "buttonOk"); });
            cuando<ProductosForm>(f => clic(f, "button26x261"));
            clic(pedido, "btnAddItems");
            // The INSERT fails because ID 5000042 is already taken.
            clic(barra, "buttonSave1");

            Assert.Single(mensajes);
            Assert.StartsWith("Error grabando pedido nuevo: ", mensajes[0]);
            Assert.True(barra.EditMode);
            DataTable items = leer("SELECT * FROM PedidoItem");
            Assert.Single(items.Rows);
            // Only the earlier order's item 9 remains. The failed save neither deleted it nor
            // wrote the new water line, and the counter stays at 41.
            Assert.Equal(9L, Convert.ToInt64(items.Rows[0]["PedidoItemID"]));
            Assert.Equal(41, new MobileConfig(new VDMobileDataBase()).NumeradorPedido);
            terminar();
        }

        #endregion

        [Fact]
        public void ThePickersLetterStripQuickButtonsAndFamilies()
        {
            // A product with no short description heads the list; the letters pass over it.
            ejecutar("INSERT INTO Producto VALUES (1200036, 1, 1, 'SIN NOMBRE CORTO', '', '', 'False', 1, 1, 'False', '', '', 0)",
                "INSERT INTO ProductoListaPrecioItem VALUES (6, 1, 1200036, 10)");
            abrirPedidos();
            clic(barra, "buttonNew1");
            cuando<ProductosForm>(f =>
            {
                ListView lista = Formularios.Campo<ListView>(f, "listItems");
                // teclas is the letter set's array of key buttons.
                ButtonXx18[] teclas = Formularios.Campo<ButtonXx18[]>(Formularios.Campo<ABCButtonSet>(f, "abcButtonSet1"), "teclas");
                // After the first key the oil is selected, as the button2 line checked at the end
                // shows.
                clic(teclas[0]);
                // button2 adds the selected oil with quantity 6, worth 6 × 300 = 1800.
                Formularios.Campo<Button>(f, "button2").PerformClick();
                // A later letter moves the one selection that the quick buttons and Enter act on.
                clic(teclas[6]);
                Assert.Equal("GALLETITAS DULCES", lista.SelectedItems[0].SubItems[1].Text);
                Assert.Single(lista.SelectedItems);
                // xC takes the pack size from the long description "(C12)".
                Formularios.Campo<Button>(f, "button3").PerformClick();

                // Index 2 of the category combo opens the family picker without blocking, so the
                // action goes on to find it among the open forms.
                Formularios.Campo<ComboBox>(f, "cboRubro").SelectedIndex = 2;
                FamiliaSelectForm familias = null;
                foreach (Form abierto in Application.OpenForms) { familias = abierto as FamiliaSelectForm ?? familias; }
                ListBox lista2 = Formularios.Campo<ListBox>(familias, "lstFamilias");
                Assert.Equal(new[] { "ALMACEN", "BEBIDAS" }, new[] { lista2.Items[0].ToString(), lista2.Items[1].ToString() });
                lista2.SelectedIndex = 1;
                // Family 2 lists only the water; the disabled soft drink is left out.
                Assert.Equal("AGUA MINERAL", Formularios.Campo<ListView>(familias, "listProductos").Items[0].Text);
                Assert.Single(Formularios.Campo<ListView>(familias, "listProductos").Items);
                familias.Close();
                clic(f, "button26x261");
            });
            clic(pedido, "btnAddItems");

            // barra.TableItems holds the order's lines as the toolbar keeps them, before any save.
            DataTable items = barra.TableItems;
            Assert.Equal(2, items.Rows.Count);
            Assert.Equal(new object[] { 1200035, 6, 1800.0 }, new object[] { Convert.ToInt32(items.Rows[0]["ProductoID"]), Convert.ToInt32(items.Rows[0]["Cantidad"]), Convert.ToDouble(items.Rows[0]["SubTotal"]) });
            // xC read 12 from "(C12)": 12 × 120.5 = 1446.
            Assert.Equal(new object[] { 1200034, 12, 1446.0 }, new object[] { Convert.ToInt32(items.Rows[1]["ProductoID"]), Convert.ToInt32(items.Rows[1]["Cantidad"]), Convert.ToDouble(items.Rows[1]["SubTotal"]) });
            terminar();
        }

        [Fact]
        public void ThePickerLeavesAComboRowAloneAndAQuantityOfZeroTakesTheProductOut()
        {
            // The order holds 1 galletitas inside combo 3 and 2 oils outside any combo.
            ejecutar("INSERT INTO Pedido VALUES (5000001, 101, '2026-03-01 10:00:00', 5, 1, 720.5, '')",
                "INSERT INTO PedidoItem VALUES (1, 5000001, 1200034, 3, 1, 0, 120.5, 120.5)",
                "INSERT INTO PedidoItem VALUES (2, 5000001, 1200035, 0, 2, 0, 600, 300)");
            abrirPedidos();
            clic(barra, "buttonEdit1");
            // Galletitas are picked with 2, then with 4, then the oil with 0. The picker is on top
            // again between steps.
            foreach (string[] paso in new[] { new[] { "GALLETITAS DULCES", "2" }, new[] { "GALLETITAS DULCES", "4" }, new[] { "ACEITE GIRASOL", "0" } })
            {
                // Each lambda captures its own paso, since C# 5 and later give a foreach loop a
                // new variable on each pass.
                cuando<ProductosForm>(f => activar(Formularios.Campo<ListView>(f, "listItems"), paso[0]));
                cuando<ProductoCantidadForm>(f => { Formularios.Campo<TextBox>(f, "txtCantidad").Text = paso[1]; clic(f, "buttonOk"); });
            }
            cuando<ProductosForm>(f => clic(f, "button26x261"));
            clic(pedido, "btnAddItems");

            DataTable items = barra.TableItems;
            Assert.Equal(2, items.Rows.Count);
            // The combo line keeps its 1. The picks made a single line outside the combo, where
            // the second quantity, 4, replaced the first.
            Assert.Equal(1, Convert.ToInt32(items.Select("ProductoID = 1200034 AND ComboID = 3")[0]["Cantidad"]));
            Assert.Equal(4, Convert.ToInt32(items.Select("ProductoID = 1200034 AND ComboID = 0")[0]["Cantidad"]));
            // 120.5 for the combo line plus 4 × 120.5 = 482 makes 602.5, with the oil at 0 gone.
            Assert.Equal("602.5", dato(pedido, "lblTotal"));
            terminar();
        }

        [Fact]
        public void ThePickersXcTakesThePackSizeOfTheSelectedProductOnly()
        {
            // AZUCAR has no long description, and BIZCOCHOS has a pack size whose bracket is never
            // closed.
            ejecutar("INSERT INTO Producto VALUES (1200036, 1, 1, '', 'AZUCAR', '', 'False', 10, 10, 'False', '', '', 0)",
                "INSERT INTO Producto VALUES (1200037, 1, 1, 'BIZCOCHOS 300G (C12', 'BIZCOCHOS', '', 'False', 12, 12, 'False', '', '', 0)",
                "INSERT INTO ProductoListaPrecioItem VALUES (6, 1, 1200036, 80)", "INSERT INTO ProductoListaPrecioItem VALUES (7, 1, 1200037, 95)");
            abrirPedidos();
            clic(barra, "buttonNew1");
            string descripcion = null;
            cuando<ProductosForm>(f =>
            {
                Action<string> seleccionar = texto =>
                {
                    // Sets Selected only, without raising ItemActivate, so the quantity dialog
                    // never opens.
                    foreach (ListViewItem item in Formularios.Campo<ListView>(f, "listItems").Items) { if (item.SubItems[1].Text == texto) { item.Selected = true; } }
                };
                seleccionar("GALLETITAS DULCES");
                // AZUCAR has no long description: the box empties and xC adds nothing.
                seleccionar("AZUCAR");
                descripcion = Formularios.Campo<TextBox>(f, "txtDescripcionLarga").Text;
                Formularios.Campo<Button>(f, "button3").PerformClick();
                // An unclosed "(C12": the warning, no crash.
                seleccionar("BIZCOCHOS");
                Formularios.Campo<Button>(f, "button3").PerformClick();
                clic(f, "button26x261");
            });
            clic(pedido, "btnAddItems");

            // The description box was read right after AZUCAR was selected.
            Assert.Equal("", descripcion);
            Assert.Empty(barra.TableItems.Rows);
            // Only the BIZCOCHOS press warned; the AZUCAR press added nothing and showed nothing.
            Assert.Equal(new[] { "El producto no tiene Cant X Bulto, avisar a oficina de facturacion!" }, mensajes);
            terminar();
        }
    }
}
