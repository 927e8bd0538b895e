// Stand-in for Teigha.DatabaseServices.Rectangle3d (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>Four corners of a rectangle in space.</summary>
  public partial struct Rectangle3d
  {
    public Rectangle3d(Point3d upperLeft, Point3d upperRight, Point3d lowerLeft, Point3d lowerRight)
    {
      UpperLeft = upperLeft;
      UpperRight = upperRight;
      LowerLeft = lowerLeft;
      LowerRight = lowerRight;
    }

    public Point3d UpperLeft { get; }
    public Point3d UpperRight { get; }
    public Point3d LowerLeft { get; }
    public Point3d LowerRight { get; }
  }
}
