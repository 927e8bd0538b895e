/*
 * Prepares a minimal host environment for a plug-in and displays its palette. Two system variables
 * point at folders under the temp directory. A new database gets three text entities in its
 * current space and is registered as a document. The plug-in DLL beside the executable is then
 * loaded. The first open form titled "Translator" becomes the main form of the message loop, which
 * ends when that form closes or hides, or when an optional timer fires; exit code 1 means no such
 * form appeared.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using Host = LanlaZa.ApplicationServices.Application;

namespace TranslatorHost
{
    /// <summary>
    /// Does the host's part for the Translator plug-in: makes its folders, opens a drawing with a few texts,
    /// loads PRIDAVAN.dll as the host loads a plug-in and shows the palette the plug-in created.
    /// An argument N closes the window after N seconds.
    /// </summary>
    static class Program
    {
        [STAThread]
        static int Main(string[] args)
        {
            string root = Path.Combine(Path.GetTempPath(), "TranslatorHost");
            // CreateDirectory also succeeds when the folder already exists and returns its full
            // path, so reruns reuse the same folders.
            Host.SetSystemVariable("ROAMABLEROOTPREFIX", Directory.CreateDirectory(Path.Combine(root, "Roaming")).FullName);
            Host.SetSystemVariable("HELPPREFIX", Directory.CreateDirectory(Path.Combine(root, "Help")).FullName);

            Database db = new Database(true, true);
            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                BlockTableRecord space = (BlockTableRecord)tr.GetObject(db.CurrentSpaceId, OpenMode.ForWrite);
                Entity[] texts =
                {
                    new DBText { TextString = "Ground floor" },
                    new DBText { TextString = "Kitchen" },
                    new MText { Contents = @"Wall 30 cm\PPlaster on both sides" },
                };
                foreach (Entity text in texts)
                {
                    space.AppendEntity(text);
                    tr.AddNewlyCreatedDBObject(text, true);
                }
                tr.Commit();
            }
            // The document is added before the extension loads, so a drawing is already open when
            // the plug-in starts.
            Host.DocumentManager.Add(db, "Drawing1.dwg");

            Host.LoadExtension(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PRIDAVAN.dll"));
            // The caption must match exactly, including case.
            Form palette = System.Windows.Forms.Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Translator");
            if (palette == null)
            {
                Console.Error.WriteLine("The plug-in showed no palette.");
                return 1;
            }
            Console.WriteLine("Palette shown: " + palette.Text);

            palette.VisibleChanged += (s, e) => { if (!palette.Visible) System.Windows.Forms.Application.ExitThread(); };
            int seconds;
            if (args.Length > 0 && int.TryParse(args[0], out seconds))
            {
                // The argument is in seconds, so 5 gives an Interval of 5000 ms; a non-numeric
                // argument starts no timer.
                Timer timer = new Timer { Interval = seconds * 1000 };
                timer.Tick += (s, e) => System.Windows.Forms.Application.ExitThread();
                timer.Start();
            }
            System.Windows.Forms.Application.Run(palette);
            return 0;
        }
    }
}
