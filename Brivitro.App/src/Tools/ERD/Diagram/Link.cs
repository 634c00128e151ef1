using Brivitro.App.Tools.ERD.Canvas;
using Brivitro.App.Tools.Export;
using Brivitro.Model.Data.Erd;
using Brivitro.Shared.Enums;
using System.Collections.Generic;
using System.Drawing;
using System.Net;

namespace Brivitro.App.Tools.ERD.Diagram
{
    /// <summary>
    /// A relation drawn between two nodes: FromNode is the primary key table, ToNode the foreign
    /// key table. Id is the saved link's id (null until saved).
    /// </summary>
    public class Link : CanvasObject
    {
        public Link(Node fromNode, Node toNode, int relationId, bool userRelation, string pkType, string fkType)
        {
            FromNode = fromNode;
            ToNode = toNode;
            RelationId = relationId;
            UserRelation = userRelation;
            PkType = pkType;
            FkType = fkType;
            FromNodeArrow = new LinkArrow(LinkSideEnum.From);
            ToNodeArrow = new LinkArrow(LinkSideEnum.To);
            FromNodeArrow.RecalculatePosition(fromNode, toNode);
            ToNodeArrow.RecalculatePosition(fromNode, toNode);
        }

        public int? Id { get; set; }

        public int AreaId { get; set; }

        public int RelationId { get; set; }

        public string Name { get; set; }

        public string Title { get; set; }

        public bool UserRelation { get; private set; }

        public string PkType { get; private set; }

        public string FkType { get; private set; }

        public Node FromNode { get; private set; }

        public Node ToNode { get; private set; }

        public LinkArrow FromNodeArrow { get; private set; }

        public LinkArrow ToNodeArrow { get; private set; }

        public bool? ShowTitle { get; set; }

        public bool? ShowJoinCondition { get; set; }

        public bool? Hidden { get; set; }

        public LinkStyleEnum.LinkStyle? LinkStyle { get; set; }

        public List<Brivitro.App.Classes.Synchronize.RelationColumnRow> Columns { get; set; }

        /// <summary>
        /// Takes the saved link data from a relation row. The title is taken only when Title is
        /// selected in otherFieldsSupport (always without one); for HTML it is HTML-encoded. With
        /// formatted false, the name and title are trimmed of surrounding white space.
        /// </summary>
        public void GetDataFromRelationRow(RelationLinkObject relation, int areaId, bool formatted = false, bool forHtml = false, OtherFieldsSupport otherFieldsSupport = null)
        {
            Id = relation.LinkId;
            AreaId = areaId;
            RelationId = relation.TableRelationId;
            Name = formatted ? relation.Name : relation.Name?.Trim();
            string title = (otherFieldsSupport?.IsSelected(OtherFieldEnum.OtherField.Title) ?? true) ? relation.Title : null;
            if (!formatted)
            {
                title = title?.Trim();
            }
            Title = forHtml && title != null ? WebUtility.HtmlEncode(title) : title;
            ShowTitle = relation.ShowLabel;
            ShowJoinCondition = relation.ShowJoinCondition;
            Hidden = relation.Hidden;
            LinkStyle = LinkStyleEnum.StringToType(relation.LinkStyle);
        }

        /// <summary>
        /// Draws the link between its arrows: with the Angular style as horizontal, vertical and
        /// horizontal segments, otherwise as one straight line. A hidden link is not drawn.
        /// </summary>
        public override void Draw(Graphics graphics)
        {
            if (Hidden == true || FromNode == null || ToNode == null)
            {
                return;
            }
            Point from = FromNodeArrow.Position;
            Point to = ToNodeArrow.Position;
            using (var pen = new Pen(UserRelation ? Color.DarkBlue : Color.Black))
            {
                if (LinkStyle == LinkStyleEnum.LinkStyle.Angular)
                {
                    int middleX = (from.X + to.X) / 2;
                    graphics.DrawLines(pen, new[] { from, new Point(middleX, from.Y), new Point(middleX, to.Y), to });
                }
                else
                {
                    graphics.DrawLine(pen, from, to);
                }
                graphics.FillEllipse(Brushes.Black, to.X - 3, to.Y - 3, 6, 6);
            }
            if (ShowTitle == true && !string.IsNullOrEmpty(Title ?? Name))
            {
                using (var font = new Font(FontFamily.GenericSansSerif, 7f))
                {
                    graphics.DrawString(Title ?? Name, font, Brushes.DimGray, (from.X + to.X) / 2 + 2, (from.Y + to.Y) / 2 + 2);
                }
            }
        }
    }
}
