// Stand-in for LanlaZa.EditorInput.SelectionFilter (the CAD host's API); not the real product.
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Teigha.DatabaseServices;

namespace LanlaZa.EditorInput
{
  /// <summary>
  /// A selection filter: every item must match. The stand-in knows the entity type (0, a comma list of DXF names with
  /// wildcards) and the extended data's application (1001).
  /// </summary>
  public partial class SelectionFilter
  {
    readonly TypedValue[] m_values;

    public SelectionFilter(TypedValue[] value) { m_values = value; }

    internal bool Matches(ObjectId id)
    {
      if (id.IsNull || id.IsErased) return false;
      foreach (TypedValue tv in m_values)
      {
        switch (tv.TypeCode)
        {
          case (short)DxfCode.Start:
            if (!Like(id.ObjectClass.DxfName, (string)tv.Value)) return false;
            break;
          case (short)DxfCode.ExtendedDataRegAppName:
            ResultBuffer xdata = Open(id).XData;
            if (xdata == null || !xdata.AsArray().Any(v => v.TypeCode == tv.TypeCode && Like((string)v.Value, (string)tv.Value))) return false;
            break;
          default:
            throw new NotSupportedException("Selection filter code " + tv.TypeCode + " is not known to the host stand-in");
        }
      }
      return true;
    }

    static DBObject Open(ObjectId id)
    {
      using (Transaction tr = id.Database.TransactionManager.StartTransaction())
      {
        DBObject obj = tr.GetObject(id, OpenMode.ForRead);
        tr.Commit();
        return obj;
      }
    }

    static bool Like(string value, string patterns) =>
      patterns.Split(',').Any(p => Regex.IsMatch(value ?? "", "^" + Regex.Escape(p.Trim()).Replace(@"\*", ".*").Replace(@"\?", ".") + "$", RegexOptions.IgnoreCase));
  }
}
