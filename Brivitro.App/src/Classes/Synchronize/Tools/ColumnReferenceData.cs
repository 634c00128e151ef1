using Brivitro.Model.Data.OtherObjects;

namespace Brivitro.App.Classes.Synchronize.Tools
{
    /// <summary>
    /// One object a column refers to through a relation (the referenced table of a foreign key).
    /// </summary>
    public class ColumnReferenceData : IObjectForExcelPopup
    {
        public ColumnReferenceData(int? relationId, NodeForHyperLinkEdit objectNode)
        {
            RelationId = relationId;
            ObjectNode = objectNode;
        }

        /// <summary>
        /// The relation the reference comes from.
        /// </summary>
        public int? RelationId { get; }

        public NodeForHyperLinkEdit ObjectNode { get; }

        /// <summary>
        /// The referenced object's type and id in braces, e.g. "{TABLE_12}".
        /// </summary>
        public string IdWithBraces => "{" + ObjectNode?.NodeData?.Type + "_" + ObjectNode?.NodeData?.Id + "}";

        public string DisplayNameForPopup => ObjectNode?.DisplayTextWithParent;
    }
}
