/*
 * Abstract parent for the curve converters; it adds no members of its own beyond those inherited
 * from EntityControl.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using HmGeometry;
using DimStyleList = System.Collections.Generic.Dictionary<string, Teigha.DatabaseServices.ObjectId>;

using Teigha.DatabaseServices;
using Teigha.Geometry;
namespace LanriLix
{
    internal abstract class CurveControl : EntityControl
    {
        protected CurveControl()
        {

        }

    }
}
