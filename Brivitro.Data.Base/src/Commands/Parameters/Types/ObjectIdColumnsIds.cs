/*
 * Adds ColumnFkId to the inherited ColumnId; ObjectRelation holds these as its columns.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ObjectIdColumnsIds : ObjectIdColumnId
    {
        public int ColumnFkId { get; set; }
        public ObjectIdColumnsIds()
        {
        }
    }
}
