// Stand-in for Teigha.Runtime.FileStreamBuf (ODA Teigha .NET API); not the real product.
using System.IO;

namespace Teigha.Runtime
{
  public partial class FileStreamBuf : StreamBuf
  {
    readonly FileStream m_stream;

    public FileStreamBuf(string fileName) : this(fileName, true, FileShareMode.DenyNo, FileCreationDisposition.OpenExisting) { }

    public FileStreamBuf(string fileName, bool isRead, FileShareMode shareMode, FileCreationDisposition creationDisposition)
    {
      FileMode mode = creationDisposition == FileCreationDisposition.CreateAlways ? FileMode.Create : FileMode.Open;
      // Ignores shareMode and always shares read and write, unlike Teigha, which applies it.
      m_stream = new FileStream(fileName, mode, isRead ? FileAccess.Read : FileAccess.ReadWrite, FileShare.ReadWrite);
    }

    internal override Stream Stream => m_stream;

    protected override void Dispose(bool disposing)
    {
      if (disposing) m_stream.Dispose();
      base.Dispose(disposing);
    }
  }
}
