/*
 * Flattens a diagram node into a plain object holding its ids, position, area, width, title and
 * column list, with the color stored as an HTML string.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Brivitro.App.Tools.ERD
{
    public class NodeDBObject
    {
        public int? NodeId { get; set; }
        public int TableId { get; set; }
        public int? PosX { get; set; }
        public int? PosY { get; set; }
        public int AreaId { get; set; }
        public string Color { get; set; }
        public int Width { get; set; }
        public string Title { get; set; }
        public List<NodeColumnDBObject> Columns { get; private set; }

        public NodeDBObject(Diagram.Node node)
        {
            NodeId = node.Id;
            TableId = node.TableId;
            PosX = node.Position.X;
            PosY = node.Position.Y;
            AreaId = node.AreaId;
            // ColorTranslator.ToHtml writes named colors by name and other colors as hex, so RGB
            // 255,128,0 becomes #FF8000.
            Color = ColorTranslator.ToHtml(node.Color);
            Width = node.Width;
            Title = node.Title;
            // Takes the node's list reference, so later changes to either list appear in both.
            Columns = node.Columns;
        }

        public NodeDBObject()
        {
            // Starts with an empty list, so Columns is never null for objects built this way.
            Columns = new();
        }
    }
}
