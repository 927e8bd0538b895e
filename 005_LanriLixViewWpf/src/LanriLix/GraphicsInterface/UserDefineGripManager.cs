/*
 * Holds a list of ExGripDrag grips; the class declares only this property.
 */
using HmGeometry;
using System.Collections.Generic;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace LanriLix.GraphicsInterface
{
    public class UserDefineGripManager
    {

        public List<ExGripDrag> Grips { get; set; }
    }
}
