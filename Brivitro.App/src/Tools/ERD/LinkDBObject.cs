/*
 * Flattens a diagram link into a plain object with storable fields. Missing show-title,
 * join-condition and hidden flags become false, and the link style is kept in its string form.
 */
using Brivitro.Shared.Enums;

namespace Brivitro.App.Tools.ERD
{
    public class LinkDBObject
    {
        public int? LinkId { get; set; }
        public int AreaId { get; set; }
        public int RelationId { get; set; }
        public bool ShowLabel { get; set; }
        public bool ShowJoinCondition { get; set; }
        public bool Hidden { get; set; }
        public string LinkStyle { get; set; }

        /// <summary>
        /// Left empty so the object can be created first and then filled property by property.
        /// </summary>
        public LinkDBObject()
        {
        }

        public LinkDBObject(Diagram.Link link)
        {
            LinkId = link.Id;
            AreaId = link.AreaId;
            RelationId = link.RelationId;
            ShowLabel = link.ShowTitle.GetValueOrDefault();
            ShowJoinCondition = link.ShowJoinCondition.GetValueOrDefault();
            Hidden = link.Hidden.GetValueOrDefault();
            LinkStyle = LinkStyleEnum.TypeToString(link.LinkStyle);
        }
    }
}
