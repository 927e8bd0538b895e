/*
 * Stores and reads back extended entity data (XData) on drawing objects under one registered
 * application name, using the Teigha database API. The writers build a ResultBuffer that opens
 * with the app-name entry. It is followed by an optional 32-bit integer, then the plain strings,
 * then each point written as a comma-joined "x,y,z" string. The readers walk the buffer, start
 * collecting at the entry that matches the app name and stop at any other app name. They then sort
 * each string back into a point (three comma parts) or a plain value. Assigning the built buffer
 * to an object's XData is how every writer stores its data.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Teigha.DatabaseServices;
using Teigha.Geometry;

using LanriLix.Entities;

namespace LanriLix
{
    /// <summary>
    /// Stateless helper; each method opens or receives the object, does one read or one write, and
    /// shares nothing between calls.
    /// </summary>
    class XDataManager
    {
        /// <summary>
        /// Reads the layout written by the matching SetXData overloads: a type integer, plain
        /// strings and "x,y,z" point strings. It returns false when the entity has no XData or a
        /// point part fails to parse, and true otherwise, even if the app name never appears.
        /// </summary>
        internal static bool GetXData(ObjectId i_id, string i_regAppName, ref int i_type, ref List<string> i_values, ref Point3dCollection i_points)
        {
            // Both collections are replaced with new empty ones before reading, so the caller's
            // earlier contents are never appended to; i_type is left unchanged unless an integer
            // entry is found.
            i_values = new List<string>();
            i_points = new Point3dCollection();
            using (Entity entity = i_id.GetObject(OpenMode.ForRead) as Entity)
            {
                ResultBuffer buffer = entity.XData;
                if (buffer != null)
                {
                    // True while the enumerator is inside the section of the requested app; a
                    // buffer can hold sections for several apps one after another, each starting
                    // with its own app-name entry.
                    bool pIntoRectData = false;

                    ResultBufferEnumerator bufferEnum = buffer.GetEnumerator();
                    while (bufferEnum.MoveNext())
                    {
                        TypedValue typeValue = bufferEnum.Current;

                        // The app-name entry itself is checked before the collecting branch below,
                        // so the section switch takes effect on the same entry that opens it.
                        if (typeValue.TypeCode == (int)DxfCode.ExtendedDataRegAppName)
                        {
                            if ((string)typeValue.Value == i_regAppName)
                            {
                                pIntoRectData = true;
                            }
                            else
                            {
                                pIntoRectData = false;
                            }
                        }

                        if (pIntoRectData)
                        {
                            if (typeValue.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                            {
                                string value = (string)typeValue.Value;
                                // A string with exactly three comma-separated parts is treated as
                                // a point, for example "1.5,-2,0" becomes Point3d(1.5, -2, 0);
                                // "a,b" or "1,2,3,4" go to i_values instead.
                                string[] corndinates = value.Split(',');
                                if (corndinates.Length == 3)
                                {
                                    double x = 0;
                                    double y = 0;
                                    double z = 0;
                                    // The invariant culture matches the writers, so a comma is
                                    // never mistaken for a decimal separator. A failed part
                                    // returns false at once, and the points and values read so far
                                    // stay in the ref collections.
                                    if(!double.TryParse(corndinates[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
                                    {
                                        return false;
                                    }
                                    if(!double.TryParse(corndinates[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                                    {
                                        return false;
                                    }
                                    if(!double.TryParse(corndinates[2], NumberStyles.Float, CultureInfo.InvariantCulture, out z))
                                    {
                                        return false;
                                    }
                                    
                                    i_points.Add(new Point3d(x, y, z));
                                }
                                else
                                {
                                    i_values.Add(value);
                                }
                            }
                            else if (typeValue.TypeCode == (int)DxfCode.ExtendedDataInteger32)
                            {
                                // If the section holds more than one integer entry, the last one
                                // read wins.
                                i_type = (int)typeValue.Value;
                            }
                        }
                    }
                }
                else
                {
                    // No XData at all is the only case, apart from a parse failure, that reports
                    // false.
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Same section and point parsing as the ObjectId overload, but it works on an entity the
        /// caller has already opened, so it neither opens nor disposes it.
        /// </summary>
        private static bool GetXData(Entity i_entity, string i_regAppName, ref int i_type, ref List<string> i_values, ref Point3dCollection i_points)
        {
            i_values = new List<string>();
            i_points = new Point3dCollection();
            ResultBuffer buffer = i_entity.XData;
            if (buffer != null)
            {
                bool pIntoRectData = false;

                ResultBufferEnumerator bufferEnum = buffer.GetEnumerator();
                while (bufferEnum.MoveNext())
                {
                    TypedValue typeValue = bufferEnum.Current;

                    if (typeValue.TypeCode == (int)DxfCode.ExtendedDataRegAppName)
                    {
                        if ((string)typeValue.Value == i_regAppName)
                        {
                            pIntoRectData = true;
                        }
                        else
                        {
                            pIntoRectData = false;
                        }
                    }

                    if (pIntoRectData)
                    {
                        if (typeValue.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                        {
                            string value = (string)typeValue.Value;
                            string[] corndinates = value.Split(',');
                            if (corndinates.Length == 3)
                            {
                                double x = 0;
                                double y = 0;
                                double z = 0;
                                if (!double.TryParse(corndinates[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x))
                                {
                                    return false;
                                }
                                if (!double.TryParse(corndinates[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
                                {
                                    return false;
                                }
                                if (!double.TryParse(corndinates[2], NumberStyles.Float, CultureInfo.InvariantCulture, out z))
                                {
                                    return false;
                                }

                                i_points.Add(new Point3d(x, y, z));
                            }
                            else
                            {
                                i_values.Add(value);
                            }
                        }
                        else if (typeValue.TypeCode == (int)DxfCode.ExtendedDataInteger32)
                        {
                            i_type = (int)typeValue.Value;
                        }
                    }
                }
            }
            else
            {
                return false;
            }

            return false;
        }

        /// <summary>
        /// Opens the entity for write and replaces all of its XData with a single section for
        /// i_regAppName. The entries go in a fixed order: app name, integer type, each value
        /// string, then each point string.
        /// </summary>
        internal static void SetXData(ObjectId i_id, string i_regAppName, int i_type, List<string> i_values, Point3dCollection i_points)
        {
            using (Entity entity = i_id.GetObject(OpenMode.ForWrite) as Entity)
            {
                // The app-name entry has to come first, because the readers only collect entries
                // that follow a matching app-name entry.
                using (ResultBuffer buffer = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, i_regAppName)))
                {
                    buffer.Add(new TypedValue((int)DxfCode.ExtendedDataInteger32, i_type));

                    for (int i = 0; i < i_values.Count; i++)
                    {
                        buffer.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, i_values[i]));
                    }

                    // Each point is stored as an ASCII string, not as a native point entry, which
                    // is why the readers tell points apart by counting comma parts.
                    TypedValue[] typeValues = new TypedValue[i_points.Count];
                    for (int i = 0; i < i_points.Count; ++i)
                    {
                        // The "R" round-trip format with the invariant culture makes
                        // double.TryParse in the readers return the same double, for example 0.1
                        // is written as "0.1" and 1e-20 as "1E-20", both of which
                        // NumberStyles.Float accepts. A value string in i_values that has exactly
                        // two commas will be read back as a point attempt, not as a value.
                        string strVal = i_points[i].X.ToString("R", CultureInfo.InvariantCulture) + "," + i_points[i].Y.ToString("R", CultureInfo.InvariantCulture) + "," + i_points[i].Z.ToString("R", CultureInfo.InvariantCulture);
                        typeValues[i] = new TypedValue((int)DxfCode.ExtendedDataAsciiString, strVal);
                        buffer.Add(typeValues[i]);
                    }

                    // Assigning the buffer is what writes it to the object; until then the entries
                    // exist only in the local buffer.
                    entity.XData = buffer;
                }
            }
        }

        /// <summary>
        /// Same layout as the ObjectId overload, for an entity the caller has already opened for
        /// write.
        /// </summary>
        internal static void SetXData(Entity i_entity, string i_regAppName, int i_type, List<string> i_values, Point3dCollection i_points)
        {
            using (ResultBuffer buffer = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, i_regAppName)))
            {
                buffer.Add(new TypedValue((int)DxfCode.ExtendedDataInteger32, i_type));

                for (int i = 0; i < i_values.Count; i++)
                {
                    buffer.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, i_values[i]));
                }

                TypedValue[] typeValues = new TypedValue[i_points.Count];
                for (int i = 0; i < i_points.Count; ++i)
                {
                    string strVal = i_points[i].X.ToString("R", CultureInfo.InvariantCulture) + "," + i_points[i].Y.ToString("R", CultureInfo.InvariantCulture) + "," + i_points[i].Z.ToString("R", CultureInfo.InvariantCulture);
                    typeValues[i] = new TypedValue((int)DxfCode.ExtendedDataAsciiString, strVal);
                    buffer.Add(typeValues[i]);
                }

                i_entity.XData = buffer;
            }
        }

        /// <summary>
        /// Writes only the app name and the plain strings, with no integer or point entries. It
        /// works on any DBObject, not only entities. A list of n strings gives a section of n + 1
        /// entries.
        /// </summary>
        internal static void SetXData(ObjectId i_id, string i_regAppName, List<string> i_values)
        {
            using (DBObject entity = i_id.GetObject(OpenMode.ForWrite))
            {
                using (ResultBuffer buffer = new ResultBuffer(new TypedValue((int)DxfCode.ExtendedDataRegAppName, i_regAppName)))
                {
                    for (int i = 0; i < i_values.Count; i++)
                    {
                        buffer.Add(new TypedValue((int)DxfCode.ExtendedDataAsciiString, i_values[i]));
                    }

                    entity.XData = buffer;
                }
            }
        }

        /// <summary>
        /// Reads back what the string-only SetXData writes. Every ASCII string in the matching
        /// section goes into i_values as it is, so "1,2,3" stays a string here and is never turned
        /// into a point.
        /// </summary>
        internal static bool GetXData(ObjectId i_id, string i_regAppName, ref List<string> i_values)
        {
            i_values = new List<string>();
            using (DBObject entity = i_id.GetObject(OpenMode.ForRead))
            {
                // Any exception while reading the buffer is turned into a false result. Values
                // collected before the exception stay in i_values.
                try
                {
                    ResultBuffer buffer = entity.XData;
                    if (buffer != null)
                    {
                        bool pIntoRectData = false;

                        ResultBufferEnumerator bufferEnum = buffer.GetEnumerator();
                        while (bufferEnum.MoveNext())
                        {
                            TypedValue typeValue = bufferEnum.Current;

                            if (typeValue.TypeCode == (int)DxfCode.ExtendedDataRegAppName)
                            {
                                if ((string)typeValue.Value == i_regAppName)
                                {
                                    pIntoRectData = true;
                                }
                                else
                                {
                                    pIntoRectData = false;
                                }
                            }

                            if (pIntoRectData)
                            {
                                if (typeValue.TypeCode == (int)DxfCode.ExtendedDataAsciiString)
                                {
                                    string value = (string)typeValue.Value;
                                    // Integer entries in the section are skipped, so this reader
                                    // also returns the value and point strings of a section
                                    // written by the fuller SetXData overloads.
                                    i_values.Add(value);
                                }
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }

                    // True covers both a matching section and a buffer with no section for this
                    // app, in which case i_values is empty.
                    return true;
                }
                catch(Exception)
                {
                    return false;
                }                
            }
        }
    }
}
