using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SELTARIX.Mobile.Tests
{
    /// <summary>The configuration screen against the server stand-in.</summary>
    public class ConfigTests : ConServidor
    {
        private VDMobileDataBase db = DataTests.NewDatabase();
        private MobileConfig cfg;

        public ConfigTests()
        {
            // Removed so the MobileConfig built next starts with no VDConfig.xml file beside the
            // program.
            File.Delete(Path.Combine(DataTests.ProgramFolder, "VDConfig.xml"));
            cfg = new MobileConfig(db);
        }

        /// <summary>Opens the screen as the toolbar's Config button does, types the key and presses R.</summary>
        private string recuperar(ConfigForm form, string llave)
        {
            Formularios.Campo<TextBox>(form, "txtLlave").Text = llave;
            // All message texts caught while the click runs are joined with '|', so a second
            // message would make the equality checks fail.
            return string.Join("|", Mensajes<MessageBoxForm>(() => Formularios.Campo<Button>(form, "button1").PerformClick()));
        }

        [Fact]
        public void RWithAKnownKeyFillsTheFieldsAndTheConfigAndSaveKeepsThem()
        {
            ConfigForm form = ConfigForm.DefInstance;
            form.VDShow(ref db, ref cfg);
            // The key is typed as abc123, and the stored Llave read back later is ABC123, so the
            // key matched regardless of case.
            Assert.Equal("La configuracion se recupero correctamente!", recuperar(form, "abc123"));
            Assert.Equal("Juan Perez", Formularios.Campo<TextBox>(form, "txtNombreCompleto").Text);
            Assert.Equal("0001-00000120", Formularios.Campo<TextBox>(form, "txtPedido").Text);
            Assert.Equal(1, cfg.User.VendedorID);
            Assert.Equal(120, cfg.NumeradorPedido);

            // The save handler is private, so it is invoked by reflection with a null sender and
            // null event arguments.
            form.GetType().GetMethod("buttonWindowSave1_ButtonClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(form, new object[] { null, null });
            Assert.True(form.IsDisposed);
            Assert.True(cfg.IsConfigOk);
            MobileConfig again = new MobileConfig(db);
            Assert.Equal("ABC123", again.User.Llave);
            Assert.Equal("Juan Perez", again.User.NombreCompleto);
            Assert.Equal("http://sync.example/sync/", again.WebServiceServer);
        }

        [Fact]
        public void AnUnknownKeyADisabledUserAndNoServerShowTheirMessages()
        {
            ConfigForm form = ConfigForm.DefInstance;
            form.VDShow(ref db, ref cfg);
            Assert.Equal("No disponible, o código de usuario incorrecto!", recuperar(form, "NOEXISTE"));
            Assert.Equal("", cfg.User.NombreCompleto);
            Assert.Equal("", Formularios.Campo<TextBox>(form, "txtNombreCompleto").Text);

            Assert.Equal("Usuario Inhabilitado!", recuperar(form, "BAJA01"));
            Assert.Equal(0, cfg.User.VendedorID);

            // From here the proxy points at a port where nothing listens, so the same known key
            // now meets a network failure.
            ServidorCaido();
            Assert.Equal("Error de Red!", recuperar(form, "abc123"));
            Assert.Equal(0, cfg.User.VendedorID);
            form.Close();
        }
    }
}
