using System.Drawing;

namespace Brivitro.App.Tools.ERD.Diagram
{
    /// <summary>
    /// A sticky note on the diagram, drawn in front of or behind the nodes. Id is null (or
    /// negative) until the note is saved.
    /// </summary>
    public class PostIt : RectangularObject
    {
        public const int DefaultWidth = 150;

        public const int DefaultHeight = 100;

        public static readonly Color DefaultColor = Color.FromArgb(255, 242, 171);

        public PostIt(int key, Point position, PostItLayerEnum.PostItLayer layer, string text)
        {
            Key = key;
            Position = position;
            Layer = layer;
            Text = text;
            Width = DefaultWidth;
            Height = DefaultHeight;
            Color = DefaultColor;
        }

        public int Height { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Set while a new note is being placed and not yet saved.
        /// </summary>
        public bool IsInAddingMode { get; set; }

        public PostItLayerEnum.PostItLayer Layer { get; set; }

        public PostItTextPositionEnum.PostItTextPosition? TextPosition { get; set; }

        protected override int ActualHeight => Height;

        public override void Draw(Graphics graphics)
        {
            Rectangle bounds = Bounds;
            using (var brush = new SolidBrush(Color))
            using (var font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                graphics.FillRectangle(brush, bounds);
                graphics.DrawRectangle(Pens.Gray, bounds);
                graphics.DrawString(Text ?? string.Empty, font, Brushes.Black, new RectangleF(bounds.Left + 4, bounds.Top + 4, bounds.Width - 8, bounds.Height - 8));
            }
        }
    }
}
