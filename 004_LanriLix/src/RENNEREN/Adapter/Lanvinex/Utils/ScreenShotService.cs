/*
 * Renders one layout of a Teigha drawing database to an off-screen bitmap, for use as a preview
 * image. The public entry points choose the bounds to pass: none, the layout's own bounds, or a
 * caller's box. They hand these to one of two synchronized renderers. Each renderer loads a
 * graphics module from disk, creates a bitmap device, sets up the layout's views on it, sizes and
 * zooms the view, and takes a snapshot. Image orientation comes from the bounds' aspect and the
 * palette from the background brightness. Any failure inside a renderer becomes a null result, and
 * so does a layout whose views cannot be set up.
 */
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Teigha.DatabaseServices;
using Teigha.Geometry;
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;
using Teigha.Runtime;
using RENNEREN.Adapter.Lanvinex.Extensions;

namespace RENNEREN.Adapter.Lanvinex.Utils
{
    public static class ScreenShotService
    {
        /// <summary>
        /// Default screen shot module name.
        /// </summary>
        private static String _defaultGraphicModuleName = @"\WinGDI_23.12_16.txv";

		/// <summary>
        /// Logic Palette 색상을 생성 합ㅅ니다.
		/// </summary>
		/// <param name="backgroundColor">Back ground color</param>
		private static Color[] AutoLogicalPalette(Color backgroundColor)
		{
            // GetBrightness ranges from 0 to 1, and anything above 0.5 counts as a light
            // background. Both renderers pass black, whose brightness is 0, so they get
            // DarkPalette.
            return backgroundColor.GetBrightness() > 0.5 ? Device.LightPalette : Device.DarkPalette;
        }

		/// <summary>
		/// Dwg Bound 기준으로 이미지 크기를 절정합니다.
		/// </summary>
		/// <param name="boundingBox">Model Size</param>
		private static Rectangle GetRectImageSize(Extents3d? boundingBox)
        {
            // Default is landscape 1024 by 768, which stays unchanged when no box is given.
            int width = 1024;
            int height = 768;

            if (boundingBox != null)
            {
                var x = boundingBox.Value.MaxPoint.X - boundingBox.Value.MinPoint.X;
                var y = boundingBox.Value.MaxPoint.Y - boundingBox.Value.MinPoint.Y;
                // A portrait box swaps the size: a box 10 wide and 20 tall gives 768 by 1024.
                // Equal extents keep landscape. Only the box's aspect is used here, never its
                // scale.
                if (Math.Abs(x) < Math.Abs(y))
                {
                    var temp = width;
                    width = height;
                    height = temp;
                }
            }

            Rectangle sizeRect = new Rectangle(0, 0, width, height);
            return sizeRect;
        }

        private static string GetAssemblyDir()
        {
            // CodeBase is a file URI and its path is escaped, so unescaping turns sequences such
            // as %20 back into spaces before the directory is taken.
            UriBuilder uri = new UriBuilder(Assembly.GetExecutingAssembly().CodeBase);
            return Path.GetDirectoryName(Uri.UnescapeDataString(uri.Path));
        }

        /// <summary>
        /// Bitmap Image 추출
        /// </summary>
        /// <param name="module">module 파일이름</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static Bitmap GetPreviewImage(
            Layout layout, 
            Extents3d? boundingBox, 
            String module = null)
        {
            // Synchronized on a static method locks on the ScreenShotService type. This renderer,
            // the absolute-zoom renderer and GetSnapShot therefore never run concurrently.
            // GetSnapShot is called while the lock is held, which the reentrant monitor allows.
            Bitmap bitmap = null;
            
            try
            {
                // An unusable module argument falls back to the default file beside the assembly.
                // Only the resolved full path is checked again below.
                if (string.IsNullOrWhiteSpace(module) || !File.Exists(module))
                {
                    module = GetAssemblyDir() + _defaultGraphicModuleName;
                }

                string modulePath = Path.GetFullPath(module);

                if (!File.Exists(modulePath))
                {
                    // This exception does not leave the method: the catch at the end absorbs it
                    // and null is returned.
                    throw new FileNotFoundException("Module is not found");
                }

                // The usings dispose in reverse order after the snapshot is taken: helper device,
                // context, device, then module. The returned Bitmap is not among them.
                using (var gsModule = (GsModule)SystemObjects.DynamicLinker.LoadModule(modulePath, false, true))
                {
                    using (var device = gsModule.CreateBitmapDevice())
                    {
                        // set bit per pixel
                        using (Teigha.Runtime.Dictionary props = device.Properties)
                        {
                            // Each property is set only if the device exposes it, so a module
                            // lacking either one still renders with its own defaults.
                            if (props.Contains(@"BitPerPixel"))
                            {
                                props.AtPut(@"BitPerPixel", new RxVariant(Int32.Parse("24")));
                            }

                            if (props.Contains(@"EnableMultithread"))
                            {
                                props.AtPut(@"EnableMultithread", new RxVariant(true));
                            }
                        }

                        using (var ctx = new ContextForDbDatabase(layout.Database))
                        {
                            ctx.UseGsModel = true;

                            using (var helperDevice = LayoutHelperDevice.SetupLayoutViews(layout.ObjectId, device, ctx))
                            {
                                if (helperDevice == null)
                                {
                                    // No views could be set up for this layout. The result is
                                    // null, and the enclosing usings still dispose what was
                                    // created.
                                    return bitmap;
                                }
                                // set logical palette.
                                var backgroundColor = System.Drawing.Color.Black;
                                helperDevice.SetLogicalPalette(AutoLogicalPalette(backgroundColor));

                                // set background color.
                                helperDevice.BackgroundColor = backgroundColor;

                                var sizeRect = GetRectImageSize(boundingBox);
                                // The same rectangle is later passed to the snapshot, so the
                                // captured area matches the device size.
                                helperDevice.OnSize(sizeRect);

                                // Set render mode
                                helperDevice.ActiveView.Mode = Teigha.GraphicsSystem.RenderMode.k2DOptimized;

                                // zoom
                                if (boundingBox.HasValue)
                                {
                                    // Fits the view to the box corners. Only X and Y shaped the
                                    // image size above, but the full 3D points are passed.
                                    helperDevice.ActiveView.ZoomExtents(boundingBox.Value.MinPoint, boundingBox.Value.MaxPoint);
                                }
                                else
                                {
                                    // Without a box, the zoom factor is the absolute ratio of the
                                    // viewport's X extent to its Y extent. For a viewport from
                                    // (0,0) to (2,1) that is Zoom(2).
                                    var height = helperDevice.ActiveView.Viewport.MaxPoint.X - helperDevice.ActiveView.Viewport.MinPoint.X;
                                    var wide = helperDevice.ActiveView.Viewport.MaxPoint.Y - helperDevice.ActiveView.Viewport.MinPoint.Y;
                                    helperDevice.ActiveView.Zoom(Math.Abs(height / wide));
                                }
                                
                                // Update is called last so the palette, size, render mode and zoom
                                // set above are in effect before the snapshot.
                                helperDevice.Update();
                                bitmap = GetSnapShot(helperDevice, sizeRect);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {

            }

            // Null when any step threw or no views were set up; otherwise the snapshot.
            return bitmap;
        }

        /// <summary>
        /// Bitmap Image 추출, 원래 크기로 나옴
        /// </summary>
        /// <param name="module">module 파일이름</param>
        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static Bitmap GetPreviewImageAsoluteZoom(
            Layout layout,
            Extents3d? boundingBox,
            String module = null)
        {
            // Same pipeline as GetPreviewImage, with three differences. The palette background is
            // also set on the context before the views are set up. No render mode is set. The zoom
            // is not taken from the box coordinates.
            Bitmap bitmap = null;

            try
            {
                if (string.IsNullOrWhiteSpace(module) || !File.Exists(module))
                {
                    module = GetAssemblyDir() + _defaultGraphicModuleName;
                }

                string modulePath = Path.GetFullPath(module);

                if (!File.Exists(modulePath))
                {
                    throw new FileNotFoundException("Module is not found");
                }

                using (var gsModule = (GsModule)SystemObjects.DynamicLinker.LoadModule(modulePath, false, true))
                {
                    using (var device = gsModule.CreateBitmapDevice())
                    {
                        // set bit per pixel
                        using (Teigha.Runtime.Dictionary props = device.Properties)
                        {
                            using (RxVariant variant = new RxVariant(Int32.Parse("24")))
                            {
                                if (props.Contains("BitPerPixel"))
                                {
                                    props.AtPut("BitPerPixel", new RxVariant(Int32.Parse("24")));
                                }

                                if (props.Contains("EnableMultithread"))
                                    props.AtPut("EnableMultithread", new RxVariant(true));
                            }

                            using (var ctx = new ContextForDbDatabase(layout.Database))
                            {
                                Color backgroundColor = System.Drawing.Color.Black;
                                ctx.UseGsModel = true;
                                // Set on the context before SetupLayoutViews; GetPreviewImage sets
                                // the background only on the helper device.
                                ctx.PaletteBackground = backgroundColor;
                                using (var helperDevice = LayoutHelperDevice.SetupLayoutViews(layout.ObjectId, device, ctx))
                                {
                                    if (helperDevice == null)
                                    {
                                        return bitmap;
                                    }

                                    // set logical palette.
                                    helperDevice.SetLogicalPalette(AutoLogicalPalette(backgroundColor));

                                    // set background color.
                                    helperDevice.BackgroundColor = backgroundColor;

                                    var sizeRect = GetRectImageSize(boundingBox);
                                    helperDevice.OnSize(sizeRect);

                                    // zoom
                                    if (boundingBox.HasValue)
                                    {
                                        // With bounds present, the view is fitted by the
                                        // database's ZoomFit over the helper device rather than by
                                        // the box. The box still decides portrait or landscape
                                        // through GetRectImageSize.
                                        GetBoundZoomFit(helperDevice, layout);
                                        TeighaExtension.EyeToWorld(helperDevice, 0, 0);
                                        TeighaExtension.EyeToWorld(helperDevice, sizeRect.Width, sizeRect.Height);
                                    }
                                    else
                                    {
                                        // Without bounds, a fixed zoom factor of 1.3 is applied to
                                        // the view as it was set up.
                                        helperDevice.ActiveView.Zoom(1.3);
                                    }

                                    helperDevice.Update();
                                    bitmap = GetSnapShot(helperDevice, sizeRect);
                                }
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {

            }

            // Null on any exception or when no views were set up.
            return bitmap;
        }

        [MethodImpl(MethodImplOptions.Synchronized)]
        internal static Bitmap GetSnapShot(Device device, Rectangle sizeRect)
        {
            // Captures the device contents within sizeRect as a new Bitmap. It shares the
            // class-wide lock, so an outside call also waits for any render in progress.
            return device.GetSnapshot(sizeRect);
        }

        /// <summary>
        /// Bounds 추출
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        internal static BoundBlock3d GetBoundZoomFit(LayoutHelperDevice helperDevice, Layout layout)
        {
            // Returns the bounds produced by the database's ZoomFit over the helper device, passed
            // through unchanged.
            return layout.Database.ZoomFit(helperDevice);
        }

        /// <summary>
        /// <para>ScreenShot using last snapshot</para>
        /// </summary>
        public static Bitmap GetPreviewImageLastSnapshot(Layout layout)
        {
            // No bounds are passed, so the image is landscape 1024 by 768 and the zoom follows the
            // viewport's aspect ratio.
            return GetPreviewImage(layout, null);
        }

        /// <summary>
        /// Bitmap Image 추출, Zoom all
        /// </summary>
        public static Bitmap GetPreviewImageZoomAll(Layout layout)
        {
            // The layout's bounds set both the image orientation and the box given to ZoomExtents.
            var bounds = layout.GetLayoutBounds();
            return GetPreviewImage(layout, bounds);
        }

        /// <summary>
        /// Bitmap Image 추출, 원래 크기로 나옴
        /// </summary>
        public static Bitmap GetPreviewImageAbsoultely(Layout layout)
        {
            // Here the bounds only choose orientation and switch on the ZoomFit path of
            // GetPreviewImageAsoluteZoom.
            var bounds = layout.GetLayoutBounds();
            return GetPreviewImageAsoluteZoom(layout, bounds);
        }

        /// <summary>
        /// <para>Bitmap Image 추출, Zoom all, Bounds </para>
        /// </summary>
        public static Bitmap GetPreviewImageByBounds(Layout layout, Extents3d? boundingBox)
        {
            // A null box behaves like GetPreviewImageLastSnapshot. A box both shapes and zooms the
            // image.
            return GetPreviewImage(layout, boundingBox);

        }
    }
}
