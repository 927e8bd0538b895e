// Stand-in for Teigha.Geometry.Scale3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>Scale factors along X, Y and Z.</summary>
  public partial struct Scale3d
  {
    public Scale3d(double x, double y, double z)
    {
      X = x;
      Y = y;
      Z = z;
    }

    public Scale3d(double factor) : this(factor, factor, factor) { }

    public double X { get; }
    public double Y { get; }
    public double Z { get; }
  }
// Stand-in for Teigha.Geometry.Scale3d (ODA Teigha .NET API); not the real product. Only the members the Module1 slices call.
namespace Teigha.Geometry
{
    public unsafe partial struct Scale3d {
        public double m_x;
        public double m_y;
        public double m_z;
        internal Scale3d(double p0, double p1, double p2) { }
    }
}
