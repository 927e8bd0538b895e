// Stand-in for Teigha.DatabaseServices.SubentityId (ODA Teigha .NET API); not the real product.
using System;

namespace Teigha.DatabaseServices
{
  public partial struct SubentityId
  {
    public SubentityId(SubentityType type, IntPtr index)
    {
      Type = type;
      IndexPtr = index;
    }

    public SubentityType Type { get; }

    public IntPtr IndexPtr { get; }
  }
}
