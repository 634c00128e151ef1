using Brivitro.App.DataRepository.Models;
using Brivitro.Model.Data.Tables.Relations;

namespace Brivitro.App.DataRepository.Repositories.DbModels
{
    /// <summary>
    /// One column pair of a relation: the foreign key column and the primary key column.
    /// </summary>
    internal class RelationConstraint : IRelationConstraint
    {
        public string ForeignColumnPath { get; private set; }
        public string ForeignColumnName { get; private set; }
        public string PrimaryColumnPath { get; private set; }
        public string PrimaryColumnName { get; private set; }

        public RelationConstraint(RelationWithColumnAndUniqueConstraint row)
        {
            ForeignColumnPath = row.ColumnFkPath;
            ForeignColumnName = row.ColumnFkName;
            PrimaryColumnPath = row.ColumnPkPath;
            PrimaryColumnName = row.ColumnPkName;
        }
    }
}
