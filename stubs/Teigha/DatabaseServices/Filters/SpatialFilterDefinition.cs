// Stand-in for Teigha.DatabaseServices.Filters.SpatialFilterDefinition (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices.Filters
{
  /// <summary>The clip boundary (two points: a rectangle; more: a polygon) in the block's plane, with front and back clip distances.</summary>
  public partial class SpatialFilterDefinition
  {
    public SpatialFilterDefinition(Point2dCollection points, Vector3d normal, double elevation, double frontClip, double backClip, bool enabled)
    {
      Points = new Point2dCollection(points.ToArray());
      Normal = normal;
      Elevation = elevation;
      FrontClip = frontClip;
      BackClip = backClip;
      Enabled = enabled;
    }

    public Point2dCollection Points { get; }
    public Vector3d Normal { get; }
    public double Elevation { get; }
    public double FrontClip { get; }
    public double BackClip { get; }
    public bool Enabled { get; }
  }
}
