// Stand-in for Teigha.GraphicsInterface.ContextForDbDatabase (ODA Teigha .NET API); not the real product.
using Teigha.DatabaseServices;

namespace Teigha.GraphicsInterface
{
  /// <summary>The drawing context of a database for a device: the database and drawing settings.</summary>
  public partial class ContextForDbDatabase : Teigha.Runtime.RXObject
  {
    public ContextForDbDatabase(Database database) { Database = database; }

    public Database Database { get; }
    public System.Drawing.Color PaletteBackground { get; set; } = System.Drawing.Color.White;
    public bool UseGsModel { get; set; }
    public bool IsPlotGeneration { get; private set; }

    public void SetPlotGeneration(bool plotGeneration) => IsPlotGeneration = plotGeneration;
  }
}
