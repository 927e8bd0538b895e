// Stand-in for LanlaZa.ApplicationServices.DocumentLock (the CAD host's API); not the real product.
using System;

namespace LanlaZa.ApplicationServices
{
  public sealed partial class DocumentLock : IDisposable
  {
    Document m_document;

    internal DocumentLock(Document document)
    {
      m_document = document;
      document.LockCount++;
    }

    public void Dispose()
    {
      if (m_document != null) m_document.LockCount--;
      m_document = null;
    }
  }
}
