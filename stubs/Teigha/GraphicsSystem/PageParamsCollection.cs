// Stand-in for Teigha.GraphicsSystem.PageParamsCollection (ODA Teigha .NET API); not the real product.
using System.Collections.ObjectModel;

namespace Teigha.GraphicsSystem
{
  public partial class PageParamsCollection : Collection<PageParams>
  {
  }
}
