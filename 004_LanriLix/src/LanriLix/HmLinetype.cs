/*
 * A linetype record holding description text and a dash pattern.
 */
using System.Collections.Generic;

namespace LanriLix
{
    public class HmLinetype : HmSymbolTableRecord
    {
        public HmLinetype(string i_name) : base(i_name) { }

        public string Comments { get; set; }

        public string AsciiDescription { get; set; }

        public double PatternLength { get; set; }

        /// <summary>
        /// Stored apart from DashLengths.Count and PatternLength, and nothing here keeps the three
        /// consistent.
        /// </summary>
        public int NumDashes { get; set; }

        public List<double> DashLengths { get; set; } = new List<double>();
    }
}
