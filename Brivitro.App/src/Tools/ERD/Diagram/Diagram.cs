using Brivitro.App.Tools.ERD.Canvas;
using Brivitro.Model.Enums;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Brivitro.App.Tools.ERD.Diagram
{
    /// <summary>
    /// An entity-relationship diagram: creates its nodes, links and sticky notes and renders them,
    /// either on a DiagramControl or to an image or SVG for documentation.
    /// </summary>
    public class Diagram
    {
        /// <summary>
        /// Space left around the elements in rendered images.
        /// </summary>
        public const int ImageMargin = 20;

        public ElementsContainer Elements { get; } = new ElementsContainer();

        public bool HasAnyNodes => Elements.HasAnyNodes;

        /// <summary>
        /// The rectangle around all nodes and sticky notes, or an empty rectangle when there are
        /// none.
        /// </summary>
        public Rectangle LastDiagramBox
        {
            get
            {
                var box = new Box();
                foreach (RectangularObject element in Elements.RectangularObjects)
                {
                    box.UpdateMinMax(element);
                }
                return box.Rectangle;
            }
        }

        /// <summary>
        /// Creates a node for a table (key is the table id); it is not added to Elements. An added
        /// node is placed on whole grid cells; a saved one keeps its stored position.
        /// </summary>
        public Node CreateNode(int? databaseId, bool? isMultipleSchemasDatabase, bool? databaseShowSchema, bool? databaseShowSchemaOverride,
            int key, string label, Point position, NodeTypeEnum.NodeType type, bool deleted, bool added)
        {
            if (added)
            {
                position = new Point(DiagramControl.GetEntireGridCellsSize(position.X, false), DiagramControl.GetEntireGridCellsSize(position.Y, false));
            }
            return new Node(key, label, position, type, deleted)
            {
                DatabaseId = databaseId,
                IsMultipleSchemasDatabase = isMultipleSchemasDatabase,
                DatabaseShowSchema = databaseShowSchema,
                DatabaseShowSchemaOverride = databaseShowSchemaOverride
            };
        }

        /// <summary>
        /// Creates a link between the nodes of the two tables; it is not added to Elements.
        /// Returns null when either table has no node on the diagram.
        /// </summary>
        public Link CreateLink(int pkTableId, int fkTableId, int relationId, bool userRelation, string pkType, string fkType)
        {
            Node pkNode = Elements.Nodes.FirstOrDefault(x => x.TableId == pkTableId);
            Node fkNode = Elements.Nodes.FirstOrDefault(x => x.TableId == fkTableId);
            if (pkNode == null || fkNode == null)
            {
                return null;
            }
            return new Link(pkNode, fkNode, relationId, userRelation, pkType, fkType);
        }

        /// <summary>
        /// Creates a sticky note; it is not added to Elements.
        /// </summary>
        public PostIt CreatePostIt(int key, Point position, PostItLayerEnum.PostItLayer layer, string text)
        {
            return new PostIt(key, position, layer, text);
        }

        /// <summary>
        /// Draws the whole diagram in diagram coordinates: back sticky notes, links, nodes, then
        /// front sticky notes.
        /// </summary>
        public void Draw(Graphics graphics)
        {
            foreach (PostIt postIt in Elements.PostIts.Where(x => x.Layer == PostItLayerEnum.PostItLayer.Back))
            {
                postIt.Draw(graphics);
            }
            foreach (Link link in Elements.Links)
            {
                link.Draw(graphics);
            }
            foreach (Node node in Elements.Nodes)
            {
                node.Draw(graphics);
            }
            foreach (PostIt postIt in Elements.PostIts.Where(x => x.Layer == PostItLayerEnum.PostItLayer.Front))
            {
                postIt.Draw(graphics);
            }
        }

        /// <summary>
        /// Renders the diagram on a white bitmap just large enough for its elements plus
        /// ImageMargin on each side. An empty diagram gives a 1x1 white bitmap.
        /// </summary>
        public Image ToImage()
        {
            Rectangle box = LastDiagramBox;
            if (box.IsEmpty)
            {
                var empty = new Bitmap(1, 1);
                empty.SetPixel(0, 0, Color.White);
                return empty;
            }
            var bitmap = new Bitmap(box.Width + 2 * ImageMargin, box.Height + 2 * ImageMargin);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                graphics.TranslateTransform(ImageMargin - box.Left, ImageMargin - box.Top);
                Draw(graphics);
            }
            return bitmap;
        }

        /// <summary>
        /// Renders the diagram as an SVG document: a rectangle and text per node and sticky note
        /// and a line per visible link (a node with an Href inside a link to it), shifted so the elements start at ImageMargin. Image is the
        /// only output, so it is drawn the same way as ToImage.
        /// </summary>
        public XmlDocument ToSvg(CanvasObject.Output output)
        {
            const string svgNamespace = "http://www.w3.org/2000/svg";
            Rectangle box = LastDiagramBox;
            int offsetX = ImageMargin - box.Left;
            int offsetY = ImageMargin - box.Top;
            var document = new XmlDocument();
            XmlElement svg = document.CreateElement("svg", svgNamespace);
            svg.SetAttribute("width", Number(box.Width + 2 * ImageMargin));
            svg.SetAttribute("height", Number(box.Height + 2 * ImageMargin));
            document.AppendChild(svg);

            void AddRectangle(XmlElement parent, RectangularObject element, string text)
            {
                Rectangle bounds = element.Bounds;
                XmlElement rectangle = document.CreateElement("rect", svgNamespace);
                rectangle.SetAttribute("x", Number(bounds.Left + offsetX));
                rectangle.SetAttribute("y", Number(bounds.Top + offsetY));
                rectangle.SetAttribute("width", Number(bounds.Width));
                rectangle.SetAttribute("height", Number(bounds.Height));
                rectangle.SetAttribute("fill", ColorTranslator.ToHtml(element.Color));
                rectangle.SetAttribute("stroke", "black");
                parent.AppendChild(rectangle);
                XmlElement label = document.CreateElement("text", svgNamespace);
                label.SetAttribute("x", Number(bounds.Left + offsetX + 4));
                label.SetAttribute("y", Number(bounds.Top + offsetY + 14));
                label.SetAttribute("font-size", "11");
                label.InnerText = text ?? string.Empty;
                parent.AppendChild(label);
            }

            foreach (PostIt postIt in Elements.PostIts.Where(x => x.Layer == PostItLayerEnum.PostItLayer.Back))
            {
                AddRectangle(svg, postIt, postIt.Text);
            }
            foreach (Link link in Elements.Links.Where(x => x.Hidden != true))
            {
                XmlElement line = document.CreateElement("line", svgNamespace);
                line.SetAttribute("x1", Number(link.FromNodeArrow.Position.X + offsetX));
                line.SetAttribute("y1", Number(link.FromNodeArrow.Position.Y + offsetY));
                line.SetAttribute("x2", Number(link.ToNodeArrow.Position.X + offsetX));
                line.SetAttribute("y2", Number(link.ToNodeArrow.Position.Y + offsetY));
                line.SetAttribute("stroke", "black");
                svg.AppendChild(line);
            }
            foreach (Node node in Elements.Nodes)
            {
                XmlElement parent = svg;
                if (!string.IsNullOrEmpty(node.Href))
                {
                    // Nodes with a link target are wrapped in an anchor for HTML export.
                    parent = document.CreateElement("a", svgNamespace);
                    parent.SetAttribute("href", node.Href);
                    svg.AppendChild(parent);
                }
                AddRectangle(parent, node, node.DisplayName);
            }
            foreach (PostIt postIt in Elements.PostIts.Where(x => x.Layer == PostItLayerEnum.PostItLayer.Front))
            {
                AddRectangle(svg, postIt, postIt.Text);
            }
            return document;
        }

        private static string Number(int value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }
    }
}
