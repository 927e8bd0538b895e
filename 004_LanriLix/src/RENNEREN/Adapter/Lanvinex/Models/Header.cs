namespace RENNEREN.Adapter.Lanvinex.Models
{
  using System;
  using System.Xml.Serialization;
  using Extensions;

  /// <summary>
  /// Header.
  /// </summary>
  [Serializable]
  [XmlRoot("Header")]
  public class Header
  {
    /// <summary>
    /// Gets or sets dwg hash.
    /// </summary>
    [XmlElement("DWGHash")]
    public string DwgFileHash { get; set; }

    /// <summary>
    /// Gets or sets modified data.
    /// </summary>
    [XmlElement("ModifiedDate")]
    public long ModifiedDate { get; set; }

    /// <summary>
    /// The key name.
    /// </summary>
    [NonSerialized,XmlIgnore]
    public const string KEY_NAME = "Header";

    /// <summary>
    /// Initializes a new instance of the <see cref="Header"/> class.
    /// </summary>
    public Header()
    {
      // Starts non-null so XmlSerializer writes a DWGHash element, since null strings are omitted.
      this.DwgFileHash = string.Empty;
      // Starts at -1 rather than 0, so a header whose date was never assigned can be told apart
      // from one holding 0.
      this.ModifiedDate = -1;
    }
  }
}
