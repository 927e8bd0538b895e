/*
 * Stores an arbitrary object in an entity's xdata. The object is serialized to XML, the bytes are
 * sliced into binary chunks under one application name, and the array is written through
 * HmXDataManager's SetXData. Reading reverses the path: the chunks after the name entry are joined
 * into a stream and deserialized. The ViewControlUI methods fix the application name, and all
 * public methods turn any exception into false.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using Teigha.DatabaseServices;

using LanriLix.Entities;

namespace LanriLix
{
    public static class HmXDataManagerForViewControlUI
    {
        /// <summary>
        /// Each binary chunk holds at most 127 bytes, so a 300-byte XML document becomes chunks of
        /// 127, 127 and 46 bytes after the name entry.
        /// </summary>
        private const int MaxChunkSize = 127;
        private const string ViewControlUIRegAppName = "ViewControlUI";

        public static bool SetXDataViewControlUI(this HmEntity ent, object obj)
        {
            return ent.SetXDataSerialize(obj, ViewControlUIRegAppName);
        }

        /// <summary>
        /// The serializer's root type is object, with the value's runtime type passed as an extra
        /// known type so it can be written. Besides the write through SetXData, the chunk array is
        /// also stored in ent.XData, which GetXDataViewDesirialize reads first.
        /// </summary>
        public static bool SetXDataSerialize(this HmEntity ent, object obj, string appName)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(object), obj == null ? Type.EmptyTypes : new[] { obj.GetType() });
                using (var stream = new MemoryStream())
                {
                    serializer.Serialize(stream, obj);
                    stream.Position = 0;

                    var application = StreamToHmResBuf(stream, appName); // Split XML data into 127 characters

                    if (application == null) return false;

                    ent.SetXData(application);
                    //  for updating undo buffer to allow undo
                    ent.XData = application;
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Uses the same serialization but returns the result of SetXData and leaves ent.XData
        /// untouched.
        /// </summary>
        public static bool SetXDataSerializeDirectRegApps(this HmEntity ent, object obj, string appName)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(object), obj == null ? Type.EmptyTypes : new[] { obj.GetType() });
                using (var stream = new MemoryStream())
                {
                    serializer.Serialize(stream, obj);
                    stream.Position = 0;

                    var application = StreamToHmResBuf(stream, appName); // Split XML data into 127 characters

                    if (application == null) return false;

                    if (ent.SetXData(application) == false) return false;
                    return true;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool GetXDataViewControlUI(this HmEntity ent, ref object obj)
        {
            return ent.GetXDataViewDesirialize(ViewControlUIRegAppName, ref obj);
        }

        /// <summary>
        /// Prefers ent.XData when it holds a chunk array and falls back to HmXData through
        /// GetXData. An entry after the name that is not a byte array makes the cast in
        /// HmResBufToStream throw, and like any exception here that yields false.
        /// </summary>
        public static bool GetXDataViewDesirialize(this HmEntity ent, string appName, ref object obj)
        {
            try
            {
                var bufArray = ent.XData as KeyValuePair<DxfCode, object>[];
                if (bufArray == null)
                {
                    bufArray = ent.GetXData(appName);
                }

                if (bufArray != null)
                {
                    using (var stream = HmResBufToStream(bufArray)) // Concat sliced strings
                    {
                        var serializer = new XmlSerializer(typeof(object));
                        obj = serializer.Deserialize(stream);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads only ent.XData; when nothing is stored there it returns false without consulting
        /// HmXData.
        /// </summary>
        public static bool GetXDataViewDesirializeDirectRegApps(this HmEntity ent, string appName, ref object obj)
        {
            try
            {
                var bufArray = ent.XData as KeyValuePair<DxfCode, object>[];
                if (bufArray != null)
                {
                    using (var stream = HmResBufToStream(bufArray)) // Concat sliced strings
                    {
                        var serializer = new XmlSerializer(typeof(object));
                        obj = serializer.Deserialize(stream);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Builds the same chunk layout as StreamToHmResBuf, but as a Teigha ResultBuffer with raw
        /// codes 1001 for the name and 1004 for binary chunks.
        /// </summary>
        private static ResultBuffer StreamToResBuf(MemoryStream ms, string appName)
        {
            ResultBuffer result = new ResultBuffer(new TypedValue(1001, appName)); // append regAppName

            for (int i = 0; i < ms.Length; i += MaxChunkSize)
            {
                int size = (int)Math.Min(ms.Length - i, MaxChunkSize);
                byte[] val = new byte[size];
                ms.Read(val, 0, size);
                result.Add(new TypedValue(1004, val));
            }

            return result;
        }

        /// <summary>
        /// Entry 0 is the application name. The stream is read from its current position, so
        /// callers rewind it first.
        /// </summary>
        private static KeyValuePair<DxfCode, object>[] StreamToHmResBuf(MemoryStream ms, string appName)
        {
            List<KeyValuePair<DxfCode, object>> results = new List<KeyValuePair<DxfCode, object>>();

            results.Add(new KeyValuePair<DxfCode, object>(DxfCode.ExtendedDataRegAppName, appName));

            for (int i = 0; i < ms.Length; i += MaxChunkSize)
            {
                int size = (int)Math.Min(ms.Length - i, MaxChunkSize);
                byte[] val = new byte[size];
                // Each Read continues where the previous chunk ended, so the chunks join back into
                // the original bytes in order.
                ms.Read(val, 0, size);

                results.Add(new KeyValuePair<DxfCode, object>(DxfCode.ExtendedDataBinaryChunk, val));
            }

            return results.ToArray();
        }

        /// <summary>
        /// Concatenates the byte arrays of every entry after the first and rewinds the stream for
        /// the reader; the caller owns and disposes it.
        /// </summary>
        private static MemoryStream HmResBufToStream(KeyValuePair<DxfCode, object>[] values)
        {
            MemoryStream ms = new MemoryStream();

            for (int i = 1; i < values.Length; i++) // skip regAppName
            {
                byte[] val = (byte[]) values[i].Value;
                ms.Write(val, 0, val.Length);
            }

            ms.Position = 0;

            return ms;
        }
    } // end of class

}
