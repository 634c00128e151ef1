// Stand-in for the DevExpress WinForms control suite (DevExpress.Utils.Drawing): rounded shapes on the graphics cache.
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DevExpress.Utils.Paint
{
    /// <summary>Text drawing through System.Drawing.</summary>
    public class XPaint
    {
        public static XPaint Graphics { get; } = new XPaint();

        public virtual void DrawString(DevExpress.Utils.Drawing.GraphicsCache cache, string text, Font font, Brush brush, Rectangle bounds, StringFormat format)
        {
            cache.Graphics.DrawString(text, font, brush, bounds, format);
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public struct CornerRadius
    {
        public CornerRadius(int radius) : this(radius, radius, radius, radius) { }
        public CornerRadius(int topLeft, int topRight, int bottomRight, int bottomLeft) { TopLeft = topLeft; TopRight = topRight; BottomRight = bottomRight; BottomLeft = bottomLeft; }
        public int TopLeft { get; }
        public int TopRight { get; }
        public int BottomRight { get; }
        public int BottomLeft { get; }

        public GraphicsPath CreatePath(Rectangle rect)
        {
            GraphicsPath path = new GraphicsPath();
            AddCorner(path, rect.X, rect.Y, TopLeft, 180);
            AddCorner(path, rect.Right - 2 * TopRight, rect.Y, TopRight, 270);
            AddCorner(path, rect.Right - 2 * BottomRight, rect.Bottom - 2 * BottomRight, BottomRight, 0);
            AddCorner(path, rect.X, rect.Bottom - 2 * BottomLeft, BottomLeft, 90);
            path.CloseFigure();
            return path;
        }

        private static void AddCorner(GraphicsPath path, int x, int y, int radius, float startAngle)
        {
            if (radius <= 0)
            {
                path.AddLine(x, y, x, y);
                return;
            }
            path.AddArc(x, y, 2 * radius, 2 * radius, startAngle, 90);
        }
    }

}
