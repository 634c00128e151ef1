/*
 * Skin check painter for radio items that draws each item's image before the standard glyph and
 * shifts the caption to the right, past the glyph.
 */
using System.Drawing;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ViewInfo;

namespace Brivitro.App.UserControls.RadioGroupWithImages;

public partial class RadioImageButtonPainter : SkinCheckObjectPainter
{
    public RadioImageButtonPainter(ISkinProvider provider) : base(provider) { }

    public override void DrawObject(ObjectInfoArgs e)
    {
        CheckObjectInfoArgs info = e as CheckObjectInfoArgs;

        // DrawImage runs before the base drawing, so anything the base paints in the same area
        // lands on top of the image.
        DrawImage(info);
        base.DrawObject(e);
    }

    public override void DrawCaption(ObjectInfoArgs e)
    {
        CheckObjectInfoArgs info = e as CheckObjectInfoArgs;

        // The caption starts after the glyph, plus 6 pixels, plus another glyph width, and is
        // top-aligned with the glyph; a glyph at x 10 with width 16 puts the text at x 48.
        e.Cache.Paint.DrawString(e.Cache, info.Caption, info.Appearance.Font, info.Appearance.GetForeBrush(info.Cache), new Rectangle(new Point(info.GlyphRect.Right + 6 + info.GlyphRect.Width, info.GlyphRect.Top), info.CaptionRect.Size), info.Appearance.GetStringFormat());
    }
}
