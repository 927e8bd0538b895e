using System.Linq;
using HmGeometry;
using LanriLix;
using LanriLix.Entities;
using Xunit;

namespace LanriLix.Tests
{
    public class DocumentTests
    {
        [Fact]
        public void StartNewGivesAnEmptyDrawingWithDefaultTables()
        {
            using (var doc = new DravoTo())
            {
                doc.StartNew();

                Assert.Empty(doc.Entities);
                Assert.Contains("0", doc.Layers.ReadNames());
                Assert.Contains("Standard", doc.TextStyles.ReadNames());
                HmSymbolTableRecord style = null;
                Assert.True(doc.TextStyles.GetItembyName("Standard", ref style));
                Assert.Equal("Malgun Gothic", ((HmTextStyle)style).Font.TypeFace);
            }
        }
    }
}
