using Brivitro.App.Enums;
using Brivitro.App.Tools.Export;
using Brivitro.Model.Data.Erd;
using Brivitro.Model.Enums;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Brivitro.App.Tools.ERD.Diagram
{
    /// <summary>
    /// A table-like object drawn on the diagram: a header with its name and one row per shown
    /// column. Key is the table's id; Id is the saved node's id (null until saved).
    /// </summary>
    public class Node : RectangularObject
    {
        public const int DefaultWidth = 110;

        public const int RowHeight = 19;

        public Node(int key, string label, Point position, NodeTypeEnum.NodeType type, bool deleted)
        {
            Key = key;
            TableId = key;
            Label = label;
            Position = position;
            Type = type;
            Deleted = deleted;
            Width = DefaultWidth;
            Color = NodeColors.DefaultColor;
            Columns = new List<NodeColumnDBObject>();
            RelationsPkTables = new List<NodeRelationContainer>();
            RelationsFkTables = new List<NodeRelationContainer>();
            RelatedNodes = new List<Node>();
        }

        public int TableId { get; set; }

        public string Label { get; set; }

        public string Title { get; set; }

        public string Schema { get; set; }

        public NodeTypeEnum.NodeType Type { get; set; }

        public SharedObjectTypeEnum.ObjectType? ObjectType => NodeTypeEnum.NodeTypeToObjectType(Type);

        public bool Deleted { get; set; }

        public int? DatabaseId { get; set; }

        public string DatabaseName { get; set; }

        public SharedDatabaseTypeEnum.DatabaseType? DatabaseType { get; set; }

        public SharedDatabaseClassEnum.DatabaseClass? DatabaseClass { get; set; }

        public bool? IsMultipleSchemasDatabase { get; set; }

        public bool? DatabaseShowSchema { get; set; }

        public bool? DatabaseShowSchemaOverride { get; set; }

        public UserTypeEnum.UserType TableSource { get; set; }

        public SharedObjectSubtypeEnum.ObjectSubtype TableSubtype { get; set; }

        public ERDNodeSource NodeSource { get; set; }

        public bool IsInArea { get; set; }

        public bool IsTableAddedToDatabase { get; set; }

        public bool ShowColumnsDataTypes { get; set; }

        public bool ShowNullable { get; set; }

        /// <summary>
        /// Link target used when the diagram is exported to HTML.
        /// </summary>
        public string Href { get; set; }

        public string IdStringForPath => TableId.ToString();

        public List<NodeColumnDBObject> Columns { get; set; }

        /// <summary>
        /// Tables referencing this one (this node is the PK side).
        /// </summary>
        public List<NodeRelationContainer> RelationsFkTables { get; private set; }

        /// <summary>
        /// Tables this one references (this node is the FK side).
        /// </summary>
        public List<NodeRelationContainer> RelationsPkTables { get; private set; }

        public List<Node> RelatedNodes { get; private set; }

        public bool IsRelatedToSelected { get; set; }

        /// <summary>
        /// The schema is shown when the override says so, or, without an override, when the
        /// database asks for it or has several schemas.
        /// </summary>
        public bool ShowSchema => DatabaseShowSchemaOverride ?? (DatabaseShowSchema == true || IsMultipleSchemasDatabase == true);

        public string Name => ShowSchema && !string.IsNullOrEmpty(Schema) ? Schema + "." + Label : Label;

        public string DisplayName => string.IsNullOrEmpty(Title) ? Name : $"{Name} ({Title})";

        protected override int ActualHeight => RowHeight * (1 + (Columns?.Count ?? 0));

        public int Height => ActualHeight;

        /// <summary>
        /// Loads the node's saved columns from the repository, then sets them as SetColumns with a
        /// list does.
        /// </summary>
        public void SetColumns(bool newNode, bool newColumns, bool currentArea, OtherFieldsSupport otherFieldsSupport = null)
        {
            List<ErdNodeColumnObject> columns = StaticData.UnitOfWork.ErdNodeColumn.GetErdColumns(AreaId, TableId);
            SetColumns(columns, newNode, newColumns, currentArea, otherFieldsSupport);
        }

        /// <summary>
        /// Replaces the node's columns with the given saved column rows. With newNode the rows
        /// lose their node id, with newColumns their own id (so they are inserted again), and with
        /// currentArea they take this node's area. Without the Data type field selected in
        /// otherFieldsSupport, column types are not kept.
        /// </summary>
        public void SetColumns(List<ErdNodeColumnObject> columns, bool newNode, bool newColumns, bool currentArea, OtherFieldsSupport otherFieldsSupport = null)
        {
            bool keepDataTypes = otherFieldsSupport?.IsSelected(OtherFieldEnum.OtherField.DataType) ?? true;
            Columns = (columns ?? new List<ErdNodeColumnObject>()).Select(x => new NodeColumnDBObject
            {
                NodeColumnId = newColumns ? null : x.NodeColumnId,
                NodeId = newNode ? 0 : x.NodeId ?? Id ?? 0,
                AreaId = currentArea ? AreaId : x.AreaId ?? AreaId,
                ColumnId = x.ColumnId,
                Name = x.Name,
                DataType = keepDataTypes ? x.DataType : null,
                Nullable = x.Nullable
            }).ToList();
        }

        /// <summary>
        /// Moves the node to the given point, kept inside the box's left and top edges when the
        /// box is not empty.
        /// </summary>
        public void UpdatePosition(Point position, Rectangle box)
        {
            if (box.IsEmpty)
            {
                Position = position;
                return;
            }
            Position = new Point(System.Math.Max(position.X, box.Left), System.Math.Max(position.Y, box.Top));
        }

        public override void Draw(Graphics graphics)
        {
            Rectangle bounds = Bounds;
            using (var brush = new SolidBrush(Color))
            using (var pen = new Pen(Deleted ? Color.Red : Color.Black))
            using (var font = new Font(FontFamily.GenericSansSerif, 8f))
            {
                graphics.FillRectangle(brush, bounds);
                graphics.DrawRectangle(pen, bounds);
                graphics.DrawLine(pen, bounds.Left, bounds.Top + RowHeight, bounds.Right, bounds.Top + RowHeight);
                graphics.DrawString(DisplayName ?? string.Empty, font, Brushes.Black, new RectangleF(bounds.Left + 2, bounds.Top + 3, bounds.Width - 4, RowHeight - 3));
                int y = bounds.Top + RowHeight;
                foreach (NodeColumnDBObject column in Columns ?? new List<NodeColumnDBObject>())
                {
                    string text = column.Name ?? string.Empty;
                    if (ShowColumnsDataTypes && !string.IsNullOrEmpty(column.DataType))
                    {
                        text += " " + column.DataType;
                    }
                    if (ShowNullable && column.Nullable == true)
                    {
                        text += " NULL";
                    }
                    graphics.DrawString(text, font, Brushes.Black, new RectangleF(bounds.Left + 4, y + 3, bounds.Width - 6, RowHeight - 3));
                    y += RowHeight;
                }
            }
        }
    }
}
