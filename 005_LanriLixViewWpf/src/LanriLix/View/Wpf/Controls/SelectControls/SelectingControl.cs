/*
 * Empty drawable that adds nothing to DrawableImp.
 */
using Teigha.GraphicsInterface;
using Teigha.GraphicsSystem;

namespace LanriLix.View.Wpf.Controls.SelectControls;

public class SelectingControl : DrawableImp
{
}
