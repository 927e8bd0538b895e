// Stand-in for Teigha.Geometry.Scale3d (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  /// <summary>Scale factors along X, Y and Z.</summary>
  public partial struct Scale3d
  {
    public double m_x;
    public double m_y;
    public double m_z;

    public Scale3d(double x, double y, double z)
    {
      m_x = x;
      m_y = y;
      m_z = z;
    }

    public Scale3d(double factor) : this(factor, factor, factor) { }

    public double X => m_x;
    public double Y => m_y;
    public double Z => m_z;
  }
}
