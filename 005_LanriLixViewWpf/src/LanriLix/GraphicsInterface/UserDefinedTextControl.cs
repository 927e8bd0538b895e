/*
 * Declares an assembly-internal holder for one piece of text: its color index, Left and Top
 * values, string, font size, angle and an IsHUD flag, with no behavior of its own.
 */
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.Colors;
using Teigha.Runtime;
using System.Windows;
using Teigha.DatabaseServices;
using HmGeometry;


using Teigha.GraphicsSystem;
using Airhack;

namespace LanriLix.GraphicsInterface
{
    internal class UserDefinedTextData
    {
        internal short ColorIndex { get; set; }
        internal double Left { get; set; }
        internal double Top { get; set; }
        internal string Text { get; set; }
        internal double FontSize { get; set; }
        internal bool IsHUD { get; set; }
        internal double Angle { get; set; }
    }

}
