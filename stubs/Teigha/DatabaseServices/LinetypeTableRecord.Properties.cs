// Stand-in for Teigha.DatabaseServices.LinetypeTableRecord (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;

namespace Teigha.DatabaseServices
{
  public partial class LinetypeTableRecord
  {
    readonly List<double> m_dashes = new List<double>();

    public string AsciiDescription { get; set; } = "";
    public string Comments { get; set; } = "";
    public double PatternLength { get; set; }

    /// <summary>The number of dashes; setting it keeps the first lengths and pads with zeros.</summary>
    public int NumDashes
    {
      get => m_dashes.Count;
      set
      {
        while (m_dashes.Count > value) m_dashes.RemoveAt(m_dashes.Count - 1);
        while (m_dashes.Count < value) m_dashes.Add(0);
      }
    }

    public double DashLengthAt(int index) => m_dashes[index];

    public void SetDashLengthAt(int index, double value) => m_dashes[index] = value;
  }
}
