/*
 * Adds to the core table ids the owning database id and, for each end of the relation, whether it
 * is in the current database plus its database, schema and table names. The copy constructor
 * chains to the core copy, so a single call fills both levels.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class RelationForSynchronizationBase : RelationForSynchronizationCore
    {
        public RelationForSynchronizationBase() : base()
        { }

        public RelationForSynchronizationBase(RelationForSynchronizationBase other) : base(other)
        {
            DatabaseId = other.DatabaseId;            
            SucceedTablesIds = other.SucceedTablesIds;
            IsPkFromCurrentDatabase = other.IsPkFromCurrentDatabase;
            PkTableDatabaseName = other.PkTableDatabaseName;
            PkTableSchema = other.PkTableSchema;
            PkTableName = other.PkTableName;
            IsFkFromCurrentDatabase = other.IsFkFromCurrentDatabase;
            FkTableDatabaseName = other.FkTableDatabaseName;
            FkTableSchema = other.FkTableSchema;
            FkTableName = other.FkTableName;
        }

        public int DatabaseId { get; set; }
        public string SucceedTablesIds { get; set; }
        public bool IsPkFromCurrentDatabase { get; set; }
        public string PkTableDatabaseName { get; set; }
        public string PkTableSchema { get; set; }
        public string PkTableName { get; set; }
        public bool IsFkFromCurrentDatabase { get; set; }
        public string FkTableDatabaseName { get; set; }
        public string FkTableSchema { get; set; }        
        public string FkTableName { get; set; }

        /// <summary>
        /// True when both PK Table and FK Table are exist in current Brivitro database
        /// </summary>
        public bool IsInDatabaseRelation
        {
            get
            {
                // True if both current-database flags are set, or if the two database names are
                // equal regardless of the flags. For example, with both flags false and both names
                // "Sales" the result is true; string == also treats two null names as equal.
                return (IsPkFromCurrentDatabase && IsFkFromCurrentDatabase) || (PkTableDatabaseName == FkTableDatabaseName);
            }
        }

        public int? RelationGroupId { get; set; }
    }
}
