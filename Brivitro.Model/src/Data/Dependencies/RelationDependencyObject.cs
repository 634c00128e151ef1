/*
 * Dependency row for a table relation, adding the relation's id, name and title to
 * DependencyObjectBase, filled from a DbDataReader through DbDataReaderInitializer.
 */
using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Dependencies
{
    public class RelationDependencyObject : DependencyObjectBase, IInitializable
    {
        public int TableRelationId { get; set; }
        public string RelationName { get; set; }
        public string RelationTitle { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
