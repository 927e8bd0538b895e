// Stand-in for LanlaZa.ApplicationServices.DocumentCollection (the CAD host's API); not the real product.
using System;
using System.Collections;
using System.Collections.Generic;
using Teigha.DatabaseServices;

namespace LanlaZa.ApplicationServices
{
  public delegate void DocumentCollectionEventHandler(object sender, DocumentCollectionEventArgs e);

  public partial class DocumentCollectionEventArgs : EventArgs
  {
    public DocumentCollectionEventArgs(Document document) { Document = document; }

    public Document Document { get; }
  }

  /// <summary>The open documents; the active one is the current document and its database the working database.</summary>
  public partial class DocumentCollection : IEnumerable<Document>
  {
    readonly List<Document> m_documents = new List<Document>();
    Document m_active;

    public event DocumentCollectionEventHandler DocumentBecameCurrent;

    public Document MdiActiveDocument
    {
      get => m_active;
      set
      {
        if (value == m_active) return;
        m_active = value;
        HostApplicationServices.WorkingDatabase = value?.Database;
        if (value != null) DocumentBecameCurrent?.Invoke(this, new DocumentCollectionEventArgs(value));
      }
    }

    /// <summary>Opens a document over a drawing database and makes it the current one.</summary>
    public Document Add(Database database, string name)
    {
      var document = new Document(database, name);
      m_documents.Add(document);
      MdiActiveDocument = document;
      return document;
    }

    public IEnumerator<Document> GetEnumerator() => m_documents.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
  }
}
