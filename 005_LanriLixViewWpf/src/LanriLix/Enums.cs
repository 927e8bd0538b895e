namespace LanriLix
{
    /// <summary>Sub-steps of drawing a polyline with DrawingPolylineControl (HmEditor.MoveNextStep).</summary>
    public enum SubcommandTypesDrawingPolyline
    {
        Default = 0,
        [CommandProperties("", "", new System.Type[] { typeof(Teigha.Geometry.Point3d) }, 0, "시작점")]
        AddStartPoint = 1,
        [CommandProperties("", "", new System.Type[] { typeof(Teigha.Geometry.Point3d) }, 1, "다음점", 1)]
        AddNextPoint = 2
    }

    /// <summary>Sub-steps of drawing a line with DrawingLineControl (HmEditor.MoveNextStep).</summary>
    public enum SubcommandTypesDrawingLine
    {
        Default = 0,
        [CommandProperties("", "", new System.Type[] { typeof(Teigha.Geometry.Point3d) }, 0, "시작점")]
        AddStartPoint = 1,
        /// <summary>
        /// The values are not consecutive (1, then 10), so the next step can't be found by adding
        /// 1.
        /// </summary>
        [CommandProperties("", "", new System.Type[] { typeof(Teigha.Geometry.Point3d) }, 1, "끝점")]
        AddEndPoint = 10
    }

    /// <summary>The kinds of undoable actions on overlay grip points.</summary>
    public enum OverlayActionTypes
    {
        None = 0,
        InsertPoints = 1,
        RemovePoints = 2,
        MoveGripPoints = 3
    }

    /// <summary>Drawing units of a document (the database's MEASUREMENT variable).</summary>
    public enum HmMeasurementValue
    {
        English = 0,
        Metric = 1
    }
}

namespace LanriLix.View.Wpf
{
    /// <summary>What a click on a ViewControlUI label does.</summary>
    public enum ViewControlUIFlags
    {
        None = 0,
        TextBox = 1,
        ClickOnly = 2
    }

    /// <summary>The window messages the view panel's window receives.</summary>
    public enum WM
    {
        SIZE = 0x0005,
        PAINT = 0x000F,
        KEYDOWN = 0x0100,
        KEYUP = 0x0101,
        CHAR = 0x0102,
        /// <summary>
        /// MOUSEFIRST and MOUSEMOVE share 0x0200. A switch can list only one of them, and ToString
        /// may return either name.
        /// </summary>
        MOUSEFIRST = 0x0200,
        MOUSEMOVE = 0x0200,
        LBUTTONDOWN = 0x0201,
        LBUTTONUP = 0x0202,
        LBUTTONDBLCLK = 0x0203,
        RBUTTONDOWN = 0x0204,
        RBUTTONUP = 0x0205,
        RBUTTONDBLCLK = 0x0206,
        MBUTTONDOWN = 0x0207,
        MBUTTONUP = 0x0208,
        MBUTTONDBLCLK = 0x0209,
        MOUSEWHEEL = 0x020A,
        MOUSEHOVER = 0x02A1,
        MOUSELEAVE = 0x02A3
    }
}

namespace LanriLix.GraphicsInterface
{
    /// <summary>Line weights of overlay geometry (hundredths of a millimetre).</summary>
    public enum LineWeight
    {
        /// <summary>
        /// The numbers are hundredths of a millimetre: width25 is 0.25 mm and width100 is 1 mm.
        /// </summary>
        width00 = 0,
        width05 = 5,
        width09 = 9,
        width13 = 13,
        width15 = 15,
        width18 = 18,
        width20 = 20,
        width25 = 25,
        width30 = 30,
        width35 = 35,
        width40 = 40,
        width50 = 50,
        width53 = 53,
        width60 = 60,
        width70 = 70,
        width80 = 80,
        width90 = 90,
        width100 = 100
    }
}
