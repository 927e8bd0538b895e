/*
 * Derives UserDefinedSelectPointControl from the grip drawing control without new members; its
 * public constructor passes all four arguments to the base constructor, which is otherwise
 * reachable only inside the assembly or from subclasses.
 */
using HmGeometry;
using System.Windows;
using Teigha.Colors;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using LanriLix.GraphicsInterface;
using Teigha.DatabaseServices;

using Teigha.GraphicsSystem;
using Airhack;

namespace LanriLix.GraphicsInterface
{
    public class UserDefinedSelectPointControl : UserDefinedGripDrawingControl
    {
        public UserDefinedSelectPointControl(LayoutHelperDevice layoutHelperDevice, Database database, HmEditor editor , UserDefinedGripControlSettings settings) : base(layoutHelperDevice, database, editor, settings)
        {
        }
    }
}
