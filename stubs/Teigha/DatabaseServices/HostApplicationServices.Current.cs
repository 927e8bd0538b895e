// Stand-in for Teigha.DatabaseServices.HostApplicationServices (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public abstract partial class HostApplicationServices
  {
    /// <summary>The application's services object.</summary>
    public static HostApplicationServices Current { get; set; }
  }
}
