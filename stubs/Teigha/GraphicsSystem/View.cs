// Stand-in for Teigha.GraphicsSystem.View (ODA Teigha .NET API); not the real product.
using System;
using Teigha.DatabaseServices;
using Teigha.Geometry;

namespace Teigha.GraphicsSystem
{
  /// <summary>
  /// A view of a device looking down at a target (plan views only): the field width and height in drawing units fill
  /// the device. World → eye moves the target to the origin; eye → normalized divides by half the field; normalized →
  /// screen maps [-1, 1] to [0, device size] with Y downward, as window and bitmap pixels.
  /// </summary>
  public partial class View : Teigha.Runtime.RXObject
  {
    internal View(Device device) { Device = device; }

    public Device Device { get; }
    public Point3d Position { get; private set; } = new Point3d(0, 0, 1);
    public Point3d Target { get; private set; }
    public Vector3d UpVector { get; private set; } = Vector3d.YAxis;
    public double FieldWidth { get; private set; } = 1;
    public double FieldHeight { get; private set; } = 1;
    public RenderMode Mode { get; set; } = RenderMode.k2DOptimized;
    /// <summary>The normalized part of the device the view covers: (0,0) to (1,1).</summary>
    public Extents2d Viewport => new Extents2d(0, 0, 1, 1);

    public void SetView(Point3d position, Point3d target, Vector3d upVector, double fieldWidth, double fieldHeight)
    {
      Position = position;
      Target = target;
      UpVector = upVector;
      FieldWidth = fieldWidth;
      FieldHeight = fieldHeight;
    }

    /// <summary>Fits the box (world) into the view, keeping the device's aspect ratio.</summary>
    public void ZoomExtents(Point3d minPoint, Point3d maxPoint)
    {
      double w = Math.Abs(maxPoint.X - minPoint.X), h = Math.Abs(maxPoint.Y - minPoint.Y);
      double aspect = Device.Width / (double)Math.Max(1, Device.Height);
      if (w <= 0 && h <= 0) w = h = 1;
      if (w < h * aspect) w = h * aspect; else h = w / aspect;
      var center = new Point3d((minPoint.X + maxPoint.X) / 2, (minPoint.Y + maxPoint.Y) / 2, (minPoint.Z + maxPoint.Z) / 2);
      SetView(center + Vector3d.ZAxis, center, Vector3d.YAxis, w, h);
    }

    public void Zoom(double zoomFactor)
    {
      FieldWidth /= zoomFactor;
      FieldHeight /= zoomFactor;
    }

    public Matrix3d ViewingMatrix => Matrix3d.Displacement(-Target.GetAsVector());

    public Matrix3d ProjectionMatrix => Scale(2 / FieldWidth, 2 / FieldHeight);

    public Matrix3d ScreenMatrix => Matrix3d.Displacement(new Vector3d(Device.Width / 2.0, Device.Height / 2.0, 0)) * Scale(Device.Width / 2.0, -Device.Height / 2.0);

    static Matrix3d Scale(double x, double y) => new Matrix3d(new double[] { x, 0, 0, 0, 0, y, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 });

    /// <summary>World point to pixel (Y downward, as in a bitmap).</summary>
    internal System.Drawing.PointF ToPixel(Point3d world)
    {
      Point3d s = ScreenMatrix * (ProjectionMatrix * (ViewingMatrix * world));
      return new System.Drawing.PointF((float)s.X, (float)s.Y);
    }
  }
}
