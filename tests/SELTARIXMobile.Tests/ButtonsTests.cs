/*
 * Checks that a Button26x26 made for a button type gets a normal and a pressed image and is 26
 * pixels wide.
 */
using SELTARIX.Mobile.Controls.Buttons;
using Xunit;

namespace SELTARIX.Mobile.Tests
{
    public class ButtonsTests
    {
        [Fact]
        public void AButtonTypeDrawsItsImagesFromThePartsResources()
        {
            Button26x26 b = new Button26x26(ButtonButton26x26Type.Buscar);
            Assert.NotNull(b.ImageNormal);
            Assert.NotNull(b.ImageDown);
            Assert.Equal(26, b.Width);
        }
    }
}
