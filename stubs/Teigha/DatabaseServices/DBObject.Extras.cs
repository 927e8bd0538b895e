// Stand-in for Teigha.DatabaseServices.DBObject (ODA Teigha .NET API); not the real product.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Teigha.DatabaseServices
{
  public abstract partial class DBObject
  {
    public AnnotativeStates Annotative { get; set; } = AnnotativeStates.False;

    /// <summary>The extended data of one application (its 1001 name first), or null when it has none.</summary>
    public ResultBuffer GetXDataForApplication(string applicationName)
    {
      TypedValue[] all = XData?.AsArray();
      if (all == null) return null;
      var group = new List<TypedValue>();
      bool inside = false;
      foreach (TypedValue tv in all)
      {
        if (tv.TypeCode == (short)DxfCode.ExtendedDataRegAppName) inside = string.Equals((string)tv.Value, applicationName, StringComparison.OrdinalIgnoreCase);
        if (inside) group.Add(tv);
      }
      return group.Count == 0 ? null : new ResultBuffer(group.ToArray());
    }
  }
}
