namespace RENNEREN.Adapter.Lanvinex.Models
{
  using System;
  using System.Collections.Generic;
  using System.Linq;
  using System.Xml.Serialization;
  using RENNEREN.Adapter.Lanvinex.Extensions;
  using Teigha.DatabaseServices;

  /// <summary>
  /// The layout of the PaperSpace
  /// </summary>
  [Serializable]
  [XmlRoot("Layout")]
  public class Layout
  {
    ///////////////////////////////////////////////////////////////////////////

    #region Members for Serialize Data

    /// <summary>
    /// key for document, when it need to save, it generate new key
    /// </summary>
    [NonSerialized, XmlIgnore]
    public const string KeyName = "Layout";

    /// <summary>
    /// key for layout list
    /// </summary>
    [NonSerialized, XmlIgnore]
    public const string ListKeyName = "LayoutList";

    /// <summary>
    /// seperator
    /// </summary>
    [NonSerialized, XmlIgnore]
    public const string Seperator = "_";

    /// <summary>
    /// order(PM' Template) information for updating
    /// </summary>    
    [NonSerialized, XmlIgnore]
    private OrderInfo m_orderInfo;

    /// <summary>
    /// Gets or sets name.
    /// </summary>
    [XmlElement("Name")]
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets tab order. start from zero to n.
    /// if it is -1, it represented false
    /// </summary>
    [XmlElement("TabOrder")]
    public int TabOrder { get; set; }

    /// <summary>
    /// Gets or sets tab active.
    /// </summary>
    [XmlElement("IsTabActivation")]
    public bool IsTabActive { get; set; }

    /// <summary>
    /// Gets or sets frames.
    /// </summary>
    [XmlArray("FrameList")]
    [XmlArrayItem("Frame")]
    public List<Frame> Frames { get; set; }

    /// <summary>
    /// Gets or sets preview.
    /// </summary>
    public Preview Preview { get; set; }

    /// <summary>
    /// Gets or sets preview key name.
    /// </summary>
    public string PreviewKeyName { get; set; }

    /// <summary>
    /// Gets or sets layout handle.
    /// </summary>
    [XmlElement("Layout_Handle")]
    public TeighaModel Layout_Handle { get; set; }

    /// <summary>
    /// Gets or sets print style.
    /// </summary>
    [XmlElement("PrintStyle")]
    public string PrintStyle { get; set; }

    /// <summary>
    /// Gets or sets print device name.
    /// </summary>
    public string PrintDeviceName { get; set; }

    /// <summary>
    /// Gets or sets print paper name.
    /// </summary>
    public string PrintPaperName { get; set; }

    /// <summary>
    /// Gets or sets print paper width.
    /// </summary>
    public double PrintPaperWidth { get; set; }

    /// <summary>
    /// Gets or sets print paper height.
    /// </summary>
    public double PrintPaperHeight { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether is paper pixel.
    /// </summary>
    public bool IsPaperPixel { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether print line weight.
    /// </summary>
    public bool PrintLineWeight { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether plot styles.
    /// </summary>
    public bool PlotStyles { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether plot transparency.
    /// </summary>
    public bool PlotTransparency { get; set; }

    /// <summary>
    /// Gets or sets shade plot type.
    /// </summary>
    public int ShadePlotType { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether is paper landscape.
    /// </summary>
    public bool IsPaperLandscape { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether is paper reversal.
    /// </summary>
    public bool IsPaperReversal { get; set; }


    /// <summary>
    /// Initializes a new instance of the <see cref="Layout"/> class.
    /// </summary>
    public Layout()
    {
      // TabOrder -1 marks the layout as having no tab. Frames and Preview start non-null because
      // Clear and Load use them without null checks.
      this.TabOrder = -1;
      this.IsTabActive = false;
      this.Frames = new List<Frame>();
      this.Preview = new Preview();
    }
    #endregion

    ///////////////////////////////////////////////////////////////////////////
    #region Methods

    /// <summary>
    /// Clear.
    /// </summary>
    private void Clear()
    {
      this.Name = string.Empty;
      this.Preview = new Preview();
      this.Frames.Clear();
    }

    /// <summary>
    /// Load the information of Layout. *important* marked with drawing cals title on each of layout
    /// </summary>
    /// <param name="layout">
    /// layout to read.
    /// </param>
    /// <param name="orderInfo">
    /// The orderInfo.
    /// </param>
    /// <param name="imgType">
    /// The imgType.
    /// </param>
    /// <exception cref="ArgumentNullException">
    /// layout" is null.
    /// </exception>
    public void Load(Teigha.DatabaseServices.Layout layout, OrderInfo orderInfo, Preview.ImageType imgType)
    {
      if (layout == null)
      {
        throw new ArgumentNullException("layout");
      }

      // Reset name, preview and frames first, so reloading the same instance does not append
      // frames left over from an earlier load.
      this.Clear();

      this.Name = layout.LayoutName;
      this.TabOrder   = layout.TabOrder;
      this.IsTabActive = layout.IsActive();
      this.Layout_Handle = new TeighaModel(layout.LayoutName, layout.Handle.Value);
      this.PrintStyle = layout.CurrentStyleSheet;
      this.PrintDeviceName = layout.PlotConfigurationName;
      this.PrintPaperName = layout.CanonicalMediaName;
      this.PrintLineWeight = layout.PrintLineweights;
      this.PlotStyles = layout.PlotPlotStyles;
      this.PlotTransparency = layout.PlotTransparency;
      this.ShadePlotType = Convert.ToInt32(layout.ShadePlot);
      this.PrintPaperWidth = layout.PlotPaperSize.X;
      this.PrintPaperHeight = layout.PlotPaperSize.Y;
      // Rotation maps to two flags: 90 gives landscape, 180 gives reversed, 270 gives both, and 0
      // gives neither.
      this.IsPaperLandscape = (layout.PlotRotation == PlotRotation.Degrees090) || (layout.PlotRotation == PlotRotation.Degrees270);
      this.IsPaperReversal = (layout.PlotRotation == PlotRotation.Degrees180) || (layout.PlotRotation == PlotRotation.Degrees270);
      // The match is case-sensitive and only looks for these two substrings in the plot
      // configuration name.
      this.IsPaperPixel = layout.PlotConfigurationName.Contains("PublishToWeb JPG") || layout.PlotConfigurationName.Contains("PublishToWeb PNG");
      // When there are no block references, the frame list is replaced by an empty one rather than
      // left as cleared.
      BlockReference[] refers = layout.GetBlockReferences();
      if (refers == null)
      {
        this.Frames = new List<Frame>();
      }
      else
      {
          foreach (BlockReference f in refers)
          {
              // References already disposed are skipped. Every other reference is disposed after
              // it is read, whether or not it became a frame, so the array must not be used after
              // this loop.
              if (!f.IsDisposed)
              {
                  // A null attribute collection counts as none. Only references that carry
                  // attributes are tried as frames.
                  if (f.AttributeCollection?.Count > 0)
                  {
                      var frame = new Frame();
                      // orderInfo is passed by ref, so Frame.Load may replace it. A frame is kept
                      // only when Load returns true.
                      if (frame.Load(f, ref orderInfo))
                      {
                          this.Frames.Add(frame);
                      }
                  }

                  f.Dispose();
              }
          }
      }

      // Only the active tab is rendered. Other layouts get a blank 100 by 100 bitmap instead.
      this.Preview.BitmapImage =
        this.IsTabActive ? Preview.GetPreview(layout, imgType) : new System.Drawing.Bitmap(100, 100);
      // This is stored after the frame loop so that it holds any orderInfo replaced by Frame.Load.
      this.m_orderInfo = orderInfo;
    }
    #endregion
  }
}
