// Stand-in for LanlaZa.Internal.Windows.CuiItems (the LanlaZa host's CUI API); not the real product. Only the members used.
using System;

namespace LanlaZa.Internal.Windows
{
  [Flags]
  public enum CuiItems
  {
    ALL = -1,
  }
}
