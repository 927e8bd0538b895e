// Stand-in for Teigha.DatabaseServices.Dimension (ODA Teigha .NET API); not the real product.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Teigha.Colors;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>
  /// A dimension. Its dimension variables are overrides: one not set reads the value of the dimension's style
  /// (DimensionStyle), or the default of a new style when there is none.
  /// </summary>
  public abstract partial class Dimension : Entity
  {
    readonly Dictionary<string, object> m_overrides = new Dictionary<string, object>();
    static readonly DimStyleTableRecord s_defaults = new DimStyleTableRecord();

    T Var<T>([CallerMemberName] string name = null)
    {
      if (m_overrides.TryGetValue(name, out object value)) return (T)value;
      var style = DimensionStyle.IsNull || DimensionStyle.IsErased ? s_defaults : (DimStyleTableRecord)DimensionStyle.Object;
      return (T)typeof(DimStyleTableRecord).GetProperty(name).GetValue(style);
    }

    void Set(object value, [CallerMemberName] string name = null) => m_overrides[name] = value;

    public int Dimadec { get => Var<int>(); set => Set(value); }
    public bool Dimalt { get => Var<bool>(); set => Set(value); }
    public int Dimaltd { get => Var<int>(); set => Set(value); }
    public double Dimaltf { get => Var<double>(); set => Set(value); }
    public double Dimaltrnd { get => Var<double>(); set => Set(value); }
    public int Dimalttd { get => Var<int>(); set => Set(value); }
    public int Dimalttz { get => Var<int>(); set => Set(value); }
    public int Dimaltu { get => Var<int>(); set => Set(value); }
    public int Dimaltz { get => Var<int>(); set => Set(value); }
    public string Dimapost { get => Var<string>(); set => Set(value); }
    public int Dimarcsym { get => Var<int>(); set => Set(value); }
    public double Dimasz { get => Var<double>(); set => Set(value); }
    public int Dimatfit { get => Var<int>(); set => Set(value); }
    public int Dimaunit { get => Var<int>(); set => Set(value); }
    public int Dimazin { get => Var<int>(); set => Set(value); }
    public string Dimblk1s { get => Var<string>(); set => Set(value); }
    public string Dimblk2s { get => Var<string>(); set => Set(value); }
    public string Dimblks { get => Var<string>(); set => Set(value); }
    public double Dimcen { get => Var<double>(); set => Set(value); }
    public Color Dimclrd { get => Var<Color>(); set => Set(value); }
    public Color Dimclre { get => Var<Color>(); set => Set(value); }
    public Color Dimclrt { get => Var<Color>(); set => Set(value); }
    public int Dimdec { get => Var<int>(); set => Set(value); }
    public double Dimdle { get => Var<double>(); set => Set(value); }
    public double Dimdli { get => Var<double>(); set => Set(value); }
    public char Dimdsep { get => Var<char>(); set => Set(value); }
    public double Dimexe { get => Var<double>(); set => Set(value); }
    public double Dimexo { get => Var<double>(); set => Set(value); }
    public int Dimfrac { get => Var<int>(); set => Set(value); }
    public double Dimfxlen { get => Var<double>(); set => Set(value); }
    public bool DimfxlenOn { get => Var<bool>(); set => Set(value); }
    public double Dimgap { get => Var<double>(); set => Set(value); }
    public double Dimjogang { get => Var<double>(); set => Set(value); }
    public int Dimjust { get => Var<int>(); set => Set(value); }
    public string Dimldrblks { get => Var<string>(); set => Set(value); }
    public double Dimlfac { get => Var<double>(); set => Set(value); }
    public bool Dimlim { get => Var<bool>(); set => Set(value); }
    public ObjectId Dimltex1 { get => Var<ObjectId>(); set => Set(value); }
    public ObjectId Dimltex2 { get => Var<ObjectId>(); set => Set(value); }
    public ObjectId Dimltype { get => Var<ObjectId>(); set => Set(value); }
    public int Dimlunit { get => Var<int>(); set => Set(value); }
    public LineWeight Dimlwd { get => Var<LineWeight>(); set => Set(value); }
    public LineWeight Dimlwe { get => Var<LineWeight>(); set => Set(value); }
    public string Dimpost { get => Var<string>(); set => Set(value); }
    public double Dimrnd { get => Var<double>(); set => Set(value); }
    public bool Dimsah { get => Var<bool>(); set => Set(value); }
    public double Dimscale { get => Var<double>(); set => Set(value); }
    public bool Dimsd1 { get => Var<bool>(); set => Set(value); }
    public bool Dimsd2 { get => Var<bool>(); set => Set(value); }
    public bool Dimse1 { get => Var<bool>(); set => Set(value); }
    public bool Dimse2 { get => Var<bool>(); set => Set(value); }
    public bool Dimsoxd { get => Var<bool>(); set => Set(value); }
    public int Dimtad { get => Var<int>(); set => Set(value); }
    public int Dimtdec { get => Var<int>(); set => Set(value); }
    public double Dimtfac { get => Var<double>(); set => Set(value); }
    public int Dimtfill { get => Var<int>(); set => Set(value); }
    public Color Dimtfillclr { get => Var<Color>(); set => Set(value); }
    public bool Dimtih { get => Var<bool>(); set => Set(value); }
    public bool Dimtix { get => Var<bool>(); set => Set(value); }
    public double Dimtm { get => Var<double>(); set => Set(value); }
    public int Dimtmove { get => Var<int>(); set => Set(value); }
    public bool Dimtofl { get => Var<bool>(); set => Set(value); }
    public bool Dimtoh { get => Var<bool>(); set => Set(value); }
    public bool Dimtol { get => Var<bool>(); set => Set(value); }
    public int Dimtolj { get => Var<int>(); set => Set(value); }
    public double Dimtp { get => Var<double>(); set => Set(value); }
    public double Dimtsz { get => Var<double>(); set => Set(value); }
    public double Dimtvp { get => Var<double>(); set => Set(value); }
    public double Dimtxt { get => Var<double>(); set => Set(value); }
    public int Dimtzin { get => Var<int>(); set => Set(value); }
    public bool Dimupt { get => Var<bool>(); set => Set(value); }
    public int Dimzin { get => Var<int>(); set => Set(value); }

    /// <summary>
    /// In this stub, these prefix, suffix and zero-suppression properties are plain stored values
    /// that neither read nor change Dimpost, Dimapost, Dimzin, Dimaltz, Dimazin, Dimtzin or
    /// Dimalttz. In Teigha they are views of those dimension variables, so setting Suffix there
    /// also changes Dimpost.
    /// </summary>
    public string Prefix { get; set; } = "";
    public string Suffix { get; set; } = "";
    public string AlternatePrefix { get; set; } = "";
    public string AlternateSuffix { get; set; } = "";
    public bool SuppressLeadingZeros { get; set; }
    public bool SuppressTrailingZeros { get; set; }
    public bool SuppressZeroFeet { get; set; }
    public bool SuppressZeroInches { get; set; }
    public bool SuppressAngularLeadingZeros { get; set; }
    public bool SuppressAngularTrailingZeros { get; set; }
    public bool AltSuppressLeadingZeros { get; set; }
    public bool AltSuppressTrailingZeros { get; set; }
    public bool AltSuppressZeroFeet { get; set; }
    public bool AltSuppressZeroInches { get; set; }
    public bool ToleranceSuppressLeadingZeros { get; set; }
    public bool ToleranceSuppressTrailingZeros { get; set; }
    public bool ToleranceSuppressZeroFeet { get; set; }
    public bool ToleranceSuppressZeroInches { get; set; }
    public bool AltToleranceSuppressLeadingZeros { get; set; }
    public bool AltToleranceSuppressTrailingZeros { get; set; }
    public bool AltToleranceSuppressZeroFeet { get; set; }
    public bool AltToleranceSuppressZeroInches { get; set; }

    /// <summary>The block that draws the dimension (none in the stand-in until one is set).</summary>
    public ObjectId DimBlockId { get; set; }

    public ObjectId DimensionStyle { get; set; }

    public string DimensionStyleName
    {
      get => DimensionStyle.IsNull ? "" : ((DimStyleTableRecord)DimensionStyle.Object).Name;
      set
      {
        var table = Database?.DimStyleTableId.Object as DimStyleTable;
        if (table != null && table.Has(value)) DimensionStyle = table[value];
      }
    }

    /// <summary>The text override; "" shows the measurement, "&lt;&gt;" stands for it inside other text.</summary>
    public string DimensionText { get; set; } = "";

    public bool DynamicDimension { get; set; }
    public double Elevation { get; set; }
    public double HorizontalRotation { get; set; }
    public Vector3d Normal { get; set; } = Vector3d.ZAxis;
    public AttachmentPoint TextAttachment { get; set; } = AttachmentPoint.MiddleCenter;
    public double TextLineSpacingFactor { get; set; } = 1.0;
    public LineSpacingStyle TextLineSpacingStyle { get; set; } = LineSpacingStyle.AtLeast;
    public Point3d TextPosition { get; set; }
    public double TextRotation { get; set; }
    public ObjectId TextStyleId { get; set; }
    public bool UsingDefaultTextPosition { get; set; } = true;
  }
}
