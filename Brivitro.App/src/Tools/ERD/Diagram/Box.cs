using System.Drawing;

namespace Brivitro.App.Tools.ERD.Diagram
{
    /// <summary>
    /// Bounding box of a group of elements, grown one element at a time with UpdateMinMax. Empty
    /// until the first element is added.
    /// </summary>
    public class Box
    {
        public bool IsEmpty { get; private set; } = true;

        public int MinX { get; private set; }

        public int MinY { get; private set; }

        public int MaxX { get; private set; }

        public int MaxY { get; private set; }

        public Rectangle Rectangle => IsEmpty ? Rectangle.Empty : Rectangle.FromLTRB(MinX, MinY, MaxX, MaxY);

        public void UpdateMinMax(RectangularObject element)
        {
            Rectangle bounds = element.Bounds;
            if (IsEmpty)
            {
                MinX = bounds.Left;
                MinY = bounds.Top;
                MaxX = bounds.Right;
                MaxY = bounds.Bottom;
                IsEmpty = false;
                return;
            }
            MinX = System.Math.Min(MinX, bounds.Left);
            MinY = System.Math.Min(MinY, bounds.Top);
            MaxX = System.Math.Max(MaxX, bounds.Right);
            MaxY = System.Math.Max(MaxY, bounds.Bottom);
        }
    }
}
