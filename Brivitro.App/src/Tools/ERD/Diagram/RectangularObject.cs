using Brivitro.App.Tools.ERD.Canvas;
using System.Drawing;

namespace Brivitro.App.Tools.ERD.Diagram
{
    /// <summary>
    /// A diagram element drawn as a rectangle (a node or a sticky note). Position is its top-left
    /// corner in diagram coordinates.
    /// </summary>
    public abstract class RectangularObject : CanvasObject
    {
        public int? Id { get; set; }

        public int Key { get; set; }

        public int AreaId { get; set; }

        public Point Position { get; set; }

        public int Width { get; set; }

        /// <summary>
        /// Whether the element is selected on the diagram.
        /// </summary>
        public bool Selected { get; set; }

        public Color Color { get; set; }

        /// <summary>
        /// Height used for bounds and drawing.
        /// </summary>
        protected abstract int ActualHeight { get; }

        public int Left => Position.X;

        public int Top => Position.Y;

        public Rectangle Bounds => new Rectangle(Position, new Size(Width, ActualHeight));

        public bool Intersects(Rectangle rectangle)
        {
            return Bounds.IntersectsWith(rectangle);
        }
    }
}
