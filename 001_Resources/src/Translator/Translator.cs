/*
 * Plug-in that translates drawing texts and keeps each translation in the entity's XData under
 * APPNAME: a 16-bit flag marking the entity as translatable, then code/text string pairs, with ORI
 * holding the original. Operations gather ids (block references expanded into their attributes),
 * run an action on each inside one locked, write-mode transaction through ForEachEntity, and go
 * ReadXData, change the dictionary, WriteXData. Each text is looked up first in the custom SQLite
 * dictionary and otherwise passed to TModule.doTranslation. InitSystem must succeed first: it sets
 * the static PADataPath that the language files, settings and dictionary checks depend on.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Teigha.DatabaseServices;
using LanlaZa.ApplicationServices;
using LanlaZa.EditorInput;
using LanlaZa.Internal;
using LanlaZa.Runtime;
using PRIDAVAN.Properties;
using TMOD;
using Application = LanlaZa.ApplicationServices.Application;

namespace PRIDAVAN
{
    /// <summary>
    /// Il plug-in Translator: traduce i testi del disegno (TEXT, MTEXT, MULTILEADER, attributi, quote, tabelle).
    /// Le traduzioni stanno nei dati estesi (XData) di ogni entita': un valore per codice lingua e "ORI" per il testo originale.
    /// Quando l'host lo carica registra il comando CUSTOMTRANSLATIONS e crea la palette.
    /// </summary>
    public partial class Translator : IExtensionApplication
    {
        // XData: (1001 APPNAME) (1070 1 = traducibile / 0 = non traducibile) poi coppie (1000 codice) (1000 testo)
        public const string APPNAME = "PRIDAVAN_TRANSLATOR";
        /// <summary>
        /// Key of the stored original text; it sits among the language codes, which is why
        /// getUsedLanguages can leave it out.
        /// </summary>
        private const string ORIGINAL = "ORI";
        /// <summary>
        /// Joins the cell texts of a table, row by row, into one XData string and splits them back.
        /// </summary>
        private const string TABLE_CELL_SEPARATOR = "\u001E";
        /// <summary>
        /// Entity types for the DxfCode.Start filter; INSERT is kept so ExpandBlocks can replace
        /// block references with their attributes.
        /// </summary>
        private const string TEXT_TYPES = "TEXT,MTEXT,MULTILEADER,INSERT,ATTDEF,DIMENSION,ARC_DIMENSION,LARGE_RADIAL_DIMENSION,ACAD_TABLE";
        private const int TMSGNOSELECTION = 25;
        private const int TMSGNOTHINGTOTRANSLATE = 138;

        /// <summary>
        /// Static and empty until InitSystem sets it; WriteSetting writes nothing while it is
        /// empty.
        /// </summary>
        private static string PADataPath = "";
        private string sourceLang = "auto";
        private string destLang = "en";

        public string nShowPrompt = "2";                                                    // "0" sovrascrivi sempre, "1" mai, "2" chiedi
        public bool bAutoShow = false;
        public bool bCaseSensitive = true;
        public bool bExcludeSingleChars = true;
        public Dictionary<string, string> GlobalCodeList = new Dictionary<string, string>();    // codice -> riga "x>Nome|codice" di MainLanCodeList.txt
        public Dictionary<string, string> AvailableLanguages = new Dictionary<string, string>(); // codice -> nome, da LanCodeList.txt

        private TranslatorPalette palette;
        private LanlaZa.Windows.PaletteSet paletteSet;

        #region Avvio del plug-in

        /// <summary>
        /// The command is registered before InitSystem, so it exists even when setup fails; the
        /// palette is created only after a successful setup and receives the AvailableLanguages
        /// dictionary held at that moment.
        /// </summary>
        public void Initialize()
        {
            Utils.AddCommand("PRIDAVAN", "CUSTOMTRANSLATIONS", "CUSTOMTRANSLATIONS", CommandFlags.Modal, CustomTranslations);
            if (InitSystem() < 0) return;

            palette = new TranslatorPalette(strSelSourceLang, strSelDestLang, AvailableLanguages, this);
            paletteSet = new LanlaZa.Windows.PaletteSet("Translator");
            paletteSet.Add("Translator", palette);
            paletteSet.Visible = true;
        }

        // Comando CUSTOMTRANSLATIONS: il dizionario personalizzato
        public void CustomTranslations()
        {
            // palette is still null here when InitSystem failed during Initialize.
            using (CustomDictionaryDlg dialog = new CustomDictionaryDlg(this, AvailableLanguages, palette))
            {
                dialog.ShowDialog();
            }
        }

        /// <summary>Legge elenchi delle lingue e impostazioni; minore di 0 se manca qualcosa.</summary>
        public int InitSystem()
        {
            // This folder holds LanCodeList.txt, translator.cfg and the dictionary database.
            PADataPath = (string)Application.GetSystemVariable("ROAMABLEROOTPREFIX");
            if (string.IsNullOrEmpty(PADataPath) || !Directory.Exists(PADataPath))
            {
                WriteMessage("Translator: ROAMABLEROOTPREFIX is not a folder." + Environment.NewLine);
                return -1;
            }
            string mainList = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "MainLanCodeList.txt");
            if (!File.Exists(mainList))
            {
                WriteMessage("Translator: " + mainList + " not found." + Environment.NewLine);
                return -2;
            }

            GlobalCodeList = new Dictionary<string, string>();
            foreach (string line in File.ReadLines(mainList))
            {
                // Keyed by the text after the first '|': "x>Italiano|it" is stored under "it"; a
                // later line with the same code replaces an earlier one.
                if (!string.IsNullOrEmpty(line)) GlobalCodeList[line.Split('|')[1]] = line;
            }
            // On first run the working list is seeded from the default codes.
            if (!File.Exists(Path.Combine(PADataPath, "LanCodeList.txt"))) regenLanCodeList();
            AvailableLanguages = BuildLangCodeList();

            global::Translator.IniFile cfg = new global::Translator.IniFile(Path.Combine(PADataPath, "translator.cfg"));
            // Fields are set directly rather than through the properties, so loading the settings
            // does not write them back.
            sourceLang = cfg.Read("SourceLang", "Translator", "auto");
            // The default destination is the first available code that differs from the source:
            // with source "en" and codes en and it, the result is "it"; with no other code it is
            // "en".
            destLang = cfg.Read("DestLang", "Translator", AvailableLanguages.Keys.FirstOrDefault(code => code != sourceLang) ?? "en");
            nShowPrompt = cfg.Read("AskOverWrite", "Translator", "2");
            bAutoShow = ReadBool(cfg, "AutoShow", false);
            bCaseSensitive = ReadBool(cfg, "CaseSensitive", true);
            bExcludeSingleChars = ReadBool(cfg, "ExcludeSingleChars", true);
            return 0;
        }

        private static bool ReadBool(global::Translator.IniFile cfg, string key, bool defaultValue)
        {
            bool value;
            // Any stored text that bool.TryParse rejects gives the default.
            return bool.TryParse(cfg.Read(key, "Translator"), out value) ? value : defaultValue;
        }

        #endregion

        #region Lingue e impostazioni

        /// <summary>Lingua di partenza ("auto" = riconosciuta dal servizio); salvata in translator.cfg.</summary>
        public string strSelSourceLang
        {
            get { return sourceLang; }
            // Each assignment is persisted at once through WriteSetting.
            set { sourceLang = value; WriteSetting("SourceLang", value); }
        }

        /// <summary>Lingua di destinazione; salvata in translator.cfg.</summary>
        public string strSelDestLang
        {
            get { return destLang; }
            set { destLang = value; WriteSetting("DestLang", value); }
        }

        private static void WriteSetting(string key, string value)
        {
            if (!string.IsNullOrEmpty(PADataPath) && value != null)
                new global::Translator.IniFile(Path.Combine(PADataPath, "translator.cfg")).Write(key, value, "Translator");
        }

        /// <summary>Le lingue di lavoro (LanCodeList.txt): codice -> nome.</summary>
        public Dictionary<string, string> BuildLangCodeList()
        {
            Dictionary<string, string> languages = new Dictionary<string, string>();
            foreach (string line in File.ReadLines(Path.Combine(PADataPath, "LanCodeList.txt")))
            {
                if (string.IsNullOrEmpty(line)) continue;
                string[] split = line.Split('|');
                // "x>Italiano|it" becomes key "it" and name "Italiano", the segment after the
                // first '>'.
                languages[split[1]] = split[0].Split('>')[1];
            }
            return languages;
        }

        /// <summary>Riscrive LanCodeList.txt con le lingue di partenza.</summary>
        public void regenLanCodeList()
        {
            string[] defaults = { "en", "it", "de", "fr", "es" };
            // Overwrites the file with the entries of these codes that GlobalCodeList has, in this
            // order.
            File.WriteAllLines(Path.Combine(PADataPath, "LanCodeList.txt"), defaults.Where(GlobalCodeList.ContainsKey).Select(code => GlobalCodeList[code]));
        }

        /// <summary>La lingua scelta entra fra le lingue di lavoro se non c'e' ancora.</summary>
        public void UpdateCurrentLangFile(string langCode)
        {
            // Nothing happens for an empty code, one already in use or one unknown to
            // GlobalCodeList; otherwise its full line is appended and the map rebuilt from the
            // file as a new dictionary.
            if (string.IsNullOrEmpty(langCode) || AvailableLanguages.ContainsKey(langCode) || !GlobalCodeList.ContainsKey(langCode)) return;
            File.AppendAllLines(Path.Combine(PADataPath, "LanCodeList.txt"), new[] { GlobalCodeList[langCode] });
            AvailableLanguages = BuildLangCodeList();
        }

        public static string getDatabaseConnectionString()
        {
            string folder = (string)LanlaZa.ApplicationServices.Core.Application.GetSystemVariable("ROAMABLEROOTPREFIX");
            // Reads ROAMABLEROOTPREFIX itself instead of PADataPath, so it does not depend on
            // InitSystem having run.
            return "Data Source=" + Path.Combine(folder, "CustomTranslationDB.db") + ";Version=3;";
        }

        /// <summary>Un valore di GeneralSettings.cfg (nella cartella ROAMABLEROOTPREFIX).</summary>
        public static string GetStringFromGeneralSettings(string key, string section, string defaultValue)
        {
            string folder = (string)LanlaZa.ApplicationServices.Core.Application.GetSystemVariable("ROAMABLEROOTPREFIX");
            // Without the folder variable the default is returned and no file is read.
            if (string.IsNullOrEmpty(folder)) return defaultValue;
            return new global::Translator.IniFile(Path.Combine(folder, "GeneralSettings.cfg")).Read(key, section, defaultValue);
        }

        /// <summary>Lingue presenti nelle traduzioni del disegno (o della selezione), con o senza "ORI".</summary>
        public List<string> getUsedLanguages(bool includeOriginal, bool allEntities)
        {
            List<string> used = new List<string>();
            // With allEntities false the user is prompted for a selection.
            ObjectId[] ids = allEntities ? AllTextIds() : SelectTextIds(Resources.TRANSLATION_SELECT_OBJECT);
            foreach (ObjectId id in ids)
            {
                foreach (string code in GetUsedLangFromEntity(id, includeOriginal) ?? new List<string>())
                {
                    // Codes are kept once each, in order of first appearance; entities without
                    // translator XData add none.
                    if (!used.Contains(code)) used.Add(code);
                }
            }
            return used;
        }

        #endregion

        #region Selezione

        /// <summary>Chiede una selezione (o prende tutto il disegno); null se non c'e' un documento o la richiesta fallisce.</summary>
        public PromptSelectionResult GetObjectSelected(string message, SelectionFilter filter, bool singleOnly, bool selectAll)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            if (doc == null) return null;
            try
            {
                // Select-all applies the filter without prompting; any exception from either call
                // is printed and turned into null.
                if (selectAll) return doc.Editor.SelectAll(filter);
                PromptSelectionOptions options = new PromptSelectionOptions();
                options.MessageForAdding = message;
                options.SingleOnly = singleOnly;
                return doc.Editor.GetSelection(options, filter);
            }
            catch (System.Exception ex)
            {
                doc.Editor.WriteMessage("Exception: " + ex.Message + Environment.NewLine);
                return null;
            }
        }

        private static SelectionFilter TextFilter(string types)
        {
            // A comma-separated list in the start filter matches any of the listed types.
            return new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, types) });
        }

        private ObjectId[] AllTextIds()
        {
            return ExpandBlocks(GetObjectSelected(null, TextFilter(TEXT_TYPES), false, true));
        }

        private ObjectId[] SelectTextIds(string message)
        {
            ObjectId[] ids = ExpandBlocks(GetObjectSelected(message, TextFilter(TEXT_TYPES), false, false));
            // The no-selection message also appears when the user cancels the prompt.
            if (ids.Length == 0) WriteMessage(string.Format(GetDllString(TMSGNOSELECTION), Environment.NewLine));
            return ids;
        }

        // I blocchi si traducono nei loro attributi
        private static ObjectId[] ExpandBlocks(PromptSelectionResult res)
        {
            List<ObjectId> ids = new List<ObjectId>();
            // A null or non-OK result, such as a cancelled prompt, yields an empty array.
            if (res == null || res.Status != PromptStatus.OK) return ids.ToArray();
            foreach (ObjectId id in res.Value.GetObjectIds())
            {
                // Any id that is not a block reference passes through unchanged.
                if (id.ObjectClass.DxfName != "INSERT")
                {
                    ids.Add(id);
                    continue;
                }
                using (Transaction tr = id.Database.TransactionManager.StartTransaction())
                {
                    BlockReference blockRef = (BlockReference)tr.GetObject(id, OpenMode.ForRead);
                    // A block reference is replaced by its attributes only; one without attributes
                    // adds nothing.
                    foreach (ObjectId attId in blockRef.AttributeCollection) ids.Add(attId);
                    tr.Commit();
                }
            }
            return ids.ToArray();
        }

        private static void WriteMessage(string message)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            // With no active document the message goes to the console.
            if (doc != null) doc.Editor.WriteMessage(message);
            else Console.Write(message);
        }

        #endregion

        #region Testi e dati estesi

        private static string GetText(DBObject obj)
        {
            // The tests stop at the first match; any type not in this chain gives null.
            if (obj is DBText) return ((DBText)obj).TextString;                 // anche attributi e definizioni di attributo
            if (obj is MText) return ((MText)obj).Contents;
            if (obj is MLeader) return ((MLeader)obj).MText.Contents;
            if (obj is Dimension) return ((Dimension)obj).DimensionText;
            // A 2x2 table with cells A, B, C, D yields A, B, C, D joined by the separator, row by
            // row.
            if (obj is Table) return string.Join(TABLE_CELL_SEPARATOR, TableCells((Table)obj).Select(cell => cell.TextString));
            return null;
        }

        private static void SetText(DBObject obj, string text)
        {
            if (obj is DBText) ((DBText)obj).TextString = text;
            else if (obj is MText) ((MText)obj).Contents = text;
            else if (obj is MLeader)
            {
                // The MText is read, changed and assigned back, so the leader receives the new
                // contents through its setter.
                MText mtext = ((MLeader)obj).MText;
                mtext.Contents = text;
                ((MLeader)obj).MText = mtext;
            }
            else if (obj is Dimension) ((Dimension)obj).DimensionText = text;
            else if (obj is Table)
            {
                // Parts are matched to cells in row-major order: with 3 parts and 4 cells the last
                // cell keeps its text, and parts beyond the cell count are ignored.
                string[] texts = text.Split(new[] { TABLE_CELL_SEPARATOR }, StringSplitOptions.None);
                int i = 0;
                foreach (Cell cell in TableCells((Table)obj))
                {
                    if (i < texts.Length) cell.TextString = texts[i];
                    i++;
                }
            }
        }

        private static IEnumerable<Cell> TableCells(Table table)
        {
            for (int row = 0; row < table.Rows.Count; row++)
                for (int col = 0; col < table.Columns.Count; col++)
                    yield return table.Cells[row, col];
        }

        // Legge i dati estesi del traduttore: null se l'entita' non ne ha
        private static Dictionary<string, string> ReadXData(DBObject obj, out bool marked)
        {
            marked = false;
            ResultBuffer rb = obj.XData;
            if (rb == null) return null;
            TypedValue[] values = rb.AsArray();
            // Only the block under APPNAME is read; the loop below stops at the next application
            // name.
            int start = Array.FindIndex(values, tv => tv.TypeCode == (int)DxfCode.ExtendedDataRegAppName && (string)tv.Value == APPNAME);
            if (start < 0) return null;
            Dictionary<string, string> entries = new Dictionary<string, string>();
            for (int i = start + 1; i < values.Length && values[i].TypeCode != (int)DxfCode.ExtendedDataRegAppName; i++)
            {
                // A 16-bit value sets the flag; a string is a key and the value right after it is
                // its text. For [APPNAME, 1, "ORI", "Ciao", "en", "Hello"] the result is marked
                // true with ORI and en entries; a repeated key keeps its last text, and a final
                // key with no value after it is ignored.
                if (values[i].TypeCode == (int)DxfCode.ExtendedDataInteger16) marked = Convert.ToInt16(values[i].Value) != 0;
                else if (values[i].TypeCode == (int)DxfCode.ExtendedDataAsciiString && i + 1 < values.Length)
                {
                    entries[(string)values[i].Value] = (string)values[i + 1].Value;
                    i++;
                }
            }
            // APPNAME with no pairs gives an empty dictionary, unlike the null for no data.
            return entries;
        }

        private static bool WriteXData(Transaction tr, DBObject obj, bool marked, Dictionary<string, string> entries)
        {
            RegAppTable regApps = (RegAppTable)tr.GetObject(obj.Database.RegAppTableId, OpenMode.ForRead);
            // The application name must be registered in the RegAppTable before XData can use it;
            // the table is upgraded to write only when the name is new.
            if (!regApps.Has(APPNAME))
            {
                regApps.UpgradeOpen();
                RegAppTableRecord record = new RegAppTableRecord();
                record.Name = APPNAME;
                regApps.Add(record);
                tr.AddNewlyCreatedDBObject(record, true);
            }
            // The buffer carries the flag and every pair passed in, so callers hand back all
            // entries they want kept; an empty dictionary leaves only the name and the flag.
            List<TypedValue> values = new List<TypedValue>();
            values.Add(new TypedValue((int)DxfCode.ExtendedDataRegAppName, APPNAME));
            values.Add(new TypedValue((int)DxfCode.ExtendedDataInteger16, (short)(marked ? 1 : 0)));
            foreach (KeyValuePair<string, string> entry in entries)
            {
                values.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, entry.Key));
                values.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, entry.Value));
            }
            obj.UpgradeOpen();
            try
            {
                // A failed assignment is printed and reported as false, which callers use to skip
                // counting or updating the text.
                obj.XData = new ResultBuffer(values.ToArray());
                return true;
            }
            catch (System.Exception ex)
            {
                WriteMessage("Exception: " + ex.Message + Environment.NewLine);
                return false;
            }
        }

        // Esegue un'operazione su ogni entita', aperta in scrittura, dentro il lock del documento
        private static void ForEachEntity(IEnumerable<ObjectId> ids, Action<Transaction, Entity> action)
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            // No active document means no action runs.
            if (doc == null) return;
            // One lock and one transaction cover all ids; Commit runs only after every action has
            // returned, so an exception in any action skips it.
            using (doc.LockDocument())
            using (Transaction tr = doc.Database.TransactionManager.StartTransaction())
            {
                foreach (ObjectId id in ids)
                {
                    action(tr, (Entity)tr.GetObject(id, OpenMode.ForWrite));
                }
                tr.Commit();
            }
        }

        private static T ReadEntity<T>(ObjectId id, Func<DBObject, T> read)
        {
            // Read-only access through a transaction of the id's own database, without locking the
            // document.
            using (Transaction tr = id.Database.TransactionManager.StartTransaction())
            {
                T result = read(tr.GetObject(id, OpenMode.ForRead));
                tr.Commit();
                return result;
            }
        }

        public Dictionary<string, string> GetXDataFromEntity(ObjectId id)
        {
            bool marked;
            // The flag is read but dropped.
            return ReadEntity(id, obj => ReadXData(obj, out marked));
        }

        public List<string> GetUsedLangFromEntity(ObjectId id, bool includeOriginal)
        {
            Dictionary<string, string> entries = GetXDataFromEntity(id);
            if (entries == null) return null;
            // null when the entity has no translator XData; ORI is left out unless
            // includeOriginal.
            return entries.Keys.Where(code => includeOriginal || code != ORIGINAL).ToList();
        }

        public string GetStringFromEntity(ObjectId id)
        {
            return ReadEntity(id, GetText);
        }

        public List<string> GetStringFromTable(ObjectId id)
        {
            // The id must belong to a table, or the cast throws.
            return ReadEntity(id, obj => TableCells((Table)obj).Select(cell => cell.TextString).ToList());
        }

        /// <summary>Per ogni lingua richiesta, i testi delle celle della tabella in quella lingua.</summary>
        public Dictionary<string, List<string>> GetCustomDataFromTable(ObjectId id, List<string> languages)
        {
            Dictionary<string, string> entries = GetXDataFromEntity(id) ?? new Dictionary<string, string>();
            Dictionary<string, List<string>> cells = new Dictionary<string, List<string>>();
            // Only requested codes the entity has are returned, each split back into a row-major
            // list of cell texts.
            foreach (string code in languages.Where(entries.ContainsKey))
            {
                cells[code] = entries[code].Split(new[] { TABLE_CELL_SEPARATOR }, StringSplitOptions.None).ToList();
            }
            return cells;
        }

        #endregion

        #region Marcatura e visibilita'

        public void MarkEntity(bool allEntities)
        {
            SetMarked(allEntities ? AllTextIds() : SelectTextIds(Resources.TRANSLATION_SELECT_OBJECT), true);
        }

        public void UnmarkEntity(bool allEntities)
        {
            SetMarked(allEntities ? AllTextIds() : SelectTextIds(Resources.TRANSLATION_SELECT_OBJECT), false);
        }

        private static void SetMarked(ObjectId[] ids, bool marked)
        {
            ForEachEntity(ids, (tr, ent) =>
            {
                bool wasMarked;
                Dictionary<string, string> entries = ReadXData(ent, out wasMarked);
                // Unmarking an entity without translator XData is skipped, so no application data
                // is created; otherwise the existing pairs are written back with the new flag.
                if (entries == null && !marked) return;
                WriteXData(tr, ent, marked, entries ?? new Dictionary<string, string>());
            });
        }

        public void UnHideTr()
        {
            // Makes every text and attribute visible again, whatever its flag.
            ForEachEntity(AllTextIds(), (tr, ent) => ent.Visible = true);
        }

        // Nasconde i testi non traducibili
        public void ShowTranslatable()
        {
            SetVisibleByMark(true);
        }

        // Nasconde i testi traducibili
        public void ShowNotTranslatable()
        {
            SetVisibleByMark(false);
        }

        private void SetVisibleByMark(bool showMarked)
        {
            ForEachEntity(AllTextIds(), (tr, ent) =>
            {
                bool marked;
                ReadXData(ent, out marked);
                // An entity without translator XData counts as unmarked, so it is hidden by
                // ShowTranslatable and shown by ShowNotTranslatable.
                ent.Visible = marked == showMarked;
            });
        }

        #endregion

        #region Traduzione

        /// <summary>Traduce le entita' traducibili date (null = tutto il disegno) nella lingua di destinazione.</summary>
        public void TranslateAll(ObjectId[] ids)
        {
            // The destination is read once, so all entities of this run use the same code.
            string dest = strSelDestLang;
            int translated = 0;
            // "0" overwrites, "1" keeps, any other value asks per entity; an apply-to-all answer
            // replaces null for the remaining entities of this run.
            bool? overwriteAll = nShowPrompt == "0" ? true : nShowPrompt == "1" ? (bool?)false : null;
            ForEachEntity(ids ?? AllTextIds(), (tr, ent) =>
            {
                bool marked;
                Dictionary<string, string> entries = ReadXData(ent, out marked);
                // Only entities carrying the flag set are translated.
                if (entries == null || !marked) return;
                // The stored original is preferred so a retranslation starts from the original
                // text, not from a translation currently on screen.
                string original = entries.ContainsKey(ORIGINAL) ? entries[ORIGINAL] : GetText(ent);
                if (entries.ContainsKey(dest))
                {
                    if (overwriteAll == null)
                    {
                        using (OverrideMessage ask = new OverrideMessage(Resources.TRANSLATION_OVERWRITE + Environment.NewLine + entries[dest]))
                        {
                            ask.ShowDialog();
                            if (ask.applyToAll) overwriteAll = ask.overrideTranslation;
                            if (!ask.overrideTranslation) return;
                        }
                    }
                    else if (overwriteAll == false) return;
                }
                entries[ORIGINAL] = original;
                // A table is translated cell by cell and rejoined, so the separator is never sent
                // for translation.
                entries[dest] = ent is Table
                    ? string.Join(TABLE_CELL_SEPARATOR, original.Split(new[] { TABLE_CELL_SEPARATOR }, StringSplitOptions.None).Select(cell => TranslateText(cell, dest)))
                    : TranslateText(original, dest);
                // Only the XData changes here; the visible text stays until ShowTranslationsInLang
                // puts a language on screen.
                if (WriteXData(tr, ent, true, entries)) translated++;
            });
            // The count includes only successful writes.
            if (translated == 0) WriteMessage(GetDllString(TMSGNOTHINGTOTRANSLATE) + Environment.NewLine);
        }

        /// <summary>Marca e traduce le entita' selezionate; restituisce quelle selezionate.</summary>
        public ObjectId[] SetTranslationToSelected()
        {
            ObjectId[] ids = SelectTextIds(Resources.TRANSLATION_SELECT_OBJECT);
            // Returns null, not an empty array, when nothing is selected.
            if (ids.Length == 0) return null;
            // Marking and translating run in separate transactions; marking first is what lets
            // TranslateAll accept these entities.
            SetMarked(ids, true);
            TranslateAll(ids);
            return ids;
        }

        // I paragrafi di un MText (\P) si traducono uno per uno
        private string TranslateText(string text, string dest)
        {
            if (string.IsNullOrEmpty(text)) return text;
            // "Hello\PWorld" is split into two paragraphs, each translated on its own, and joined
            // again with \P; null or empty text comes back unchanged.
            return string.Join(@"\P", text.Split(new[] { @"\P" }, StringSplitOptions.None).Select(sentence => TranslateSentence(sentence, dest)));
        }

        private string TranslateSentence(string sentence, string dest)
        {
            // The trimmed copy only drives the checks; the untrimmed sentence is what gets looked
            // up and translated.
            string trimmed = sentence.Trim();
            if (trimmed.Length == 0) return sentence;
            // A lone letter is kept when bExcludeSingleChars is set; a lone digit or symbol is
            // still translated.
            if (bExcludeSingleChars && trimmed.Length == 1 && char.IsLetter(trimmed[0])) return sentence;
            // The custom dictionary wins; only a null result goes to TModule.doTranslation, with
            // an empty source code when the source is "auto".
            return GetCustomTranslation(sentence, dest) ?? TModule.doTranslation(sentence, dest, strSelSourceLang == "auto" ? "" : strSelSourceLang);
        }

        // La traduzione del dizionario personalizzato, se c'e'
        private string GetCustomTranslation(string sentence, string dest)
        {
            // Without the database file the custom lookup yields null and the caller falls back.
            if (!File.Exists(Path.Combine(PADataPath, "CustomTranslationDB.db"))) return null;
            try
            {
                using (SQLiteConnection connection = new SQLiteConnection(getDatabaseConnectionString()))
                {
                    connection.Open();
                    // COLLATE NOCASE is appended when bCaseSensitive is off; ExecuteScalar returns
                    // the first column of the first matching row, so with several translations for
                    // the same sentence and language only one is used.
                    string query = "SELECT t.TranslationText FROM Translations t, Sentences s WHERE t.id_Sentence = s.ID_Sentence " +
                                   "AND s.SentenceText = @text" + (bCaseSensitive ? "" : " COLLATE NOCASE") + " AND t.id_Language = @lang";
                    using (SQLiteCommand command = new SQLiteCommand(query, connection))
                    {
                        command.Parameters.AddWithValue("@text", sentence);
                        command.Parameters.AddWithValue("@lang", dest);
                        object result = command.ExecuteScalar();
                        return result == null || result is DBNull ? null : result.ToString();
                    }
                }
            }
            catch (SQLiteException ex)
            {
                // Database errors are printed and yield null, so translation falls back as if no
                // entry existed.
                WriteMessage("Exception: " + ex.Message + Environment.NewLine);
                return null;
            }
        }

        /// <summary>Toglie le traduzioni dalle entita' selezionate e rimette il testo originale.</summary>
        public void RemoveTranslationFromSelected()
        {
            ForEachEntity(SelectTextIds(Resources.TRANSLATION_DELETE_SELECT), (tr, ent) =>
            {
                bool marked;
                Dictionary<string, string> entries = ReadXData(ent, out marked);
                // Entities without translator XData are left untouched.
                if (entries == null) return;
                // The original goes back on screen when stored; then all pairs are dropped while
                // the flag keeps its value.
                if (entries.ContainsKey(ORIGINAL)) SetText(ent, entries[ORIGINAL]);
                WriteXData(tr, ent, marked, new Dictionary<string, string>());
            });
        }

        /// <summary>
        /// Mostra i testi nella lingua data ("" = destinazione, "ORI" = originale); dove la lingua manca, con showOriginalIfMissing
        /// torna l'originale, altrimenti il testo resta com'e'.
        /// </summary>
        public void ShowTranslationsInLang(string langCode, bool showOriginalIfMissing, ObjectId[] ids = null)
        {
            string code = string.IsNullOrEmpty(langCode) ? strSelDestLang : langCode;
            ForEachEntity(ids ?? AllTextIds(), (tr, ent) =>
            {
                bool marked;
                Dictionary<string, string> entries = ReadXData(ent, out marked);
                // Entities without translator XData are skipped.
                if (entries == null) return;
                // For code "de" on an entity with only ORI and en, showOriginalIfMissing puts back
                // the original; without it the text stays as it is.
                if (entries.ContainsKey(code)) SetText(ent, entries[code]);
                else if (showOriginalIfMissing && entries.ContainsKey(ORIGINAL)) SetText(ent, entries[ORIGINAL]);
            });
        }

        public void ShowTranslationsInLangForSelected(string langCode, bool showOriginalIfMissing)
        {
            ObjectId[] ids = SelectTextIds(Resources.TRANSLATION_SELECT_OBJECT);
            // Nothing is shown when the selection is empty.
            if (ids.Length > 0) ShowTranslationsInLang(langCode, showOriginalIfMissing, ids);
        }

        #endregion

        #region Modifica di una traduzione

        public void EditEntityTranslation(string dxfName, string message)
        {
            // A single pick filtered by the given DXF name; the first selected id is edited.
            PromptSelectionResult res = GetObjectSelected(message, TextFilter(dxfName), true, false);
            if (res == null || res.Status != PromptStatus.OK)
            {
                WriteMessage(string.Format(GetDllString(TMSGNOSELECTION), Environment.NewLine));
                return;
            }
            EditTranslation(res.Value.GetObjectIds()[0]);
        }

        public void EditBlockAttrTranslation()
        {
            Document doc = Application.DocumentManager.MdiActiveDocument;
            if (doc == null) return;
            // A nested pick lets an attribute inside a block be chosen; anything that is not an
            // ATTRIB is rejected.
            PromptNestedEntityResult res = doc.Editor.GetNestedEntity(Resources.TRANSLATION_SELECT_ATTRIBUTE);
            if (res.Status != PromptStatus.OK || res.ObjectId.ObjectClass.DxfName != "ATTRIB")
            {
                WriteMessage(string.Format(GetDllString(TMSGNOSELECTION), Environment.NewLine));
                return;
            }
            EditTranslation(res.ObjectId);
        }

        // La traduzione nella lingua di destinazione si scrive nell'editor di cella; il testo la mostra subito
        private void EditTranslation(ObjectId id)
        {
            string dest = strSelDestLang;
            // The editor opens inside the locked transaction of ForEachEntity.
            ForEachEntity(new[] { id }, (tr, ent) =>
            {
                bool marked;
                Dictionary<string, string> entries = ReadXData(ent, out marked) ?? new Dictionary<string, string>();
                // An entity without translator XData starts from an empty map and its current text
                // becomes the original.
                string original = entries.ContainsKey(ORIGINAL) ? entries[ORIGINAL] : GetText(ent);
                // The title shows the language name, or the bare code when it is not a working
                // language.
                string langName = AvailableLanguages.ContainsKey(dest) ? AvailableLanguages[dest] : dest;
                using (CellEditor editor = new CellEditor(entries.ContainsKey(dest) ? entries[dest] : "", langName, original))
                {
                    // Cancel returns before anything is written.
                    if (editor.ShowDialog() != DialogResult.OK) return;
                    entries[ORIGINAL] = original;
                    entries[dest] = editor.cellText;
                }
                // Saving also sets the flag, and the edited text goes on screen only when the
                // write succeeded.
                if (WriteXData(tr, ent, true, entries)) SetText(ent, entries[dest]);
            });
        }

        #endregion
    }
}
