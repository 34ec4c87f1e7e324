/*
 * Drives the price check screen as the main window's Precio button opens it, against a fresh
 * device database seeded for each test. escanear fills the code box and presses Enter through
 * reflection. A 200 ms timer, started first, closes any message box the scan opens and returns its
 * text, so a modal box cannot block the test. Prices are read from PriceDisplay controls inside
 * the general and list 1 PrecioUserControls. sembrarCaja adds to the database sembrar creates, so
 * it must run second, and each test builds its own Mainform and closes both forms.
 */
using System;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Windows.Forms;
using SELTARIX.Mobile.Controls;
using SELTARIX.Mobile.Controls.Buttons;
using Xunit;

namespace SELTARIX.Mobile.Tests
{
    public class PriceCheckTests
    {
        /// <summary>A fresh device DB holding product 12/34 (box of 12 at 120 in the general list), its
        /// catalogue barcode and list 1 with a 10% surcharge.</summary>
        private static void sembrar()
        {
            // NewDatabase starts a fresh database, which is closed after seeding, before any form
            // is built.
            VDMobileDataBase db = DataTests.NewDatabase();
            foreach (string sql in new[] {
                "INSERT INTO Producto (ProductoID, MarcaID, FamiliaID, DescripcionLarga, DescripcionCorta, DescripcionExtra, Inhabilitado, UnidadesCajaMadre, UnidadesCaja, VentaPorUnidad, Ubicacion, CodigoFabrica, ProveedorID) " +
                    "VALUES (1200034, 1, 1, 'GALLETITAS DULCES (C12)', 'GALLETITAS', '', 'False', 48, 12, 'True', '', '', 0)",
                "INSERT INTO ProductoListaPrecioItem (PrecioItemID, PrecioID, ProductoID, PrecioFinal) VALUES (1, 1, 1200034, 120)",
                "INSERT INTO ClienteListaPrecio (ListaID, Descripcion, Recargo) VALUES (1, 'Lista 1', 10)",
                "INSERT INTO ProductoCodigoBarra (CodigoBarraID, ProductoID, Codigo) VALUES (1, 1200034, '7790001000011')" })
                new SqlCeCommand(sql, db.Connection).ExecuteNonQuery();
            db.Close();
        }

        /// <summary>Adds product 12/35, sold only by the box of 10 at 3200, with an extra description.</summary>
        private static void sembrarCaja()
        {
            // Opens the existing database rather than creating one, so sembrar must already have
            // run.
            VDMobileDataBase db = new VDMobileDataBase();
            db.Open();
            foreach (string sql in new[] {
                "INSERT INTO Producto (ProductoID, MarcaID, FamiliaID, DescripcionLarga, DescripcionCorta, DescripcionExtra, Inhabilitado, UnidadesCajaMadre, UnidadesCaja, VentaPorUnidad, Ubicacion, CodigoFabrica, ProveedorID) " +
                    "VALUES (1200035, 1, 1, 'YERBA MATE 1 KG', 'YERBA', 'Sin stock', 'False', 10, 10, 'False', '', '', 0)",
                "INSERT INTO ProductoListaPrecioItem (PrecioItemID, PrecioID, ProductoID, PrecioFinal) VALUES (2, 1, 1200035, 3200)" })
                new SqlCeCommand(sql, db.Connection).ExecuteNonQuery();
            db.Close();
        }

        private static T control<T>(Control padre, string nombre) where T : Control
        {
            // Find also searches nested controls, because the prices sit inside user controls; a
            // missing name throws at [0].
            return (T)padre.Controls.Find(nombre, true)[0];
        }

        /// <summary>A tap on an image button: its picture box takes the click.</summary>
        private static void tocar(Control boton)
        {
            Formularios.Pulsar(boton);
            // DoEvents lets the press's handlers and queued messages run before the test reads the
            // form.
            Application.DoEvents();
        }

        /// <summary>Opens the price check from the main window's Precio button, as the user does.</summary>
        private static PreciosForm abrirPrecios(Mainform main)
        {
            main.Show();
            tocar(control<Button26x26>(main, "buttonPrecio"));
            return PreciosForm.DefInstance;
        }

        /// <summary>Types or scans the text and Enter into the code box; returns the message shown, if any.</summary>
        private static string escanear(PreciosForm f, string texto)
        {
            string mensaje = null;
            Timer timer = new Timer();
            timer.Interval = 200;
            timer.Tick += delegate
            {
                // A copy of OpenForms is walked because closing a form changes the collection. The
                // box's text sits in its first control.
                foreach (Form m in new System.Collections.ArrayList(Application.OpenForms))
                    if (m is MessageBoxForm) { mensaje = m.Controls[0].Text; m.Close(); }
            };
            // Started before Enter because a modal box opened by the handler blocks the Invoke
            // below. Only ticks running inside that box's loop can close it and let the scan
            // return.
            timer.Start();
            TextBox txt = control<TextBox>(f, "txtBarra");
            txt.Focus();
            txt.Text = texto;
            // OnKeyPress is protected, so invoking it with character 13 (Enter) runs the box's key
            // handler as a typed key would.
            typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(txt, new object[] { new KeyPressEventArgs((char)13) });
            Application.DoEvents();
            // Disposed so its ticks cannot touch later scans or forms.
            timer.Dispose();
            return mensaje;
        }

        private static double precio(PreciosForm f, string lista, string display)
        {
            // Rounded to two places so results like 120 × 0.95 compare exactly with the expected
            // numbers.
            return Math.Round(control<PriceDisplay>(control<PrecioUserControl>(f, lista), display).Value, 2);
        }

        [Fact]
        public void ABarcodeShowsTheGeneralPricesWithTheDiscountAndList1WithItsSurcharge()
        {
            sembrar();
            using (Mainform main = new Mainform(""))
            {
                PreciosForm f = abrirPrecios(main);
                // The discount typed before any product is kept for the next one found.
                control<TextBox>(f, "txtBonificacion").Text = "5";
                Assert.Null(escanear(f, "7790001000011"));
                // The 12 units per box follow the long description as "(12u)".
                Assert.Equal("GALLETITAS DULCES (C12) (12u)", control<TextBox>(f, "txtDescripcion").Text);

                // General list: 120 less 5% is 114 for the box, and 114 / 12 = 9.5 a unit.
                Assert.Equal(114, precio(f, "precioUserControl1", "priceDisplayBox"));
                Assert.Equal(9.5, precio(f, "precioUserControl1", "priceDisplayUnit"));
                // List 1 adds its 10% to 120, giving 132 for the box and 132 / 12 = 11 a unit,
                // without the 5% discount.
                Assert.Equal(132, precio(f, "precioUserControl2", "priceDisplayBox"));
                Assert.Equal(11, precio(f, "precioUserControl2", "priceDisplayUnit"));
                // Text that is not a number yet leaves the prices shown.
                control<TextBox>(f, "txtBonificacion").Text = ".";
                Assert.Equal(114, precio(f, "precioUserControl1", "priceDisplayBox"));
                f.Close();
                main.Close();
            }
        }

        [Fact]
        public void ACategoryCodeFindsTheProductAndAnUnknownBarcodeLinkedOnTheNuevoTabOnceOneIsFoundFindsItNextTime()
        {
            sembrar();
            using (Mainform main = new Mainform(""))
            {
                PreciosForm f = abrirPrecios(main);
                Button26x21 noExiste = control<Button26x21>(control<PrecioUserControl>(f, "precioUserControl1"), "buttonNoExist1");
                // Before any product is found there is nothing to link the code to.
                Assert.Equal("NO EXISTE", escanear(f, "7790009999999"));
                tocar(noExiste);
                tocar(control<ButtonWindowSave>(f, "buttonBigSave1"));
                // With no product to link, saving leaves the screen on tab 2 instead of returning
                // to tab 0.
                Assert.Equal(2, control<TabControl>(f, "tabControl1").SelectedIndex);
                // Back to the first tab by hand for the next scan.
                control<TabControl>(f, "tabControl1").SelectedIndex = 0;

                Assert.Null(escanear(f, "12/34"));
                Assert.Equal("GALLETITAS DULCES (C12) (12u)", control<TextBox>(f, "txtDescripcion").Text);
                // The code label shows the category/code of the product found.
                Assert.Equal("12/34", control<Label>(control<PrecioUserControl>(f, "precioUserControl1"), "lblCodigo").Text);

                Assert.Equal("NO EXISTE", escanear(f, "7790009999999"));
                // An unknown barcode clears the description. The last product found stays ready
                // for linking, as the Nuevo tab shows next.
                Assert.Equal("", control<TextBox>(f, "txtDescripcion").Text);
                Assert.True(noExiste.Visible);
                tocar(noExiste);
                Assert.Equal(2, control<TabControl>(f, "tabControl1").SelectedIndex);
                Assert.Equal("GALLETITAS DULCES (C12)", control<LabelData>(f, "lblDescripcion").Data);

                // Saving links the unknown barcode to that product and returns to tab 0, so the
                // same barcode now finds it.
                tocar(control<ButtonWindowSave>(f, "buttonBigSave1"));
                Assert.Equal(0, control<TabControl>(f, "tabControl1").SelectedIndex);
                Assert.Null(escanear(f, "7790009999999"));
                Assert.Equal("GALLETITAS DULCES (C12) (12u)", control<TextBox>(f, "txtDescripcion").Text);
                f.Close();
                main.Close();
            }
        }

        [Fact]
        public void ABoxOnlyProductShowsTheBoxDiscountOnItsUnitDisplayADiscountThatIsNotANumberIsNotKeptAndTheExtraDescription()
        {
            sembrar();
            sembrarCaja();
            using (Mainform main = new Mainform(""))
            {
                PreciosForm f = abrirPrecios(main);
                control<TextBox>(f, "txtBonificacion").Text = "5";
                Assert.Null(escanear(f, "12/35"));
                // 3200 less 5% is 3040.
                Assert.Equal(3040, precio(f, "precioUserControl1", "priceDisplayBox"));
                // Sold only by the box, the unit display shows the box at its discounted price.
                Assert.Equal(3040, precio(f, "precioUserControl1", "priceDisplayUnit"));

                // "." on its way to ".5" keeps the 5 for the next scan.
                control<TextBox>(f, "txtBonificacion").Text = ".";
                Assert.Null(escanear(f, "12/35"));
                Assert.Equal(3040, precio(f, "precioUserControl1", "priceDisplayBox"));

                // The Nuevo tab shows the product's extra description.
                control<TabControl>(f, "tabControl1").SelectedIndex = 2;
                MostrarProductoUserControl mostrar = control<MostrarProductoUserControl>(f, "mostrarProductoUserControl1");
                // The extra description appears once the control is set to show it.
                mostrar.ShowDescripcionExtra = true;
                Assert.Equal("Sin stock", control<LabelData>(mostrar, "lblDescripcionExtra").Data);
                f.Close();
                main.Close();
            }
        }

        [Fact]
        public void OnASmallScreenOnlyTheLabelOfThePriceShownIsVisible()
        {
            sembrar();
            using (Mainform main = new Mainform(""))
            {
                PreciosForm f = abrirPrecios(main);
                PrecioUserControl general = control<PrecioUserControl>(f, "precioUserControl1");
                // What the form's Load does on a screen 240 pixels high.
                general.SmallScreen = true;
                Assert.Null(escanear(f, "12/34"));
                // After the scan, only the unit price's label is visible.
                Assert.True(control<Label>(general, "lblDisplayUnit").Visible);
                Assert.False(control<Label>(general, "lblDisplayBox").Visible);

                // btnCaja switches to the box price, and after the next scan the two labels swap.
                control<Button>(general, "btnCaja").PerformClick();
                Assert.Null(escanear(f, "12/34"));
                Assert.True(control<Label>(general, "lblDisplayBox").Visible);
                Assert.False(control<Label>(general, "lblDisplayUnit").Visible);
                f.Close();
                main.Close();
            }
        }
    }
}
