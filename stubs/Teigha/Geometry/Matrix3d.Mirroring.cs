// Stand-in for Teigha.Geometry.Matrix3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial struct Matrix3d
  {
    /// <summary>Reflection through a line: a half turn about it.</summary>
    public static Matrix3d Mirroring(Line3d line) => Rotation(System.Math.PI, line.Direction, line.PointOnLine);
  }
}
