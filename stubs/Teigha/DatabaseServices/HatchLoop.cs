// Stand-in for Teigha.DatabaseServices.HatchLoop (ODA Teigha .NET API); not the real product.
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>A hatch boundary: bulge vertices (a polyline loop) or 2D curves.</summary>
  public partial class HatchLoop
  {
    public HatchLoop(HatchLoopTypes loopType) { LoopType = loopType; }

    public HatchLoopTypes LoopType { get; }
    public bool IsPolyline => (LoopType & HatchLoopTypes.Polyline) != 0;
    public BulgeVertexCollection Polyline { get; } = new BulgeVertexCollection();
    public Curve2dCollection Curves { get; } = new Curve2dCollection();
  }
}
