namespace Brivitro.App.Tools.ERD.Diagram
{
    /// <summary>
    /// A table on the other side of one of a node's relations, with the relation's status
    /// ("A" for active).
    /// </summary>
    public class NodeRelationContainer
    {
        public int? TableId { get; set; }

        public string RelationStatus { get; set; }

        public NodeRelationContainer(int? tableId, string relationStatus)
        {
            TableId = tableId;
            RelationStatus = relationStatus;
        }
    }
}
