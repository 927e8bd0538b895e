/*
 * Extension methods on the drawing database that read and write the custom properties kept in its
 * summary info. GetCustomProperties and GetCustomProperty only read, while SetCustomProperty locks
 * the active document, edits a copy of the property table through a summary-info builder and then
 * assigns the rebuilt summary info back to the database.
 */
using System;
using System.Collections.Generic;

using Teigha.DatabaseServices;
using Teigha.Geometry;
using LanlaZa.ApplicationServices;
using LanlaZa.EditorInput;

namespace PRIDAVAN
{
    // Recupera o setta le propietà custom del database
    public static class DatabaseExtension
    {
        /// <summary>
        /// Database Extension method GetProperties
        /// </summary>
        public static Dictionary<string, string> GetCustomProperties(this Teigha.DatabaseServices.Database db)
        {
            var returnVal = new Dictionary<string, string>();
            var smryEnum = db.SummaryInfo.CustomProperties;

            while(smryEnum.MoveNext())
            {
                var pair = smryEnum.Entry;
                // Both casts need string keys and values, and Dictionary.Add throws if the
                // enumerator yields the same key twice.
                returnVal.Add((string)pair.Key, (string)pair.Value);
            }
            return returnVal;
        }

        public static string GetCustomProperty(this Teigha.DatabaseServices.Database db, string key)
        {
            // The builder is filled from the current summary info, so its table holds the stored
            // properties.
            Teigha.DatabaseServices.DatabaseSummaryInfoBuilder summInfoBuilder = new Teigha.DatabaseServices.DatabaseSummaryInfoBuilder(db.SummaryInfo);
            System.Collections.IDictionary customProperties = summInfoBuilder.CustomPropertyTable;
            return (string)customProperties[key];
        }

        public static void SetCustomProperty(this Teigha.DatabaseServices.Database db, string key, string value)
        {
            Document doc = LanlaZa.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            Editor edt = doc.Editor;
            // The table is edited and written back while the active document is locked; the lock
            // is released when the using block ends.
            using (doc.LockDocument())
            {
                Teigha.DatabaseServices.DatabaseSummaryInfoBuilder summInfoBuilder = new Teigha.DatabaseServices.DatabaseSummaryInfoBuilder(db.SummaryInfo);
                System.Collections.IDictionary customProperties = summInfoBuilder.CustomPropertyTable;

                // Overwriting an existing key avoids the exception IDictionary.Add throws on a
                // duplicate key.
                if (customProperties.Contains(key))
                    customProperties[key] = value;
                else
                    customProperties.Add(key, value);
                // Edits to the builder's table reach the database only when the rebuilt summary
                // info is assigned here.
                db.SummaryInfo = summInfoBuilder.ToDatabaseSummaryInfo();
            }
        }
    }
}
