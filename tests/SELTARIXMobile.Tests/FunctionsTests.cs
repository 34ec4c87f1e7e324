/*
 * Checks four helpers directly: how search text is classified, how a category/code pair packs into
 * one product ID and back, whether a fetched reply keeps its accents, and the trailing slash of a
 * server URL.
 */
using System;
using System.IO;
using Xunit;

namespace SELTARIX.Mobile.Tests
{
    public class FunctionsTests : ConServidor
    {
        [Fact]
        public void EvaluarCadenaBuscarClassifiesSearchText()
        {
            // A slash between two numbers marks a category/code search, a long run of digits a
            // barcode, and plain words a description. Null is refused with an ArgumentException or
            // a subclass of it.
            Assert.Equal(SearchType.RubroCodigo, Functions.EvaluarCadenaBuscar("12/34"));
            Assert.Equal(SearchType.CodigoBarra, Functions.EvaluarCadenaBuscar("7790001234567"));
            Assert.Equal(SearchType.Descripcion, Functions.EvaluarCadenaBuscar("galletitas"));
            Assert.ThrowsAny<ArgumentException>(() => Functions.EvaluarCadenaBuscar(null));
        }

        [Fact]
        public void ProductIdJoinsCategoryAndFiveDigitCode()
        {
            // Category 12 and code 34 give 12 × 100000 + 34 = 1200034, and division and remainder
            // by 100000 take them apart again. Text without a slash, or with parts that are not
            // numbers, gives 0 instead of throwing.
            Assert.Equal(1200034, Functions.rubcod2productoID("12/34"));
            Assert.Equal(12, Functions.productoID2Rubro(1200034));
            Assert.Equal(34, Functions.productoID2Codigo(1200034));
            Assert.Equal(0, Functions.rubcod2productoID("1234"));
            Assert.Equal(0, Functions.rubcod2productoID("ab/cd"));
        }

        [Fact]
        public void WebrequestKeepsTheAccentsOfTheServersReply()
        {
            string texto = "<Producto>Galletitas de maní, jamón y ñandú</Producto>";
            // File.WriteAllText stores á and ñ as UTF-8 with no byte order mark, so the strings
            // match only if webrequest decodes the reply the same way.
            File.WriteAllText(Path.Combine(Path.Combine(carpeta, "mobileupdate"), "producto.xml"), texto);
            Assert.Equal(texto, Functions.webrequest(new Uri("http://updates.example/sync/mobileupdate/producto.xml")));
        }

        [Fact]
        public void GetServerUrlEndsWithOneSlash()
        {
            Assert.Equal("http://host/app/", Constants.GetServerUrl("http://host/app"));
            Assert.Equal("http://host/app/", Constants.GetServerUrl("http://host/app/"));
            Assert.ThrowsAny<ArgumentException>(() => Constants.GetServerUrl(""));
        }
    }
}
