/*
 * Draws one line of overlay text for a DevExpress splash overlay, placed relative to the overlay
 * image. The TextPosition given at construction decides both the font size and the vertical slot:
 * above the image, just below it, or one line further down. Both constructors set the position,
 * font and skin-dependent colour in the same order. The text bounds are computed again on every
 * layout pass.
 */
using DevExpress.Utils.Extensions;
using DevExpress.XtraSplashScreen;
using Brivitro.App.Tools.UI;
using System.Drawing;

namespace Brivitro.App.Forms.Helpers
{
    public class OverlayTextPainterEx : OverlayTextPainter
    {
        /// <summary>
        /// Fixed at construction; it drives both GetFont and CalcTextBounds.
        /// </summary>
        private readonly TextPosition pos;

        public OverlayTextPainterEx(TextPosition pos, string text) : base(text)
        {
            this.pos = pos;
            Font = GetFont(pos);
            SetColor();
        }

        /// <summary>
        /// Constructor with no text; it uses the base type's parameterless constructor.
        /// </summary>
        public OverlayTextPainterEx(TextPosition pos)
        {
            this.pos = pos;
            Font = GetFont(pos);
            SetColor();
        }

        private void SetColor()
        {
            // An alpha of 175 out of 255 gives roughly 69% opaque text: white on dark skins and
            // black on light ones. The colour is read once here, so a later skin change does not
            // update an existing painter.
            Color = SkinsManager.CurrentSkin.IsDarkTheme ? Color.FromArgb(175, Color.White) : Color.FromArgb(175, Color.Black);
        }

        private Font GetFont(TextPosition textPosition)
        {
            // Positions other than the three listed keep 10pt. Title uses 14pt, and Subtitle and
            // Percentage share 12pt.
            float size = 10;
            switch (textPosition)
            {
                case TextPosition.Title:
                    size = 14;
                    break;

                case TextPosition.Subtitle:
                case TextPosition.Percentage:
                    size = 12;
                    break;
            }
            return new Font("Tahoma", size, FontStyle.Regular);
        }

        /// <summary>
        /// Horizontal placement comes from AlignWith against the overlay bounds, then Y is replaced
        /// per position. With an image spanning y 100–200 and text 20px tall, Title lands at 70,
        /// Subtitle at 210 and Percentage at 240. That leaves a 10px gap below a 20px subtitle
        /// line. Unlisted positions get y = 0.
        /// </summary>
        protected override Rectangle CalcTextBounds(OverlayLayeredWindowObjectInfoArgs drawArgs)
        {
            Size size = CalcTextSize(drawArgs);
            int y = 0;
            switch (pos)
            {
                case TextPosition.Title:
                    y = drawArgs.ImageBounds.Top - size.Height - 10;
                    break;
                case TextPosition.Subtitle:
                    y = drawArgs.ImageBounds.Bottom + 10;
                    break;
                case TextPosition.Percentage:
                    y = drawArgs.ImageBounds.Bottom + size.Height + 20;
                    break;
                default:
                    break;
            }
            return size.AlignWith(drawArgs.Bounds).WithY(y);
        }
    }
}
