// Stand-in for Teigha.DatabaseServices.RasterImageDef (ODA Teigha .NET API); not the real product.
using System;
using System.IO;
using Teigha.Geometry;

namespace Teigha.DatabaseServices
{
  /// <summary>An image file used by raster images; loading reads its pixel size.</summary>
  public partial class RasterImageDef : DBObject
  {
    const string DictionaryKey = "ACAD_IMAGE_DICT";

    public static ObjectId GetImageDictionary(Database database)
    {
      var nod = (DBDictionary)database.NamedObjectsDictionaryId.Object;
      return nod.Contains(DictionaryKey) ? nod.GetAt(DictionaryKey) : ObjectId.Null;
    }

    public static ObjectId CreateImageDictionary(Database database)
    {
      ObjectId id = GetImageDictionary(database);
      return id.IsNull ? ((DBDictionary)database.NamedObjectsDictionaryId.Object).SetAt(DictionaryKey, new DBDictionary()) : id;
    }

    public string SourceFileName { get; set; } = "";

    public bool IsLoaded { get; private set; }

    /// <summary>Pixel width and height.</summary>
    public Vector2d Size { get; private set; } = new Vector2d(1, 1);

    public void Load()
    {
      string path = SourceFileName;
      if (!Path.IsPathRooted(path) && Database != null && !string.IsNullOrEmpty(Database.Filename))
        path = Path.Combine(Path.GetDirectoryName(Database.Filename) ?? "", path);
      if (File.Exists(path))
      {
        try
        {
          using (var image = System.Drawing.Image.FromFile(path)) Size = new Vector2d(image.Width, image.Height);
        }
        catch (OutOfMemoryException) { }
        catch (ArgumentException) { }
      }
      IsLoaded = true;
    }

    public void Unload(bool modifyDatabase) => IsLoaded = false;

    /// <summary>Uses the given image description (its pixel size) in place of the file's.</summary>
    public void SetImage(IntPtr imageDescription, IntPtr fileMemoryBuffer, bool modifyDatabase)
    {
      if (NativeObjects.Target(imageDescription) is Teigha.GraphicsInterface.GIRasterImageDesc desc)
        Size = new Vector2d(desc.Width, desc.Height);
    }
  }
}
