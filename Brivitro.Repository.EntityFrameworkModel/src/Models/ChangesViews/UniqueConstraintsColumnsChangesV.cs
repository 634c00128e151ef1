/*
 * Mutable row model for a change to one column's membership in a unique constraint. It holds the
 * current and Before column id, name and ordinal position, and implements no interface.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models.ChangesViews
{
    public class UniqueConstraintsColumnsChangesV
    {
        public int Id { get; set; }
        public int? UpdateId { get; set; }
        public int UniqueConstraintColumnId { get; set; }
        public int UniqueConstraintId { get; set; }
        public int ColumnId { get; set; }
        public string ColumnName { get; set; }
        public string BeforeColumnName { get; set; }
        /// <summary>
        /// OrdinalPosition is int and reads 0 when unset, whereas BeforeOrdinalPosition is int? and
        /// can be empty.
        /// </summary>
        public int OrdinalPosition { get; set; }
        public int? BeforeColumnId { get; set; }
        public int? BeforeOrdinalPosition { get; set; }
        public string Operation { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
    }
}
