// Stand-in for the DevExpress WinForms control suite (XtraEditors.Drawing): editor painters. The stand-in leaves all
// drawing to Windows Forms, so these painters are only there for the program's own subclasses; their base drawing does nothing.
using System.Drawing;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>
    /// Painter base classes with empty hooks for overriding, plus one button painter that
    /// EditorButtonHelper returns whatever border style, look-and-feel or skin flag it is given.
    /// </summary>
    public class ControlGraphicsInfoArgs : GraphicsInfoArgs
    {
        public ControlGraphicsInfoArgs(BaseEditViewInfo viewInfo, GraphicsCache cache, Rectangle bounds) : base(cache, bounds) { ViewInfo = viewInfo; }
        public BaseEditViewInfo ViewInfo { get; }
    }

    public class BaseEditPainter
    {
        public virtual void Draw(ControlGraphicsInfoArgs info) { DrawContent(info); }
        protected virtual void DrawContent(ControlGraphicsInfoArgs info) { }
        protected virtual void DrawText(ControlGraphicsInfoArgs info) { }
        protected virtual void DrawFocusRect(ControlGraphicsInfoArgs info) { }
        protected virtual void DrawBorder(ControlGraphicsInfoArgs info) { }

        protected virtual void DrawString(ControlGraphicsInfoArgs info, Rectangle bounds, string text, AppearanceObject appearance)
        {
            DrawString(info, bounds, text, appearance, appearance.GetForeColor());
        }

        protected virtual void DrawString(ControlGraphicsInfoArgs info, Rectangle bounds, string text, AppearanceObject appearance, Color foreColor)
        {
            if (info?.Graphics != null)
            {
                System.Windows.Forms.TextRenderer.DrawText(info.Graphics, text, appearance.GetFont(), bounds, foreColor);
            }
        }
    }

    public class TextEditPainter : BaseEditPainter
    {
        protected virtual void DrawContextImage(ControlGraphicsInfoArgs info) { }
    }

    public class ButtonEditPainter : TextEditPainter
    {
        protected virtual void DrawButtons(ControlGraphicsInfoArgs info) { }
    }

    public class HyperLinkEditPainter : ButtonEditPainter { }

    public class ImageComboBoxEditPainter : ButtonEditPainter
    {
        protected virtual void DrawImage(ControlGraphicsInfoArgs info) { }
    }

    public class EditorButtonObjectInfoArgs : StyleObjectInfoArgs
    {
        public EditorButtonObjectInfoArgs(EditorButton button, AppearanceObject appearance) : base(null, appearance) { Button = button; }
        public EditorButtonObjectInfoArgs(GraphicsCache cache, EditorButton button, AppearanceObject appearance) : base(cache, appearance) { Button = button; }
        public EditorButton Button { get; }
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>Draws an editor button as a plain Windows Forms button frame.</summary>
    public class EditorButtonPainter : DevExpress.Utils.Drawing.ObjectPainter
    {
        public override void DrawObject(DevExpress.Utils.Drawing.ObjectInfoArgs e)
        {
            if (e?.Graphics == null)
            {
                return;
            }

            // The button is always drawn in the Normal state, whatever its kind or its pressed or
            // hot state, while DevExpress paints each of these differently.
            System.Windows.Forms.ControlPaint.DrawButton(e.Graphics, e.Bounds, System.Windows.Forms.ButtonState.Normal);
        }
    }

    public static class EditorButtonHelper
    {
        public static DevExpress.Utils.Drawing.ObjectPainter GetPainter(DevExpress.XtraEditors.Controls.BorderStyles borderStyle, DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel, bool useSkin)
        {
            return new EditorButtonPainter();
        }
    }
}
