/*
 * Reads a hatch pattern text file into a dictionary of named pattern items, each holding
 * description fields and line definitions. The constructor parses the given path and falls back to
 * acad.pat under ResourceFile in the current directory when that yields no dictionary. Parsing
 * goes line by line: blank and ';' lines are skipped, '*' lines start a new PatternItem keyed by
 * name, and other lines add a LineDef to the latest item. NameList and NameArray expose the keys
 * in sorted order.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

using LanriLix.Util;

namespace LanriLix
{
    public class HatchPatternFileReader
    {
        // 패턴 정보 저장
        private Dictionary<string, PatternItem> m_patterns;

        // 명명된 패턴리스트 정보 (알파벳 순)
        public List<string> NameList
        {
            get
            {
                // Copies the keys into a new list on each call, so sorting never touches the
                // dictionary; returns an empty list when nothing was loaded.
                List<string> modelList = (null != m_patterns) ? m_patterns.Keys.ToList() : new List<string>();
                modelList.Sort();

                return modelList;
            }
        }

        // 명명된 패턴 정보 (알파벳 순) - Array
        public string[] NameArray
        {
            get { return NameList.ToArray(); }
        }

        private HatchPatternFileReader()
        {
        }

        public HatchPatternFileReader(string i_fileName) : this()
        {
            if (false == string.IsNullOrEmpty(i_fileName))
            {
                m_patterns = ParsePatternFile(i_fileName);
            }

            // 기본 Pattern acad.pat 파일 사용
            if (null == m_patterns )
            {
                // Also reached when the given file exists but holds no '*' header, since parsing
                // then returns null; the fallback can itself return null.
                m_patterns = ParsePatternFile(Path.Combine(System.Environment.CurrentDirectory, "ResourceFile", "acad.pat"));
            }
        }

        private Dictionary<string, PatternItem> ParsePatternFile( string i_fileName  )
        {
            string strfileName = i_fileName.ToLower();

            // Case-insensitive suffix test: for "a.PAT" the lowered name has length 5 and ".pat"
            // sits at index 1, which equals 5 - 4.
            if (strfileName.LastIndexOf(".pat") != strfileName.Length - 4)
            {
                return null;
            }

            if (false == File.Exists(i_fileName))
            {
                return null;
            }

            Dictionary<string, PatternItem> patterns = null;

            var sr = new StreamReader(i_fileName);

            string inpStr = null;

            // Tracks the most recent header; every following data line attaches to it until the
            // next '*' line.
            PatternItem curItem = null;

            while ((inpStr = sr.ReadLine()) != null)
            {
                if (string.IsNullOrWhiteSpace(inpStr))
                {
                    continue;
                }

                if (';' == inpStr[0])
                {
                    continue;
                }

                if ('*' == inpStr[0])
                {
                    string name;
                    curItem = new PatternItem(inpStr, out name);
                    if (null != curItem)
                    {
                        if (null == patterns)
                        {
                            patterns = new Dictionary<string, PatternItem>();
                        }

                        // A repeated pattern name replaces the earlier item, so the last
                        // definition in the file wins.
                        patterns[name] = curItem;
                    }
                }
                else
                {
                    // Data lines are parsed by LineDef as comma-separated numbers.
                    curItem.AddLineDef(inpStr);
                }
            }

            sr.Close();
            // Null rather than empty when the file had no header line, which lets the constructor
            // detect it and fall back.
            return patterns;
        }

        private class LineDef
        {
            /// <summary>
            /// Read in degrees and stored in radians, e.g. 45 becomes about 0.785.
            /// </summary>
            public double m_angle;
            public double m_xOrig;
            public double m_yOrig;
            public double m_deltaX;
            public double m_deltaY;

            public List<double> m_dashes; // 점선 정보 

            private LineDef()
            {
            }

            public LineDef(string i_inpStr) : this()
            {
                if ( string.IsNullOrWhiteSpace(i_inpStr) )
                {
                    return;
                }

                string[] valueStringList = i_inpStr.Split(',');
                m_angle = MathExtensions.DegeeToRadian(System.Convert.ToDouble(valueStringList[0]));
                m_xOrig = System.Convert.ToDouble(valueStringList[1]);
                m_yOrig = System.Convert.ToDouble(valueStringList[2]);
                m_deltaX = System.Convert.ToDouble(valueStringList[3]);
                m_deltaY = System.Convert.ToDouble(valueStringList[4]);

                // Fields after the fifth are dash lengths; "0,0,0,0,.125,.1,-.05" gives dashes
                // [0.1, -0.05], while a five-field line leaves m_dashes null.
                if (valueStringList.Length > 5)
                {
                    for (int i = 5; i < valueStringList.Length; i++)
                    {
                        if (null == m_dashes)
                        {
                            m_dashes = new List<double>();
                        }

                        m_dashes.Add(System.Convert.ToDouble(valueStringList[i]));
                    }
                }
            }
        }

        private class PatternItem
        {
            public List<string> m_desc;
            public List<LineDef> m_lnDefs;

            private PatternItem()
            {
            }

            /// <summary>
            /// For "*BRICK, Brick pattern" o_name becomes "BRICK" and m_desc holds ["Brick
            /// pattern"]; o_name stays null for blank input or input not starting with '*'.
            /// </summary>
            public PatternItem(string i_inpStr, out string o_name) : this()
            {
                o_name = null;
                if (string.IsNullOrWhiteSpace(i_inpStr))
                {
                    return;
                }

                if ('*' != i_inpStr[0])
                {
                    return;
                }

                var descList = i_inpStr.Split(',');
                foreach (var item in descList)
                {
                    // 이름
                    if ('*' == item[0])
                    {
                        o_name = item.Substring(1).Trim();
                    }
                    else
                    {
                        if (null == m_desc)
                        {
                            m_desc = new List<string>();
                        }

                        m_desc.Add(item.Trim());
                    }
                }
            }

            /// <summary>
            /// Returns true once the parsed definition is appended, creating the list on first use;
            /// blank input returns false.
            /// </summary>
            public bool AddLineDef(string i_inpStr)
            {
                if (string.IsNullOrWhiteSpace(i_inpStr))
                {
                    return false;
                }

                LineDef tmpLineDef = new LineDef(i_inpStr);

                if (null == tmpLineDef)
                {
                    return false;
                }

                if (null == m_lnDefs)
                {
                    m_lnDefs = new List<LineDef>();
                }

                m_lnDefs.Add(tmpLineDef);

                return true;
            }
        }
    }
}
