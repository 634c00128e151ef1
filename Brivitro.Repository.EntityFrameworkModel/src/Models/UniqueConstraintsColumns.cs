/*
 * Join entity that places one column into one unique constraint. OrdinalPosition gives that
 * column's place in the constraint's column order.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class UniqueConstraintsColumns
    {
        public int UniqueConstraintColumnId { get; set; }
        public int UniqueConstraintId { get; set; }
        public int ColumnId { get; set; }
        public int OrdinalPosition { get; set; }
        public string Status { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public DateTime LastModificationDate { get; set; }
        public string ModifiedBy { get; set; }
        public int? SourceId { get; set; }
        public bool TempSyncStatus { get; set; }
        public int? UpdateId { get; set; }

        /// <summary>
        /// Both navigations are virtual and correspond to ColumnId and UniqueConstraintId
        /// respectively.
        /// </summary>
        public virtual Columns Column { get; set; }
        public virtual UniqueConstraints UniqueConstraint { get; set; }
    }
}
