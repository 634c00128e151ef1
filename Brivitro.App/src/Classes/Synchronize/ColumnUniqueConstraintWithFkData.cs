/*
 * Extends the unique-constraint row data with the id of the primary-key column a foreign key
 * points to and the source of that relation. It also picks a relation icon for columns that are
 * foreign keys but not primary keys. Each constructor fills the base fields, either from explicit
 * values or from a column, relation or ERD node row, and then sets these two properties.
 */
using Brivitro.App.Enums.UniqueConstraintType;
using Brivitro.DataProcessing.Synchronize;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using System.Drawing;
using Brivitro.Model.Data.Erd;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Relations;

namespace Brivitro.App.Classes.Synchronize
{
    public class ColumnUniqueConstraintWithFkData : ColumnUniqueConstraintData
    {
        public int? PkColumnID { get; set; }
        public UserTypeEnum.UserType? RelationSource { get; set; }
        /// <summary>
        /// A column with IsFk set and IsPk clear gets a relation icon: relation_1x_mx_16 when
        /// RelationSource is Repository, and the _user_ variant for any other value, including
        /// null. Every other column uses the base image.
        /// </summary>
        public override Image ObjectImage
        {
            get
            {
                if (!IsPk && IsFk)
                {
                    return !IsFk ? new Bitmap(16, 16) : RelationSource != UserTypeEnum.UserType.Repository
                         ? Resources.Resources.relation_1x_mx_user_16
                         : Resources.Resources.relation_1x_mx_16;
                }
                else return base.ObjectImage;
            }
        }


        /// <summary>
        /// Takes all values explicitly and passes everything except the two foreign-key fields to
        /// the base.
        /// </summary>
        public ColumnUniqueConstraintWithFkData(int? id, UserTypeEnum.UserType? source, bool isPk, SynchronizeStateEnum.SynchronizeState status,
            bool disabled, UniqueConstraintTypeEnum constraintType, int? pkColumnId, UserTypeEnum.UserType? relationSource) : base(id, source, isPk, status, disabled, constraintType)
        {
            this.PkColumnID = pkColumnId;
            this.RelationSource = relationSource;
        }
        /// <summary>
        /// Builds a row from a PK column id alone: no id or source, not PK, enabled, Synchronized,
        /// constraint type NotSet, relation source Brivitro.
        /// </summary>
        public ColumnUniqueConstraintWithFkData(int? pkColumnId)
            : base(null, null, false, SynchronizeStateEnum.SynchronizeState.Synchronized, false, UniqueConstraintTypeEnum.NotSet)
        {
            this.PkColumnID = pkColumnId;
            this.RelationSource = UserTypeEnum.UserType.Brivitro;
        }
        /// <summary>
        /// The row's RelationSource is converted through UserTypeEnum.ObjectToType, just as in the
        /// ERD node constructor.
        /// </summary>
        public ColumnUniqueConstraintWithFkData(ColumnDocObject row)
            : base(row)
        {
            this.PkColumnID = row.PkColumnId;
            this.RelationSource = UserTypeEnum.ObjectToType(row.RelationSource);
        }
        /// <summary>
        /// The primary-key column id and the relation source come from the caller, not from the
        /// relation row. Only isPk is passed on to the base.
        /// </summary>
        public ColumnUniqueConstraintWithFkData(RelationWithUniqueConstraintsObject row, int? pkColumnID, UserTypeEnum.UserType? relationSource, bool isPk)
            : base(row, isPk)
        {
            this.PkColumnID = pkColumnID;
            this.RelationSource = relationSource;
        }
        public ColumnUniqueConstraintWithFkData(ErdNodeColumnObject row)
            : base(row)
        {
            this.PkColumnID = row.PkColumnId;
            this.RelationSource = UserTypeEnum.ObjectToType(row.RelationSource);
        }
    }
}
