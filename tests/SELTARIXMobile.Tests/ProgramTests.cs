/*
 * Checks two start-up behaviours against files in DataTests.ProgramFolder. Building a Mainform
 * when neither settings nor database exists must create both files. A MobileConfig saved with user
 * and numbering values must read them back into a fresh instance. Both tests delete VDConfig.xml
 * first, so each starts with no saved settings.
 */
using System.IO;
using System.Windows.Forms;
using SELTARIX.Mobile.Users;
using Xunit;

namespace SELTARIX.Mobile.Tests
{
    public class ProgramTests
    {
        [Fact]
        public void FirstStartCreatesTheSettingsAndTheDatabaseBesideTheProgram()
        {
            string folder = DataTests.ProgramFolder;
            File.Delete(Path.Combine(folder, "VDConfig.xml"));
            File.Delete(Path.Combine(folder, "VDMobile.sdf"));
            // The files are asserted inside the using block, right after the constructor returns,
            // so they must exist by the end of construction and not only once the window is shown.
            using (Mainform main = new Mainform(""))
            {
                Assert.True(File.Exists(Path.Combine(folder, "VDConfig.xml")));
                Assert.True(File.Exists(Path.Combine(folder, "VDMobile.sdf")));
                main.Close();
            }
        }

        [Fact]
        public void MobileConfigSavesAndReloadsItsValues()
        {
            File.Delete(Path.Combine(DataTests.ProgramFolder, "VDConfig.xml"));
            MobileConfig cfg = new MobileConfig(new VDMobileDataBase());
            cfg.User = new User();
            cfg.User.Llave = "ABC123";
            cfg.User.NombreCompleto = "Juan Perez";
            cfg.User.VendedorID = 12;
            cfg.NumeradorPrefijoPedido = 3;
            cfg.NumeradorPedido = 41;
            cfg.WebServiceServer = "http://sync.example/sync/";
            cfg.Save();

            // A second instance over a new VDMobileDataBase can only see what Save wrote, so every
            // asserted value must round-trip through VDConfig.xml. IsConfigOk must also report
            // true for this saved state.
            MobileConfig again = new MobileConfig(new VDMobileDataBase());
            Assert.True(again.IsConfigOk);
            Assert.Equal("ABC123", again.User.Llave);
            Assert.Equal("Juan Perez", again.User.NombreCompleto);
            Assert.Equal(12, again.User.VendedorID);
            Assert.Equal(3, again.NumeradorPrefijoPedido);
            Assert.Equal(41, again.NumeradorPedido);
            Assert.Equal("http://sync.example/sync/", again.WebServiceServer);
        }
    }
}
