using System.IO;
using System.Linq;
using LanlaZa.Internal;
using Xunit;

namespace PRIDAVAN.Tests
{
    public class PluginStartTests
    {
        [Fact]
        public void LoadingThePluginShowsThePaletteAndRegistersCustomTranslations()
        {
            // Plugin loads PRIDAVAN.dll as the host does, over a drawing with a few texts
            Assert.NotNull(Plugin.Translator);
            Assert.True(Utils.IsCommandDefined("CUSTOMTRANSLATIONS"));
            Assert.True(Plugin.PaletteSet.Visible);
            Assert.Single(Plugin.Descendants(Plugin.PaletteSet).OfType<TranslatorPalette>());
            // the working languages were written for the palette's combos
            Assert.True(File.Exists(Path.Combine(Plugin.Folder, "LanCodeList.txt")));
        }
    }
}
