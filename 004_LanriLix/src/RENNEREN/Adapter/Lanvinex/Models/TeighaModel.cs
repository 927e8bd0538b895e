namespace RENNEREN.Adapter.Lanvinex.Models
{
  using System;
  using System.Xml.Serialization;
  using RENNEREN.Adapter.Lanvinex.Extensions;
  using Teigha.DatabaseServices;

  /// <summary>
  /// This is the Model Information for XML Serialized.
  /// There are two status. it is when the Document Load and changed data
  /// Value(object) is the main data setting at the runtime
  /// OriginalValue(object) is the main data setting to document
  /// </summary>
  [Serializable]
  [XmlRoot("TeighaModel")]
  public class TeighaModel
  {
    ///////////////////////////////////////////////////////////////////////////

    #region Members

    /// <summary>
    /// this is for static mode
    /// </summary>
    [NonSerialized]
    public const string KEY_NAME = "TeighaModel";

    /// <summary>
    /// The m_value.
    /// </summary>
    private object m_value;

    /// <summary>
    /// The m_original value.
    /// </summary>
    private readonly object m_originalValue;

    /// <summary>
    /// Gets or sets value.
    /// </summary>
    [XmlElement("Value")]
    public object Value
    {
      get
      {
        return this.m_value;
      }

      set
      {
        // This compares object references. A new boxed number equal to the old one still counts as
        // a change, while assigning the same instance does not.
        if (this.m_value == value)
        {
          return;
        }

        this.m_value = value;
        // The Changed bit is OR'd in, so other flag bits are kept.
        this.Flag |= ChangedStatus.Changed;
      }
    }

    /// <summary>
    /// Gets or sets block object handle.
    /// </summary>
    [XmlElement("Handle")]
    public long BlockObjectHandle { get; set; }

    /// <summary>
    /// Gets or sets flag.
    /// </summary>
    [XmlElement("Flag")]
    public ChangedStatus Flag { get; set; }

    /// <summary>
    /// Gets or sets tag.
    /// </summary>
    [XmlElement("Tag")]
    public object Tag { get; set; }
    #endregion

    ///////////////////////////////////////////////////////////////////////////
    #region Constructor

    /// <summary>
    /// Initializes a new instance of the <see cref="TeighaModel"/> class.
    /// It is important that Value and OriginalValue is same before editing
    /// </summary>
    private TeighaModel()
    {
      // null == null returns early in the setter, so this leaves Flag untouched. Flag is set
      // explicitly below anyway.
      this.Value = null;
      this.m_originalValue = null;
      this.BlockObjectHandle = 0;
      this.Tag = null;
      this.Flag = ChangedStatus.None;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TeighaModel"/> class.
    /// </summary>
    /// <param name="value">
    /// The value.
    /// </param>
    /// <param name="handle">
    /// The handle.
    /// </param>
    /// <param name="tag">
    /// The tag.
    /// </param>
    /// <param name="flag">
    /// The flag.
    /// </param>
    public TeighaModel(object value, long handle = 0, object tag = null, ChangedStatus flag = ChangedStatus.None)
      : this()
    {
      // Going through the setter may set Changed. Assigning Flag afterwards overwrites that, so a
      // new model starts with the caller's flag, and Value equals OriginalValue.
      this.Value = value;
      this.m_originalValue = value;
      this.BlockObjectHandle = handle;
      this.Tag = tag;
      this.Flag = flag;
    }
    #endregion

    ///////////////////////////////////////////////////////////////////////////
    #region Methods

    /// <summary>
    /// Apply Value to block reference of Frame.
    /// </summary>
    /// <param name="database">
    /// teigha database.
    /// </param>
    public void Apply(Database database)
    {
      // Apply does nothing unless Value was changed since the last Apply or Revert.
      if (!this.Flag.HasFlag(ChangedStatus.Changed))
      {
        return;
      }

      database.DoTransaction(
        transaction =>
          {
            ObjectId id;
            // If the handle no longer resolves, the model returns without writing. Changed stays
            // set, so the edit remains pending.
            if (!database.TryGetObjectId(new Handle(this.BlockObjectHandle), out id))
            {
              return;
            }
            
            id.Open<AttributeReference>(
              transaction,
              attributeReference =>
                {
                  // The text style is adjusted before the text is written, inside the same
                  // transaction.
                  SetTextStyle(transaction, attributeReference.TextStyleId);
                  attributeReference.TextString = this.Value.ToString();
                  attributeReference.UpdateMTextAttribute();
                  // Changed is cleared only inside the callback, after the attribute text has been
                  // written.
                  this.Flag &= ~ChangedStatus.Changed;
                },
              OpenMode.ForWrite,
              false,
              true);
          },
        OpenMode.ForWrite);
    }

    /// <summary>
    /// if the id is not pure id, it return false
    /// </summary>
    /// <returns></returns>
    public bool IsHandleValid()
    {
      // 0 is the constructor default meaning no handle. Negative values also count as invalid.
      return this.BlockObjectHandle > 0;
    }

    /// <summary>
    /// Revert.
    /// </summary>
    public void Revert()
    {
      // The setter may set Changed here. Clearing it afterwards leaves the reverted model
      // unchanged, so this order matters.
      this.Value = this.m_originalValue;
      this.Flag &= ~ChangedStatus.Changed;
    }
        #endregion

        /// <summary>
        /// Clears the big font of a text style that is not a shape font.
        /// </summary>
        /// <param name="transaction"></param>
        /// <param name="textStlyeId"></param>
        internal static void SetTextStyle(Transaction transaction, ObjectId textStlyeId)
        {
            // The style record is opened for write within the caller's transaction.
            using (TextStyleTableRecord ttr = transaction.GetObject(textStlyeId, OpenMode.ForWrite) as TextStyleTableRecord)
            {
                // Only non-shape fonts lose their big font. The extension test is lowercased, so
                // ".SHX" also counts as a shape font.
                if (!(ttr.FileName.ToLower().EndsWith(".shx") || ttr.FileName.ToLower().EndsWith(".shp") || ttr.IsShapeFile))
                {
                    if (!string.IsNullOrWhiteSpace(ttr.BigFontFileName))
                    {
                        ttr.BigFontFileName = null;
                    }
                }
            }
        }
    }
}
