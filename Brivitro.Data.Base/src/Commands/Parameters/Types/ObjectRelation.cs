/*
 * Describes a relation between a primary-key table and a foreign-key table, with a cardinality for
 * each side and custom fields.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ObjectRelation : BaseWithCustomFields
    {
        public int RelationId { get; set; }
        public int TablePkId { get; set; }
        public int TableFkId { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public string PKCardinality { get; set; }
        public string FKCardinality { get; set; }
        public bool IsUserDefined { get; set; }
        /// <summary>
        /// Each entry carries a ColumnId and a ColumnFkId through ObjectIdColumnsIds.
        /// </summary>
        public ObjectIdColumnsIds[] Columns { get; set; }

        public ObjectRelation()
        {
        }
    }
}
