using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using LanlaZa.Internal;
using PRIDAVAN;
using Teigha.DatabaseServices;
using Xunit;
using Host = LanlaZa.ApplicationServices.Application;

namespace PRIDAVAN.Tests
{
    public class PluginStartTests
    {
        [Fact]
        public void LoadingThePluginShowsThePaletteAndRegistersCustomTranslations()
        {
            string root = Path.Combine(Path.GetTempPath(), "PRIDAVAN.Tests." + Guid.NewGuid().ToString("N"));
            Host.SetSystemVariable("ROAMABLEROOTPREFIX", Directory.CreateDirectory(Path.Combine(root, "Roaming")).FullName);
            Host.SetSystemVariable("HELPPREFIX", Directory.CreateDirectory(Path.Combine(root, "Help")).FullName);
            Database db = new Database(true, true);
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                DBText text = new DBText { TextString = "Kitchen" };
                ((BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite)).AppendEntity(text);
                tr.AddNewlyCreatedDBObject(text, true);
                tr.Commit();
            }
            Host.DocumentManager.Add(db, "Drawing1.dwg");

            var loaded = Host.LoadExtension(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PRIDAVAN.dll"));

            Assert.IsType<Translator>(Assert.Single(loaded));
            Assert.True(Utils.IsCommandDefined("CUSTOMTRANSLATIONS"));
            Form paletteSet = Application.OpenForms.Cast<Form>().Single(f => f.Text == "Translator");
            Assert.True(paletteSet.Visible);
            Assert.Single(Descendants(paletteSet).OfType<TranslatorPalette>());
            // the working languages were written for the palette's combos
            Assert.True(File.Exists(Path.Combine(root, "Roaming", "LanCodeList.txt")));
            paletteSet.Dispose();
        }

        static Control[] Descendants(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c))).ToArray();
    }
}
