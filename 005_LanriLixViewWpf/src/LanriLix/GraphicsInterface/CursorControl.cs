/*
 * Draws the on-screen cursor overlay for a viewport: crosshair lines through Center, a four-edge
 * outline joining Point5 to Point8, and a label with Center's X and Y. Which parts appear depends
 * on the graphics object's IsDrawCursor and IsDrawCoordinate flags and on the editor's MouseMode,
 * all read at draw time rather than stored here. The caller sets the points through the
 * constructor or the public setters, and drawing only reads them.
 */
using static LanriLix.HmEditor;
using System;
using System.Globalization;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace LanriLix.GraphicsInterface
{
    public class CursorControl : DrawableImp
    {
        /// <summary>
        /// Only its MouseMode is read, to choose the cursor shape.
        /// </summary>
        private HmEditor editor;
        private readonly HmGraphics graphics;

        public Point3d Center { get; set; }
        public Point3d Point5 { get; set; }
        public Point3d Point6 { get; set; }
        public Point3d Point7 { get; set; }
        public Point3d Point8 { get; set; }

        /// <summary>
        /// Read through to graphics on every access, so changing the flag there affects the next
        /// draw without touching this object.
        /// </summary>
        public bool IsDrawCursor { get { return graphics.IsDrawCursor; } }

        public bool IsDrawCoordinate { get { return graphics.IsDrawCoordinate; } }

        public CursorControl(HmEditor i_editor, HmGraphics i_graphics, Point3d i_center,
Point3d i_point5, Point3d i_point6, Point3d i_point7, Point3d i_point8)
        {
            editor = i_editor;
            graphics = i_graphics;
            Center = i_center;
            Point5 = i_point5;
            Point6 = i_point6;
            Point7 = i_point7;
            Point8 = i_point8;
        }

        protected override void SubViewportDraw(ViewportDraw i_viewportDraw)
        {
            // Nothing is drawn without a helper device, because DrawCoordinate converts eye points
            // to world through it, or once the graphics object is disposed.
            if (graphics?.HelperDevice == null)
                return;

            if (graphics.IsDisposed)
                return;

            CursorManager.Instance().Hide(IsDrawCursor);
            using (ViewportGeometry viewportGeometry = i_viewportDraw.Geometry)
            {
                using (Viewport viewport = i_viewportDraw.Viewport)
                {
                    if (IsDrawCursor)
                    {
                        i_viewportDraw.SubEntityTraits.LineType = Teigha.DatabaseServices.ObjectId.Null;
                        var mouseMode = editor.MouseMode;
                        // The mode picks the shape: AutoTrace and Selection get only the outline,
                        // GetRotation only the crosshair, and every other mode both.
                        switch (mouseMode)
                        {
                            case Modes.AutoTrace:
                            case Modes.Selection:
                                break;
                            default:
                                if (mouseMode != Modes.GetRotation)
                                {
                                    i_viewportDraw.SubEntityTraits.Color = 7;
                                    // Xline draws an unbounded line through Center; the second
                                    // point only sets its direction, here world X and then world
                                    // Y.
                                    viewportGeometry.Xline(Center, new Point3d(Center.X + 1, Center.Y, 0));
                                    viewportGeometry.Xline(Center, new Point3d(Center.X, Center.Y + 1, 0));
                                }
                                break;
                        }
                        if (mouseMode == Modes.GetRotation)
                        {
                            i_viewportDraw.SubEntityTraits.Color = 7;
                            viewportGeometry.Xline(Center, new Point3d(Center.X + 10, Center.Y, 0));
                            viewportGeometry.Xline(Center, new Point3d(Center.X, Center.Y + 10, 0));
                        }
                        else
                        {
                            i_viewportDraw.SubEntityTraits.Color = 3;
                            // The edges join 5–6, 5–7, 8–6 and 8–7, so 5 and 8 are opposite
                            // corners and 6 and 7 are the other two.
                            viewportGeometry.WorldLine(Point5, Point6);
                            viewportGeometry.WorldLine(Point5, Point7);
                            viewportGeometry.WorldLine(Point8, Point6);
                            viewportGeometry.WorldLine(Point8, Point7);
                        }
                    }

                    // The colour is reset to 7 after the outline so the coordinate text doesn't
                    // take index 3.
                    i_viewportDraw.SubEntityTraits.Color = 7;
                    if (IsDrawCoordinate)
                    {
                        DrawCoordinate(viewportGeometry);
                    }
                }
            }
        }

        /// <summary>
        /// Sizes the label to the view. Eye points (0,0) and (1,0) are mapped to world, and their
        /// distance is the world length of one eye unit. Ten times that distance is the text
        /// height, so the label keeps the same screen size at any zoom: if one eye unit spans 0.2
        /// world units, the height is 2. The same vector, normalised, is the text direction, and
        /// the text is anchored at eye (0,10). It reads like "12.500,3.000", formatted with the
        /// invariant culture so the decimal point never clashes with the comma separator.
        /// </summary>
        private void DrawCoordinate(ViewportGeometry viewportGeometry)
        {
            var cursorLowerLeftWorld = Aux.EyeToWorld(graphics.HelperDevice, 0, 0);
            var cursorLowerCenterWorld = Aux.EyeToWorld(graphics.HelperDevice, 1, 0);

            var heightDirection = new Vector3d(
                cursorLowerCenterWorld.X - cursorLowerLeftWorld.X,
                cursorLowerCenterWorld.Y - cursorLowerLeftWorld.Y,
                0
                ).GetNormal();

            var distX = Math.Abs(cursorLowerCenterWorld.X - cursorLowerLeftWorld.X);
            var distY = Math.Abs(cursorLowerCenterWorld.Y - cursorLowerLeftWorld.Y);
            var textHeight = Math.Sqrt(distX * distX + distY * distY) * 10;

            viewportGeometry.Text(Aux.EyeToWorld(graphics.HelperDevice, 0, 10),
                new Vector3d(0, 0, 1), heightDirection, Center.X.ToString("0.000", CultureInfo.InvariantCulture) + "," + Center.Y.ToString("0.000", CultureInfo.InvariantCulture),
                false,
                new TextStyle(
                    "Standard",
                    "",
                    textHeight,
                    1.0,
                    0.0,
                    1.0,
                    false,
                    false,
                    false,
                    false,
                    false,
                    "Standard"
                )
            );
        }
    }
}
