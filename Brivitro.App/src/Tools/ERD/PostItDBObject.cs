/*
 * Flattens a diagram post-it into a plain object for storage. Position, size, text and area are
 * copied, the layer is stored as an integer in PosZ, and the color and text position are stored as
 * strings.
 */
using Brivitro.Shared.Enums;
using System.Drawing;

namespace Brivitro.App.Tools.ERD
{
    public class PostItDBObject
    {
        public int PostItId { get; set; }
        public int AreaId { get; set; }
        public int? PosX { get; set; }
        public int? PosY { get; set; }
        public int? PosZ { get; set; }
        public string Color { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
        public string Text { get; set; }
        public string TextPosition { get; set; }

        public PostItDBObject()
        {
        }

        public PostItDBObject(Diagram.PostIt postIt)
        {
            // Id.Value throws InvalidOperationException when the post-it has no id, so only
            // post-its that have an id can be converted.
            PostItId = postIt.Id.Value;
            AreaId = postIt.AreaId;
            PosX = postIt.Position.X;
            PosY = postIt.Position.Y;
            PosZ = Diagram.PostItLayerEnum.TypeToInt(postIt.Layer);
            Color = ColorTranslator.ToHtml(postIt.Color);
            Width = postIt.Width;
            Height = postIt.Height;
            Text = postIt.Text;
            TextPosition = Diagram.PostItTextPositionEnum.TypeToString(postIt.TextPosition);
        }
    }
}
