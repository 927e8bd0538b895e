/*
 * Wraps a non-generic dictionary as a string-keyed dictionary of entries and keeps it in step with
 * a drawing database. Members that change state (the keyed Add, Update, Remove and SetAsCurrent)
 * first ask a control from ControlFactory, chosen by DictionaryName, to act on Document. They
 * change the wrapped dictionary only when that succeeds. Document and DictionaryName must
 * therefore be set before those calls. The KeyValuePair overloads of Add and Remove, and Clear,
 * touch only the wrapped dictionary.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Teigha.DatabaseServices;
using Teigha.GraphicsInterface;
using HmGeometry.Drawing.Primitives;

#pragma warning disable 1591
namespace LanriLix
{
    public class BaseDBDictionary : IDictionary<string, HmDBDictionaryEntry>
    {
        /// <summary>
        /// Backing store read and written by every member. The constructor keeps the given
        /// reference, so changes made through this wrapper and through the original object affect
        /// the same dictionary.
        /// </summary>
        private System.Collections.IDictionary Original;
        public BaseDBDictionary(System.Collections.IDictionary origin)
        {
            Original = origin;
        }
        public DravoTo Document { get; set; }
        public string DictionaryName { get; set; }

        public HmDBDictionaryEntry this[string key]
        {
            get => Original[key] as HmDBDictionaryEntry;
            set => Original[key] = value;
        }

        /// <summary>
        /// Keys and Values build new lists on each call, so later changes to the wrapped dictionary
        /// do not show in them, and edits to the lists do not reach it.
        /// </summary>
        public ICollection<string> Keys => Original.Keys.Cast<string>().ToList();
        public ICollection<HmDBDictionaryEntry> Values => Original.Values.Cast<HmDBDictionaryEntry>().ToList();

        public int Count => Original.Count;

        public bool IsReadOnly => Original.IsReadOnly;

        /// <summary>
        /// A null entry is ignored. The control's Add runs before the local insert, and if it
        /// reports failure nothing is stored. If the key already exists locally, the stored entry
        /// is left as it is. For example, adding under an existing key "A" can succeed in the
        /// database while the map keeps its old value for "A".
        /// </summary>
        public void Add(string key, HmDBDictionaryEntry hmDBDictionaryEntry)
        {
            ControlFactory cf = new ControlFactory();
            BaseDBDictionaryControl hmDictionaryControl = cf.GetDictionaryControl(DictionaryName);
            if (hmDBDictionaryEntry == null)
            {
                return;
            }
            
            if (!hmDictionaryControl.Add(Document, hmDBDictionaryEntry))
            {
                return;
            }

            if (!Original.Contains(key))
            {
                Original.Add(key, hmDBDictionaryEntry);
            }
        }

        /// <summary>
        /// Same flow as the keyed Add, except that the entry's Name is used as the key.
        /// </summary>
        public void Add(HmDBDictionaryEntry hmDBDictionaryEntry)
        {
            ControlFactory cf = new ControlFactory();
            BaseDBDictionaryControl hmDictionaryControl = cf.GetDictionaryControl(DictionaryName);
            if (hmDBDictionaryEntry == null)
            {
                return;
            }
            
            if (!hmDictionaryControl.Add(Document, hmDBDictionaryEntry))
            {
                return;
            }

            if (!Original.Contains(hmDBDictionaryEntry.Name))
            {
                Original.Add(hmDBDictionaryEntry.Name, hmDBDictionaryEntry);
            }
        }

        public bool Update(HmDBDictionaryEntry updateEntiry)
        {
            ControlFactory cf = new ControlFactory();
            if (!cf.GetDictionaryControl(DictionaryName).Update(Document, updateEntiry))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Lookup is delegated to the control, which is given the Document property. The control
        /// fills outItem, and the result mirrors the control's success.
        /// </summary>
        public bool GetItembyEntry(DravoTo i_document, string name, ref HmDBDictionaryEntry outItem)
        {
            ControlFactory cf = new ControlFactory();
            if (!cf.GetDictionaryControl(DictionaryName).GetItembyEntry(Document, name, ref outItem))
            {
                return false;
            }
            return true;
        }
        public void Add(KeyValuePair<string, HmDBDictionaryEntry> item)
        {
            Original.Add(item.Key, item.Value);
        }

        public void Clear()
        {
            Original.Clear();
        }

        public bool Contains(KeyValuePair<string, HmDBDictionaryEntry> item)
        {
            return Original.Contains(item);
        }

        public bool ContainsKey(string key)
        {
            return Original.Contains(key);
        }

        public void CopyTo(KeyValuePair<string, HmDBDictionaryEntry>[] array, int arrayIndex)
        {
            foreach (object key in Original.Keys)
            {
                // Copies entries in the wrapped dictionary's key order. There is no bounds check,
                // so the array must have room for Count items starting at arrayIndex.
                array[arrayIndex++] = new KeyValuePair<string, HmDBDictionaryEntry>((string)key, Original[key] as HmDBDictionaryEntry);
            }
        }

        public IEnumerator<KeyValuePair<string, HmDBDictionaryEntry>> GetEnumerator()
        {
            return Original.GetEnumerator() as IEnumerator<KeyValuePair<string, HmDBDictionaryEntry>>;
        }

        /// <summary>
        /// The database removal runs first, and only on success is the key dropped locally. A key
        /// missing from the local map still yields true.
        /// </summary>
        public bool Remove(string key)
        {
            ControlFactory cf = new ControlFactory();
            if (!cf.GetDictionaryControl(DictionaryName).Remove(Document, key))
            {
                return false;
            }
            if (Original.Contains(key))
            {
                Original.Remove(key);
            }
            return true;
        }

        public bool Remove(KeyValuePair<string, HmDBDictionaryEntry> item)
        {
            if (!Original.Contains(item.Key))
            {
                return false;
            }
            Original.Remove(item.Key);
            return true;
        }

        /// <summary>
        /// Returns false only when reading the wrapped dictionary throws. Otherwise it returns
        /// true, with value null if the stored object is null or is not an entry.
        /// </summary>
        public bool TryGetValue(string key, out HmDBDictionaryEntry value)
        {
            value = null;
            try
            {
                value = Original[key] as HmDBDictionaryEntry;
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Inside one transaction, this gets the dictionary's object id through ControlFactory,
        /// checks that name exists in it, and records that record's id as current. A missing name
        /// aborts the transaction and returns false. A null database or an empty name returns false
        /// before any transaction starts.
        /// </summary>
        public bool SetAsCurrent(string name)
        {
            Database database = Document.GetDatabase();
            if (database == null || string.IsNullOrEmpty(name))
            {
                return false;
            }
            using (Transaction tr = database.TransactionManager.StartTransaction())
            {
                ControlFactory cf = new ControlFactory();
                ObjectId currentId = ObjectId.Null;
                List<string> requiredNames = new List<string>();
                ObjectId symbolTableId = cf.GetDicEntiryId(database, DictionaryName, ref currentId, ref requiredNames);

                using (DBDictionary symbolTable = tr.GetObject(symbolTableId, OpenMode.ForWrite) as DBDictionary)
                {
                    if (!symbolTable.Contains(name))
                    {
                        tr.Abort();
                        return false;
                    }
                    ObjectId recordId = symbolTable[name];

                    cf.SetDBDictionaryId(database, DictionaryName, recordId);
                }
                tr.Commit();
            }
            return true;
        }

        [System.Obsolete("사용금지", true)]
        IEnumerator IEnumerable.GetEnumerator()
        {
            return Original.GetEnumerator();
        }
    }
}
