/*
 * Wraps a native window handle in a Teigha OpenGL graphics device and routes overlay drawing
 * requests to a drawing-control manager. The constructor only records the panel and its handle.
 * InitializeGraphics must run before RenderMode, BackgroundColor or the active view are used,
 * because they all go through the helper device it creates. Overlay methods forward to
 * DrawingControlManager. The grip, control and image adders create that manager on demand; the
 * other methods do nothing without it, and KeyExists returns false. Dispose releases the overlay
 * controls, then the helper device, then the graphics device.
 */
using LanriLix.GraphicsInterface;
using LanriLix.View.Wpf;
using HmGeometry;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Documents;
using Teigha.Colors;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Runtime;

namespace LanriLix
{
	public class ClothoidSelection
	{
		public string Layer { get; set; }
		public Type EntityType { get; set; }

		public ClothoidSelection() 
		{
		
		}

		public ClothoidSelection(string i_layer, Type i_entityType) 
		{
			Layer = i_layer;
			EntityType = i_entityType;
		}
	}

	public class HmGraphics : IDisposable
	{

		private ViewPanel viewPanel;

		public bool IsDisposed { get; set; }
		public IntPtr GraphicHandle { get; set; }
		public System.Drawing.Graphics Graphics { get; set; }
		public LayoutHelperDevice HelperDevice { get; set; }
		public Device GraphicsDevice { get; set; }

		/// <summary>
		/// Casts between the application's RenderModes and the Teigha RenderMode enum, so the two
		/// enums must keep matching numeric values. Reading or writing before InitializeGraphics
		/// fails, because activeView is null until a helper device exists.
		/// </summary>
		public RenderModes RenderMode
		{
			get { return (RenderModes)this.activeView.Mode; }
			set
			{
				this.activeView.Mode = (RenderMode)value;
			}
		}

		/// <summary>
		/// Goes straight to the helper device, so it needs InitializeGraphics first.
		/// initializeGraphics also copies the preset colour to GraphicsDevice, which this setter
		/// does not do.
		/// </summary>
		public System.Drawing.Color BackgroundColor
		{
			get { return this.HelperDevice.BackgroundColor; }
			set
			{
				this.HelperDevice.BackgroundColor = value;
			}
		}

		public int CursorSize { get; set; } = 5;
		public int CrosshairSize { get; set; } = 1;

		/// <summary>
		/// GraphicHandle is taken from the panel here and SetViewPanel does not refresh it. Unless
		/// GraphicHandle is set directly, InitializeGraphics uses the handle of the panel given to
		/// the constructor.
		/// </summary>
		public HmGraphics(ViewPanel i_viewPanel)
		{
			IntPtr handle = i_viewPanel.Handle;
			this.viewPanel = i_viewPanel;
			this.GraphicHandle = viewPanel.Handle;

			IsDisposed = false;
		}

		public void SetViewPanel(ViewPanel i_viewPanel)
		{
			this.viewPanel = i_viewPanel;
		}

		public void Dispose()
		{
			Dispose(true);
		}

		/// <summary>
		/// Runs once, because IsDisposed makes later calls return at once. Cursor, osnap and
		/// drawing controls are released only when a System.Drawing.Graphics exists, which is only
		/// after InitializeGraphics. An exception during release is swallowed and IsDisposed is
		/// still set, so a partly failed dispose is not retried.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (this.IsDisposed)
			{
				return;
			}

			if (disposing)
			{
				try
				{
					if (this.Graphics != null)
					{
						this.CursorControl?.Dispose();
						this.OsnapControl?.Dispose();

						this.DeleteAllDrawingControl();
						this.Graphics?.Dispose();
					}

					this.HelperDevice?.Dispose();
					this.GraphicsDevice?.Dispose();

					this.GraphicHandle = IntPtr.Zero;
				}
				catch (System.Exception)
				{

				}
			}

			this.IsDisposed = true;
		}

		/// <summary>
		/// Builds the 24-entry lineweight table by multiplying fixed base widths by scale and
		/// adding 0.5 before the byte cast, which rounds half up. With scale 0.55, base 2 gives
		/// (byte)1.6 = 1, base 8 gives 4 and base 14 gives 8. With scale 0 every entry becomes 0.
		/// </summary>
		private byte[] GetLineWeights(double scale)
		{
			byte[] lineWeights = new byte[]{
				(byte)(2 * scale + 0.5), (byte)(2 * scale + 0.5), (byte)(2 * scale + 0.5), (byte)(2 * scale + 0.5), (byte)(2 * scale + 0.5), (byte)(2 * scale + 0.5), (byte)(2 * scale + 0.5), (byte)(2 * scale + 0.5), (byte)(6 * scale + 0.5), (byte)(6 * scale + 0.5), 
				(byte)(8 * scale + 0.5), (byte)(10 * scale + 0.5), (byte)(10 * scale + 0.5), (byte)(12 * scale + 0.5), (byte)(14 * scale + 0.5), (byte)(16 * scale + 0.5), (byte)(18 * scale + 0.5), (byte)(20 * scale + 0.5), (byte)(20 * scale + 0.5), (byte)(24 * scale + 0.5), 
				(byte)(26 * scale + 0.5), (byte)(28 * scale + 0.5), (byte)(30 * scale + 0.5), (byte)(30 * scale + 0.5)
			};

			return lineWeights;
		}

		/// <summary>
		/// Sets the view's lineweight-to-device scale to a tenth of scale, so 0.55 gives 0.055. It
		/// then loads the table from GetLineWeights into the active view. Both steps go through
		/// viewPanel.Graphics, not through this instance's helper device, and the using block
		/// disposes only the view wrapper fetched for the table.
		/// </summary>
		public void SetLineWeights(double scale)
		{
			this.viewPanel.Graphics.GetActiveView().LineweightToDcScale = scale / 10;
			byte[] lineWeights= GetLineWeights(scale);

			using (Teigha.GraphicsSystem.View vpView = this.viewPanel.Graphics.GetActiveView()) 
			{
				vpView.SetLineweights(lineWeights);
			}
		}

		/// <summary>
		/// These flags are read from the panel's preset on every access, so a change to the preset
		/// takes effect without touching this object.
		/// </summary>
		public bool IsDrawCursor => this.viewPanel.Preset.IsDrawCursor;
		public bool IsDrawCoordinate => this.viewPanel.Preset.IsDrawCoordinate;
		public bool IsDrawSelectionRect => this.viewPanel.Preset.IsDrawSelectionRect;
		public bool IsDrawTextCursor { get; set; }
		public int MouseX { get; set; }
		public int MouseY { get; set; }
		public CursorControl CursorControl { get; set; }
		public OsnapControl OsnapControl { get; set; }

		/// <summary>
		/// Null whenever HelperDevice is null, that is, before InitializeGraphics succeeds or after
		/// it failed partway.
		/// </summary>
		private Teigha.GraphicsSystem.View activeView { get { return this.HelperDevice?.ActiveView; } }

		public Teigha.GraphicsSystem.View GetActiveView()
		{
			return this.activeView;
		}

		public void InitializeGraphics(ViewPanelPreset preset)
		{
			this.initializeGraphics(this.GraphicHandle, preset);
		}

		/// <summary>
		/// Can be called again: existing helper and graphics devices are disposed and cleared
		/// first, so a re-initialisation replaces the old devices instead of leaving them alive.
		/// Any exception is shown in a message box and not rethrown. After a failure HelperDevice
		/// may still be null, and later calls that need the active view will fail.
		/// </summary>
		private void initializeGraphics(IntPtr handle, ViewPanelPreset preset)
		{
			try
			{
				if (this.HelperDevice != null)
				{
					this.HelperDevice.Dispose();
				}
				this.HelperDevice = null;

				if (this.GraphicsDevice != null)
				{
					this.GraphicsDevice.Dispose();
				}
				this.GraphicsDevice = null;


				// The OpenGL module is loaded at run time. A System.Drawing.Graphics is created
				// from the same window so that its HDC can be handed to the device below.
				GsModule gsModule = SystemObjects.DynamicLinker.LoadModule("WinOpenGL.txv", false, false) as GsModule;
				this.Graphics = System.Drawing.Graphics.FromHwnd(handle);

				this.GraphicsDevice = gsModule.CreateDevice();
				using (Dictionary gsProperties = this.GraphicsDevice.Properties)
				{
					// Each property is written only when the device reports it, because the set of
					// supported keys depends on the loaded module.
					if (gsProperties.Contains("WindowHWND"))
					{
						gsProperties.AtPut("WindowHWND", new RxVariant(handle));
					}
					if (gsProperties.Contains("WindowHDC"))
					{
						gsProperties.AtPut("WindowHDC", new RxVariant(this.Graphics.GetHdc()));
					}
					if (gsProperties.Contains("DoubleBufferEnabled"))
					{
						gsProperties.AtPut("DoubleBufferEnabled", new RxVariant(true));
					}
					if (gsProperties.Contains("EnableSoftwareHLR"))
					{
						gsProperties.AtPut("EnableSoftwareHLR", new RxVariant(true));
					}
					if (gsProperties.Contains("DiscardBackFaces"))
					{
						gsProperties.AtPut("DiscardBackFaces", new RxVariant(true));
					}
					// if you use BitPerPixel then PLEASE use 24 bits for the maximum performance
					if (gsProperties.Contains("BitPerPixel"))
					{
						gsProperties.AtPut("BitPerPixel", new RxVariant(24));
					}


					// With UseGsModel set, this context lets the helper device set up views for
					// the active layout of the panel's document. Plot styles are prepared for the
					// same database and context.
					ContextForDbDatabase dbContext = new ContextForDbDatabase(this.viewPanel.Document.GetDatabase());
					dbContext.UseGsModel = true;							  
					this.HelperDevice = LayoutHelperDevice.SetupActiveLayoutViews(this.GraphicsDevice, dbContext);

					Aux.PreparePlotstyles(this.viewPanel.Document.GetDatabase(), dbContext);
				}

				// Palette and background are applied only after SetupActiveLayoutViews, because
				// both are set on the helper device it returns.
				this.HelperDevice.SetLogicalPalette(preset.LogicalPalette);
				this.HelperDevice.BackgroundColor = preset.BackgroundColor;

				Teigha.GraphicsSystem.View vpView = this.activeView;
				vpView.LinetypeScaleMultiplier = 1.0;
				// Lineweights are shown only when the database's LineWeightDisplay is on. On gives
				// scale 0.55; off gives 0, which sets every table entry to zero.
				double lwscale = this.viewPanel.Document.GetDatabase().LineWeightDisplay ? 0.55 : 0;
				this.SetLineWeights(lwscale);
				vpView.Mode = (RenderMode)preset.RenderMode;

				this.GraphicsDevice.BackgroundColor = preset.BackgroundColor;

				// Grip and osnap managers are initialised last because they need the finished
				// helper device and its model.
				this.viewPanel.Editor.GripManager.Init(this.HelperDevice, this.HelperDevice.Model, this.viewPanel.Document.GetDatabase());
				this.viewPanel.Editor.OsnapManager.Init(this.HelperDevice, this.HelperDevice.Model, this.viewPanel.Document);
			}
			catch (System.Exception ex)
			{
				System.Windows.MessageBox.Show(ex.ToString());
			}
		}

		/// <summary>
		/// Converts the panel bounds to coordinates relative to (i_x, i_y) before passing them to
		/// the device. For example, bounds at (100, 50) sized 800x600 with i_x = 100 and i_y = 50
		/// become (0, 0, 800, 600). Does nothing before initialisation.
		/// </summary>
		public void ResizeEnd(System.Drawing.Rectangle i_bound, int i_x, int i_y)
		{
			if (this.HelperDevice != null)
			{
				Rectangle bound = i_bound;
				bound.Offset(-i_x, -i_y);
				this.HelperDevice.OnSize(bound);
			}
		}

		#region DrawingControl
		public UserDefinedDrawingControlManager DrawingControlManager { get; set; }

		/// <summary>
		/// Binds the manager to the current active view and helper device, so calling it before
		/// InitializeGraphics gives the manager null ones.
		/// </summary>
		public void InitializeDrawingControlManager(DravoTo document = null)
		{
			this.DrawingControlManager = new UserDefinedDrawingControlManager(this.GetActiveView(), this.HelperDevice, document);
		}

		#region Grid Control
		/// <summary>
		/// Creates the manager on demand and turns off the editor's document undo while a grip
		/// control is active. DeleteGripControl turns it back on.
		/// </summary>
		public void AddGripControl(DravoTo document, HmEditor editor, UserDefinedGripControlSettings settings = null,  Type drawingControlType = null)
		{
			if (this.DrawingControlManager == null) 
			{
				this.InitializeDrawingControlManager(document);
			}

			this.DrawingControlManager.AddGripControl(document, editor, settings, drawingControlType);

			this.viewPanel.Editor.IsUseDocumentUndo = false;
		}

		public void AddDrawingCointrol(string key, DravoTo document = null)
		{
			if (this.DrawingControlManager == null)
			{
				this.InitializeDrawingControlManager(document);
			}
			this.DrawingControlManager.AddControl(key, document);
		}

		/// <summary>
		/// When no manager exists, document undo is left as it is.
		/// </summary>
		public void DeleteGripControl()
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}
			this.DrawingControlManager.DeleteGripControl();

			this.viewPanel.Editor.IsUseDocumentUndo = true;
		}

		public void DeleteDrawingControl(string i_key)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}

			this.DrawingControlManager.DeleteControl(i_key);
		}

		public void DeleteDrawingControl(List<string> i_key)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}

			this.DrawingControlManager.DeleteControl(i_key);
		}

		public void DeleteAllDrawingControl()
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}

			this.DrawingControlManager.DeleteAllControl();
		}

		public void AddGripPoints(List<HmGeometry.HmPoint3D> points)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}
			this.DrawingControlManager.AddGripPoints(points);
		}

		public void AddGripPoints(List<LanriLix.GraphicsInterface.OverlayGripPoint> points)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}
			this.DrawingControlManager.AddGripPoints(points);
		}

		public void AddLine(string i_key, List<double[]> i_points, short i_colorIndex)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}
			this.DrawingControlManager.AddControlLine(i_key, i_points, i_colorIndex);
		}

		public void AddLine3D(string key, HmLine3D line, short colorIndex, string entityLayer = "", LineWeight lineWeight = LineWeight.width50)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}

			this.DrawingControlManager.AddControlLine3D(key, line, colorIndex, entityLayer, lineWeight);
		}

		public void AddLine(string i_key, List<List<double[]>> i_points, short i_colorIndex)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}
			this.DrawingControlManager.AddControlLines(i_key, i_points, i_colorIndex);
		}

		public void AddLinesFromDwg(string i_key, string i_dwgName)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}
			this.DrawingControlManager.AddControlLinesFromDwg(i_key, i_dwgName);
		}

		public void AddPolyline2D(string key, HmPolyline2D line, short colorIndex, string entityLayer = "", LineWeight lineWeight = LineWeight.width50, short deactiveColorIndex = -1, bool isActive = true)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}
			this.DrawingControlManager.AddControlPolyline(key, line, colorIndex, entityLayer, lineWeight);
		}
		public void AddCircle(string key, HmCircle3D circle, short colorIndex, string entityLayer = "", LineWeight lineWeight = LineWeight.width50)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}
			this.DrawingControlManager.AddControlCircle(key, circle, colorIndex, entityLayer, lineWeight);
		}
		public void AddPolygon(string key, HmPolyline3D line, short colorIndex, string entityLayer = "", LineWeight lineWeight = LineWeight.width50)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}
			this.DrawingControlManager.AddPolygon(key, line, colorIndex, entityLayer, lineWeight);
		}

		public void AddPolygon(string key, HmPolygon3D hmPolygon3D, short colorIndex, string entityLayer = "", LineWeight lineWeight = LineWeight.width50)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}
			this.DrawingControlManager.AddPolygon(key, hmPolygon3D, colorIndex, entityLayer, lineWeight);
		}

		public void RemoveEntityLayer(string key, string entityLayer)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}
			this.DrawingControlManager.RemoveEntityLayer(key, entityLayer);
		}

		public void AddText(string key, string text, double left, double top, short colorIndex, double fontSize, double angle = 0)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}
			this.DrawingControlManager.AddControlText(key, text, left, top, colorIndex, fontSize, false, angle);
		}

		/// <summary>
		/// Differs from AddText only in the flag passed to AddControlText: true here, false there.
		/// </summary>
		public void AddHUDText(string key, string text, double left, double top, short colorIndex, double fontSize, double angle = 0)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}
			this.DrawingControlManager.AddControlText(key, text, left, top, colorIndex, fontSize, true, angle);
		}

		/// <summary>
		/// Unlike most adders, this one creates the manager when it is missing. The second argument
		/// to AddControlImage is always null.
		/// </summary>
		public void AddImage(string path, double imageX = 0,  double imageY = 0,  double scaleX = 1,  double scaleY = 1,  DravoTo document = null)
		{
			if (this.DrawingControlManager == null)
			{
				this.InitializeDrawingControlManager(document);
			}
			this.DrawingControlManager.AddControlImage(path, null, imageX, imageY, scaleX, scaleY);
		}

		public void RemoveAllGeometry(string key)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}

			this.DrawingControlManager.RemoveAllGeometry(key);
		}

		public void RemoveTextGeometry(string key)
		{
			if (this.DrawingControlManager == null)
			{
				return;
			}

			this.DrawingControlManager.RemoveTextGeomentry(key);
		}

		/// <summary>
		/// Returns false both when no manager exists and when the key is absent.
		/// </summary>
		public bool KeyExists(string key)
		{
			if (this.DrawingControlManager == null)
			{
				return false;
			}

			return this.DrawingControlManager.ContainsKey(key);
		}
		#endregion

		#endregion


	}
}
