// Stand-in for the DevExpress WinForms control suite (DevExpress.Utils.Drawing): drawing helpers over System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DevExpress.Utils.Drawing
{
    [Flags]
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>Wraps a Graphics and caches brushes and pens by colour.</summary>
    public class GraphicsCache : IDisposable
    {
        private readonly Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();
        private readonly Dictionary<Color, Pen> pens = new Dictionary<Color, Pen>();

        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public GraphicsCache(System.Windows.Forms.PaintEventArgs e) : this(e.Graphics) { }

        public Graphics Graphics { get; }
        public DevExpress.Utils.Paint.XPaint Paint { get { return DevExpress.Utils.Paint.XPaint.Graphics; } }

        public Brush GetSolidBrush(Color color)
        {
            if (!brushes.TryGetValue(color, out SolidBrush brush))
            {
                brushes[color] = brush = new SolidBrush(color);
            }
            return brush;
        }

        public Pen GetPen(Color color, int width)
        {
            Pen pen = GetPen(color);
            return pen.Width == width ? pen : new Pen(color, width);
        }

        public Pen GetPen(Color color)
        {
            if (!pens.TryGetValue(color, out Pen pen))
            {
                pens[color] = pen = new Pen(color);
            }
            return pen;
        }

        public Font GetFont(Font font, FontStyle style) { return ResourceCache.DefaultCache.GetFont(font, style); }

        public void FillRectangle(Brush brush, Rectangle rect) { Graphics.FillRectangle(brush, rect); }
        public void FillRectangle(Color color, Rectangle rect) { Graphics.FillRectangle(GetSolidBrush(color), rect); }
        public void DrawRectangle(Pen pen, Rectangle rect) { Graphics.DrawRectangle(pen, rect); }
        public void DrawImage(Image image, Point location) { if (image != null) { Graphics.DrawImage(image, location); } }
        public void DrawImage(Image image, Rectangle rect) { if (image != null) { Graphics.DrawImage(image, rect); } }
        public void DrawImage(Image image, int x, int y) { if (image != null) { Graphics.DrawImage(image, x, y); } }
        public void DrawLine(Pen pen, Point a, Point b) { Graphics.DrawLine(pen, a, b); }
        public void DrawLine(Point a, Point b, Color color, int width) { using (Pen pen = new Pen(color, width)) { Graphics.DrawLine(pen, a, b); } }
        public void FillRoundedRectangle(Color color, Rectangle rect, CornerRadius radius)
        {
            using (System.Drawing.Drawing2D.GraphicsPath path = radius.CreatePath(rect))
            {
                Graphics.FillPath(GetSolidBrush(color), path);
            }
        }

        public void DrawRoundedRectangle(Color color, int thickness, Rectangle rect, CornerRadius radius)
        {
            using (System.Drawing.Drawing2D.GraphicsPath path = radius.CreatePath(rect))
            using (Pen pen = new Pen(color, thickness))
            {
                Graphics.DrawPath(pen, path);
            }
        }

        public void FillEllipse(Brush brush, Rectangle rect) { Graphics.FillEllipse(brush, rect); }
        public void FillEllipse(Color color, Rectangle rect) { Graphics.FillEllipse(GetSolidBrush(color), rect); }
        public void FillEllipse(int x, int y, int width, int height, Color color) { Graphics.FillEllipse(GetSolidBrush(color), x, y, width, height); }
        public void FillPolygon(Point[] points, Color color) { Graphics.FillPolygon(GetSolidBrush(color), points); }
        public void DrawImageUnscaled(Image image, Point location) { if (image != null) { Graphics.DrawImageUnscaled(image, location); } }
        public void DrawImageUnscaled(Image image, Rectangle rect) { if (image != null) { Graphics.DrawImageUnscaled(image, rect); } }
        public void DrawImageUnscaled(Image image, int x, int y) { if (image != null) { Graphics.DrawImageUnscaled(image, x, y); } }
        public void DrawString(string text, Font font, Brush brush, Rectangle rect) { Graphics.DrawString(text, font, brush, rect); }
        public void DrawString(string text, Font font, Brush brush, float x, float y, StringFormat format) { Graphics.DrawString(text, font, brush, x, y, format); }
        public void DrawString(string text, Font font, Brush brush, Rectangle rect, StringFormat format) { Graphics.DrawString(text, font, brush, rect, format); }
        public SizeF CalcTextSize(string text, Font font, StringFormat format, int maxWidth) { return Graphics.MeasureString(text, font, maxWidth, format); }
        public SizeF CalcTextSize(string text, Font font) { return Graphics.MeasureString(text, font); }

        public void Dispose()
        {
            foreach (SolidBrush brush in brushes.Values)
            {
                brush.Dispose();
            }
            foreach (Pen pen in pens.Values)
            {
                pen.Dispose();
            }
            brushes.Clear();
            pens.Clear();
        }
    }

    /// <summary>Keeps one font per base font and style.</summary>
    public class ResourceCache
    {
        private readonly Dictionary<Tuple<Font, FontStyle>, Font> fonts = new Dictionary<Tuple<Font, FontStyle>, Font>();

        public static ResourceCache DefaultCache { get; } = new ResourceCache();

        public Font GetFont(Font font, FontStyle style)
        {
            Tuple<Font, FontStyle> key = Tuple.Create(font, style);
            lock (fonts)
            {
                if (!fonts.TryGetValue(key, out Font result))
                {
                    fonts[key] = result = new Font(font, style);
                }
                return result;
            }
        }
    }

    public class ObjectInfoArgs
    {
        public ObjectInfoArgs() { }
        public ObjectInfoArgs(GraphicsCache cache) { Cache = cache; }
        public GraphicsCache Cache { get; set; }
        /// <summary>The surface drawn on; setting it draws through a cache made for it.</summary>
        public Graphics Graphics { get { return Cache?.Graphics; } set { Cache = value == null ? null : new GraphicsCache(value); } }
        public Rectangle Bounds { get; set; }
        public ObjectState State { get; set; }
        public virtual void OffsetContent(int x, int y) { Bounds = new Rectangle(Bounds.X + x, Bounds.Y + y, Bounds.Width, Bounds.Height); }
    }

    public class StyleObjectInfoArgs : ObjectInfoArgs
    {
        public StyleObjectInfoArgs() { }
        public StyleObjectInfoArgs(GraphicsCache cache, AppearanceObject appearance) : base(cache) { Appearance = appearance ?? new AppearanceObject(); }
        public StyleObjectInfoArgs(AppearanceObject appearance) : this(null, appearance) { }
        public AppearanceObject Appearance { get; set; } = new AppearanceObject();
    }

    public class GraphicsInfoArgs
    {
        public GraphicsInfoArgs(GraphicsCache cache, Rectangle bounds) { Cache = cache; Bounds = bounds; }
        public GraphicsCache Cache { get; }
        public Graphics Graphics { get { return Cache?.Graphics; } }
        public Rectangle Bounds { get; }
    }

    public class CheckObjectInfoArgs : StyleObjectInfoArgs
    {
        public CheckObjectInfoArgs(AppearanceObject appearance) : base(null, appearance) { }
        public System.Windows.Forms.CheckState CheckState { get; set; }
        public string Caption { get; set; }
        public Rectangle GlyphRect { get; set; }
        public Rectangle CaptionRect { get; set; }
        public Image Image { get; set; }
    }

    public class GroupObjectInfoArgs : StyleObjectInfoArgs
    {
        public string Caption { get; set; }
        public Rectangle CaptionBounds { get; set; }
        public Rectangle TextBounds { get; set; }
        public Rectangle ClientBounds { get; set; }
    }

    public class ObjectPainter
    {
        /// <summary>
        /// This stub draws nothing, unlike DevExpress painters, which draw the object that the args
        /// describe.
        /// </summary>
        public virtual void DrawObject(ObjectInfoArgs e) { }
        public virtual Rectangle CalcObjectMinBounds(ObjectInfoArgs e) { return Rectangle.Empty; }
        public virtual Rectangle GetObjectClientRectangle(ObjectInfoArgs e) { return e.Bounds; }
    }

    /// <summary>The check-box painter for a look and feel (one plain painter in the stand-in).</summary>
    public static class CheckPainterHelper
    {
        /// <summary>
        /// This stub gives a plain new painter for any look and feel, unlike DevExpress, which
        /// picks the painter that matches the active style, such as a skin painter for skins.
        /// </summary>
        public static CheckObjectPainter GetPainter(DevExpress.LookAndFeel.UserLookAndFeel lookAndFeel) { return new CheckObjectPainter(); }
        public static CheckObjectPainter GetPainter(DevExpress.LookAndFeel.ActiveLookAndFeelStyle style) { return new CheckObjectPainter(); }
    }

    public class CheckObjectPainter : ObjectPainter
    {
        protected virtual void DrawImage(CheckObjectInfoArgs e) { if (e.Image != null) { e.Cache?.DrawImage(e.Image, e.GlyphRect); } }
        protected virtual void DrawCheckImage(CheckObjectInfoArgs e) { }
        public virtual void DrawCaption(ObjectInfoArgs e) { }
    }

    public class SkinCheckObjectPainter : CheckObjectPainter
    {
        public SkinCheckObjectPainter(DevExpress.Skins.ISkinProvider provider) { Provider = provider; }
        public DevExpress.Skins.ISkinProvider Provider { get; }
    }
}
