/*
 * Declares UserDefinedNodeDrawingControl, a DrawableImp that exposes two parameterless events,
 * NodePointModified and RemoveSelectNode, with their delegate types; its constructor does nothing,
 * and no code here raises either event.
 */
using LanriLix.GraphicsInterface.UI;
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
    public class UserDefinedNodeDrawingControl : DrawableImp
    {
        public event NodePointModifiedEventHandler NodePointModified;
        public event RemoveSelectNodeEventHandler RemoveSelectNode; 
        public UserDefinedNodeDrawingControl()
        {


        }
        public delegate void NodePointModifiedEventHandler();
        public delegate void RemoveSelectNodeEventHandler();
    }
}
