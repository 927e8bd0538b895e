// Namespaces and static types that files of this part import without using anything from them.
namespace LanriLix.History.Document { }
namespace LanriLix.Linetype { }
namespace LanriLix.Extensions { }
namespace LanriLix.GraphicsInterface.UI { }

namespace LanriLix
{
    /// <summary>
    /// Kept empty; only these names are needed for those imports to compile.
    /// </summary>
    public static class DrawingManager { }
    public static class EditManager { }
    public static class SubCommandManager { }
}

namespace LanriLix.View.Wpf.Controls.EditingControls
{
    public static class GridControl { }
}
