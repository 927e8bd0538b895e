/*
 * Maps text styles between the HmTextStyle model and the drawing database's text style table, and
 * resolves font typefaces for them from Windows font data. Add, Update and the lookup methods each
 * run in their own transaction and match records by name. Reads go through CreateHmTextStyle,
 * which can rebuild the typeface through FindTypeFace. That resolver takes one of three routes:
 * the registry's font list keyed by file name, the families inside a .ttc collection, or a name
 * map built from installed font families in Korean and US English. Backward and upside-down travel
 * as bits 2 and 4 of FlagBits in both directions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using HmGeometry;
using Teigha.DatabaseServices;
using System.IO;
using System.Linq;
using System.Drawing.Text;
using Microsoft.Win32;

namespace LanriLix
{
    /// <summary>
    /// Only text style tables are handled here; any other HmSymbolTableRecord type is rejected by
    /// Add and yields null from CreateTeighaSymbolTableRecord.
    /// </summary>
    internal class TextStyleControl : SymbolTableControl
    {
        /// <summary>
        /// Creates a text style only when no record of that name exists. When the name is already
        /// taken nothing is written but true is still returned; false comes only from a null or
        /// non-text-style input. On success the new database handle is copied back into the input's
        /// Handle.
        /// </summary>
        public override bool Add(DravoTo i_document,HmSymbolTableRecord hmTableRecord)
        {
            Database database = i_document.GetDatabase();
            HmTextStyle tableRecord = hmTableRecord as HmTextStyle;
            if (hmTableRecord == null)
                return false;
            if (!(hmTableRecord is HmTextStyle))
            {
              return false;
            }
            string name = tableRecord.Name;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                using (TextStyleTable textStyleTable = transaction.GetObject(database.TextStyleTableId, OpenMode.ForWrite) as TextStyleTable)
                {
                    if (!textStyleTable.Has(name))
                    {
                        using (TextStyleTableRecord tableRecord1 = new TextStyleTableRecord())
                        {
                            tableRecord1.Name = tableRecord.Name;
                            tableRecord1.IsShapeFile = tableRecord.IsShapeFile;
                            tableRecord1.TextSize = tableRecord.TextSize;
                            tableRecord1.XScale = tableRecord.XScale;
                            tableRecord1.ObliquingAngle = tableRecord.ObliquingAngle;
                            tableRecord1.FileName = tableRecord.FileName;
                            if (tableRecord.IsShapeFile)
                            {
                                // Shape-file styles receive a fixed PriorSize of 22.45 rather than
                                // a value from the input.
                                tableRecord1.PriorSize = 22.45;
                            }
                            // An empty TypeFace leaves the new record's default font descriptor in
                            // place.
                            if (!string.IsNullOrEmpty(tableRecord.Font.TypeFace))
                            {
                                tableRecord1.Font = new Teigha.GraphicsInterface.FontDescriptor(tableRecord.Font.TypeFace, tableRecord.Font.Bold, tableRecord.Font.Italic, tableRecord.Font.CharacterSet, tableRecord.Font.PitchAndFamily);
                            }
                            if (!string.IsNullOrEmpty(tableRecord.BigFontFileName))
                            {
                                tableRecord1.BigFontFileName = tableRecord.BigFontFileName;
                            }
                            // FlagBits packs Backward as bit value 2 and UpsideDown as 4, so a
                            // style with both set stores 6 and one with neither stores 0.
                            byte num = (byte)0;
                            if (tableRecord.Backward)
                            {
                                num |= (byte)2;
                            }
                            if (tableRecord.UpsideDown)
                            {
                                num |= (byte)4;
                            }
                            tableRecord1.FlagBits = num;
                            tableRecord1.IsVertical = tableRecord.IsVertical;
                            // Add assigns the ObjectId, and its handle is copied to the model
                            // before the record is registered with the transaction.
                            ObjectId id = textStyleTable.Add(tableRecord1);
                            tableRecord.Handle = id.Handle.Value;
                            transaction.AddNewlyCreatedDBObject(tableRecord1, true);
                            //Label
                            if (!string.IsNullOrEmpty(tableRecord.Label))
                            {
                                // Null or empty labels are skipped, so no Label entry is created
                                // for them.
                                EntityControl.SetLabel(id, "Label", tableRecord.Label);
                            }
                        }
                    }
                }
                // Commit runs even when the name already existed, in which case the transaction
                // holds no changes.
                transaction.Commit();
            }
            return true;
        }

        /// <summary>
        /// Builds a TextStyleTableRecord from the model without adding it to any table, and the
        /// caller owns the returned object. Returns null for a non-text-style input or for a name
        /// already present in the table of the Document property's database, so Document must be
        /// set first.
        /// </summary>
        public override SymbolTableRecord CreateTeighaSymbolTableRecord(HmSymbolTableRecord hmStr)
        {
            HmTextStyle textStyle = hmStr as HmTextStyle;
            if (textStyle == null)
                return null;

            Database database = Document.GetDatabase();
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                // This read-only transaction is used only for the name check.
                using (TextStyleTable textStyleTable = transaction.GetObject(database.TextStyleTableId, OpenMode.ForRead) as TextStyleTable)
                {
                    if (textStyleTable.Has(textStyle.Name))
                        return null;
                }
            }

            TextStyleTableRecord tableRecord = new TextStyleTableRecord();
            tableRecord.IsShapeFile = textStyle.IsShapeFile;
            tableRecord.TextSize = textStyle.TextSize;
            tableRecord.XScale = textStyle.XScale;
            tableRecord.ObliquingAngle = textStyle.ObliquingAngle;
            tableRecord.FileName = textStyle.FileName;
            if (textStyle.IsShapeFile) { tableRecord.PriorSize = 22.45; }
            if (!string.IsNullOrEmpty(textStyle.Font.TypeFace))
            {
                HmFontDescriptor font = textStyle.Font;
                tableRecord.Font =
                    new Teigha.GraphicsInterface.FontDescriptor(font.TypeFace, font.Bold, font.Italic,
                    font.CharacterSet, font.PitchAndFamily);
            }
            if (!string.IsNullOrEmpty(textStyle.BigFontFileName)) { tableRecord.BigFontFileName = textStyle.BigFontFileName;}

            // Uses the same bit layout as Add: Backward is 2 and UpsideDown is 4.
            byte flagBits = (byte)0;
            if (textStyle.Backward) flagBits |= 2;
            if (textStyle.UpsideDown) flagBits |= 4;
            tableRecord.FlagBits = flagBits;
            tableRecord.IsVertical = textStyle.IsVertical;
            return tableRecord;
        }

        /// <summary>
        /// Fills outItem with a model copy of the named style and returns true. A null database or
        /// an empty name returns false without touching outItem, and a missing name aborts the
        /// transaction and returns false. The typeface is resolved through FindTypeFace rather than
        /// copied as stored.
        /// </summary>
        public override bool GetItembyName(DravoTo i_document,string name, ref HmSymbolTableRecord outItem)
        {
            Database database = i_document.GetDatabase();
            if (database == null || string.IsNullOrEmpty(name))
                return false;
            
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                HmTextStyle tableRecord = null;
                using (TextStyleTable textStyleTable = transaction.GetObject(database.TextStyleTableId, OpenMode.ForRead) as TextStyleTable)
                {                   
                    if (!textStyleTable.Has(name))
                    {
                        transaction.Abort();
                        return false;
                    }
                    using (TextStyleTableRecord rec = transaction.GetObject(textStyleTable[name], OpenMode.ForRead) as TextStyleTableRecord)
                    {
                        tableRecord = CreateHmTextStyle(rec, name, true);
                        // Handle comes from the table's ObjectId for that name.
                        tableRecord.Handle = textStyleTable[name].Handle.Value;
                        outItem = tableRecord;
                    }
                }
                transaction.Commit();
            }
            return true;
        }

        /// <summary>
        /// Reads the database's current text style (Database.Textstyle) into outItem and resolves
        /// its typeface. The name comes from the record itself because null is passed to
        /// CreateHmTextStyle.
        /// </summary>
        public override bool GetCurrent(DravoTo i_document,ref HmSymbolTableRecord outItem)
        {
            HmTextStyle tableRecord = null;
            ObjectId styleId = ObjectId.Null;

            Database database = i_document.GetDatabase();
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                using (TextStyleTableRecord tgStyleRec = transaction.GetObject(database.Textstyle, OpenMode.ForRead) as TextStyleTableRecord)
                {
                    tableRecord = CreateHmTextStyle(tgStyleRec, null, true);
                    tableRecord.Handle = tgStyleRec.Id.Handle.Value;
                }
                transaction.Commit();
            }
            
            outItem = tableRecord;

            // CreateHmTextStyle always returns a new object, so this is true whenever the read
            // above completes.
            return (outItem != null ? true : false);
        }

        /// <summary>
        /// Writes the model's values onto the existing style with the same name; the name is the
        /// lookup key and is not changed here. A missing name aborts and returns false. Unlike Add,
        /// PriorSize is copied from the model, and the font descriptor is always rebuilt even when
        /// TypeFace is empty.
        /// </summary>
        public override bool Update(DravoTo i_document,HmSymbolTableRecord hmTableRecord)
        {
            Database database = i_document.GetDatabase();
            HmTextStyle textStyle = hmTableRecord as HmTextStyle;
            if (database == null || textStyle == null)
                return false;
            
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                using (TextStyleTable textStyleTable = transaction.GetObject(database.TextStyleTableId, OpenMode.ForWrite) as TextStyleTable)
                {
                    if (!textStyleTable.Has(textStyle.Name))
                    {
                        transaction.Abort();
                        return false;
                    }
                    using (TextStyleTableRecord styleTableRecord = transaction.GetObject(textStyleTable[textStyle.Name], OpenMode.ForWrite) as TextStyleTableRecord)
                    {

                        // Each property is assigned only when it differs from the stored value, so
                        // equal fields are left unwritten.
                        if (styleTableRecord.FileName != textStyle.FileName) styleTableRecord.FileName = textStyle.FileName;
                        if (styleTableRecord.BigFontFileName != textStyle.BigFontFileName) styleTableRecord.BigFontFileName = textStyle.BigFontFileName;
                        if (styleTableRecord.IsShapeFile != textStyle.IsShapeFile) styleTableRecord.IsShapeFile = textStyle.IsShapeFile;
                        if (styleTableRecord.ObliquingAngle != textStyle.ObliquingAngle) styleTableRecord.ObliquingAngle = textStyle.ObliquingAngle;
                        if (styleTableRecord.PriorSize != textStyle.PriorSize) styleTableRecord.PriorSize = textStyle.PriorSize;
                        if (styleTableRecord.TextSize != textStyle.TextSize) styleTableRecord.TextSize = textStyle.TextSize;
                        if (styleTableRecord.XScale != textStyle.XScale) styleTableRecord.XScale = textStyle.XScale;
                        // Masking with ~6 clears only the Backward and UpsideDown bits and keeps
                        // every other bit. For example, a stored 7 becomes 1, and with Backward
                        // set the result is 3.
                        byte flagBits = (byte)(styleTableRecord.FlagBits & ~6);
                        if (textStyle.Backward) flagBits |= 2;
                        if (textStyle.UpsideDown) flagBits |= 4;
                        if (styleTableRecord.FlagBits != flagBits) styleTableRecord.FlagBits = flagBits;
                        if (styleTableRecord.IsVertical != textStyle.IsVertical) styleTableRecord.IsVertical = textStyle.IsVertical;
                        Teigha.GraphicsInterface.FontDescriptor newFont =
                            new Teigha.GraphicsInterface.FontDescriptor(textStyle.Font.TypeFace, textStyle.Font.Bold, textStyle.Font.Italic,
                            textStyle.Font.CharacterSet, textStyle.Font.PitchAndFamily);
                        // The new descriptor replaces the old one only when Equals reports a
                        // difference.
                        if (!styleTableRecord.Font.Equals(newFont)) styleTableRecord.Font = newFont;
                    }
                }
                transaction.Commit();
            }
            return true;
        }

        /// <summary>
        /// Builds a map from font family name to the font file name listed under the machine's
        /// Windows Fonts registry key. Each file is loaded into a PrivateFontCollection and only
        /// its first family is read, under its name in every framework culture, so one file can
        /// contribute several keys. Returns an empty dictionary when the key cannot be opened.
        /// </summary>
        public static Dictionary<string, string> GetGlobalFonts()
        {
            Dictionary<string, string> fonts = new Dictionary<string, string>();
            using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts"))
            {
                if (registryKey != null)
                {
                    foreach (string valueName in registryKey.GetValueNames())
                    {
                        string fontFile = registryKey.GetValue(valueName) as string;
                        if (fontFile != null)
                        {
                            try
                            {
                                // Registry values are treated as file names relative to the system
                                // Fonts folder.
                                string fontPath = Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + "\\" + fontFile;
                                PrivateFontCollection privateFontCollection = new PrivateFontCollection();
                                privateFontCollection.AddFontFile(fontPath);
                                // The set removes repeats, because most cultures return the same
                                // name for a family.
                                HashSet<string> uniqueFontFamilies = new HashSet<string>();
                                foreach (CultureInfo cultureInfo in CultureInfo.GetCultures(CultureTypes.FrameworkCultures))
                                {
                                    string name = privateFontCollection.Families[0].GetName(cultureInfo.LCID);
                                    if (!uniqueFontFamilies.Contains(name))
                                    {
                                        uniqueFontFamilies.Add(name);
                                    }
                                }
                                foreach (var uniqueFontFamily in uniqueFontFamilies)
                                {
                                    // Dictionary.Add throws on a key that is already present. The
                                    // catch below swallows that and any loading error, leaving the
                                    // rest of this file's names out.
                                    fonts.Add(uniqueFontFamily, fontFile);
                                }
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            return fonts;
        }

        /// <summary>
        /// Returns the US English family name for a typeface stored in a font collection file. A
        /// typeface without any OtherLetter character is returned unchanged. Otherwise the families
        /// in the file are searched by Name, and the first match's en-US name is returned. An empty
        /// string comes back when the file is not registered, cannot be loaded, or holds no family
        /// with that Name.
        /// </summary>
        public static string GetTTCFontName(string typeFace, string fontFileName)
        {
            // 영어면 반환
            if (CheckEnglish(typeFace))
            {
                return typeFace;
            }
            string fontName = "";
            PrivateFontCollection fontCollection = GetFontCollection(fontFileName);
            if (fontCollection == null)
            {
                return fontName;
            }
            var englishCultureInfo = CultureInfo.GetCultureInfo("en-US");
            foreach (FontFamily fontFamily in fontCollection.Families)
            {
                if (fontFamily.Name == typeFace)
                {
                    fontName = fontFamily.GetName(englishCultureInfo.LCID);
                    break;
                }
            }
            return fontName;
        }
        /// <summary>
        /// Returns true when no character falls in UnicodeCategory.OtherLetter, the category of
        /// uncased scripts such as Hangul and CJK ideographs. Latin letters, digits and punctuation
        /// all pass, and an empty string returns true.
        /// </summary>
        private static bool CheckEnglish(string text)
        {
            bool check = false;
            char[] array = text.ToCharArray();

            foreach (char word in array)
            {
                if (char.GetUnicodeCategory(word) == UnicodeCategory.OtherLetter)
                {
                    check = true;
                    break;
                }
            }
            return !check;
        }

        /// <summary>
        /// Looks up a font file name among the registry's Fonts values and returns the first family
        /// Name of that file, or an empty string when no matching value loads. The loop does not
        /// stop at a match, so when several values name the same file, the last one that loads
        /// decides the result.
        /// </summary>
        public static string GetRegistryFonts(string fontFileName)
        {
            string fontName = "";
            using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts"))
            {
                if (registryKey != null)
                {
                    foreach (string valueName in registryKey.GetValueNames())
                    {
                        string fontFile = registryKey.GetValue(valueName) as string;
                        if (fontFile != null && fontFileName == fontFile)
                        {
                            try
                            {
                                string fontPath = Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + "\\" + fontFile;
                                // A listed file missing from the Fonts folder is skipped before
                                // any load is tried.
                                if (!File.Exists(fontPath))
                                {
                                    continue;
                                }
                                PrivateFontCollection privateFonts = new PrivateFontCollection();
                                privateFonts.AddFontFile(fontPath);
                                fontName = privateFonts.Families[0].Name;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            return fontName;
        }
        /// <summary>
        /// Runs the same registry search as GetRegistryFonts but stops at the first matching file
        /// that exists, returning its whole collection. Null means no registry value named the
        /// file; the caller owns a returned collection.
        /// </summary>
        public static PrivateFontCollection GetFontCollection(string fontFileName)
        {
            PrivateFontCollection privateFonts = null;
            using (RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Fonts"))
            {
                if (registryKey != null)
                {
                    foreach (string valueName in registryKey.GetValueNames())
                    {
                        string fontFile = registryKey.GetValue(valueName) as string;
                        if (fontFile != null && fontFileName == fontFile)
                        {
                            try
                            {
                                string fontPath = Environment.GetFolderPath(Environment.SpecialFolder.Fonts) + "\\" + fontFile;
                                if (!File.Exists(fontPath))
                                {
                                    continue;
                                }
                                privateFonts = new PrivateFontCollection();
                                privateFonts.AddFontFile(fontPath);
                                break;
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }
                }
            }
            return privateFonts;
        }


        #region internal
        /// <summary>
        /// Reads any text style by ObjectId into the model and keeps the typeface exactly as
        /// stored, without FindTypeFace. Returns null only for a null database.
        /// </summary>
        internal static HmTextStyle GetTextStyleById(Database i_database, ObjectId i_styleId)
        {
            if (i_database == null)
                return null;

            HmTextStyle tableRecord = null;
            using (Transaction transaction = i_database.TransactionManager.StartTransaction())
            {
                using (TextStyleTableRecord tgStyleRec = transaction.GetObject(i_styleId, OpenMode.ForRead) as TextStyleTableRecord)
                {
                    tableRecord = CreateHmTextStyle(tgStyleRec, null, false);
                    tableRecord.Handle = i_styleId.Handle.Value;
                }
                transaction.Commit();
            }
            return tableRecord;
            
        }
        /// <summary>
        /// Resolves a style name to its ObjectId, falling back to the database's current text style
        /// id when the name is not in the table.
        /// </summary>
        internal static ObjectId GetTextStyleId(Database database, string textstyleName)
        {
            ObjectId styleId = ObjectId.Null;
            using (Transaction transaction = database.TransactionManager.StartTransaction())
            {
                using (TextStyleTable textStyleTable = transaction.GetObject(database.TextStyleTableId, OpenMode.ForRead) as TextStyleTable)
                {
                    if (textStyleTable.Has(textstyleName))
                    {
                        styleId = textStyleTable[textstyleName];
                    }
                    else
                    {
                        styleId = database.Textstyle;
                    }
                }
            }
            return styleId;
        }
        /// <summary>
        /// Copies every stored property into a new HmTextStyle, and a null name takes the record's
        /// own name. findTypeFace chooses between the stored typeface and the one rebuilt by
        /// FindTypeFace; the other font fields are copied unchanged.
        /// </summary>
        private static HmTextStyle CreateHmTextStyle(TextStyleTableRecord tgStyleRec, string name, bool findTypeFace)
        {
            HmTextStyle tableRecord = new HmTextStyle(name ?? tgStyleRec.Name, "Malgun Gothic", false, false)
            {
                FileName = tgStyleRec.FileName,
                BigFontFileName = tgStyleRec.BigFontFileName,
                IsShapeFile = tgStyleRec.IsShapeFile,
                ObliquingAngle = tgStyleRec.ObliquingAngle,
                PriorSize = tgStyleRec.PriorSize,
                TextSize = tgStyleRec.TextSize,
                XScale = tgStyleRec.XScale,                
                IsVertical = tgStyleRec.IsVertical,
                Backward = (tgStyleRec.FlagBits & 2) != 0,
                UpsideDown = (tgStyleRec.FlagBits & 4) != 0,
            };
            tableRecord.Font = new HmFontDescriptor(tgStyleRec.Font.Bold, tgStyleRec.Font.CharacterSet, tgStyleRec.Font.Italic, tgStyleRec.Font.PitchAndFamily,
                (findTypeFace == false ? tgStyleRec.Font.TypeFace : FindTypeFace(tgStyleRec)));
            return tableRecord;
        }
       
        /// <summary>
        /// Picks a typeface from the record's font file and descriptor. A style with a file but no
        /// typeface takes that file's first family Name from the registry. A file name containing
        /// .TTC in any case goes through GetTTCFontName. Every other case, including an empty file
        /// name, maps the typeface through installed font names, which fall back to Malgun Gothic
        /// when nothing matches.
        /// </summary>
        private static string FindTypeFace(TextStyleTableRecord tgStyleRec)
        {
            string fileName = tgStyleRec.FileName;
            string typeFace = tgStyleRec.Font.TypeFace;
            if (fileName != "" && typeFace == "")
            {
                typeFace = GetRegistryFonts(fileName);
            }
            else if (fileName.ToUpper().Contains(".TTC"))
            {
                typeFace = GetTTCFontName(typeFace, fileName);
            }
            else
            {
                typeFace = GetNameFromInstalledFontFamilies(typeFace);
            }
            return typeFace;
        }
        /// <summary>
        /// Translates a typeface into the Name of an installed family whose Korean or US English
        /// name matches it, ignoring case. When nothing matches, useSimilarFontIfMissing allows the
        /// first installed name containing the typeface to be used; otherwise, and by default, the
        /// result is Malgun Gothic.
        /// </summary>
        private static string GetNameFromInstalledFontFamilies(string typeFace, bool useSimilarFontIfMissing = false)
        {
            Dictionary<string, string> installedFontFamilies = GetInstalledFontFamilies();
            string value;
            if (installedFontFamilies.TryGetValue(typeFace, out value))
            {
                typeFace = value;
            }
            else
            {
                string text = null;
                if (useSimilarFontIfMissing)
                {
                    using (Dictionary<string, string>.Enumerator enumerator = installedFontFamilies.GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            KeyValuePair<string, string> current = enumerator.Current;
                            // Dictionary enumeration order is not defined, so which of several
                            // containing names wins is not fixed.
                            if (current.Key.Contains(typeFace, StringComparison.CurrentCultureIgnoreCase))
                            {
                                text = current.Value;
                                break;
                            }
                        }
                    }
                }
                typeFace = text ?? "Malgun Gothic";
            }
            // Two Korean family names are rewritten to the Latin names shown. This runs after the
            // lookup, so it covers both found and fallback results.
            if (typeFace == "굴림")
            {
                typeFace = "Gulim";
            }
            else if (typeFace == "돋움")
            {
                typeFace = "Dotum";
            }
            return typeFace;
        }
        /// <summary>
        /// Maps each installed family's ko-KR and en-US names to its Name, with case-insensitive
        /// keys. The Korean name is added first and an existing key is kept, so a name shared by
        /// two families belongs to the first one enumerated. A family whose two names are equal
        /// yields a single entry.
        /// </summary>
        public static Dictionary<string, string> GetInstalledFontFamilies()
        {
            List<CultureInfo> list = new List<CultureInfo>();
            list.Add(CultureInfo.GetCultureInfo("ko-KR"));
            list.Add(CultureInfo.GetCultureInfo("en-US"));
            FontFamily[] families = new InstalledFontCollection().Families;
            Dictionary<string, string> dictionary = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (FontFamily fontFamily in families)
            {
                for (int k = 0; k < list.Count; k++)
                {
                    string key = fontFamily.GetName(list[k].LCID);
                    if (!dictionary.ContainsKey(key))
                    {
                        dictionary.Add(key, fontFamily.Name);
                    }
                }
            }
            return dictionary;
        }
        #endregion
    }
}
