/*
 * Manages the SQLite file of the custom dictionary through a fixed set of table schemas. The
 * constructor stores the path, connection string, table list and language map, and creates the
 * tables when the file is missing. IsValidDb checks that every listed table exists,
 * restoreDatabase drops and recreates them, and the readers return sentences and their
 * translations. Each method opens and disposes its own connection, except the static GetSentences,
 * which works on one the caller already opened.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;
using System.Linq;

namespace PRIDAVAN
{
    /// <summary>
    /// Il database SQLite del dizionario personalizzato: tabelle Sentences, Translations e Languages.
    /// Crea il file se manca, verifica che un file abbia le tabelle attese, lo svuota e lo ricrea.
    /// </summary>
    public class DatabaseUtility
    {
        /// <summary>
        /// Only used for File.Exists checks; every connection is opened from connectionString
        /// instead.
        /// </summary>
        public string dbPath;
        public string connectionString;
        /// <summary>
        /// Names of the tables this instance works on; restoreDatabase drops them in reverse order,
        /// and a name without an entry in tableSchemas is checked and dropped but never created.
        /// </summary>
        private readonly string[] tables;
        /// <summary>
        /// Language code mapped to a line of the form noted in initializeDatabase; null becomes an
        /// empty map, so no Languages rows are written.
        /// </summary>
        private readonly Dictionary<string, string> allLanguages;

        /// <summary>
        /// Every statement uses IF NOT EXISTS, so running initializeDatabase on a database that
        /// already has a table leaves its rows in place.
        /// </summary>
        private static readonly Dictionary<string, string> tableSchemas = new Dictionary<string, string>
        {
            { "Sentences", "CREATE TABLE IF NOT EXISTS Sentences (ID_Sentence INTEGER PRIMARY KEY AUTOINCREMENT, SentenceText TEXT)" },
            { "Translations", "CREATE TABLE IF NOT EXISTS Translations (id INTEGER PRIMARY KEY AUTOINCREMENT, " +
                              "id_Sentence INTEGER REFERENCES Sentences(ID_Sentence), id_Language TEXT, TranslationText TEXT)" },
            { "Languages", "CREATE TABLE IF NOT EXISTS Languages (id_Language TEXT PRIMARY KEY, LanguageName TEXT)" },
        };

        public DatabaseUtility(string dbPath, string connectionString, string[] tables, Dictionary<string, string> allLanguages)
        {
            this.dbPath = dbPath;
            this.connectionString = connectionString;
            this.tables = tables;
            this.allLanguages = allLanguages ?? new Dictionary<string, string>();

            // Il dizionario non esiste ancora: lo creo vuoto
            if (!File.Exists(dbPath)) initializeDatabase();
        }

        /// <summary>
        /// Returns the stored array itself, so changes made by a caller affect later calls here.
        /// </summary>
        public string[] getTables()
        {
            return tables;
        }

        public bool IsValidDb()
        {
            // A missing file is reported as invalid before any connection is opened.
            if (!File.Exists(dbPath)) return false;
            try
            {
                using (var connection = new SQLiteConnection(connectionString))
                {
                    connection.Open();
                    foreach (string table in tables)
                    {
                        // One sqlite_master lookup per listed table; the first one not found ends
                        // the check with false, and an empty table list yields true.
                        using (var command = new SQLiteCommand("SELECT COUNT(*) FROM sqlite_master WHERE type = 'table' AND name = @name", connection))
                        {
                            command.Parameters.AddWithValue("@name", table);
                            if (Convert.ToInt32(command.ExecuteScalar()) == 0) return false;
                        }
                    }
                }
                return true;
            }
            catch (SQLiteException)
            {
                // A file that SQLite cannot read as a database ends here; other exception types
                // still propagate.
                return false;
            }
        }

        /// <summary>Crea le tabelle mancanti e aggiorna l'elenco delle lingue.</summary>
        public void initializeDatabase()
        {
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                foreach (string table in tables)
                {
                    string schema;
                    if (tableSchemas.TryGetValue(table, out schema))
                    {
                        using (var command = new SQLiteCommand(schema, connection)) command.ExecuteNonQuery();
                    }
                }
                if (tables.Contains("Languages"))
                {
                    // All language rows go in one transaction, so they are committed together;
                    // INSERT OR REPLACE on the primary key updates the name of a code already
                    // present.
                    using (var transaction = connection.BeginTransaction())
                    {
                        foreach (var language in allLanguages)
                        {
                            using (var command = new SQLiteCommand("INSERT OR REPLACE INTO Languages (id_Language, LanguageName) VALUES (@code, @name)", connection))
                            {
                                // valore nel formato "x>Nome|codice"
                                command.Parameters.AddWithValue("@code", language.Key);
                                // For example "x>Italiano|it" gives "x>Italiano" before the bar
                                // and "Italiano" after the last '>'; a value without '>' keeps the
                                // whole part before the bar.
                                command.Parameters.AddWithValue("@name", language.Value.Split('|')[0].Split('>').Last());
                                command.ExecuteNonQuery();
                            }
                        }
                        transaction.Commit();
                    }
                }
            }
        }

        /// <summary>Cancella frasi e traduzioni e ricrea il database vuoto.</summary>
        public void restoreDatabase()
        {
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                // Reversing the list drops a table before the ones listed ahead of it, such as
                // Translations before the Sentences it references when listed in that order.
                foreach (string table in Enumerable.Reverse(tables))
                {
                    using (var command = new SQLiteCommand("DROP TABLE IF EXISTS " + table, connection)) command.ExecuteNonQuery();
                }
            }
            initializeDatabase();
        }

        public List<Sentence> GetSentences()
        {
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                return GetSentences(connection);
            }
        }

        /// <summary>
        /// Reads with the caller's open connection and leaves it open; rows come in ID order.
        /// </summary>
        public static List<Sentence> GetSentences(SQLiteConnection connection)
        {
            var sentences = new List<Sentence>();
            using (var command = new SQLiteCommand("SELECT ID_Sentence, SentenceText FROM Sentences ORDER BY ID_Sentence", connection))
            using (SQLiteDataReader reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    sentences.Add(new Sentence(Convert.ToInt32(reader["ID_Sentence"]), reader["SentenceText"].ToString()));
                }
            }
            return sentences;
        }

        public List<Translation> GetTranslations(List<Sentence> sentences)
        {
            var translations = new List<Translation>();
            // The sentence ids go into a set, then every Translations row is read and kept only
            // when its id_Sentence is in it; an empty list gives an empty result.
            var ids = new HashSet<int>(sentences.Select(s => s.id));
            using (var connection = new SQLiteConnection(connectionString))
            {
                connection.Open();
                using (var command = new SQLiteCommand("SELECT id, id_Sentence, id_Language, TranslationText FROM Translations", connection))
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    while (reader.Read())
                    {
                        int sentenceId = Convert.ToInt32(reader["id_Sentence"]);
                        if (ids.Contains(sentenceId))
                        {
                            translations.Add(new Translation(Convert.ToInt32(reader["id"]), sentenceId, reader["id_Language"].ToString(), reader["TranslationText"].ToString()));
                        }
                    }
                }
            }
            return translations;
        }
    }
}
