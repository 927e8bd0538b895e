namespace RENNEREN.Adapter.Lanvinex.Models
{
  using System;
  using System.Xml.Serialization;

  /// <summary>
  /// The version header.
  /// </summary>
  [Serializable]
  [XmlRoot("Version")]
  public class Version
  {
    /// <summary>
    /// The key name.
    /// </summary>
    [NonSerialized, XmlIgnore]
    public const string KEY_NAME = "Version";

    /// <summary>
    /// Gets or sets major num.
    /// </summary>
    [XmlElement("Major")]
    public uint MajorNum { get; set; }

    /// <summary>
    /// Gets or sets minor num.
    /// </summary>
    [XmlElement("Minor")]
    public uint MinorNum { get; set; }

    /// <summary>
    /// Gets or sets build num.
    /// </summary>
    [XmlElement("Build")]
    public uint BuildNum { get; set; }

    /// <summary>
    /// Gets or sets revision num.
    /// </summary>
    [XmlElement("Revision")]
    public uint RevisionNum { get; set; }

    /// <summary>
    /// The constructor for Version.
    /// </summary>
    public Version()
    {
      this.MajorNum = 0;
      this.MinorNum = 0;
      this.BuildNum = 0;
      this.RevisionNum = 0;
    }
  }
}
