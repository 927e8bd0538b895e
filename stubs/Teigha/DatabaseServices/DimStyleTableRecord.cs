// Stand-in for Teigha.DatabaseServices.DimStyleTableRecord (ODA Teigha .NET API); not the real product.
using System.Reflection;
using Teigha.Colors;

namespace Teigha.DatabaseServices
{
  /// <summary>A dimension style: the dimension variables as plain properties (defaults as in an imperial drawing).</summary>
  public partial class DimStyleTableRecord : SymbolTableRecord
  {
    public int Dimadec { get; set; } = 0;
    public bool Dimalt { get; set; } = false;
    public int Dimaltd { get; set; } = 2;
    public double Dimaltf { get; set; } = 25.4;
    public double Dimaltrnd { get; set; } = 0.0;
    public int Dimalttd { get; set; } = 2;
    public int Dimalttz { get; set; } = 0;
    public int Dimaltu { get; set; } = 2;
    public int Dimaltz { get; set; } = 0;
    public string Dimapost { get; set; } = "";
    public int Dimarcsym { get; set; } = 0;
    public double Dimasz { get; set; } = 0.18;
    public int Dimatfit { get; set; } = 3;
    public int Dimaunit { get; set; } = 0;
    public int Dimazin { get; set; } = 0;
    public string Dimblk1s { get; set; } = "";
    public string Dimblk2s { get; set; } = "";
    public string Dimblks { get; set; } = "";
    public double Dimcen { get; set; } = 0.09;
    public Color Dimclrd { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
    public Color Dimclre { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
    public Color Dimclrt { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
    public int Dimdec { get; set; } = 4;
    public double Dimdle { get; set; } = 0.0;
    public double Dimdli { get; set; } = 0.38;
    public char Dimdsep { get; set; } = '.';
    public double Dimexe { get; set; } = 0.18;
    public double Dimexo { get; set; } = 0.0625;
    public int Dimfrac { get; set; } = 0;
    public double Dimfxlen { get; set; } = 1.0;
    public bool DimfxlenOn { get; set; } = false;
    public double Dimgap { get; set; } = 0.09;
    public double Dimjogang { get; set; } = 0.7853981633974483;
    public int Dimjust { get; set; } = 0;
    public string Dimldrblks { get; set; } = "";
    public double Dimlfac { get; set; } = 1.0;
    public bool Dimlim { get; set; } = false;
    public ObjectId Dimltex1 { get; set; } = ObjectId.Null;
    public ObjectId Dimltex2 { get; set; } = ObjectId.Null;
    public ObjectId Dimltype { get; set; } = ObjectId.Null;
    public int Dimlunit { get; set; } = 2;
    public LineWeight Dimlwd { get; set; } = LineWeight.ByBlock;
    public LineWeight Dimlwe { get; set; } = LineWeight.ByBlock;
    public string Dimpost { get; set; } = "";
    public double Dimrnd { get; set; } = 0.0;
    public bool Dimsah { get; set; } = false;
    public double Dimscale { get; set; } = 1.0;
    public bool Dimsd1 { get; set; } = false;
    public bool Dimsd2 { get; set; } = false;
    public bool Dimse1 { get; set; } = false;
    public bool Dimse2 { get; set; } = false;
    public bool Dimsoxd { get; set; } = false;
    public int Dimtad { get; set; } = 0;
    public int Dimtdec { get; set; } = 4;
    public double Dimtfac { get; set; } = 1.0;
    public int Dimtfill { get; set; } = 0;
    public Color Dimtfillclr { get; set; } = Color.FromColorIndex(ColorMethod.ByBlock, 0);
    public bool Dimtih { get; set; } = true;
    public bool Dimtix { get; set; } = false;
    public double Dimtm { get; set; } = 0.0;
    public int Dimtmove { get; set; } = 0;
    public bool Dimtofl { get; set; } = false;
    public bool Dimtoh { get; set; } = true;
    public bool Dimtol { get; set; } = false;
    public int Dimtolj { get; set; } = 1;
    public double Dimtp { get; set; } = 0.0;
    public double Dimtsz { get; set; } = 0.0;
    public double Dimtvp { get; set; } = 0.0;
    public ObjectId Dimtxsty { get; set; } = ObjectId.Null;
    public double Dimtxt { get; set; } = 0.18;
    public int Dimtzin { get; set; } = 0;
    public bool Dimupt { get; set; } = false;
    public int Dimzin { get; set; } = 0;

    /// <summary>Copies every dimension variable of other.</summary>
    public void CopyFrom(DimStyleTableRecord other)
    {
      // Reflection copies each public property that is declared on this class, has a setter and
      // has a name starting with Dim, reading it from other. Properties inherited from
      // SymbolTableRecord, such as the name, are not copied. A null other throws when the first
      // getter is read.
      foreach (PropertyInfo p in typeof(DimStyleTableRecord).GetProperties())
        if (p.Name.StartsWith("Dim") && p.CanWrite && p.DeclaringType == typeof(DimStyleTableRecord)) p.SetValue(this, p.GetValue(other));
    }
  }
}
