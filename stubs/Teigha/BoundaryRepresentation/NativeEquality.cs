// Stand-in for the ODA B-rep module's native equality operators (ODA Teigha .NET API); not the real product.
namespace Teigha.BoundaryRepresentation
{
  // Two wrappers are equal when they stand for the same native B-rep object.
  public abstract partial class BrepEntity
  {
    static unsafe bool OdBrEntity_op_Eq(OdBrEntity* a, OdBrEntity* b) => a == b;
  }

  public sealed partial class Hit
  {
    static unsafe bool OdBrHit_op_Eq(OdBrHit* a, OdBrHit* b) => a == b;
  }

  public abstract partial class MeshControl
  {
    static unsafe bool OdBrMeshControl_op_Eq(OdBrMeshControl* a, OdBrMeshControl* b) => a == b;
  }
}
