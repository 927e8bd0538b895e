// Stand-in for Teigha.DatabaseServices.Material (ODA Teigha .NET API); not the real product.
namespace Teigha.DatabaseServices
{
  public partial class Material : DBObject
  {
    public string Name { get; set; } = "";
  }
}
