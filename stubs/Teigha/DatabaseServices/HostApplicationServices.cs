// Stand-in for Teigha.DatabaseServices.HostApplicationServices (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public abstract partial class HostApplicationServices
  {
    public static Database WorkingDatabase { get; set; }

    public virtual Teigha.Runtime.ProgressMeter NewProgressMeter() { throw new System.NotImplementedException(); }
  }
}
