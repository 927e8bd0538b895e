// Stand-in for Teigha.Geometry.Tolerance (ODA Teigha .NET API); not the real product.
namespace Teigha.Geometry
{
  public partial struct Tolerance
  {
    public Tolerance(double equalVector, double equalPoint)
    {
      EqualVector = equalVector;
      EqualPoint = equalPoint;
    }

    public static Tolerance Global { get; set; } = new Tolerance(1e-12, 1e-10);

    public double EqualVector { get; }

    public double EqualPoint { get; }
  }
}
