using LanriLix.Entities;
using Teigha.Geometry;
using Teigha.GraphicsInterface;

namespace LanriLix.GraphicsInterface
{
    /// <summary>
    /// In-place editing of a single-line text (HmEditor.Edit): typed characters go into the text, shown with a caret in the view;
    /// Enter or a click elsewhere stores it in the document (a new text is added, an existing one updated), Escape drops the edit.
    /// </summary>
    public class TextBoxControl : DrawableImp
    {
        private readonly HmGraphics graphics;
        private readonly HmEditor editor;
        private readonly HmText text;
        private readonly string original;
        private Teigha.GraphicsSystem.View view;

        public TextBoxControl(HmGraphics i_graphics, HmEditor i_editor, HmEntity i_entity)
        {
            graphics = i_graphics;
            editor = i_editor;
            text = (HmText)i_entity;
            // A null text becomes empty so Length, Substring and the comparison in End work.
            original = text.TextString ?? "";
            Text = original;
            // Kept until End, which unsubscribes first so no later key or click reaches a finished
            // edit.
            editor.TextBoxKeyDown += Editor_TextBoxKeyDown;
            editor.TextBoxMouseDown += Editor_TextBoxMouseDown;
            view = graphics.GetActiveView();
            view.Add(this);
        }

        /// <summary>The text as edited so far.</summary>
        public string Text { get; private set; }

        private void Editor_TextBoxKeyDown(Key key, char keyChar, bool isShift)
        {
            switch (key)
            {
                case Key.Enter:
                    End(true);
                    return;
                case Key.Escape:
                    End(false);
                    return;
                case Key.BackSpace:
                    if (Text.Length > 0)
                    {
                        Text = Text.Substring(0, Text.Length - 1);
                    }
                    break;
                default:
                    // Characters below a space (control characters) are ignored; Backspace is
                    // handled above.
                    if (keyChar >= ' ')
                    {
                        Text += keyChar;
                    }
                    break;
            }

            view?.Invalidate();
            editor.GetViewPanel().Update();
        }

        private void Editor_TextBoxMouseDown(HmGeometry.HmPoint3D point)
        {
            End(true);
        }

        /// <summary>Ends the edit; with <paramref name="commit"/> the text goes into the document (an emptied new text is not added).</summary>
        public void End(bool commit)
        {
            editor.TextBoxKeyDown -= Editor_TextBoxKeyDown;
            editor.TextBoxMouseDown -= Editor_TextBoxMouseDown;
            DravoTo document = editor.GetViewPanel().Document;
            // An unchanged text is not written back, even on commit.
            if (commit && Text != original)
            {
                text.TextString = Text;
                // A handle of 0 is taken as a text not yet in the document: it is added, and only
                // when not empty; a stored text is updated even when emptied.
                if (text.Handle != 0)
                {
                    document.Entities.Update(text);
                }
                else if (Text.Length > 0)
                {
                    document.Entities.Add(text);
                }
            }

            // Commit or cancel, the editor always goes back to quiescent mode with its cursor
            // shown.
            editor.MouseMode = Modes.Quiescent;
            editor.GetViewPanel().IsDrawCursor = true;
            Dispose();
            editor.GetViewPanel().Update();
        }

        protected override void SubViewportDraw(ViewportDraw vd)
        {
            Point3d position = new Point3d(text.Position.X, text.Position.Y, text.Position.Z);
            Vector3d direction = new Vector3d(System.Math.Cos(text.Rotation), System.Math.Sin(text.Rotation), 0);
            vd.SubEntityTraits.Color = 2;
            // The bar appended is the caret; the entity keeps its old string until End.
            vd.Geometry.Text(position, Vector3d.ZAxis, direction, text.Height, 1.0, 0.0, Text + "|");
        }

        protected override void Dispose(bool disposing)
        {
            // No Invalidate here; End updates the view panel after disposing.
            if (view != null)
            {
                view.Erase(this);
            }

            view = null;
            base.Dispose(disposing);
        }
    }
}
