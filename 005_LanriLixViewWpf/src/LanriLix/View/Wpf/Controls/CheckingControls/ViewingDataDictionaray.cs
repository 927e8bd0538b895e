using System.Collections.Generic;

namespace LanriLix.View.Wpf.Controls.CheckingControls
{
    /// <summary>The results of the last DIST and LIST checks, read by the host after the check ends.</summary>
    public static class ViewingDataDictionaray
    {
        /// <summary>DIST: start/end coordinates, distance, angles and deltas by name.</summary>
        public static Dictionary<string, double> DistDictionary { get; } = new Dictionary<string, double>();

        /// <summary>LIST: one line of text per listed property of the selected entities.</summary>
        public static List<string> ListCollection { get; } = new List<string>();
    }
}
