// Stand-in for Teigha.Geometry.CoordinateSystem3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>An origin with X and Y axis vectors (not necessarily unit); Z is their cross product.</summary>
  public partial struct CoordinateSystem3d
  {
    public CoordinateSystem3d(Point3d origin, Vector3d xAxis, Vector3d yAxis)
    {
      Origin = origin;
      Xaxis = xAxis;
      Yaxis = yAxis;
    }

    public Point3d Origin { get; }
    public Vector3d Xaxis { get; }
    public Vector3d Yaxis { get; }
    public Vector3d Zaxis => Xaxis.CrossProduct(Yaxis).GetNormal();
  }
}
