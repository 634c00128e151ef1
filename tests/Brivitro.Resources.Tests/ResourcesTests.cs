/*
 * Checks that the light and dark image resources load as bitmaps, that reading the same image
 * twice returns the same object, and that string resources return their text, including a format
 * placeholder.
 */
using System.Drawing;
using Brivitro.Resources;
using Xunit;

namespace Brivitro.Resources.Tests
{
    public class ResourcesTests
    {
        public ResourcesTests()
        {
            // xUnit builds a new instance of the class for each test, so this set-up runs before
            // every test.
            MonoWinForms.Init();
        }

        [Fact]
        public void ImageKeysOfBothThemesReadAsBitmapsAndAreKept()
        {
            Bitmap light = Brivitro.Resources.Resources.add_16;
            Bitmap dark = ResourcesVsDark.add_16;

            Assert.NotNull(light);
            Assert.NotNull(dark);
            Assert.Same(light, Brivitro.Resources.Resources.add_16);
        }

        [Fact]
        public void StringKeysReadTheirTextForFormatting()
        {
            Assert.Equal("Save", Strings.Save);
            Assert.Contains("{0}", Strings.GlossaryEntryType_Edit_Window_Title);
        }
    }
}
