/*
 * Reads and writes single key=value entries in an INI file without the operating system's profile
 * functions. Read scans the whole file on each call. Write loads every line, edits or inserts one,
 * and rewrites the file as UTF-8 without a byte order mark. Section and key names are compared
 * case-insensitively after trimming.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Translator
{
    /// <summary>
    /// Lettura e scrittura di un file INI ([sezione] chiave=valore), in codice gestito: le funzioni di profilo di kernel32
    /// non ci sono fuori da Windows.
    /// </summary>
    public class IniFile
    {
        private readonly string path;

        public IniFile(string path)
        {
            this.path = path;
        }

        /// <summary>
        /// Returns the first matching key's trimmed value; a missing file, section or key yields
        /// defaultValue.
        /// </summary>
        public string Read(string key, string section, string defaultValue = "")
        {
            if (!File.Exists(path)) return defaultValue;
            string current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                // Any bracketed line switches the current section, so keys under a later repeated
                // header with the same name are also searched.
                if (line.StartsWith("[") && line.EndsWith("]")) current = line.Substring(1, line.Length - 2).Trim();
                else if (string.Equals(current, section, StringComparison.OrdinalIgnoreCase) && line.Contains("="))
                {
                    int eq = line.IndexOf('=');
                    if (string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase)) return line.Substring(eq + 1).Trim();
                }
            }
            return defaultValue;
        }

        public void Write(string key, string value, string section)
        {
            List<string> lines = File.Exists(path) ? new List<string>(File.ReadAllLines(path)) : new List<string>();
            // insertAt tracks the line after the section's last non-blank line, so new keys go
            // before the blank lines that separate sections.
            int sectionStart = -1, insertAt = -1;
            for (int i = 0; i < lines.Count; i++)
            {
                string line = lines[i].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    // The next header ends the search once the target section was found. Example:
                    // with "[a]", "x=1", "", "[b]", writing y into a inserts at index 2, giving
                    // "[a]", "x=1", "y=...", "", "[b]".
                    if (sectionStart >= 0) break;
                    if (string.Equals(line.Substring(1, line.Length - 2).Trim(), section, StringComparison.OrdinalIgnoreCase)) sectionStart = insertAt = i + 1;
                }
                else if (sectionStart >= 0 && line.Length > 0)
                {
                    insertAt = i + 1;
                    int eq = line.IndexOf('=');
                    if (eq >= 0 && string.Equals(line.Substring(0, eq).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        // Replaces the whole line, so any spacing around the old value is not
                        // kept.
                        lines[i] = key + "=" + value;
                        File.WriteAllLines(path, lines, new UTF8Encoding(false));
                        return;
                    }
                }
            }
            if (sectionStart < 0)
            {
                lines.Add("[" + section + "]");
                // A missing section is appended at the end of the file, with the key right after
                // its header.
                insertAt = lines.Count;
            }
            lines.Insert(insertAt, key + "=" + value);
            File.WriteAllLines(path, lines, new UTF8Encoding(false));
        }
    }
}
