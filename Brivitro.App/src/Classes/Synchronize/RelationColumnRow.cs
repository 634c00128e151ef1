using Brivitro.App.Classes.Synchronize.Tools;
using Brivitro.Model.Data.Tables.Relations;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// One column pair of a relation: the foreign key column and the primary key column it refers
    /// to, with the keys each side takes part in (used by the ERD's link columns).
    /// </summary>
    public class RelationColumnRow
    {
        public RelationColumnRow()
        {
            PkUniqueConstraintsDataContainer = new ColumnUniqueConstraintWithFkDataContainer();
            FkUniqueConstraintsDataContainer = new ColumnUniqueConstraintWithFkDataContainer();
        }

        /// <summary>
        /// The column pair of a relation read from the source during an import.
        /// </summary>
        public RelationColumnRow(RelationSynchronizationObject synchronizationObject)
            : this()
        {
            ColumnFkName = synchronizationObject.FkColumn;
            ColumnFkPath = synchronizationObject.ColumnFkPath;
            ColumnPkName = synchronizationObject.RefColumn;
            ColumnPkPath = synchronizationObject.ColumnPkPath;
            OrdinalPosition = synchronizationObject.OrdinalPosition;
        }

        /// <summary>
        /// A stored column pair read with the key of its primary key column. With
        /// <paramref name="withUniqueConstraints"/> the key data is kept: the primary key column's
        /// key on the PK side and the reference to the primary key column on the FK side.
        /// </summary>
        public RelationColumnRow(RelationWithUniqueConstraintsObject row, bool withUniqueConstraints)
            : this()
        {
            Id = row.TableRelationColumnId ?? 0;
            TableRelationId = row.TableRelationId;
            Name = row.Name;
            ColumnFkId = row.ColumnFkId;
            ColumnFkName = row.ColumnFkName;
            ColumnFkPath = row.ColumnFkPath;
            ColumnFkTitle = row.ColumnFkTitle;
            ColumnPkId = row.ColumnPkId;
            ColumnPkName = row.ColumnPkName;
            ColumnPkPath = row.ColumnPkPath;
            ColumnPkTitle = row.ColumnPkTitle;
            OrdinalPosition = row.OrdinalPosition;

            if (withUniqueConstraints)
            {
                if (row.UniqueConstraintId != null)
                {
                    PkUniqueConstraintsDataContainer.Data.Add(new ColumnUniqueConstraintData(row, row.UniqueConstraintPrimaryKey ?? false));
                }
                FkUniqueConstraintsDataContainer.Data.Add(new ColumnUniqueConstraintWithFkData(row.ColumnPkId));
            }
        }

        /// <summary>
        /// The column pair of a stored relation read with its relation.
        /// </summary>
        public RelationColumnRow(RelationWithColumnAndUniqueConstraint row)
            : this()
        {
            Id = row.TableRelationColumnId ?? 0;
            TableRelationId = row.TableRelationId;
            Name = row.Name;
            ColumnFkId = row.ColumnFkId;
            ColumnFkName = row.ColumnFkName;
            ColumnFkPath = row.ColumnFkPath;
            ColumnFkTitle = row.ColumnFkTitle;
            ColumnPkId = row.ColumnPkId;
            ColumnPkName = row.ColumnPkName;
            ColumnPkPath = row.ColumnPkPath;
            ColumnPkTitle = row.ColumnPkTitle;
            OrdinalPosition = row.OrdinalPosition;
        }

        /// <summary>
        /// Id of the stored column pair.
        /// </summary>
        public int Id { get; set; }

        public int TableRelationId { get; set; }

        /// <summary>
        /// Name of the relation.
        /// </summary>
        public string Name { get; set; }

        public int? ColumnFkId { get; set; }

        public string ColumnFkName { get; set; }

        public string ColumnFkPath { get; set; }

        public string ColumnFkTitle { get; set; }

        public int? ColumnPkId { get; set; }

        public string ColumnPkName { get; set; }

        public string ColumnPkPath { get; set; }

        public string ColumnPkTitle { get; set; }

        public int? OrdinalPosition { get; set; }

        /// <summary>
        /// Name shown for the FK column: its path for nested columns, else its name.
        /// </summary>
        public string ColumnFkDisplayName => string.IsNullOrEmpty(ColumnFkPath) ? ColumnFkName : ColumnFkPath;

        /// <summary>
        /// Name shown for the PK column: its path for nested columns, else its name.
        /// </summary>
        public string ColumnPkDisplayName => string.IsNullOrEmpty(ColumnPkPath) ? ColumnPkName : ColumnPkPath;

        public ColumnUniqueConstraintWithFkDataContainer PkUniqueConstraintsDataContainer { get; set; }

        public ColumnUniqueConstraintWithFkDataContainer FkUniqueConstraintsDataContainer { get; set; }
    }
}
