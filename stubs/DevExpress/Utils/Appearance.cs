// Stand-in for the DevExpress WinForms control suite (DevExpress.Utils): appearance settings, kept only (no painting).
using System;
using System.Drawing;

namespace DevExpress.Utils
{
    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseImage { get; set; }
    }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }
    }

    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }

    public class AppearanceObject : IDisposable
    {
        private Font font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
        }

        public Font Font { get { return font ?? Control.DefaultFont; } set { font = value; Options.UseFont = value != null; } }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public Image Image { get; set; }
        public AppearanceOptions Options { get; }
        public TextOptions TextOptions { get; }

        /// <summary>
        /// This stub copies only the font, colours and image; the Options and TextOptions of the
        /// source are not copied, unlike DevExpress's Assign, which copies the whole appearance.
        /// </summary>
        public void Assign(AppearanceObject source)
        {
            if (source == null)
            {
                return;
            }
            font = source.font;
            ForeColor = source.ForeColor;
            BackColor = source.BackColor;
            BackColor2 = source.BackColor2;
            BorderColor = source.BorderColor;
            Image = source.Image;
        }

        public void Reset()
        {
            font = null;
            ForeColor = Color.Empty;
            BackColor = Color.Empty;
            BackColor2 = Color.Empty;
            BorderColor = Color.Empty;
        }

        /// <summary>The plain control appearance.</summary>
        public static AppearanceObject ControlAppearance { get; } = new AppearanceObject();
        /// <summary>
        /// The setter discards the value in this stub, so the default font stays Windows Forms'
        /// own, unlike DevExpress, where setting it changes the default font used by appearances.
        /// </summary>
        public static Font DefaultFont { get { return Control.DefaultFont; } set { } }

        public Font GetFont() { return Font; }

        public StringFormat GetStringFormat()
        {
            StringFormat format = new StringFormat();
            format.Alignment = TextOptions.HAlignment == HorzAlignment.Center ? StringAlignment.Center : TextOptions.HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            format.LineAlignment = TextOptions.VAlignment == VertAlignment.Top ? StringAlignment.Near : TextOptions.VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (TextOptions.WordWrap != WordWrap.Wrap)
            {
                format.FormatFlags |= StringFormatFlags.NoWrap;
            }
            return format;
        }

        /// <summary>The string format of these text options, where they are set, else of the given defaults.</summary>
        public StringFormat GetStringFormat(TextOptions defaultOptions)
        {
            StringFormat format = GetStringFormat();
            if (defaultOptions != null && TextOptions.HAlignment == HorzAlignment.Default)
            {
                format.Alignment = defaultOptions.HAlignment == HorzAlignment.Center ? StringAlignment.Center : defaultOptions.HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            }
            return format;
        }

        public Brush GetForeBrush(DevExpress.Utils.Drawing.GraphicsCache cache) { return cache.GetSolidBrush(GetForeColor()); }

        public void FillRectangle(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds) { cache.FillRectangle(GetBackColor(), bounds); }

        public void DrawBackground(DevExpress.Utils.Drawing.GraphicsCache cache, Rectangle bounds) { FillRectangle(cache, bounds); }
        public Color GetForeColor() { return ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor; }
        public Color GetBackColor() { return BackColor.IsEmpty ? SystemColors.Control : BackColor; }

        /// <summary>Draws the text with Windows Forms' own text renderer.</summary>
        public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds, StringFormat format)
        {
            cache.Graphics.DrawString(text, GetFont(), GetForeBrush(cache), bounds, format);
        }

        public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds, Font font, Brush foreBrush, StringFormat format)
        {
            cache.Graphics.DrawString(text ?? string.Empty, font ?? Font, foreBrush, bounds, format);
        }

        public void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            System.Windows.Forms.TextRenderer.DrawText(cache.Graphics, text, GetFont(), bounds, GetForeColor());
        }

        public Size CalcTextSize(Graphics g, string text, int width)
        {
            return System.Windows.Forms.TextRenderer.MeasureText(g, text ?? string.Empty, GetFont(), new Size(width, int.MaxValue), System.Windows.Forms.TextFormatFlags.WordBreak);
        }

        public void Dispose() { }

        private static class Control
        {
            public static Font DefaultFont { get { return System.Windows.Forms.Control.DefaultFont; } }
        }
    }

    public class AppearanceDefault
    {
        public AppearanceDefault() { }
        public AppearanceDefault(Color foreColor, Color backColor) { ForeColor = foreColor; BackColor = backColor; }
        public Color ForeColor { get; set; }
        public Color BackColor { get; set; }
        public Font Font { get; set; }
    }
}
