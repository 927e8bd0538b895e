using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LanlaZa.EditorInput;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Host = LanlaZa.ApplicationServices.Application;

namespace PRIDAVAN.Tests
{
    /// <summary>
    /// The host's part in the tests: the plug-in loaded once, as the host loads it; each test opens a drawing of its own
    /// (TEXT, a single letter, MTEXT, MULTILEADER, an attribute, a table) over a folder of its own, and works the controls
    /// of the palette and dialogs the plug-in created. Modal dialogs are answered from a timer, as the user would answer them.
    /// </summary>
    static class Plugin
    {
        public static readonly Translator Translator;
        public static readonly TranslatorPalette Palette;
        public static readonly Form PaletteSet;
        public static Dictionary<string, ObjectId> Ids;

        static Plugin()
        {
            Host.SetSystemVariable("HELPPREFIX", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PRIDAVAN.Tests.Help")).FullName);
            Open();
            Translator = (Translator)Host.LoadExtension(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PRIDAVAN.dll")).Single();
            PaletteSet = System.Windows.Forms.Application.OpenForms.Cast<Form>().Single(f => f.Text == "Translator");
            Palette = Descendants(PaletteSet).OfType<TranslatorPalette>().Single();
        }

        public static string Folder => (string)Host.GetSystemVariable("ROAMABLEROOTPREFIX");

        public static Editor Editor => Host.DocumentManager.MdiActiveDocument.Editor;

        /// <summary>Opens a new drawing, by default over a new ROAMABLEROOTPREFIX folder; the palette follows the document switch.</summary>
        public static void Open(bool newFolder = true)
        {
            if (newFolder) Host.SetSystemVariable("ROAMABLEROOTPREFIX", Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "PRIDAVAN.Tests." + Guid.NewGuid().ToString("N"))).FullName);
            Database db = new Database(true, true);
            Ids = new Dictionary<string, ObjectId>();
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTableRecord space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                Table table = new Table();
                table.SetSize(2, 1);
                var insert = new BlockReference(Point3d.Origin, ObjectId.Null);
                var entities = new Dictionary<string, Entity>
                {
                    { "TEXT", new DBText { TextString = "Kitchen" } }, { "LETTER", new DBText { TextString = "A" } },
                    { "MTEXT", new MText { Contents = @"Wall 30 cm\PPlaster" } }, { "MULTILEADER", new MLeader { MText = new MText { Contents = "Door" } } },
                    { "INSERT", insert }, { "ACAD_TABLE", table },
                };
                foreach (var entity in entities)
                {
                    Ids[entity.Key] = space.AppendEntity(entity.Value);
                    tr.AddNewlyCreatedDBObject(entity.Value, true);
                }
                var attribute = new AttributeReference { TextString = "Room 1", Tag = "ROOM" };
                Ids["ATTRIB"] = insert.AttributeCollection.AppendAttribute(attribute);
                tr.AddNewlyCreatedDBObject(attribute, true);
                table.Cells[0, 0].TextString = "Area";
                table.Cells[1, 0].TextString = "Volume";
                tr.Commit();
            }
            Host.DocumentManager.Add(db, "Drawing.dwg");
            Palette?.InitializeSettings();
        }

        public static string Text(string kind) => Translator.GetStringFromEntity(Ids[kind]);

        public static Dictionary<string, string> XData(string kind) => Translator.GetXDataFromEntity(Ids[kind]) ?? new Dictionary<string, string>();

        public static Entity Entity(string kind)
        {
            using (Transaction tr = Ids[kind].Database.TransactionManager.StartTransaction())
                return (Entity)tr.GetObject(Ids[kind], OpenMode.ForRead);
        }

        static readonly Dictionary<string, string> editButtons = new Dictionary<string, string>
        {
            { "MTEXT", "buttonEMText_Click" }, { "TEXT", "buttonEText_Click" }, { "MULTILEADER", "buttonEMleader_Click" }, { "ATTRIB", "buttonEAttribute_Click" },
        };

        /// <summary>Edits the translation of one text with the palette's edit button: picks it, types the text in the editor, OK.</summary>
        public static void Edit(string kind, string text)
        {
            Editor.SetImpliedSelection(new[] { Ids[kind] });
            Answer(Type(text));
            Raise(Palette, editButtons[kind]);
        }

        /// <summary>Answers a cell editor: types the text and presses OK.</summary>
        public static Action<Form> Type(string text) => f => { Descendants(f).OfType<TextBox>().Single().Text = text; Press(f, "OK"); };

        /// <summary>Runs a control's event handler, as a click (or the given event) on it does.</summary>
        public static void Raise(object owner, string handler, EventArgs e = null) =>
            owner.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, new object[] { null, e ?? EventArgs.Empty });

        public static T Get<T>(object owner, string field) =>
            (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);

        public static Control[] Descendants(Control parent) =>
            parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c))).ToArray();

        /// <summary>Presses the button of a dialog that shows the given text.</summary>
        public static void Press(Form dialog, string text) =>
            Descendants(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();

        static Timer waiting;

        /// <summary>
        /// Answers the next modal windows in the order they open: each step gets its window once it is shown, and the window
        /// is closed after the step if it is still open. A window no step expects is closed, so that a test fails instead of waiting.
        /// </summary>
        public static void Answer(params Action<Form>[] steps)
        {
            waiting?.Dispose();
            Answer(new HashSet<Form>(), steps);
        }

        static void Answer(HashSet<Form> answered, Action<Form>[] steps)
        {
            var timer = waiting = new Timer { Interval = 20 };
            timer.Tick += (s, e) =>
            {
                Form top = System.Windows.Forms.Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (top == null || !answered.Add(top)) return;
                timer.Dispose();
                Answer(answered, steps.Skip(1).ToArray());
                if (steps.Length > 0) steps[0](top);
                if (top.Visible) top.Close();
            };
            timer.Start();
        }
    }
}
