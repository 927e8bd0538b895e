/*
 * Keeps extended entity data in memory as arrays of (DxfCode, value) pairs, indexed by entity
 * handle and then by registered application name, alongside a table of how many slots each
 * application's array should have. Slot 0 of a newly built array holds the application name under
 * the RegAppName code, following the xdata layout. LoadDatabase fills the store from the current
 * space's entities; SetItem, GetItem, ClearItem and the removal methods then work only on these
 * in-memory arrays. SetItem and SetResultBuffer register an unknown application with the default
 * slot count and grow that count when an index goes past the end.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using LanriLix.Util;

namespace LanriLix
{
    using HmGeometry;
    using Teigha.DatabaseServices;



    /// <summary>
    /// Extended entity data management per entity handle and registered application.
    /// </summary>
    public class HmXData
    {
        /// <summary>
        /// default count number on each reg app name in a string[]
        /// </summary>
        internal static int DefaultNumberOfItems = 15;
        /// <summary>
        /// Maps handle value to a per-application dictionary; each array is stored by reference, so
        /// writes through a fetched array change the stored data.
        /// </summary>
        Dictionary<long, Dictionary<string, KeyValuePair<DxfCode, object>[]>> m_perHdlDatDic =
            new Dictionary<long, Dictionary<string, KeyValuePair<DxfCode, object>[]>>();
        /// <summary>
        /// Maps application name to the slot count used when a new array is created for it.
        /// </summary>
        Dictionary<string, int> m_regAppDic = new Dictionary<string, int>();

        internal DravoTo Document { get; set; }

        internal HmXData(DravoTo i_hmDoc)
        {
            Document = i_hmDoc;
        }

        /// <summary>
        /// Valid registered application name check
        /// </summary>
        /// <param name="i_regAppName">Registered application name string to check</param>
        /// <returns>true:valid, false:invalid or not</returns>
        public static bool IsValidRegAppName(string i_regAppName)//AutoCAD TableRecord의 이름충돌.
        {
            // A name is valid only when it has 1 to 31 characters and every one is a word
            // character (letters, digits, underscore, Unicode letters included) or a hyphen.
            if(string.IsNullOrEmpty(i_regAppName))
                return false;

            if (i_regAppName.Length > 31)
                return false;

            var match = Regex.Match(i_regAppName, "[\\w\\d\\-_]+");
            if (!match.Success)
                return false;

            // The first match must span the whole string; for "AB C" the first match is "AB",
            // length 2 against 4, so the name is rejected.
            if (match.Length != i_regAppName.Length)
                return false;

            return true;
        }

        internal bool HasRegApp(string i_regAppName)
        {
            return m_regAppDic.ContainsKey(i_regAppName);
        }

        internal List<string> GetRegAppNames()
        {
            List<string> strList = new List<string>();

            foreach (var pair in m_regAppDic)
            { 
                strList.Add(pair.Key);
            }
            return strList;
        }

        internal void SetRegApp(string i_regAppName, int i_numItems)
        {
            // Re-registering replaces the stored count rather than throwing on the duplicate key.
            if (HasRegApp(i_regAppName))
                m_regAppDic.Remove(i_regAppName);

            // Counts of 0, 1 or below become DefaultNumberOfItems, since one slot would hold
            // nothing but the application name.
            if (i_numItems <= 1)
            { 
                i_numItems = DefaultNumberOfItems;
            }
  
            m_regAppDic.Add(i_regAppName, i_numItems);
           
        }
        
        internal int NumberOfItems(string i_regAppName)
        {
            int cnt = -1;
            // For an unknown name TryGetValue overwrites cnt with 0, so callers see 0 rather than
            // -1 and treat it as "use the default".
            m_regAppDic.TryGetValue(i_regAppName, out cnt);
            return cnt;
        }
        internal int NumberOfRegApps(long i_handle)
        {
            Dictionary<string, KeyValuePair<DxfCode, object>[]> perHandleList;
            // -1 means no data is stored for this handle; a handle whose applications were all
            // removed gives 0.
            if (!m_perHdlDatDic.TryGetValue(i_handle, out perHandleList))
                return -1;
            return perHandleList.Keys.Count;
        }

        internal static DxfCode? GetDxfCode(object i_obj)
        {
            if (i_obj == null)
            {
                return null;
            }
            else if (i_obj is string)
            {
                // Surrounding whitespace is trimmed, so " { " also counts as a control string.
                var str = ((string)i_obj).Trim();
                if (str == "{" || str == "}")
                {
                    return DxfCode.ExtendedDataControlString;
                }
                return DxfCode.ExtendedDataAsciiString;
            }
            // Added for HmGeometry
            else if (i_obj is HmVector3D)
            {
                // HmVector3D maps to the world-direction code and HmPoint3D to the plain
                // coordinate code; ConvertTeighaXDataValueToHm does the reverse mapping when
                // loading.
                return DxfCode.ExtendedDataWorldXDir;
            }
            else if (i_obj is HmPoint3D)
            {
                return DxfCode.ExtendedDataXCoordinate;
            }
            else if (i_obj is double)
            {
                return DxfCode.ExtendedDataReal;
            }
            else if (i_obj is int)
            {
                return DxfCode.ExtendedDataInteger32;
            }
            else if (i_obj is short || i_obj is ushort)
            {
                return DxfCode.ExtendedDataInteger16;
            }
            else if (i_obj is long)
            {
                // A long is always taken as a handle, matching how loaded handles are stored as
                // their long value.
                return DxfCode.ExtendedDataHandle;
            }
            else if (i_obj is byte[])
            {
                return DxfCode.ExtendedDataBinaryChunk;
            }
            // Any other type, such as float, bool or uint, has no code, which makes
            // NewHmResultBufferItem throw and SetItem return false.
            return null;
        }


        /// <summary>
        /// Create new resultbuffer
        /// </summary>
        /// <param name="i_regAppName">Target registered application name</param>
        /// <returns></returns>
        public KeyValuePair<DxfCode, object>[] NewHmResultBuffer(string i_regAppName)
        {
            // The name must be well formed and already registered through SetRegApp, otherwise an
            // ArgumentException is thrown.
            if (!IsValidRegAppName(i_regAppName) || !HasRegApp(i_regAppName))
            { 
                throw new ArgumentException();
            }

            int cnt = NumberOfItems(i_regAppName);

            
            if (cnt < 1)
            { 
                cnt = DefaultNumberOfItems;
            }

            // Only slot 0 is filled; the other slots stay default pairs with code 0 and a null
            // value until they are set.
            var hmResBuf = new KeyValuePair<DxfCode, object>[cnt];
            hmResBuf[0] = new KeyValuePair<DxfCode, object>(DxfCode.ExtendedDataRegAppName, i_regAppName);
            return hmResBuf;
        }

        public static KeyValuePair<DxfCode, object> NewHmResultBufferItem(DxfCode i_dxfCode, object i_objVal)
        {
            return new KeyValuePair<DxfCode, object>(i_dxfCode, i_objVal);
        }
        /// <summary>
        /// Picks the code from the value's runtime type and throws ArgumentException when
        /// GetDxfCode finds none.
        /// </summary>
        public static KeyValuePair<DxfCode, object> NewHmResultBufferItem(object i_objVal)
        {
            var code = GetDxfCode(i_objVal);
            if (!code.HasValue)
            {
                throw new ArgumentException();
            }
            return new KeyValuePair<DxfCode, object>(code.Value, i_objVal);
        }

        /// <summary>
        /// We have to load existent xdata from the database when starting application.
        /// </summary>
        internal bool LoadDatabase()
        {
            // Returns false without reading anything when there is no database or the document has
            // no entities or no registered applications.
            Database db = Document.GetDatabase();
            if (db == null)
                return false;
            if (Document.Entities.Count == 0 || Document.RegApps.Count == 0)
                return false;

            using (Transaction tr = db.TransactionManager.StartTransaction())
            {
                var appNames = Document.RegApps.ReadNames();
                // Only entities in the current space (model or paper) are read; other block
                // definitions are not scanned.
                using (BlockTableRecord btr = tr.GetObject(db.CurrentSpaceId, OpenMode.ForRead) as BlockTableRecord)
                {
                    foreach (ObjectId id in btr)
                    {
                        // Erased objects are not opened, while objects on locked layers are forced
                        // open for reading.
                        using (DBObject obj = tr.GetObject(id, OpenMode.ForRead, false, true))
                        {
                            foreach (var appName in appNames)
                            {
                                using (ResultBuffer rb = obj.GetXDataForApplication(appName))
                                {
                                    if (rb == null)
                                        continue;
                                    TypedValue[] arry = rb.AsArray();
                                    if (arry.Length == 0)
                                        continue;

                                    // The first array found for an application sets its registered
                                    // slot count to that array's length; later arrays of other
                                    // lengths keep their own length.
                                    if (!HasRegApp(appName))
                                    {
                                        SetRegApp(appName, arry.Length);
                                    }
                                    if (appName.IsNullOrEmpty())
                                        continue;

                                    
                                    // Each TypedValue keeps its type code as the DxfCode, and its
                                    // value is converted so that points and handles match the
                                    // in-memory types.
                                    var hmRb = new KeyValuePair<DxfCode, object>[arry.Length];
                                    for (int i = 0; i < arry.Length; i++)
                                        hmRb[i] = new KeyValuePair<DxfCode, object>((DxfCode)arry[i].TypeCode, ConvertTeighaXDataValueToHm(arry[i].TypeCode, arry[i].Value));
                                    SetResultBuffer(id.Handle.Value, appName, hmRb);
                                   
                                }
                            }
                        }
                    }
                }

              
            }
            // True even when no entity had any xdata.
            return true;
        }

        private object ConvertTeighaXDataValueToHm(int i_dxfCode, object value)
        {
            if (value is Teigha.Geometry.Point3d)
            {
                var p3d = (Teigha.Geometry.Point3d)value;
                // Codes 1012 and 1013 hold world displacement and direction, so they become
                // vectors; every other point-valued code becomes an HmPoint3D.
                if (i_dxfCode == 1012 || i_dxfCode == 1013)
                {
                    return p3d.ToHmVector3d();
                }
                else
                {
                    return p3d.ToHmPoint3d();
                }
            }
            else if (value is Teigha.DatabaseServices.Handle)
            {
                var handle = (Teigha.DatabaseServices.Handle)value;
                // A handle is stored as its long value, which GetDxfCode later maps back to the
                // handle code.
                return handle.Value;
            }
            return value;
        }

        internal bool SetItem(long i_handle, string i_regAppName, int i_index, object i_dataItem, DxfCode? i_itemCode = null)
        {
            if (i_dataItem == null)
                return false;

            // Without an explicit code the value's type decides it; an unsupported type makes the
            // call return false with nothing stored.
            if (!i_itemCode.HasValue)
            {
                var code = GetDxfCode(i_dataItem);
                if (!code.HasValue)
                    return false;
                i_itemCode = code.Value;
            }

            KeyValuePair<DxfCode, object>[] hmResBuf = null;
            Dictionary<string, KeyValuePair<DxfCode, object>[]> hmResBufOfApp = null;
            if (!m_perHdlDatDic.TryGetValue(i_handle, out hmResBufOfApp)
                || !hmResBufOfApp.TryGetValue(i_regAppName, out hmResBuf))
            {
                // No array exists yet for this handle and application, so one is built with the
                // registered count, registering the default count for an unknown name.
                int cnt = NumberOfItems(i_regAppName);
                if (cnt <= 0)
                {
                    cnt = DefaultNumberOfItems;
                    SetRegApp(i_regAppName, cnt);
                }

                hmResBuf = new KeyValuePair<DxfCode, object>[cnt];
                hmResBuf[0] = new KeyValuePair<DxfCode, object>(DxfCode.ExtendedDataRegAppName, i_regAppName);
                if (hmResBufOfApp == null)
                {
                    // SetResultBuffer also creates the handle's dictionary, which is needed when
                    // the handle has no data yet.
                    hmResBufOfApp = SetResultBuffer(i_handle, i_regAppName, hmResBuf);
                }
                else
                {
                    hmResBufOfApp.Add(i_regAppName, hmResBuf);
                }

            }

            // An index past the end grows the array to exactly index + 1; with 15 slots and index
            // 20 the new array has 21 slots, the first 15 copied.
            if (i_index >= hmResBuf.Length)
            {
                var newHmResBuf = new KeyValuePair<DxfCode, object>[i_index + 1];
                for(int i = 0; i < hmResBuf.Length; i++)
                    newHmResBuf[i] = hmResBuf[i];

                // The grown array replaces the stored one, and the registered count is raised too,
                // so later new arrays for this application start with 21 slots.
                SetResultBuffer(i_handle, i_regAppName, newHmResBuf);
                SetRegApp(i_regAppName, i_index + 1);
                hmResBuf = newHmResBuf;
            }

            // A negative index is not checked and throws IndexOutOfRangeException here.
            hmResBuf[i_index] = new KeyValuePair<DxfCode, object>((DxfCode)i_itemCode, i_dataItem);
            return true;
        }
        /// <summary>
        /// Replaces any array already stored for this handle and application, creating the handle's
        /// dictionary on first use, and returns that dictionary.
        /// </summary>
        internal Dictionary<string, KeyValuePair<DxfCode, object>[]> SetResultBuffer(long i_handle, string i_regAppName, KeyValuePair<DxfCode, object>[] i_hmResBuf = null)
        {
            Dictionary<string, KeyValuePair<DxfCode, object>[]> hmResBufOfApp = null;
            if (!m_perHdlDatDic.TryGetValue(i_handle, out hmResBufOfApp))
            {
                hmResBufOfApp = new Dictionary<string, KeyValuePair<DxfCode, object>[]>();
                m_perHdlDatDic.Add(i_handle, hmResBufOfApp);
            }
            else if (hmResBufOfApp.ContainsKey(i_regAppName))
            {
                hmResBufOfApp.Remove(i_regAppName);
            }

            // A null buffer becomes an empty array of the registered count; unlike
            // NewHmResultBuffer, slot 0 is not set to the application name.
            if (i_hmResBuf == null)
            {
                int cnt = NumberOfItems(i_regAppName);
                if (cnt <= 0)
                {
                    cnt = DefaultNumberOfItems;
                    SetRegApp(i_regAppName, cnt);
                }
                i_hmResBuf = new KeyValuePair<DxfCode, object>[cnt];
            }

            hmResBufOfApp.Add(i_regAppName, i_hmResBuf);
            return hmResBufOfApp;
        }

        /// <summary>
        /// Null means the handle or application has no array or the index is past its end; a slot
        /// that was never set or was cleared returns a default pair, not null.
        /// </summary>
        internal KeyValuePair<DxfCode, object>? GetItem(long i_handle, string i_regAppName, int i_index)
        {
            Dictionary<string, KeyValuePair<DxfCode, object>[]> hmResBufOfApp = null;
            if (!m_perHdlDatDic.TryGetValue(i_handle, out hmResBufOfApp))
            {
                return null;
            }

            KeyValuePair<DxfCode, object>[] hmResBuf = null;
            if (!hmResBufOfApp.TryGetValue(i_regAppName, out hmResBuf) || i_index >= hmResBuf.Length)
            {
                return null;
            }

            return hmResBuf[i_index];
        }
        /// <summary>
        /// When false, o_retResBuf is null.
        /// </summary>
        internal bool GetResultBuffer(long i_handle, string i_regAppName, out KeyValuePair<DxfCode, object>[] o_retResBuf)
        {
            o_retResBuf = null;
            Dictionary<string, KeyValuePair<DxfCode, object>[]> hmResBufOfApp = null;
            if (!m_perHdlDatDic.TryGetValue(i_handle, out hmResBufOfApp))
            {
                return false;
            }
            return hmResBufOfApp.TryGetValue(i_regAppName, out o_retResBuf);
        }
        /// <summary>
        /// Remove all xdatas of specified registered application name.
        /// </summary>
        /// <param name="i_regAppName">Target registered name to remove xdatas</param>
        /// <returns></returns>
        internal bool RemoveAllXDataOfRegApp(string i_regAppName, bool i_removeRegAppAlso = false)
        {
            // The result is true only if every stored handle had data for this application and,
            // when asked, the registration was also removed; with no handles at all only the
            // registration removal can make it false.
            bool result = true;
            foreach (var pair in m_perHdlDatDic)
            {
                
                // Handle entries stay in the dictionary even when their last application is
                // removed.
                result &= pair.Value.Remove(i_regAppName);
            }

            if (i_removeRegAppAlso)
            { 
                result &= m_regAppDic.Remove(i_regAppName);
            }

            return result;
        }

        internal bool RemoveXData(long i_handle, string i_regAppName)
        {
            Dictionary<string, KeyValuePair<DxfCode, object>[]> hmResBufOfApp = null;
            if (!m_perHdlDatDic.TryGetValue(i_handle, out hmResBufOfApp))
                return false;

            // The handle's entry stays even if it becomes empty.
            return hmResBufOfApp.Remove(i_regAppName);
        }

        internal bool ClearItem(long i_handle, string i_regAppName, int i_index)
        {
            Dictionary<string, KeyValuePair<DxfCode, object>[]> hmResBufOfApp = null;
            if (!m_perHdlDatDic.TryGetValue(i_handle, out hmResBufOfApp))
            { 
                return false;
            }

            KeyValuePair<DxfCode, object>[] hmResBuf = null;
            if (!hmResBufOfApp.TryGetValue(i_regAppName, out hmResBuf))
            {
                return false;
            }
            if (i_index >= hmResBuf.Length)
            { 
                return false;
            }
            // The slot is reset to code 0 and a null value, and the array keeps its length; slot
            // 0, holding the application name, can be cleared this way too.
            hmResBuf[i_index] = default(KeyValuePair<DxfCode, object>);
            return true;
        }
        /// <summary>
        /// Removes all registrations and all stored data; the store is only filled again by
        /// LoadDatabase or later SetItem calls.
        /// </summary>
        internal void Clear()
        {
            m_regAppDic.Clear();
            m_perHdlDatDic.Clear();
        }
    }
}
