/*
 * Backs a dialog that edits a SQLite custom dictionary: each grid row is one stored sentence, its
 * Tag holds that sentence's database ID, and every further column is a language whose column Name
 * is the language code stored with each translation. The constructors open the database, build the
 * language columns and then load the rows; after that, each add, edit, delete, automatic
 * translation, text pick from drawing entities and import is written to the database at once by
 * the event handlers, mostly through one short-lived connection per helper call. Typed edits reach
 * the grid through the CellEditor dialog opened on double-click, which then calls the end-edit
 * handler to store the change. Import merges another database file inside a single transaction,
 * matching sentences by their text.
 */
using Teigha.DatabaseServices;
using Teigha.Runtime;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TMOD;
using LanlaZa.ApplicationServices;
using LanlaZa.EditorInput;
using Application = LanlaZa.ApplicationServices.Core.Application;


namespace PRIDAVAN
{
    public partial class CustomDictionaryDlg : Form
    {
        /// <summary>
        /// Numeric keys that the methods below pass to Translator.GetDllString to fetch the
        /// dialog's localized captions, titles and messages; the number itself is never shown, only
        /// the string it returns.
        /// </summary>
        private const int CUSTDICT_TITLE = 106;
        private const int TMSGNOSELECTION = 25;
        private const int CUSTOMDICT_COLUMNWORD = 107;
        private const int CUSTOMDICT_FILTER = 109;
        private const int PALETTE_LANGUAGES_CMB = 95;
        private const int CUSTOMDICT_ADDROW = 110;
        private const int CUSTOMDICT_REMOVEROW = 111;
        private const int CUSTOMDICT_TRANSLATEROW = 168;
        private const int CUSTOMDICT_REMOVEFILTER = 112;
        private const int CUSTOMDICT_NOSELECTEDROW = 113;
        private const int CUSTOMDICT_ALREADYPRESENTINCDDB = 114;
        private const int CUSTOMDICT_NOSENTENCEINSERTED = 115;
        private const int CUSTOMDICT_ROWDELETINGCONFIRM = 116;
        private const int CUSTOMDICT_ROWDELETINGMESSAGE = 117;
        private const int CUSTOMDICT_SENTENCEALREADYPRESENT = 118;
        private const int CUSTOMDICT_SENTENCEALREADYPRESENTMESSAGE = 119;
        private const int CUSTOMDICT_OKBUTTON = 120;
        private const int CUSTOMDICT_CNTXMENU_AUTOMATICTRANLSATIONCELL = 121;
        private const int CUSTOMDICT_AUTOMATICTRANLSATIONMESSAGE = 122;
        private const int CUSTOMDICT_RIGHT_DOUBLECLICKINFO = 123;
        private const int CUSTOMDICT_CNTXMENU_AUTOMATICTRANLSATIONROW = 124;
        private const int CUSTOMDICT_INSERTEDONLYNEWSENTENCES = 125;
        private const int CUSTOMDICT_CNTXMENU_AUTOMATICTRANLSATIONSELECTEDCELL = 127;
        private const int CUSTOMDICT_AUTOMATICTRANLSATIONSELECTEDMESSAGE = 128;
        private const int CUSTOMDICT_PICKENTITIESTEXT = 129;
        private const int CUSTOMDICT_PICKORIGINALMESSAGE = 139;
        private const int CUSTOMDICT_PICKORIGINALQUESTION = 140;
        private const int CUSTOMDICT_AUTOMATICTRANLSATIONMESSAGEROW = 145;
        private const int CUSTOMDICT_MANYENTITYSELECTEDMESSAGE = 153;
        private const int CUSTOMDICT_MANYENTITYSELECTEDTITLE = 154;
        private const int CUSTDICT_RESTORE = 163;
        private const int CUSTDICT_RESTORE_MESSAGE = 164;
        private const int CUSTDICT_PICKTEXT = 165;
        private const int CUSTOMDICT_NOSELROWTOTRANSLATE = 169;
        private const int CUSTDICT_EXPORT = 171;
        private const int CUSTDICT_IMPORT = 172;
        private const int CUSTDICT_EXPORT_TITLE = 173;
        private const int CUSTDICT_IMPORT_TITLE = 174;
        private const int CUSTDICT_EXPORT_ERROR = 175;
        private const int CUSTDICT_IMPORT_ERROR = 176;
        private const int CUSTDICT_IMPORT_NOTVALID = 177;
        private const int CUSTDICT_IMPORT_OVERWRITE = 178;

        /// <summary>
        /// Bounds used by setDialogWidth to clamp the form width to the summed width of the grid
        /// columns.
        /// </summary>
        private const int MAXWIDTH = 1200;
        private const int MINWIDTH = 750;
        /// <summary>
        /// Upper limit on the number of picked entities before buttonPickText asks the user to
        /// confirm going on; 50 entities pass silently and 51 trigger the question.
        /// </summary>
        private const int MAXASKCONFIRM = 50;


        /// <summary>
        /// Source of the global language code list, entity text, extended data and table data read
        /// in the pick-text path.
        /// </summary>
        private Translator translatorObj;
        /// <summary>
        /// Maps language code to display name; it drives both the grid columns built by
        /// initializeColumns and the translation cells built by loadRowsFromSentences, so both must
        /// read it in the same order.
        /// </summary>
        private Dictionary<string, string> availableLanguages = new Dictionary<string, string>();
        /// <summary>
        /// Public so the caller can read it after the dialog closes; it turns true only when the
        /// language selection dialog returns OK.
        /// </summary>
        public bool languageListModified = false;
        /// <summary>
        /// Static, so every instance shares it; each constructor and buildLanguageDictionary
        /// overwrite it with the host application's ROAMABLEROOTPREFIX value.
        /// </summary>
        private static string PADataPath;
        /// <summary>
        /// Only the constructor that takes a palette sets this; when present, its buttons are
        /// disabled while the user picks entities and enabled again on every exit path of
        /// buttonPickText.
        /// </summary>
        private TranslatorPalette translatorPal = null;
        /// <summary>
        /// Read only by applyFilter to choose between an ordinal case-sensitive and an ordinal
        /// case-insensitive match.
        /// </summary>
        private bool bCaseSensitive = true;
        /// <summary>
        /// Wrapper around the dictionary database; its connectionString is used by the private SQL
        /// helpers and its dbPath by export and import.
        /// </summary>
        private DatabaseUtility customTranslationsDB = null;

        /// <summary>
        /// Uses the caller's language dictionary for the columns and reads case sensitivity from
        /// the general settings under Translator/CaseSensitive.
        /// </summary>
        public CustomDictionaryDlg(Translator TranslatorObj, Dictionary<string, string> languages)
        {
            setDialogIcon();
            InitializeComponent();

            PADataPath = getPADataPath();
            translatorPal = null;

            pictureBoxInfo.Image = Properties.Resources.information_icon;
            // Gives the sentence column a fixed background colour so it stands apart from the
            // language columns.
            dataGridViewCustomDict.Columns[0].DefaultCellStyle.BackColor = Color.FromArgb(173, 216, 230);
            MinimizeBox = false;
            // The dictionary file lives directly under the ROAMABLEROOTPREFIX folder, so the same
            // path is used by every constructor.
            string dbPath = Path.Combine(PADataPath, "CustomTranslationDB.db");
            String[] toPreserve = { "Sentences", "Translations", "Languages" };
            Dictionary<string, string> allLanguages = TranslatorObj.GlobalCodeList;
            // Receives the database path, the shared connection string, the three table names and
            // the full language code list from the translator.
            customTranslationsDB = new DatabaseUtility(dbPath, Translator.getDatabaseConnectionString(),
                                                            toPreserve, allLanguages);
            availableLanguages = languages;
            translatorObj = TranslatorObj;

            // The setting defaults to "true" when missing; Convert.ToBoolean accepts only "true"
            // or "false" in any letter case and throws FormatException on any other text.
            bCaseSensitive = Convert.ToBoolean(Translator.GetStringFromGeneralSettings("CaseSensitive", "Translator", "true"));
            languageListModified = false;

            // The order matters: captions are set first, columns must exist before setDialogWidth
            // measures them, and loadData builds row cells that line up one by one with those
            // columns.
            setDialogLanguage();
            initializeColumns();
            setDialogWidth();
            loadData();
        }

        /// <summary>
        /// Builds the language list from the LanCodeList.txt file instead of taking one from the
        /// caller; case sensitivity again comes from the general settings.
        /// </summary>
        public CustomDictionaryDlg(Translator TranslatorObj)
        {
            setDialogIcon();
            InitializeComponent();
            PADataPath = getPADataPath();
            translatorPal = null;

            pictureBoxInfo.Image = Properties.Resources.information_icon;
            dataGridViewCustomDict.Columns[0].DefaultCellStyle.BackColor = Color.FromArgb(173, 216, 230);
            MinimizeBox = false;
            string dbPath = Path.Combine(PADataPath, "CustomTranslationDB.db");
            String[] toPreserve = { "Sentences", "Translations", "Languages" };
            Dictionary<string, string> allLanguages = TranslatorObj.GlobalCodeList;
            customTranslationsDB = new DatabaseUtility(dbPath, Translator.getDatabaseConnectionString(),
                                                            toPreserve, allLanguages);
            // Every language listed in the file becomes a column, so a long file widens the grid
            // up to MAXWIDTH.
            availableLanguages = buildLanguageDictionary();
            translatorObj = TranslatorObj;

            bCaseSensitive = Convert.ToBoolean(Translator.GetStringFromGeneralSettings("CaseSensitive", "Translator", "true"));
            languageListModified = false;

            setDialogLanguage();
            initializeColumns();
            setDialogWidth();
            loadData();
        }

        /// <summary>
        /// Like the file-based constructor, but the caller decides case sensitivity for the filter
        /// instead of the settings.
        /// </summary>
        public CustomDictionaryDlg(Translator TranslatorObj, bool caseSensitive)
        {
            setDialogIcon();
            InitializeComponent();
            PADataPath = getPADataPath();
            translatorPal = null;

            pictureBoxInfo.Image = Properties.Resources.information_icon;
            dataGridViewCustomDict.Columns[0].DefaultCellStyle.BackColor = Color.FromArgb(173, 216, 230);
            MinimizeBox = false;
            string dbPath = Path.Combine(PADataPath, "CustomTranslationDB.db");
            String[] toPreserve = { "Sentences", "Translations", "Languages" };
            Dictionary<string, string> allLanguages = TranslatorObj.GlobalCodeList;
            customTranslationsDB = new DatabaseUtility(dbPath, Translator.getDatabaseConnectionString(),
                                                            toPreserve, allLanguages);
            availableLanguages = buildLanguageDictionary();
            translatorObj = TranslatorObj;

            // Affects only the filter; database lookups compare sentence text through SQL and are
            // unaffected by this flag.
            bCaseSensitive = caseSensitive;
            languageListModified = false;

            setDialogLanguage();
            initializeColumns();
            setDialogWidth();
            loadData();
        }


        /// <summary>
        /// The only constructor that keeps a palette, so only dialogs opened through it disable and
        /// re-enable palette buttons while picking text.
        /// </summary>
        public CustomDictionaryDlg(Translator TranslatorObj, Dictionary<string, string> languages, TranslatorPalette translatorPal)
        {
            setDialogIcon();
            InitializeComponent();

            PADataPath = getPADataPath();
            // Assigned before loadData and the rest of setup so every later handler sees the
            // palette reference.
            this.translatorPal = translatorPal;

            pictureBoxInfo.Image = Properties.Resources.information_icon;
            dataGridViewCustomDict.Columns[0].DefaultCellStyle.BackColor = Color.FromArgb(173, 216, 230);
            MinimizeBox = false;
            string dbPath = Path.Combine(PADataPath, "CustomTranslationDB.db");
            String[] toPreserve = { "Sentences", "Translations", "Languages" };
            Dictionary<string, string> allLanguages = TranslatorObj.GlobalCodeList;
            customTranslationsDB = new DatabaseUtility(dbPath, Translator.getDatabaseConnectionString(),
                                                            toPreserve, allLanguages);
            availableLanguages = languages;

            translatorObj = TranslatorObj;

            // Takes case sensitivity from the translator object itself rather than from settings
            // or a parameter.
            bCaseSensitive = TranslatorObj.bCaseSensitive;
            languageListModified = false;

            setDialogLanguage();
            initializeColumns();
            setDialogWidth();
            loadData();
        }

        #region dialog methods

        /// <summary>
        /// Reads the host application's ROAMABLEROOTPREFIX system variable; the result is used as
        /// the folder for both the database file and LanCodeList.txt.
        /// </summary>
        private static string getPADataPath() {
            string PADataPath = "";

            PADataPath = (string)Application.GetSystemVariable("ROAMABLEROOTPREFIX");

            return PADataPath;
        }

        /// <summary>
        /// Takes the icon associated with the running executable; any failure is swallowed, so the
        /// form keeps its default icon instead of failing to open.
        /// </summary>
        private void setDialogIcon() {
            try
            {
                Icon = Icon.ExtractAssociatedIcon(System.Windows.Forms.Application.ExecutablePath);
            }
            catch (System.Exception ) { }
        }

        /// <summary>
        /// Sizes the form to the total column width clamped between MINWIDTH and MAXWIDTH; for
        /// example eight columns of 100 pixels give 800, fourteen give 1400 which becomes 1200, and
        /// three give 300 which becomes 750.
        /// </summary>
        private void setDialogWidth()
        {
            // With DataGridViewElementStates.None the filter matches every column, so this is the
            // sum of all column widths including the sentence column.
            int columnWidth = dataGridViewCustomDict.Columns.GetColumnsWidth(DataGridViewElementStates.None);
            
            if (columnWidth > MAXWIDTH)
            {
                Width = MAXWIDTH;
            }
            else if (columnWidth < MINWIDTH)
            {
                Width = MINWIDTH;
            }
            else {
                Width = columnWidth;
            }               
        }

        /// <summary>
        /// Replaces the designer captions with localized strings; it runs in each constructor
        /// before the columns are rebuilt, so only the sentence column header is set here and the
        /// language headers come from availableLanguages.
        /// </summary>
        private void setDialogLanguage() {
            Text = Translator.GetDllString(CUSTDICT_TITLE);
            buttonLanguagesSelection.Text = Translator.GetDllString(PALETTE_LANGUAGES_CMB);
            ColumnSentence.HeaderText = Translator.GetDllString(CUSTOMDICT_COLUMNWORD);
            labelFilter.Text = Translator.GetDllString(CUSTOMDICT_FILTER);
            buttonAddRow.Text = Translator.GetDllString(CUSTOMDICT_ADDROW);
            buttonRemoveRow.Text = Translator.GetDllString(CUSTOMDICT_REMOVEROW);
            buttonRemoveFilter.Text = Translator.GetDllString(CUSTOMDICT_REMOVEFILTER);
            buttonTranslateRow.Text = Translator.GetDllString(CUSTOMDICT_TRANSLATEROW);
            cmdApply.Text = Translator.GetDllString(CUSTOMDICT_OKBUTTON);
            labelRightClick.Text = Translator.GetDllString(CUSTOMDICT_RIGHT_DOUBLECLICKINFO);
            buttonRestore.Text = Translator.GetDllString(CUSTDICT_RESTORE);

            labelPickText.Text = Translator.GetDllString(CUSTDICT_PICKTEXT);
            // The label is right-aligned 10 pixels to the left of the pick button by measuring the
            // localized text, since the string length differs between languages and a fixed
            // position would overlap or leave a gap.
            labelPickText.Left = buttonPickText.Location.X - TextRenderer.MeasureText(labelPickText.Text, labelPickText.Font).Width - 10;

            buttonExport.Text = Translator.GetDllString(CUSTDICT_EXPORT);
            buttonImport.Text = Translator.GetDllString(CUSTDICT_IMPORT);
        }

        #endregion

        #region DataGridView methods

        /// <summary>
        /// Removes every column except the sentence column so initializeColumns can be called again
        /// after a language change or restore without duplicating language columns.
        /// </summary>
        private void keepOnlyFirst() {
            if (dataGridViewCustomDict.Columns.Count > 1)
            {
                // Removes from the last index down to 1 so the indices still to be removed are not
                // shifted by each RemoveAt.
                for (int i = dataGridViewCustomDict.Columns.Count - 1; i > 0; i--)
                {
                    dataGridViewCustomDict.Columns.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Each added column gets the language code as its Name and the display name as HeaderText;
        /// the Name is later read as the language code for database calls and the header is shown
        /// to the user in CellEditor.
        /// </summary>
        private void initializeColumns() {
            keepOnlyFirst();

            // With no selected languages, a single English column is added so the grid still has a
            // translation column; its header is parsed from the global code list entry for "en".
            if (availableLanguages.Count == 0) {
                string strSource = translatorObj.GlobalCodeList["en"];
                //"de|de>Deutsch||Habe ein FEHLER in Modul AcDbEntity.cpp Zeile 40210, Prfung fehlgeschlagen "
                string[] formattedSourceArr = strSource.Split('|');
                // The header is the part after the first '>' in the first '|' field of the entry.
                string[] languageArr = formattedSourceArr[0].Split('>');
                dataGridViewCustomDict.Columns.Add("en", languageArr[1]);
            }

            // Columns are ordered by display name, not by code; loadRowsFromSentences uses the
            // same ordering so cell N of each row matches column N.
            foreach (var item in availableLanguages.OrderBy(x => x.Value))
            {
                dataGridViewCustomDict.Columns.Add(item.Key, item.Value);
            }
        }

        /// <summary>
        /// A row counts as empty only when every cell, the sentence included, is null or has empty
        /// text.
        /// </summary>
        private bool IsRowEmpty(DataGridViewRow row) {
            foreach (DataGridViewCell cell in row.Cells)
            {
                if (cell.Value != null && !String.IsNullOrEmpty(cell.Value.ToString()))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region filtering & data loading

        /// <summary>
        /// Makes every row visible again; used when the filter text is empty or removed.
        /// </summary>
        private void removeFilteredRow() {
            foreach (DataGridViewRow row in dataGridViewCustomDict.Rows)
            {
                row.Visible = true;
            }
        }

        /// <summary>
        /// Runs on every change to the filter box: a non-empty row stays visible when any of its
        /// cells, sentence or translation, contains the filter text, and is hidden otherwise.
        /// </summary>
        private void applyFilter()
        {
            string selectedText = textBoxFilter.Text;

            if (!String.IsNullOrEmpty(selectedText))
            {
                foreach (DataGridViewRow row in dataGridViewCustomDict.Rows)
                {
                    // Empty rows are left out of the match and keep their current visibility, so a
                    // freshly added blank row is not hidden while the user types a filter.
                    if (!IsRowEmpty(row))
                    {
                        bool filterFound = false;

                        foreach (DataGridViewCell cell in row.Cells)
                        {
                            if (cell.Value != null)
                            {
                                // With case sensitivity off, filtering on "pump" matches a cell
                                // holding "Pump" through OrdinalIgnoreCase; with it on, Contains
                                // compares ordinally and the same cell does not match.
                                if (bCaseSensitive)
                                {
                                    if (cell.Value.ToString().Contains(selectedText))
                                    {
                                        filterFound = true;
                                    }
                                }
                                else {
                                    if (cell.Value.ToString().IndexOf(selectedText, StringComparison.OrdinalIgnoreCase) >= 0)
                                    {
                                        filterFound = true;
                                    }
                                }
                            }
                        }

                        if (filterFound)
                        {
                            row.Visible = true;
                        }
                        else
                        {
                            row.Visible = false;
                        }
                    }

                }
            }
            else
            {
                removeFilteredRow();
            }

        }

        /// <summary>
        /// Clears the grid and refills it from every sentence in the database; it is called after
        /// setup, after a language change, after a restore and after an import.
        /// </summary>
        private void loadData() {
                dataGridViewCustomDict.Rows.Clear();
                try
                {
                // 1. Get all sentences
                List<Sentence> sentenceList = customTranslationsDB.GetSentences();
                loadRowsFromSentences(sentenceList);
                }
                catch (SQLiteException)
                {
                    MessageBox.Show(Translator.GetDllString(CUSTOMDICT_ALREADYPRESENTINCDDB), "Translator");
                }
        }

        /// <summary>
        /// Opens its own connection and counts Sentences rows whose text equals the argument; a
        /// SQLite error is written to the active document's command line and reported as not
        /// present.
        /// </summary>
        private bool isSentencePresentInDB(string sentenceText) {
            try
            {
                bool isSentencePresentInDB = false;
                using (var connection = new SQLiteConnection(customTranslationsDB.connectionString))
                {
                    connection.Open();

                    string query = "SELECT COUNT(*) FROM Sentences WHERE SentenceText = @text";
                    using (SQLiteCommand command = new SQLiteCommand(query, connection))
                    {
                        command.Parameters.AddWithValue("@text", sentenceText);
                        // COUNT(*) always yields one value, so the result is the number of
                        // matching sentences and any value above zero means present.
                        int result = Convert.ToInt32(command.ExecuteScalar());

                        if (result > 0)
                        {
                            isSentencePresentInDB = true;
                        }
                        else
                        {
                            isSentencePresentInDB = false;
                        }
                    }

                    connection.Close();
                }



                return isSentencePresentInDB;
            }
            catch (SQLiteException ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Exception: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Same check on a connection the caller has already opened; used by import so all reads
        /// and writes go through the connection that holds the import transaction, and the
        /// connection is neither opened nor closed here.
        /// </summary>
        private bool isSentencePresentInDB(SQLiteConnection connection, string sentenceText)
        {
            try
            {
                bool isSentencePresentInDB = false;

                string query = "SELECT COUNT(*) FROM Sentences WHERE SentenceText = @text";
                using (SQLiteCommand command = new SQLiteCommand(query, connection))
                {
                    command.Parameters.AddWithValue("@text", sentenceText);
                    int result = Convert.ToInt32(command.ExecuteScalar());

                    if (result > 0)
                    {
                        isSentencePresentInDB = true;
                    }
                    else
                    {
                        isSentencePresentInDB = false;
                    }
                }

                return isSentencePresentInDB;
            }
            catch (SQLiteException ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Exception: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Counts translations stored for one sentence ID and language code; used before deciding
        /// between insert and update and to detect whether an automatic translation would overwrite
        /// stored text.
        /// </summary>
        private bool isTranslationPresentInDB(int sentenceID, string languageCode)
        {
            try
            {
                bool isTranslationPresentInDB = false;
                using (var connection = new SQLiteConnection(customTranslationsDB.connectionString))
                {
                    connection.Open();

                    string query = "SELECT COUNT(*) FROM Translations WHERE id_Sentence = @sentenceID AND id_Language = @languageID";
                    using (SQLiteCommand command = new SQLiteCommand(query, connection))
                    {
                        command.Parameters.AddWithValue("@sentenceID", sentenceID);
                        command.Parameters.AddWithValue("@languageID", languageCode);
                        int result = Convert.ToInt32(command.ExecuteScalar());

                        if (result > 0)
                        {
                            isTranslationPresentInDB = true;
                        }
                    }

                    connection.Close();
                }

                return isTranslationPresentInDB;
            }
            catch (SQLiteException ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Exception: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Connection-sharing form of the translation check, used by import on the connection that
        /// owns its transaction.
        /// </summary>
        private bool isTranslationPresentInDB(SQLiteConnection connection, int sentenceID, string languageCode)
        {
            try
            {
                bool isTranslationPresentInDB = false;

                string query = "SELECT COUNT(*) FROM Translations WHERE id_Sentence = @sentenceID AND id_Language = @languageID";
                using (SQLiteCommand command = new SQLiteCommand(query, connection))
                {
                    command.Parameters.AddWithValue("@sentenceID", sentenceID);
                    command.Parameters.AddWithValue("@languageID", languageCode);
                    int result = Convert.ToInt32(command.ExecuteScalar());

                    if (result > 0)
                    {
                        isTranslationPresentInDB = true;
                    }
                }

                return isTranslationPresentInDB;
            }
            catch (SQLiteException ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Exception: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Variant that finds the sentence by text through a join of Translations and Sentences
        /// instead of by ID.
        /// </summary>
        private bool isTranslationPresentInDB(string sentenceText, string languageCode) {
            try
            {
                bool isTranslationPresentInDB = false;
                using (var connection = new SQLiteConnection(customTranslationsDB.connectionString))
                {
                    connection.Open();

                    string query = "SELECT COUNT(*) FROM Translations t, Sentences s WHERE t.id_Sentence = s.ID_Sentence AND s.SentenceText = @sentenceText AND id_Language = @languageID";
                    using (SQLiteCommand command = new SQLiteCommand(query, connection))
                    {
                        command.Parameters.AddWithValue("@sentenceText", sentenceText);
                        command.Parameters.AddWithValue("@languageID", languageCode);
                        int result = Convert.ToInt32(command.ExecuteScalar());

                        if (result > 0)
                        {
                            isTranslationPresentInDB = true;
                        }
                    }

                    connection.Close();
                }

                return isTranslationPresentInDB;
            }
            catch (SQLiteException ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Exception: " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Updates the stored text of one translation; returns 0 when at least one row changed and
        /// -1 when nothing matched or SQLite failed, so callers treat any non-zero result as an
        /// error.
        /// </summary>
        private int modifyTranslationInDb(int sentenceID, string languageCode, string translationText)
        {
            try
            {
                int returnCode = -1;
                using (var connection = new SQLiteConnection(customTranslationsDB.connectionString))
                {
                    connection.Open();

                    var updateCommand = "UPDATE Translations SET TranslationText = @translationText " +
                                        "WHERE id_Sentence = @sentenceID AND id_Language = @languageID";
                    using (var command = new SQLiteCommand(updateCommand, connection))
                    {
                        command.Parameters.AddWithValue("@translationText", translationText);
                        command.Parameters.AddWithValue("@sentenceID", sentenceID);
                        command.Parameters.AddWithValue("@languageID", languageCode);
                        int rowsChanged = command.ExecuteNonQuery();
                        // An UPDATE that matches no row is not an exception, so a missing
                        // translation shows up only as the -1 left in place.
                        if (rowsChanged > 0)
                        {
                            returnCode = 0;
                        }
                    }

                    connection.Close();
                }
                

                return returnCode;
            }
            catch (SQLiteException ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Exception: " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Connection-sharing form used by import to overwrite conflicting translations inside the
        /// import transaction.
        /// </summary>
        private int modifyTranslationInDb(SQLiteConnection connection, int sentenceID, string languageCode, string translationText)
        {
            try
            {
                int returnCode = -1;

                var updateCommand = "UPDATE Translations SET TranslationText = @translationText " +
                                    "WHERE id_Sentence = @sentenceID AND id_Language = @languageID";
                using (var command = new SQLiteCommand(updateCommand, connection))
                {
                    command.Parameters.AddWithValue("@translationText", translationText);
                    command.Parameters.AddWithValue("@sentenceID", sentenceID);
                    command.Parameters.AddWithValue("@languageID", languageCode);
                    int rowsChanged = command.ExecuteNonQuery();
                    if (rowsChanged > 0)
                    {
                        returnCode = 0;
                    }
                }

                return returnCode;
            }
            catch (SQLiteException ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Exception: " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Inserts one translation row; returns 0 when a row was inserted and -1 on a SQLite error.
        /// </summary>
        private int insertTranslationInDb(int sentenceID, string languageCode, string translationText)
        {
            try
            {
                int returnCode = -1;

                using (var connection = new SQLiteConnection(customTranslationsDB.connectionString))
                {
                    connection.Open();

                    var insertCommand = "INSERT INTO Translations (id_Sentence, id_Language, TranslationText) VALUES (@sentenceID, @languageID, @translationText)";
                    using (var command = new SQLiteCommand(insertCommand, connection))
                    {
                        command.Parameters.AddWithValue("@sentenceID", sentenceID);
                        command.Parameters.AddWithValue("@languageID", languageCode);
                        command.Parameters.AddWithValue("@translationText", translationText);

                        int rowsInserted = command.ExecuteNonQuery();
                        if (rowsInserted > 0)
                        {
                            returnCode = 0;
                        }
                    }

                    connection.Close();                
                }

                return returnCode;
            }
            catch (SQLiteException ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Exception: " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Connection-sharing insert used by import; it leaves opening, closing and committing to
        /// the caller.
        /// </summary>
        private int insertTranslationInDb(SQLiteConnection connection, int sentenceID, string languageCode, string translationText)
        {
            try
            {
                int returnCode = -1;

                var insertCommand = "INSERT INTO Translations (id_Sentence, id_Language, TranslationText) VALUES (@sentenceID, @languageID, @translationText)";
                using (var command = new SQLiteCommand(insertCommand, connection))
                {
                    command.Parameters.AddWithValue("@sentenceID", sentenceID);
                    command.Parameters.AddWithValue("@languageID", languageCode);
                    command.Parameters.AddWithValue("@translationText", translationText);

                    int rowsInserted = command.ExecuteNonQuery();
                    if (rowsInserted > 0)
                    {
                        returnCode = 0;
                    }
                }

                return returnCode;
            }
            catch (SQLiteException ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Exception: " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Inserts a sentence and returns its new row ID, which callers store in the grid row's
        /// Tag; -1 is returned on a SQLite error.
        /// </summary>
        private int insertSentenceInDb(string sentenceText)
        {
            try
            {
                int returnCode = -1;

                using (var connection = new SQLiteConnection(customTranslationsDB.connectionString))
                {
                    connection.Open();

                    // Both statements run on the same connection in one command, so
                    // last_insert_rowid returns the ID of this insert and ExecuteScalar yields it.
                    string query = "INSERT INTO Sentences (SentenceText) VALUES (@text); SELECT last_insert_rowid();";
                    using (SQLiteCommand command = new SQLiteCommand(query, connection))
                    {
                        command.Parameters.AddWithValue("@text", sentenceText);
                        returnCode = Convert.ToInt32(command.ExecuteScalar());

                    }

                    connection.Close();
                }


                return returnCode;
            }
            catch (SQLiteException ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Exception: " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Connection-sharing form used by import; its return value is not used there because local
        /// IDs are re-read by text afterwards.
        /// </summary>
        private int insertSentenceInDb(SQLiteConnection connection, string sentenceText)
        {
            try
            {
                int returnCode = -1;

                string query = "INSERT INTO Sentences (SentenceText) VALUES (@text); SELECT last_insert_rowid();";
                using (SQLiteCommand command = new SQLiteCommand(query, connection))
                {
                    command.Parameters.AddWithValue("@text", sentenceText);
                    returnCode = Convert.ToInt32(command.ExecuteScalar());

                }

            
                return returnCode;
            }
            catch (SQLiteException ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Exception: " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Deletes the sentence row only; returns 0 when a row was removed and -1 when no row had
        /// that ID or SQLite failed.
        /// </summary>
        private int deleteSentenceFromDb(int sentenceID)
        {
            try
            {
                int returnCode = -1;
                using (var connection = new SQLiteConnection(customTranslationsDB.connectionString))
                {
                    connection.Open();

                    string query = "DELETE FROM Sentences WHERE ID_Sentence = @id";
                    using (SQLiteCommand command = new SQLiteCommand(query, connection))
                    {
                        command.Parameters.AddWithValue("@id", sentenceID);
                        int rowsDeleted = command.ExecuteNonQuery();

                        if (rowsDeleted > 0)
                        {
                            returnCode = 0;
                        }
                    }

                    connection.Close();
                }


                return returnCode;
            }
            catch (SQLiteException ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Exception: " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Deletes the translation of one sentence into one language and returns the number of rows
        /// removed; 0 means nothing was stored and -1 means a SQLite error, so callers treat any
        /// value below 1 as a failure.
        /// </summary>
        private int deleteSingleTranslationFromDb(int sentenceID, string languageCode) {
            try
            {
                int rowsDeleted = 0;
                using (var connection = new SQLiteConnection(customTranslationsDB.connectionString))
                {
                    connection.Open();

                    string query = "DELETE FROM Translations WHERE id_Sentence = @sentenceID AND id_language = @languageCode";

                    using (SQLiteCommand command = new SQLiteCommand(query, connection))
                    {
                        command.Parameters.AddWithValue("@sentenceID", sentenceID);
                        command.Parameters.AddWithValue("@languageCode", languageCode);
                        rowsDeleted = command.ExecuteNonQuery();
                    }

                    connection.Close();
                }

                return rowsDeleted;
            }
            catch (SQLiteException ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Exception: " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Deletes every translation of a sentence and returns how many went, 0 being a normal
        /// result for a sentence without translations; -1 only on a SQLite error.
        /// </summary>
        private int deleteTranslationsFromDb(int sentenceID)
        {
            try
            {
                int rowsDeleted = 0;
                using (var connection = new SQLiteConnection(customTranslationsDB.connectionString))
                {
                    connection.Open();

                    string query = "DELETE FROM Translations WHERE id_Sentence = @id";

                    using (SQLiteCommand command = new SQLiteCommand(query, connection))
                    {
                        command.Parameters.AddWithValue("@id", sentenceID);
                        rowsDeleted = command.ExecuteNonQuery();
                    }

                    connection.Close();
                }                

                return rowsDeleted;
            }
            catch (SQLiteException ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Exception: " + ex.Message);
                return -1;
            }
        }


        /// <summary>
        /// Removes a sentence together with its translations and returns 0 or -1; the two deletes
        /// use separate connections and no shared transaction.
        /// </summary>
        private int deleteSentenceAndTranslationsFromDb(int sentenceID)
        {
            // Translations go first so no Translations row is left pointing at an ID whose
            // sentence is gone; for a sentence with three translations this gives 3 and then 0, so
            // the method returns 0, while an unknown ID makes the sentence delete return -1.
            int translationRowsDeleted = deleteTranslationsFromDb(sentenceID);
            int sentenceRowDeleted = deleteSentenceFromDb(sentenceID);

            if (translationRowsDeleted==-1 || sentenceRowDeleted==-1)
            {
                return -1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// Replaces the text of one sentence by ID; returns 0 when a row changed and -1 otherwise.
        /// </summary>
        private int modifySentenceInDb(int sentenceID, string newSentenceText)
        {
            try
            {
                int returnCode = -1;

                using (var connection = new SQLiteConnection(customTranslationsDB.connectionString))
                {
                    connection.Open();

                    string query = "UPDATE Sentences SET SentenceText = @newText WHERE ID_Sentence = @id";
                    using (SQLiteCommand command = new SQLiteCommand(query, connection))
                    {
                        command.Parameters.AddWithValue("@newText", newSentenceText);
                        command.Parameters.AddWithValue("@id", sentenceID);
                        int rowChanged = command.ExecuteNonQuery();

                        if (rowChanged > 0)
                        {
                            returnCode = 0;
                        }
                    }

                    connection.Close();
                }


                return returnCode;
            }
            catch (SQLiteException ex)
            {
                Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Exception: " + ex.Message);
                return -1;
            }
        }

        /// <summary>
        /// Returns the stored text of a sentence, or an empty string when the ID is not found or
        /// SQLite fails; CellEndEdit uses it to restore the cell when a deletion is declined or a
        /// duplicate is rejected.
        /// </summary>
        private string getSentenceFromDb(int sentenceID)
        {
            string sentenceText = "";
            try
            {
                bool retrieved = false;

                using (var connection = new SQLiteConnection(customTranslationsDB.connectionString))
                {
                    connection.Open();

                    string query = "SELECT s.SentenceText FROM Sentences s WHERE s.ID_Sentence = @sentenceID";
                    using (SQLiteCommand command = new SQLiteCommand(query, connection))
                    {
                        command.Parameters.AddWithValue("@sentenceID", sentenceID);

                        using (SQLiteDataReader reader = command.ExecuteReader())
                        {
                            // ID_Sentence is looked up as an identifier, so at most one row is
                            // expected; if several came back, the last one read would win.
                            while (reader.Read())
                            {
                                retrieved = true;
                                sentenceText = reader["SentenceText"].ToString();
                            }
                        }

                    }

                    connection.Close();
                }

                if (retrieved)
                {
                    return sentenceText;
                }
                else
                {
                    return "";
                }
                
            }
            catch (SQLiteException)
            {
                MessageBox.Show(Translator.GetDllString(CUSTOMDICT_ALREADYPRESENTINCDDB), "Translator");
                return "";
            }
        }


        /// <summary>
        /// Reads LanCodeList.txt from the ROAMABLEROOTPREFIX folder and returns language code
        /// mapped to display name, skipping blank lines.
        /// </summary>
        private Dictionary<string, string> buildLanguageDictionary()
        {
            // Refreshes the shared static path as a side effect, in case it was not set yet.
            PADataPath = (string)Application.GetSystemVariable("ROAMABLEROOTPREFIX");
            Dictionary<string, string> allLanguages = new Dictionary<string, string>();

            foreach (string line in File.ReadLines(System.IO.Path.Combine(PADataPath, "LanCodeList.txt")))
            {
                //Format: "de|de>Deutsch||Habe ein FEHLER in Modul AcDbEntity.cpp Zeile 40210, Prfung fehlgeschlagen "
                if (!String.IsNullOrEmpty(line))
                {
                    // For a line whose first '|' field holds text of the form p>q and whose second
                    // field is c, the entry becomes key c with display name q; a line with fewer
                    // fields or without '>' throws IndexOutOfRangeException.
                    string[] formattedSourceArr = line.Split('|');
                    string[] languageArr = formattedSourceArr[0].Split('>');
                    // Dictionary.Add throws ArgumentException if the same code appears on two
                    // lines.
                    allLanguages.Add(formattedSourceArr[1], languageArr[1]);
                }
            }

            return allLanguages;
        }

        /// <summary>
        /// Builds one grid row per sentence: the sentence text, then one cell per selected language
        /// in display-name order, with the sentence ID stored in the row Tag.
        /// </summary>
        private void loadRowsFromSentences(List<Sentence> sentenceList)
        {
            if (sentenceList.Count==0)
            {
                return;
            }

            try
            {
                // One connection is opened for all per-sentence queries instead of one per row,
                // which keeps loading a large dictionary from reopening the file for every
                // sentence.
                using (var connection = new SQLiteConnection(customTranslationsDB.connectionString))
                {
                    connection.Open();

                    
                    foreach (Sentence sentence in sentenceList)
                    {
                        List<string> rowData = new List<string>();

                        rowData.Add(sentence.text);

                        string query = "SELECT t.id_Language, t.TranslationText FROM Translations t WHERE id_Sentence = @sentenceId";
                        Dictionary<string, string> tmpDict = new Dictionary<string, string>();

                        using (SQLiteCommand command = new SQLiteCommand(query, connection))
                        {
                            command.Parameters.AddWithValue("@sentenceId", sentence.id);
                            using (SQLiteDataReader reader = command.ExecuteReader())
                            {
                                while (reader.Read())
                                {
                                    string id_Language = reader["id_Language"].ToString();
                                    string translationText = reader["TranslationText"].ToString();
                                    // Keyed by language code; stored languages that are not among
                                    // the selected columns are read but never shown.
                                    tmpDict[id_Language] = translationText;
                                }
                            }
                        }
                        // Must follow the same OrderBy as initializeColumns, otherwise a
                        // translation would land under the wrong language header.
                        foreach (var item in availableLanguages.OrderBy(x => x.Value))
                        {
                            if (tmpDict.ContainsKey(item.Key))
                            {
                                rowData.Add(tmpDict[item.Key]);
                            }
                            else {
                                rowData.Add("");
                            }
                        }


                        DataGridViewRow row = new DataGridViewRow();


                        foreach (string str in rowData)
                        {
                            int cellIndex = row.Cells.Add(new DataGridViewTextBoxCell() { Value = str });
                        }

                        // The Tag is the link every later edit, delete and translation uses to
                        // find this row's sentence in the database.
                        row.Tag = sentence.id;
                        dataGridViewCustomDict.Rows.Add(row);
                    }
                    connection.Close();
                }
            }
            catch (SQLiteException)
            {
                MessageBox.Show(Translator.GetDllString(CUSTOMDICT_ALREADYPRESENTINCDDB), "Translator");
            }


        }

        #endregion

        #region event handlers

        /// <summary>
        /// Opens the language selection with the current languages; on OK the new selection
        /// replaces the old, columns are rebuilt and all rows are reloaded so the cells match the
        /// new columns.
        /// </summary>
        private void buttonLanguagesSelection_Click(object sender, EventArgs e)
        {

            OptionsLanguages optionsDialog = new OptionsLanguages(availableLanguages, false);
            if (optionsDialog.ShowDialog() == DialogResult.OK)
            {
                languageListModified = true;
                availableLanguages = optionsDialog.CurrentSelectedLangs;
                initializeColumns();
                loadData();
            }
        }

        /// <summary>
        /// Refilters on every keystroke; there is no delay, so each character scans all rows and
        /// cells.
        /// </summary>
        private void textBoxFilter_TextChanged(object sender, EventArgs e)
        {
            applyFilter();
        }

        /// <summary>
        /// The Ok button closes the dialog through the DialogResult set on it in the designer; the
        /// handlers above write edits to the database as they happen, so nothing is saved here.
        /// </summary>
        private void CmdApply_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The new row has no Tag, so it exists only in the grid until CellEndEdit stores its
        /// sentence and assigns the database ID.
        /// </summary>
        private void buttonAddRow_Click(object sender, EventArgs e)
        {
            int index = dataGridViewCustomDict.Rows.Add();
            dataGridViewCustomDict.CurrentCell = dataGridViewCustomDict.Rows[index].Cells[0];
        }

        /// <summary>
        /// Clearing the box raises TextChanged when it held text, which already shows all rows; the
        /// direct call also covers an already empty box.
        /// </summary>
        private void buttonRemoveFilter_Click(object sender, EventArgs e)
        {
            textBoxFilter.Text = "";
            removeFilteredRow();
        }

        /// <summary>
        /// Rows with sentence text are removed from the grid only after the database delete
        /// succeeds, keeping grid and database in step; rows with null or empty sentence text are
        /// removed from the grid without a database call.
        /// </summary>
        private void deleteRow(DataGridViewRow row) {
            object cellValue = row.Cells[0].Value;
            if (cellValue != null)
            {
                if (!String.IsNullOrEmpty(cellValue.ToString()))
                {
                    int dbResult = deleteSentenceAndTranslationsFromDb(Convert.ToInt32(row.Tag));
                    if (dbResult == 0)
                    {
                        dataGridViewCustomDict.Rows.Remove(row);
                    }
                    else {
                        MessageBox.Show(Translator.GetDllString(CUSTOMDICT_ALREADYPRESENTINCDDB), "Translator");
                    }
                    
                }
                else {
                    dataGridViewCustomDict.Rows.Remove(row);
                }
            }
            else {
                dataGridViewCustomDict.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Deletes the whole selected rows after one confirmation that states how many rows are
        /// affected; with no selected row it only shows a message.
        /// </summary>
        private void buttonRemoveRow_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection theSelectedRows = dataGridViewCustomDict.SelectedRows;
            int selectedRowsCount = theSelectedRows.Count;

            if (selectedRowsCount == 0)
            {
                MessageBox.Show(Translator.GetDllString(CUSTOMDICT_NOSELECTEDROW));
            }
            else
            {
                TranslatorMessageBoxDialog translDlg = new TranslatorMessageBoxDialog(
                                string.Format(Translator.GetDllString(CUSTOMDICT_ROWDELETINGMESSAGE), selectedRowsCount),
                                Translator.GetDllString(CUSTOMDICT_ROWDELETINGCONFIRM),
                                true, Translator.GetDllString(CUSTOMDICT_ROWDELETINGMESSAGE));

                // Anything other than Yes in the confirmation dialog leaves every row and the
                // database untouched.
                if (translDlg.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    foreach (DataGridViewRow row in theSelectedRows)
                    {
                        // The placeholder new row cannot be removed from the collection, so it is
                        // skipped.
                        if (!row.IsNewRow)
                        {
                            deleteRow(row);
                        }
                    }
                }

            }

        }

        /// <summary>
        /// Stores the edited cell in the database; it is also called directly by the double-click
        /// handler after CellEditor returns, since in-place edits are cancelled in CellBeginEdit.
        /// </summary>
        private void dataGridViewCustomDict_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int rowIndex = e.RowIndex;
            int cellIndex = e.ColumnIndex;
            DataGridViewRow row = dataGridViewCustomDict.Rows[rowIndex];
            // Column 0 is the sentence itself; every other column is a translation keyed by the
            // column Name.
            if (cellIndex == 0)
            {
                // A null Tag means the sentence was never stored: an empty cell is ignored, new
                // text is inserted and gets an ID, and duplicate text is rejected and the cell
                // cleared.
                if (row.Tag==null)
                {
                    object cellValue = row.Cells["ColumnSentence"].Value;
                    if (cellValue == null)
                    {
                        return;
                    }
                    else
                    {
                        if (String.IsNullOrEmpty(cellValue.ToString()))
                        {
                            return;
                        }
                        else {
                            bool isPresentInDb = isSentencePresentInDB(cellValue.ToString());
                            if (!isPresentInDb)
                            {
                                // If the insert fails, -1 becomes the Tag, so later operations on
                                // this row use ID -1.
                                int sentenceId = insertSentenceInDb(cellValue.ToString());
                                row.Tag = sentenceId;
                            }
                            else {
                                MessageBox.Show(Translator.GetDllString(CUSTOMDICT_SENTENCEALREADYPRESENTMESSAGE),Translator.GetDllString(CUSTOMDICT_SENTENCEALREADYPRESENT));
                                // Clearing the cell keeps the row untagged, so the user can enter
                                // different text and try again.
                                row.Cells["ColumnSentence"].Value = "";
                            }
                        }
                    }
                }
                else {
                    // For a stored sentence, an empty result asks to delete the whole row, and new
                    // text replaces the stored one unless another sentence already has it.
                    int sentenceID = Convert.ToInt32(row.Tag);

                    object result = row.Cells["ColumnSentence"].Value;
                    // Read before any change so the cell can be put back when the user declines
                    // the deletion or the new text is a duplicate.
                    string originalSentence = getSentenceFromDb(sentenceID);

                    // A null value is treated like empty text: confirm and delete the sentence
                    // with its translations, or restore the stored text.
                    if (result==null)
                    {
                        TranslatorMessageBoxDialog translDlg = new TranslatorMessageBoxDialog(
                                string.Format(Translator.GetDllString(CUSTOMDICT_ROWDELETINGMESSAGE), 1),
                                Translator.GetDllString(CUSTOMDICT_ROWDELETINGCONFIRM),
                                true, Translator.GetDllString(CUSTOMDICT_ROWDELETINGMESSAGE));

                        if (translDlg.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                        {
                            int dbResult = deleteSentenceAndTranslationsFromDb(sentenceID);
                            if (dbResult == 0)
                            {
                                dataGridViewCustomDict.Rows.Remove(row);
                            }
                            else {
                                MessageBox.Show(Translator.GetDllString(CUSTOMDICT_ALREADYPRESENTINCDDB), "Translator");
                            }
                        }
                        else {
                            // Declining the deletion writes the database text back into the cell.
                            row.Cells["ColumnSentence"].Value = originalSentence;
                        }
                        return;
                    }

                    // Same confirmation path as the null case above for a cell left as an empty
                    // string.
                    if (String.IsNullOrEmpty(result.ToString()))
                    {
                        TranslatorMessageBoxDialog translDlg = new TranslatorMessageBoxDialog(
                                string.Format(Translator.GetDllString(CUSTOMDICT_ROWDELETINGMESSAGE), 1),
                                Translator.GetDllString(CUSTOMDICT_ROWDELETINGCONFIRM),
                                true, Translator.GetDllString(CUSTOMDICT_ROWDELETINGMESSAGE));

                        if (translDlg.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                        {
                            int dbResult = deleteSentenceAndTranslationsFromDb(sentenceID);

                            if (dbResult == 0)
                            {
                                dataGridViewCustomDict.Rows.Remove(row);
                            }
                            else {
                                MessageBox.Show(Translator.GetDllString(CUSTOMDICT_ALREADYPRESENTINCDDB), "Translator");
                            }
                        }
                        else
                        {
                            row.Cells["ColumnSentence"].Value = originalSentence;
                        }

                    }
                    else {
                        // The check also matches this row's own stored text, so confirming
                        // unchanged text takes the duplicate branch, shows the message and writes
                        // the same original text back.
                        bool isPresentInDb = isSentencePresentInDB(result.ToString());
                        if (!isPresentInDb)
                        {
                            int dbResult = modifySentenceInDb(sentenceID, result.ToString());
                            if (dbResult != 0)
                            {
                                MessageBox.Show(Translator.GetDllString(CUSTOMDICT_ALREADYPRESENTINCDDB), "Translator");
                            }
                        }
                        else
                        {
                            MessageBox.Show(Translator.GetDllString(CUSTOMDICT_SENTENCEALREADYPRESENTMESSAGE), Translator.GetDllString(CUSTOMDICT_SENTENCEALREADYPRESENT));
                            row.Cells["ColumnSentence"].Value = originalSentence;
                        }
                    } 
                }
            }
            else {
                // For a translation cell, empty text removes the stored translation, if any, and
                // non-empty text updates the stored one or inserts a new one.
                object result = dataGridViewCustomDict.Rows[rowIndex].Cells[cellIndex].Value;
                if (result == null || String.IsNullOrEmpty(result.ToString()))
                {
                    int sentenceID = Convert.ToInt32(row.Tag);
                    string languageCode = dataGridViewCustomDict.Columns[cellIndex].Name;
                    // A row without Tag converts to ID 0 here, and no translation is looked up for
                    // any other sentence.
                    if (isTranslationPresentInDB(sentenceID, languageCode))
                    {
                        int dbResult = deleteSingleTranslationFromDb(Convert.ToInt32(row.Tag), languageCode);
                        // deleteSingleTranslationFromDb returns the number of rows removed, so 0
                        // or -1 both count as failure here.
                        if (dbResult < 1)
                        {
                            MessageBox.Show(Translator.GetDllString(CUSTOMDICT_ALREADYPRESENTINCDDB), "Translator");
                        }
                    }
                    else { return; }
                }
                else {
                    // The sentence text is read but only the row ID and column code are needed for
                    // the database call below.
                    object cellValue = row.Cells["ColumnSentence"].Value;

                    if (cellValue != null || String.IsNullOrEmpty(cellValue.ToString()))
                    {
                        string sentenceText = cellValue.ToString();
                        int sentenceID = Convert.ToInt32(row.Tag);
                        string languageCode = dataGridViewCustomDict.Columns[cellIndex].Name;

                        object cellValue2 = dataGridViewCustomDict.Rows[rowIndex].Cells[cellIndex].Value;
                        if (cellValue2 != null || String.IsNullOrEmpty(cellValue2.ToString()))
                        {
                            string translationText = cellValue2.ToString();

                            // Choosing update or insert by a prior lookup keeps one translation
                            // per sentence and language from this path.
                            if (isTranslationPresentInDB(sentenceID, languageCode))
                            {
                                int dbResult = modifyTranslationInDb(sentenceID, languageCode, translationText);
                                if (dbResult != 0)
                                {
                                    MessageBox.Show(Translator.GetDllString(CUSTOMDICT_ALREADYPRESENTINCDDB), "Translator");
                                }
                            }
                            else {
                                int dbResult = insertTranslationInDb(sentenceID, languageCode, translationText);
                                if (dbResult != 0)
                                {
                                    MessageBox.Show(Translator.GetDllString(CUSTOMDICT_ALREADYPRESENTINCDDB), "Translator");
                                }
                            }
                        }
                    }
                }                
            }
        }

        /// <summary>
        /// When a translation cell is entered on a row without sentence text, a message tells the
        /// user to enter the sentence first.
        /// </summary>
        private void dataGridViewCustomDict_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            if (e.ColumnIndex > 0)
            {
                object cellValue = dataGridViewCustomDict.Rows[e.RowIndex].Cells[0].Value;
                if (cellValue == null || String.IsNullOrEmpty(cellValue.ToString()))
                {
                    MessageBox.Show(Translator.GetDllString(CUSTOMDICT_NOSENTENCEINSERTED), Translator.GetDllString(CUSTDICT_TITLE));
                }
            }
            // Every in-place edit is cancelled, whatever the column; text changes reach the grid
            // through the CellEditor dialog opened on double-click.
            e.Cancel = true;
        }

        /// <summary>
        /// Asks before a user row deletion and deletes the sentence and its translations from the
        /// database; cancelling the event keeps the row when the user says No or the database
        /// delete fails.
        /// </summary>
        private void dataGridViewCustomDict_UserDeletingRow(object sender, DataGridViewRowCancelEventArgs e)
        {
            object cellValue = e.Row.Cells[0].Value;
            // Rows with null or empty sentence text go through without a prompt or a database
            // call.
            if (cellValue != null)
            {
                if (!String.IsNullOrEmpty(cellValue.ToString()))
                {
                    DialogResult resultConfirm = MessageBox.Show(
                            string.Format(Translator.GetDllString(CUSTOMDICT_ROWDELETINGMESSAGE), 1),
                            Translator.GetDllString(CUSTOMDICT_ROWDELETINGCONFIRM), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (resultConfirm == DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                    else {
                        int result = deleteSentenceAndTranslationsFromDb(Convert.ToInt32(e.Row.Tag));
                        if (result == 0)
                        {
                            // the grid removes e.Row itself once this event completes
                        }
                        else {
                            // Cancelling keeps the row in the grid so it stays in step with the
                            // database rows that could not be removed.
                            e.Cancel = true;
                            MessageBox.Show(Translator.GetDllString(CUSTOMDICT_ALREADYPRESENTINCDDB), "Translator");
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Fills one translation cell from TModule.doTranslation: an empty cell gets a new
        /// translation inserted; a filled cell with a stored translation is overwritten after
        /// confirmation, or without it when askOverride is false; a filled cell without a stored
        /// translation is left alone.
        /// </summary>
        private void automaticTranslationForCell(int rowIndex, int columnIndex, bool askOverride = true) {
            DataGridViewRow row = dataGridViewCustomDict.Rows[rowIndex];
            int sentenceID = Convert.ToInt32(row.Tag);
            string sentenceText = row.Cells["ColumnSentence"].Value.ToString();
            string languageCode = dataGridViewCustomDict.Columns[columnIndex].Name;
            object cellValue = dataGridViewCustomDict.Rows[rowIndex].Cells[columnIndex].Value;
            // The cell text decides whether the translation is new, so a cell that is empty in the
            // grid always leads to an insert.
            if (cellValue == null || String.IsNullOrEmpty(cellValue.ToString()))
            {
                string translationText = TModule.doTranslation(sentenceText, languageCode, "");
                int dbResult = insertTranslationInDb(sentenceID, languageCode, translationText);
                // The grid shows the new text even when the database call failed; the message
                // below then reports the failure.
                dataGridViewCustomDict.Rows[rowIndex].Cells[columnIndex].Value = translationText;
                if (dbResult != 0)
                {
                    MessageBox.Show(Translator.GetDllString(CUSTOMDICT_ALREADYPRESENTINCDDB), "Translator");
                }
            }
            else {
                bool isPresent = false;

                // The confirmation is only reached when the database already holds a translation
                // for this sentence and language.
                if (isTranslationPresentInDB(sentenceID, languageCode))
                {
                    isPresent = true;
                }

                if (isPresent)
                {
                    bool proceed = false;
                    // Row and multi-cell translation ask once for all cells beforehand and then
                    // pass false so the user is not asked again for every cell.
                    if (!askOverride)
                    {
                        proceed = true;
                    }
                    else {
                        TranslatorMessageBoxDialog translDlg = new TranslatorMessageBoxDialog(
                                    string.Format(Translator.GetDllString(CUSTOMDICT_AUTOMATICTRANLSATIONMESSAGE), sentenceText),
                                    Translator.GetDllString(CUSTOMDICT_CNTXMENU_AUTOMATICTRANLSATIONCELL),
                                    true, Translator.GetDllString(CUSTOMDICT_AUTOMATICTRANLSATIONMESSAGE));
                        if (translDlg.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                        {
                            proceed = true;
                        }
                    }

                    if (proceed)
                    {
                        string translationText = TModule.doTranslation(sentenceText, languageCode, "");
                        int dbResult = modifyTranslationInDb(sentenceID, languageCode, translationText);
                        dataGridViewCustomDict.Rows[rowIndex].Cells[columnIndex].Value = translationText;

                        if (dbResult != 0)
                        {
                            MessageBox.Show(Translator.GetDllString(CUSTOMDICT_ALREADYPRESENTINCDDB), "Translator");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new context menu on each right-click over a data cell, with entries to add or
        /// remove a row and to translate the row, the clicked cell or the selected cells; clicks on
        /// headers, where an index is -1, are ignored.
        /// </summary>
        private void dataGridViewCustomDict_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
                {
                    // Despite its name, this stays true only when no selected cell lies in the
                    // sentence column, meaning every selected cell is a translation cell.
                    bool atLeastASingleLangCell = true;
                    bool clickedCellSelected = false;

                    DataGridViewSelectedCellCollection theSelectedCells = dataGridViewCustomDict.SelectedCells;
                    foreach (DataGridViewCell cell in theSelectedCells) {
                        if (cell.ColumnIndex < 1 || cell.RowIndex < 0)
                        {
                            atLeastASingleLangCell = false;
                        }
                        if (cell.ColumnIndex == e.ColumnIndex && cell.RowIndex == e.RowIndex)
                        {
                            clickedCellSelected = true;
                        }
                    }

                    // The multi-cell selection is kept only when it has at least two cells, all in
                    // language columns, and includes the clicked cell; otherwise the current cell
                    // moves to the clicked cell, for example on a right-click outside the
                    // selection.
                    if ((theSelectedCells.Count == 1 || theSelectedCells.Count == 0 || atLeastASingleLangCell == false) || (!clickedCellSelected))
                    {
                        dataGridViewCustomDict.CurrentCell = dataGridViewCustomDict[e.ColumnIndex, e.RowIndex];
                    }

                    // The menu items' handlers capture e and theSelectedCells, so they act on the
                    // row and selection from the moment of the right-click, not when the item is
                    // chosen.
                    ContextMenuStrip cellContexMenu = new ContextMenuStrip();
                    ToolStripMenuItem menuItemAdd = new ToolStripMenuItem(Translator.GetDllString(CUSTOMDICT_ADDROW));
                    menuItemAdd.Click += (menuItemSender, menuItemEvent) =>
                    {

                        int index = dataGridViewCustomDict.Rows.Add();
                        dataGridViewCustomDict.CurrentCell = dataGridViewCustomDict.Rows[index].Cells[0];
                    };
                    cellContexMenu.Items.Add(menuItemAdd);

                    ToolStripMenuItem menuDelete = new ToolStripMenuItem(Translator.GetDllString(CUSTOMDICT_REMOVEROW));
                    menuDelete.Click += (menuItemSender, menuItemEvent) =>
                    {
                        TranslatorMessageBoxDialog translDlg = new TranslatorMessageBoxDialog(
                                    string.Format(Translator.GetDllString(CUSTOMDICT_ROWDELETINGMESSAGE), 1),
                                    Translator.GetDllString(CUSTOMDICT_ROWDELETINGCONFIRM),
                                    true, Translator.GetDllString(CUSTOMDICT_ROWDELETINGMESSAGE));
                        if (translDlg.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                        {
                            // Deletes the right-clicked row through deleteRow, which keeps the
                            // grid row when the database delete fails.
                            DataGridViewRow row = dataGridViewCustomDict.Rows[e.RowIndex];
                            deleteRow(row);
                        }
                    };
                    cellContexMenu.Items.Add(menuDelete);

                    object cellValue = dataGridViewCustomDict.Rows[e.RowIndex].Cells[0].Value;

                    // The row entry appears only when the sentence cell holds a value, since the
                    // handler reads its text.
                    if (cellValue != null)
                    {
                        ToolStripMenuItem menuAutomaticTranslationRow = new ToolStripMenuItem(Translator.GetDllString(CUSTOMDICT_CNTXMENU_AUTOMATICTRANLSATIONROW));
                        menuAutomaticTranslationRow.Click += (menuItemSender, menuItemEvent) =>
                        {
                            bool isPresent = false;
                            bool proceed = false;

                            DataGridViewRow row = dataGridViewCustomDict.Rows[e.RowIndex];

                            int sentenceID = Convert.ToInt32(row.Tag);
                            string sentenceText = row.Cells["ColumnSentence"].Value.ToString();

                            // First pass: a language counts as already translated only when its
                            // cell holds a value and the database has a translation for it.
                            for (int i = 1; i < dataGridViewCustomDict.Columns.Count; i++)
                            {                                
                                string languageCode = dataGridViewCustomDict.Columns[i].Name;
                                object languageCellValue = dataGridViewCustomDict.Rows[e.RowIndex].Cells[i].Value;
                                if (languageCellValue != null)
                                {
                                    if (isTranslationPresentInDB(sentenceID, languageCode))
                                    {
                                        isPresent = true;
                                    }
                                }
                            }
                            
                            // One prompt covers the whole row; when nothing is stored yet, all
                            // languages are filled without asking.
                            if (isPresent)
                            {
                                TranslatorMessageBoxDialog translDlg = new TranslatorMessageBoxDialog(
                                            string.Format(Translator.GetDllString(CUSTOMDICT_AUTOMATICTRANLSATIONMESSAGEROW), sentenceText),
                                            Translator.GetDllString(CUSTOMDICT_CNTXMENU_AUTOMATICTRANLSATIONROW),
                                            false, Translator.GetDllString(CUSTOMDICT_AUTOMATICTRANLSATIONMESSAGEROW));

                                if (translDlg.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                                {
                                    proceed = true;
                                }
                            }
                            else
                            {
                                proceed = true;
                            }


                            // Second pass: with stored translations, those are overwritten only on
                            // Yes, while languages with no stored translation are passed on
                            // regardless of the answer; for columns de, fr and it with only de
                            // stored, answering No fills fr and it and keeps de.
                            for (int i = 1; i < dataGridViewCustomDict.Columns.Count; i++)
                            {
                                // Loop through languages

                                string languageCode = dataGridViewCustomDict.Columns[i].Name;
                                
                                if (isPresent)
                                {
                                    if (isTranslationPresentInDB(sentenceID, languageCode))
                                    {
                                        if (proceed)
                                        {
                                            automaticTranslationForCell(e.RowIndex, i, false);
                                        }
                                    }
                                    else
                                    {
                                        automaticTranslationForCell(e.RowIndex, i, false);
                                    }
                                }
                                else
                                {
                                    automaticTranslationForCell(e.RowIndex, i, false);
                                }
                            }
                        };
                        cellContexMenu.Items.Add(menuAutomaticTranslationRow);
                    }

                    // The single-cell entry is offered only on a language column of a row with
                    // sentence text.
                    if (e.ColumnIndex > 0 && e.ColumnIndex < dataGridViewCustomDict.Columns.Count)                        
                    {                        
                        if (cellValue != null)
                        {
                            ToolStripMenuItem menuAutomaticTranslationCell = new ToolStripMenuItem(Translator.GetDllString(CUSTOMDICT_CNTXMENU_AUTOMATICTRANLSATIONCELL));
                            menuAutomaticTranslationCell.Click += (menuItemSender, menuItemEvent) =>
                            {
                                automaticTranslationForCell(e.RowIndex, e.ColumnIndex, true);                                
                            };

                            cellContexMenu.Items.Add(menuAutomaticTranslationCell);

                            // The selected-cells entry is offered only when every selected cell is
                            // a translation cell and the clicked cell is one of them.
                            if (atLeastASingleLangCell && clickedCellSelected)
                            {
                                ToolStripMenuItem menuAutomaticTranslationSelectedCells = new ToolStripMenuItem(Translator.GetDllString(CUSTOMDICT_CNTXMENU_AUTOMATICTRANLSATIONSELECTEDCELL));
                                menuAutomaticTranslationSelectedCells.Click += (menuItemSender, menuItemEvent) =>
                                {
                                    bool isPresent = false;
                                    bool proceed = false;
                                    foreach (DataGridViewCell cell in theSelectedCells)
                                    {                                        
                                        DataGridViewRow row = dataGridViewCustomDict.Rows[cell.RowIndex];
                                        // Convert.ToInt32 turns a null Tag into 0, so reading the
                                        // ID before the null check does not throw; untagged rows
                                        // are skipped just below.
                                        int sentenceID = Convert.ToInt32(row.Tag); ;
                                        if (row.Tag != null)
                                        {                                            
                                            string languageCode = dataGridViewCustomDict.Columns[cell.ColumnIndex].Name;

                                            object languageCellValue = dataGridViewCustomDict.Rows[cell.RowIndex].Cells[cell.ColumnIndex].Value;

                                            if (languageCellValue != null)
                                            {
                                                if (isTranslationPresentInDB(sentenceID, languageCode))
                                                {
                                                    isPresent = true;
                                                }
                                            }

                                        }
                                    }                                    

                                    // As with the row entry, a single prompt decides whether
                                    // stored translations among all selected cells are
                                    // overwritten.
                                    if (isPresent)
                                    {
                                        TranslatorMessageBoxDialog translDlg = new TranslatorMessageBoxDialog(
                                                    Translator.GetDllString(CUSTOMDICT_AUTOMATICTRANLSATIONSELECTEDMESSAGE),
                                                    Translator.GetDllString(CUSTOMDICT_CNTXMENU_AUTOMATICTRANLSATIONSELECTEDCELL),
                                                    false, "");

                                        if (translDlg.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            proceed = true;
                                        }
                                    }
                                    else {
                                        proceed = true;
                                    }

                                    // Each selected cell of a tagged row is filled; cells whose
                                    // translation is stored are only overwritten when the user
                                    // agreed.
                                    foreach (DataGridViewCell cell in theSelectedCells)
                                    {
                                        DataGridViewRow row = dataGridViewCustomDict.Rows[cell.RowIndex];
                                        int sentenceID = Convert.ToInt32(row.Tag);
                                        string languageCode = dataGridViewCustomDict.Columns[cell.ColumnIndex].Name;
                                        if (row.Tag !=null)
                                        {
                                            if (isPresent)
                                            {
                                                if (isTranslationPresentInDB(sentenceID, languageCode))
                                                {
                                                    if (proceed)
                                                    {
                                                        automaticTranslationForCell(cell.RowIndex, cell.ColumnIndex, false);
                                                    }
                                                }
                                                else
                                                {
                                                    automaticTranslationForCell(cell.RowIndex, cell.ColumnIndex, false);
                                                }
                                            }
                                            else
                                            {
                                                automaticTranslationForCell(cell.RowIndex, cell.ColumnIndex, false);
                                            }
                                        }

                                    }

                                };
                                cellContexMenu.Items.Add(menuAutomaticTranslationSelectedCells);
                            }
                        }                    
                    }

                    // The menu opens at the mouse position in screen coordinates.
                    cellContexMenu.Show(Cursor.Position);
                }
            }

        }

        /// <summary>
        /// Replaces every block reference (DXF name INSERT) by the object IDs of its attributes and
        /// keeps all other IDs, in input order; a block without attributes contributes nothing.
        /// </summary>
        private ObjectId[] scomposeBlocks(ObjectId[] idArray)
        {
            Database db = HostApplicationServices.WorkingDatabase;
            Document mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
            Editor ed = mdiActiveDocument.Editor;

            List<ObjectId> returnIdList = new List<ObjectId>();

            foreach (ObjectId idItem in idArray)
            {
                // Each block reference gets its own transaction, so a failure on one block is
                // written to the command line and the loop goes on with the next entity.
                if (idItem.ObjectClass.DxfName == "INSERT")
                {
                    using (Teigha.DatabaseServices.Transaction t = db.TransactionManager.StartTransaction())
                    {

                        try
                        {

                            BlockReference blockRef = (BlockReference)t.GetObject(idItem, OpenMode.ForRead);
                            // Only attribute references attached to the insert are collected;
                            // entities inside the block definition are not visited.
                            AttributeCollection atColl = blockRef.AttributeCollection;

                            foreach (ObjectId atId in atColl)
                            {
                                returnIdList.Add(atId);
                            }


                            t.Commit();
                        }
                        catch (System.Exception e)
                        {

                            ed.WriteMessage("Exception: " + e.Message);
                            t.Dispose();
                        }
                    }

                }
                else
                {
                    // Non-block IDs pass through unchanged so getTextFromEntity can read their
                    // text.
                    returnIdList.Add(idItem);
                }
            }

            return returnIdList.ToArray();
        }


        /// <summary>
        /// Returns the current text of a supported entity as a list, one entry per text piece;
        /// entity types outside the switch give an empty list.
        /// </summary>
        private List<string> getTextFromEntity(ObjectId Id) {
            List<string> tmpList = new List<string>();
            string keyValue = Id.ObjectClass.DxfName;
            switch (keyValue)
            {
                case "DIMENSION":
                case "ARC_DIMENSION":
                case "LARGE_RADIAL_DIMENSION":
                    // Dimension text is split on "<>", so a text such as "L=<> mm" gives two
                    // entries, "L=" and " mm".
                    tmpList.AddRange(translatorObj.GetStringFromEntity(Id).Split(new string[] { "<>" }, StringSplitOptions.None));
                    break;
                case "TEXT":
                case "ATTDEF":
                    tmpList.Add(translatorObj.GetStringFromEntity(Id));
                    break;
                case "ATTRIB":
                    tmpList.Add(translatorObj.GetStringFromEntity(Id));
                    break;
                case "MTEXT":
                    tmpList.Add(translatorObj.GetStringFromEntity(Id));
                    break;
                case "MULTILEADER":
                    tmpList.Add(translatorObj.GetStringFromEntity(Id));
                    break;
                case "ACAD_TABLE":
                    // Tables can hold many strings, so the whole list from the translator replaces
                    // the empty one.
                    tmpList = translatorObj.GetStringFromTable(Id);
                    break;
                default:
                    break;
            }

            return tmpList;
        }

        /// <summary>
        /// True when the entity's extended data, as read by the translator, has an "ORI" entry; a
        /// null result counts as no original.
        /// </summary>
        private bool hasOriginal(ObjectId entity)
        {
            Dictionary<string, string> xDataDict = translatorObj.GetXDataFromEntity(entity);
            if (xDataDict != null)
            {
                if (xDataDict.ContainsKey("ORI"))
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else return false;

        }


        /// <summary>
        /// Same dispatch as getTextFromEntity, but returns the text kept under "ORI" in the
        /// entity's extended data instead of the current text; entities without it give an empty
        /// list.
        /// </summary>
        private List<string> getOriginalFromEntity(ObjectId Id) {
            List<string> tmpList = new List<string>();
            string keyValue = Id.ObjectClass.DxfName;

            switch (keyValue)
            {

                case "DIMENSION":
                case "ARC_DIMENSION":
                case "LARGE_RADIAL_DIMENSION":
                    System.Collections.Generic.Dictionary<string, string> xDataDict = translatorObj.GetXDataFromEntity(Id);
                    if (xDataDict != null)
                    {
                        if (xDataDict.ContainsKey("ORI"))
                        {
                            // Stored dimension originals are split on "<>" in the same way as
                            // current dimension text.
                            tmpList.AddRange(xDataDict["ORI"].Split(new string[] { "<>" }, StringSplitOptions.None));
                        }
                    }
                    break;
                case "TEXT":
                case "ATTDEF":
                    System.Collections.Generic.Dictionary<string, string> xDictToChange = translatorObj.GetXDataFromEntity(Id);
                    if (xDictToChange != null)
                    {
                        if (xDictToChange.ContainsKey("ORI"))
                        {
                            tmpList.Add(xDictToChange["ORI"]);
                        }
                    }
                    break;
                case "ATTRIB":
                    System.Collections.Generic.Dictionary<string, string> xDictATT = translatorObj.GetXDataFromEntity(Id);
                    if (xDictATT != null)
                    {
                        if (xDictATT.ContainsKey("ORI"))
                        {
                            tmpList.Add(xDictATT["ORI"]);
                        }
                    }
                    break;
                case "MTEXT":
                    System.Collections.Generic.Dictionary<string, string> xDictMtext = translatorObj.GetXDataFromEntity(Id);
                    if (xDictMtext != null)
                    {
                        if (xDictMtext.ContainsKey("ORI"))
                        {
                            tmpList.Add(xDictMtext["ORI"]);
                        }
                    }
                    break;
                case "MULTILEADER":
                    System.Collections.Generic.Dictionary<string, string> xDictMleader = translatorObj.GetXDataFromEntity(Id);
                    if (xDictMleader != null)
                    {
                        if (xDictMleader.ContainsKey("ORI"))
                        {
                            tmpList.Add(xDictMleader["ORI"]);
                        }
                    }
                    break;
                case "ACAD_TABLE":
                    // For tables the "ORI" marker is looked for in the list of used languages, and
                    // the original cell strings come from the table's custom data under that key.
                    System.Collections.Generic.List<string> usedLang = translatorObj.GetUsedLangFromEntity(Id, true);
                    if (usedLang != null)
                    {
                        if (usedLang.Contains("ORI"))
                        {
                            System.Collections.Generic.Dictionary<string, System.Collections.Generic.List<string>> xDataCustomDict = translatorObj.GetCustomDataFromTable(Id, usedLang);
                            tmpList = xDataCustomDict["ORI"];
                        }
                    }                        
                    break;
                default:
                    break;
            }

            return tmpList;
        }

        /// <summary>
        /// True only for text that int.TryParse accepts: "12" and "-4" are numeric, while "3.5" and
        /// a value beyond the int range such as "99999999999" are not, so those are kept as
        /// sentences.
        /// </summary>
        private static bool IsStringNumeric(string input)
        {

            int result;
            return int.TryParse(input, out result);
        }

        /// <summary>
        /// Lets the user pick text-bearing entities in the drawing and adds every new text piece as
        /// a sentence to both database and grid; pieces already stored are skipped and reported
        /// once at the end.
        /// </summary>
        private void buttonPickText_Click(object sender, EventArgs e)
        {
            Database db = HostApplicationServices.WorkingDatabase;
            Document mdiActiveDocument = Application.DocumentManager.MdiActiveDocument;
            Editor ed = mdiActiveDocument.Editor;

            // Palette buttons stay disabled for the whole pick, and each early return below
            // re-enables them before leaving.
            if (translatorPal != null)
            {
                translatorPal.DisableTranslatorButtons();
            }

            // The document is locked for the whole pick-and-insert run because this handler runs
            // from a form rather than from a command.
            using (DocumentLock docLocker = mdiActiveDocument.LockDocument())
            {

                // Only entities of the listed DXF types can be selected; INSERT is included so
                // block attributes can be reached through scomposeBlocks.
                SelectionFilter sf = new SelectionFilter(new TypedValue[] { new TypedValue((int)DxfCode.Start, "ATTDEF,INSERT,TEXT,MTEXT,MULTILEADER,DIMENSION,ARC_DIMENSION,LARGE_RADIAL_DIMENSION,ACAD_TABLE") });

                // The dialog is hidden so the user can select in the drawing and shown again as
                // soon as the selection returns.
                Hide();
                PromptSelectionResult res = translatorObj.GetObjectSelected(Translator.GetDllString(CUSTOMDICT_PICKENTITIESTEXT), sf, false, false);
                ed.WriteMessage(Environment.NewLine);
                Show();

                // A null result, a cancelled or failed prompt and an empty selection all end the
                // pick without changing anything.
                if (res == null)
                {
                    if (translatorPal != null)
                    {
                        translatorPal.EnableTranslatorButtons();
                    }
                    return;
                }

                if (res.Status != LanlaZa.EditorInput.PromptStatus.OK)
                {
                    ed.WriteMessage(string.Format(Translator.GetDllString(TMSGNOSELECTION), Environment.NewLine));
                    ed.WriteMessage(Environment.NewLine);

                    if (translatorPal != null)
                    {
                        translatorPal.EnableTranslatorButtons();
                    }
                    return;
                }

                SelectionSet sSet = res.Value;

                ObjectId[] idArray = sSet.GetObjectIds();

                // An OK status with no objects is treated like a cancelled pick.
                if (idArray.Length == 0)
                {
                    if (translatorPal != null)
                    {
                        translatorPal.EnableTranslatorButtons();
                    }
                    return;
                }


                // The count is taken before blocks are split into attributes, so it counts
                // selected entities, not the attributes behind them.
                if (idArray.Length > MAXASKCONFIRM)
                {                    
                    TranslatorMessageBoxDialog translDlg = new TranslatorMessageBoxDialog(
                                string.Format(Translator.GetDllString(CUSTOMDICT_MANYENTITYSELECTEDMESSAGE), idArray.Length),
                                Translator.GetDllString(CUSTOMDICT_MANYENTITYSELECTEDTITLE),
                                true, Translator.GetDllString(CUSTOMDICT_MANYENTITYSELECTEDMESSAGE));

                    if (translDlg.ShowDialog() != DialogResult.Yes)
                    {
                        if (translatorPal != null)
                        {
                            translatorPal.EnableTranslatorButtons();
                        }
                        return;
                    }
                }

                bool insertedOnlyNewSentences = false;

                bool entityWithOriginalPresent = false;
                bool askToUseOriginal = false;

                // After this, block references are replaced by their attribute IDs, so the loops
                // below never see an INSERT.
                idArray = scomposeBlocks(idArray);

                // Checks all entities first so the question about originals is asked once for the
                // whole selection.
                foreach (ObjectId entity in idArray)
                {
                    if (hasOriginal(entity))
                    {
                        entityWithOriginalPresent = true;
                    }
                }

                // Answering Yes makes entities that have an "ORI" original contribute that text;
                // others always contribute their current text.
                if (entityWithOriginalPresent)
                {
                    TranslatorMessageBoxDialog translDlg = new TranslatorMessageBoxDialog(
                                string.Format(Translator.GetDllString(CUSTOMDICT_PICKORIGINALMESSAGE), Environment.NewLine),
                                Translator.GetDllString(CUSTOMDICT_PICKORIGINALQUESTION),
                                false, Translator.GetDllString(CUSTOMDICT_PICKORIGINALMESSAGE));
                    if (translDlg.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                    {
                        askToUseOriginal = true;
                    }
                }

                foreach (ObjectId entity in idArray)
                {
                    List<string> textList = new List<string>();

                    // Both conditions are needed: without the user's consent current text is taken
                    // even from entities that carry an original.
                    if (hasOriginal(entity) && askToUseOriginal)
                    {
                        textList = getOriginalFromEntity(entity);
                    }
                    else {
                        textList = getTextFromEntity(entity);
                    }
                    
                    // Each text is split on the literal sequence \P, which separates paragraphs in
                    // multiline text, so "Valve\P12\PA\PPump" gives "Valve", "12", "A" and "Pump".
                    foreach (string text in textList)
                    {
                        // Not include single alphabetical characters

                        string[] textSplitted = text.Split(new string[] { @"\P" }, StringSplitOptions.None);

                        foreach (var item in textSplitted)
                        {
                            if (!String.IsNullOrEmpty(item))
                            {
                                // Pieces of one character are dropped, so "A" from the example is
                                // not added.
                                if (item.Length>1)
                                {
                                    // Integer pieces are dropped, so "12" from the example is not
                                    // added while "Valve" and "Pump" go on.
                                    if (!IsStringNumeric(item))
                                    {
                                        // Not include numerical values

                                        bool isPresentInDb = isSentencePresentInDB(item);
                                        // Duplicates across the selection are caught too, since
                                        // each piece is inserted before the next is checked.
                                        if (!isPresentInDb)
                                        {
                                            // The returned database ID becomes the Tag of the new
                                            // grid row; on failure it is -1.
                                            int returnSentenceID = insertSentenceInDb(item);
                                            int index = dataGridViewCustomDict.Rows.Add(item);
                                            DataGridViewRow insertedRow = dataGridViewCustomDict.Rows[index];
                                            insertedRow.Tag = returnSentenceID;
                                            dataGridViewCustomDict.CurrentCell = insertedRow.Cells[0];
                                        }
                                        else
                                        {
                                            // Despite its name, the flag records that at least one
                                            // piece was already stored, which triggers the final
                                            // message.
                                            insertedOnlyNewSentences = true;
                                        }
                                    }                                   
                                }
                            }
                        }                        
                    }                    
                }

                // One message after the whole run instead of one per skipped piece.
                if (insertedOnlyNewSentences)
                {
                    MessageBox.Show(Translator.GetDllString(CUSTOMDICT_INSERTEDONLYNEWSENTENCES), Translator.GetDllString(CUSTOMDICT_SENTENCEALREADYPRESENT));
                }

            }

            // Reached after a completed pick; the early returns above re-enable the buttons on
            // their own paths.
            if (translatorPal != null)
            {
                translatorPal.EnableTranslatorButtons();
            }

        }

        /// <summary>
        /// Opens CellEditor for the double-clicked cell and, on OK, writes the returned text into
        /// the cell and calls the end-edit handler so it is stored like an edit.
        /// </summary>
        private void dataGridViewCustomDict_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                if (e.ColumnIndex == 0)
                {
                    object rowTag = dataGridViewCustomDict.Rows[e.RowIndex].Tag;

                    string currentText = "";

                    // An untagged new row opens the editor with empty text, even if the cell
                    // already shows something.
                    if(rowTag!=null)
                    {
                        currentText = dataGridViewCustomDict["ColumnSentence", e.RowIndex].Value.ToString();
                    }
                    

                    CellEditor celleditorDialog = new CellEditor(currentText);
                    if (celleditorDialog.ShowDialog() == DialogResult.OK)
                    {
                        string textReturned = celleditorDialog.cellText;
                        dataGridViewCustomDict["ColumnSentence", e.RowIndex].Value = textReturned;
                        // The handler is invoked directly because the value was set in code, and
                        // CellBeginEdit cancels in-place edits so no end-edit event comes from the
                        // grid.
                        dataGridViewCustomDict_CellEndEdit(dataGridViewCustomDict, new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
                    }
                }
                else {
                    object sentenceText = dataGridViewCustomDict.Rows[e.RowIndex].Cells[0].Value;
                   
                    // A translation cannot be edited before the row has sentence text, matching
                    // the check in CellBeginEdit.
                    if(sentenceText == null || String.IsNullOrEmpty(sentenceText.ToString()))
                    {
                        MessageBox.Show(Translator.GetDllString(CUSTOMDICT_NOSENTENCEINSERTED), Translator.GetDllString(CUSTDICT_TITLE));
                        return;
                    }

                    string sentence = dataGridViewCustomDict["ColumnSentence", e.RowIndex].Value.ToString();

                    object translation = dataGridViewCustomDict[e.ColumnIndex, e.RowIndex].Value;

                    string translationStr = "";

                    if (translation != null)
                    {
                        translationStr = translation.ToString();
                    }
                                        
                    // The header holds the display name, whereas the column Name holds the code
                    // used for the database.
                    string languageName = dataGridViewCustomDict.Columns[e.ColumnIndex].HeaderText;


                    CellEditor celleditorDialog = new CellEditor(translationStr, languageName, sentence);                    

                    if (celleditorDialog.ShowDialog() == DialogResult.OK)
                    {
                        string textReturned = celleditorDialog.cellText;
                        dataGridViewCustomDict[e.ColumnIndex, e.RowIndex].Value = textReturned;
                        // Stores the translation through the same update-or-insert logic as any
                        // other translation edit.
                        dataGridViewCustomDict_CellEndEdit(dataGridViewCustomDict, new DataGridViewCellEventArgs(e.ColumnIndex, e.RowIndex));
                    }
                }
            }

        }

        /// <summary>
        /// After a warning prompt, calls the database wrapper's restoreDatabase and rebuilds
        /// columns and rows from the result.
        /// </summary>
        private void buttonRestore_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show(Translator.GetDllString(CUSTDICT_RESTORE_MESSAGE), Translator.GetDllString(CUSTDICT_RESTORE), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (res == DialogResult.Yes)
            {
                // The grid is rebuilt afterwards because rows loaded earlier may refer to IDs the
                // restore replaced.
                customTranslationsDB.restoreDatabase();
                initializeColumns();
                loadData();
            } 
        }

        /// <summary>
        /// Applies the context menu's row translation to each selected row, with one overwrite
        /// prompt per row that already has stored translations.
        /// </summary>
        private void buttonTranslateRow_Click(object sender, EventArgs e)
        {
            DataGridViewSelectedRowCollection selectedRowCollection = dataGridViewCustomDict.SelectedRows;
            int selectedRowsCount = selectedRowCollection.Count;

            if (selectedRowsCount == 0)
            {
                MessageBox.Show(Translator.GetDllString(CUSTOMDICT_NOSELROWTOTRANSLATE));
            }
            else
            {

                foreach (DataGridViewRow row in selectedRowCollection)
                {

                    bool isPresent = false;
                    bool proceed = false;

                    // Rows never stored or without sentence text are skipped instead of stopping
                    // the whole batch.
                    if (row.Tag == null || row.Cells["ColumnSentence"].Value == null)
                    {
                        continue;
                    }

                    int sentenceID = Convert.ToInt32(row.Tag);
                    string sentenceText = row.Cells["ColumnSentence"].Value.ToString();

                    // Detects stored translations with the same rule as the context menu: a
                    // non-null cell and a matching database row.
                    for (int i = 1; i < dataGridViewCustomDict.Columns.Count; i++)
                    {
                        string languageCode = dataGridViewCustomDict.Columns[i].Name;
                        object cellValue = row.Cells[i].Value;
                        if (cellValue != null)
                        {
                            if (isTranslationPresentInDB(sentenceID, languageCode))
                            {
                                isPresent = true;
                            }
                        }
                    }

                    if (isPresent)
                    {
                        TranslatorMessageBoxDialog translDlg = new TranslatorMessageBoxDialog(
                                    string.Format(Translator.GetDllString(CUSTOMDICT_AUTOMATICTRANLSATIONMESSAGEROW), sentenceText),
                                    Translator.GetDllString(CUSTOMDICT_CNTXMENU_AUTOMATICTRANLSATIONROW),
                                    false, Translator.GetDllString(CUSTOMDICT_AUTOMATICTRANLSATIONMESSAGEROW));

                        if (translDlg.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                        {
                            proceed = true;
                        }
                    }
                    else
                    {
                        proceed = true;
                    }


                    // Stored translations are replaced only when the user agreed for this row;
                    // languages without a stored translation are passed on regardless.
                    for (int i = 1; i < dataGridViewCustomDict.Columns.Count; i++)
                    {
                        // Loop through languages

                        string languageCode = dataGridViewCustomDict.Columns[i].Name;

                        if (isPresent)
                        {
                            if (isTranslationPresentInDB(sentenceID, languageCode))
                            {
                                if (proceed)
                                {
                                    automaticTranslationForCell(row.Index, i, false);
                                }
                            }
                            else
                            {
                                automaticTranslationForCell(row.Index, i, false);
                            }
                        }
                        else
                        {
                            automaticTranslationForCell(row.Index, i, false);
                        }
                    }

                }

            }
        }

        /// <summary>
        /// Copies the dictionary database file to a path the user chooses, replacing an existing
        /// file there; any failure shows an error message.
        /// </summary>
        private void buttonExport_Click(object sender, EventArgs e)
        {
            LanlaZa.Windows.SaveFileDialog saveFileDialog = new LanlaZa.Windows.SaveFileDialog(Translator.GetDllString(CUSTDICT_EXPORT_TITLE),
                                                            "CustomTranslationsDB.db",
                                                            "db",
                                                            Translator.GetDllString(CUSTDICT_EXPORT),
                                                            LanlaZa.Windows.SaveFileDialog.SaveFileDialogFlags.DefaultIsFolder);

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                string filePath = saveFileDialog.Filename;

                string onlyPath = System.IO.Path.GetDirectoryName(filePath);
                string filename = System.IO.Path.GetFileName(filePath);
                // Splitting and recombining gives back the chosen path, so the copy goes exactly
                // where the user pointed.
                string destinationPath = System.IO.Path.Combine(onlyPath, filename);

                try {
                    // The file is copied as it is on disk, without opening it through SQLite.
                    System.IO.File.Copy(customTranslationsDB.dbPath, destinationPath, true);
                } catch(System.Exception) {
                    MessageBox.Show(Translator.GetDllString(CUSTDICT_EXPORT_ERROR));
                }
            }
        }

        /// <summary>
        /// Merges another dictionary database into the local one: imported sentences are added by
        /// text, their translations are remapped to local IDs and added, and conflicting
        /// translations are overwritten only when the user agrees, all within one transaction.
        /// </summary>
        private void buttonImport_Click(object sender, EventArgs e)
        {
            LanlaZa.Windows.OpenFileDialog openFileDialog = new LanlaZa.Windows.OpenFileDialog(
                                                                    Translator.GetDllString(CUSTDICT_IMPORT_TITLE),
                                                                    "CustomTranslationsDB.db",
                                                                    "db",
                                                                    Translator.GetDllString(CUSTDICT_IMPORT),
                                                                    LanlaZa.Windows.OpenFileDialog.OpenFileDialogFlags.DefaultIsFolder);

            if (openFileDialog.ShowDialog() == DialogResult.OK) {
                string[] filePathList = openFileDialog.GetFilenames();
                // Only the first chosen file is imported.
                string filePath = filePathList[0];

                string connectionString = "Data Source=" + filePath + ";Version=3;";

                // The file is wrapped with the local database's table names and the global
                // language list, so IsValidDb judges it against the local layout.
                DatabaseUtility importDatabase = new DatabaseUtility(filePath,
                                                            connectionString,
                                                            customTranslationsDB.getTables(),
                                                            translatorObj.GlobalCodeList);

                // An invalid file is rejected with a message and leaves the local database and the
                // grid unchanged.
                if (!importDatabase.IsValidDb())
                {
                    MessageBox.Show(Translator.GetDllString(CUSTDICT_IMPORT_NOTVALID));
                }
                else {

                    // A separate connection to the local file carries the transaction; every
                    // helper called below receives this connection instead of opening its own.
                    string conn = "Data Source=" + customTranslationsDB.dbPath + ";Version=3;";

                    using (SQLiteConnection connectionAppend = new SQLiteConnection(conn))
                    {
                        connectionAppend.Open();

                        // Any exception in the merge rolls back every insert and update made here,
                        // so the local database is left as it was before the import.
                        using (var transaction = connectionAppend.BeginTransaction())
                        {
                            try
                            {
                                bool hasConflicts = false;

                                List<Sentence> importSentenceList = importDatabase.GetSentences();

                                // Sentences are matched by exact text, so imported IDs never
                                // collide with local ones; text that already exists locally is not
                                // inserted again.
                                foreach (var sentence in importSentenceList)
                                {
                                    if (!isSentencePresentInDB(connectionAppend, sentence.text))
                                    {
                                        insertSentenceInDb(connectionAppend, sentence.text);
                                    }
                                }


                                // Re-reads local sentences after the inserts so every imported
                                // text now has a local ID to map to.
                                List<Sentence> localSentenceList = DatabaseUtility.GetSentences(connectionAppend);

                                List<Translation> importTranslationList = importDatabase.GetTranslations(importSentenceList);

                                List<Translation> conflictedIds = new List<Translation>();

                                // For an imported translation of sentence 7 "Door" where local
                                // "Door" has ID 3, the translation is stored under ID 3; if ID 3
                                // already has that language, it becomes a conflict.
                                foreach (Translation translation in importTranslationList)
                                {
                                    string localOriginalSentenceText = importSentenceList
                                                                        .FirstOrDefault(sentence => sentence.id == translation.id_Sentence)
                                                                        .text;
                                    // Maps the imported sentence ID to its text and then to the
                                    // local ID with that text.
                                    int newLocalId = localSentenceList.FirstOrDefault(localSentence => localSentence.text == localOriginalSentenceText).id;

                                    if (!isTranslationPresentInDB(connectionAppend, newLocalId, translation.id_Language))
                                    {
                                        insertTranslationInDb(connectionAppend, newLocalId, translation.id_Language, translation.text);
                                    }
                                    else
                                    {
                                        hasConflicts = true;
                                        conflictedIds.Add(translation);
                                    }
                                }


                                // Conflicts are decided all at once: Yes overwrites every
                                // conflicting local translation with the imported text, No keeps
                                // all local ones, while non-conflicting inserts are kept either
                                // way.
                                if (hasConflicts)
                                {
                                    // overwrite or not
                                    DialogResult conflictsResult = MessageBox.Show(Translator.GetDllString(CUSTDICT_IMPORT_OVERWRITE), Translator.GetDllString(CUSTDICT_IMPORT), MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
                                    // Conflicts are mapped to local IDs again in the same way as
                                    // above before being overwritten.
                                    if (conflictsResult == DialogResult.Yes)
                                    {
                                        foreach (Translation translation in conflictedIds)
                                        {
                                            string localOriginalSentenceText = importSentenceList
                                                                    .FirstOrDefault(sentence => sentence.id == translation.id_Sentence)
                                                                    .text;
                                            int newLocalId = localSentenceList.FirstOrDefault(localSentence => localSentence.text == localOriginalSentenceText).id;

                                            modifyTranslationInDb(connectionAppend, newLocalId, translation.id_Language, translation.text);
                                        }
                                    }
                                    
                                }

                                // Commits new sentences, new translations and any overwrites
                                // together.
                                transaction.Commit();
                            }
                            catch (System.Exception)
                            {
                                // After the rollback the local database holds none of the import's
                                // changes.
                                transaction.Rollback();
                                MessageBox.Show(Translator.GetDllString(CUSTDICT_IMPORT_ERROR));
                            }

                        }

                        connectionAppend.Close();

                    }

                    // Runs after the import whether it committed or rolled back, and the grid is
                    // then rebuilt from the database so it shows the merged contents.
                    customTranslationsDB.initializeDatabase();

                    initializeColumns();
                    loadData();
                }
            }
        }
        #endregion
    }
}
