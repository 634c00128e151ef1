using Brivitro.App.Enums.UniqueConstraintType;
using Brivitro.Model.Data.Erd;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Relations;
using Brivitro.Shared.Enums;
using System.Drawing;

namespace Brivitro.App.Classes.Synchronize
{
    /// <summary>
    /// One key (primary or unique) a column takes part in: the key's id, who created it, whether
    /// it is the primary key, its import state and whether it is disabled. The icon shown beside
    /// the column follows from these.
    /// </summary>
    public class ColumnUniqueConstraintData
    {
        public int? Id { get; set; }
        public UserTypeEnum.UserType? Source { get; set; }
        public bool IsPk { get; set; }
        public SynchronizeStateEnum.SynchronizeState Status { get; set; }
        public bool Disabled { get; set; }
        public UniqueConstraintTypeEnum ConstraintType { get; set; }

        /// <summary>
        /// A column is a foreign key column when its data refers to a primary key column.
        /// </summary>
        public bool IsFk => this is ColumnUniqueConstraintWithFkData fkData && fkData.PkColumnID != null;

        /// <summary>
        /// Whether the column takes part in a key (a set constraint type, or an id read with it).
        /// </summary>
        public bool IsInKey => ConstraintType != UniqueConstraintTypeEnum.NotSet || Id != null;

        /// <summary>
        /// Key icon: primary or unique key, disabled, and marked as new, updated, deleted or
        /// added by a user; an empty image for a column in no key.
        /// </summary>
        public virtual Image ObjectImage
        {
            get
            {
                if (!IsInKey)
                {
                    return new Bitmap(16, 16);
                }
                string name = (IsPk ? "primary_key" : "unique_key") + (Disabled ? "_disabled" : string.Empty);
                switch (Status)
                {
                    case SynchronizeStateEnum.SynchronizeState.New:
                        name += "_new";
                        break;
                    case SynchronizeStateEnum.SynchronizeState.updated:
                        name += "_updated";
                        break;
                    case SynchronizeStateEnum.SynchronizeState.Deleted:
                        name += Disabled ? string.Empty : "_deleted";
                        break;
                    default:
                        if (!Disabled && Source != UserTypeEnum.UserType.Database)
                        {
                            name += "_user";
                        }
                        break;
                }
                name += "_16";
                return (Image)Resources.Resources.ResourceManager.GetObject(name) ?? new Bitmap(16, 16);
            }
        }

        public ColumnUniqueConstraintData(int? id, UserTypeEnum.UserType? source, bool isPk, SynchronizeStateEnum.SynchronizeState status,
            bool disabled, UniqueConstraintTypeEnum constraintType)
        {
            Id = id;
            Source = source;
            IsPk = isPk;
            Status = status;
            Disabled = disabled;
            ConstraintType = constraintType;
        }

        /// <summary>
        /// The key of a documented column as the documentation query reads it.
        /// </summary>
        public ColumnUniqueConstraintData(ColumnDocObject row)
            : this(row.UniqueConstraintId, UserTypeEnum.ObjectToType(row.UniqueConstraintSource), row.UniqueConstraintPrimaryKey ?? false,
                  SynchronizeStateEnum.SynchronizeState.Synchronized, row.UniqueConstraintDisabled ?? false,
                  GetConstraintType(row.UniqueConstraintId, row.UniqueConstraintPrimaryKey ?? false, UserTypeEnum.ObjectToType(row.UniqueConstraintSource)))
        {
        }

        /// <summary>
        /// The key of a relation column; whether it is the primary key comes from the caller.
        /// </summary>
        public ColumnUniqueConstraintData(RelationWithUniqueConstraintsObject row, bool isPk)
            : this(row.UniqueConstraintId, UserTypeEnum.ObjectToType(row.UniqueConstraintSource), isPk,
                  SynchronizeStateEnum.SynchronizeState.Synchronized, row.UniqueConstraintDisabled ?? false,
                  GetConstraintType(row.UniqueConstraintId, isPk, UserTypeEnum.ObjectToType(row.UniqueConstraintSource)))
        {
        }

        /// <summary>
        /// The key of a column of an ERD node.
        /// </summary>
        public ColumnUniqueConstraintData(ErdNodeColumnObject row)
            : this(row.UniqueConstraintId, UserTypeEnum.ObjectToType(row.UniqueConstraintSource), row.UniqueConstraintPrimaryKey ?? false,
                  SynchronizeStateEnum.SynchronizeState.Synchronized, row.UniqueConstraintDisabled ?? false,
                  GetConstraintType(row.UniqueConstraintId, row.UniqueConstraintPrimaryKey ?? false, UserTypeEnum.ObjectToType(row.UniqueConstraintSource)))
        {
        }

        private static UniqueConstraintTypeEnum GetConstraintType(int? id, bool isPk, UserTypeEnum.UserType? source)
        {
            if (id == null)
            {
                return UniqueConstraintTypeEnum.NotSet;
            }
            bool byUser = source != UserTypeEnum.UserType.Database;
            return isPk
                ? (byUser ? UniqueConstraintTypeEnum.PK_user : UniqueConstraintTypeEnum.PK)
                : (byUser ? UniqueConstraintTypeEnum.UK_user : UniqueConstraintTypeEnum.UK);
        }
    }
}
