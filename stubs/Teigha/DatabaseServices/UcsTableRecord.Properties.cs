// Stand-in for Teigha.DatabaseServices.UcsTableRecord (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  public partial class UcsTableRecord
  {
    public Point3d Origin { get; set; }
    public Vector3d XAxis { get; set; } = Vector3d.XAxis;
    public Vector3d YAxis { get; set; } = Vector3d.YAxis;
  }
}
