// Stand-in for Teigha.DatabaseServices.Extents2d (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.DatabaseServices
{
  public partial struct Extents2d
  {
    public Extents2d(double minX, double minY, double maxX, double maxY)
    {
      MinPoint = new Teigha.Geometry.Point2d(minX, minY);
      MaxPoint = new Teigha.Geometry.Point2d(maxX, maxY);
    }

    public Teigha.Geometry.Point2d MinPoint { get; }
    public Teigha.Geometry.Point2d MaxPoint { get; }
  }
}
