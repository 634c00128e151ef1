/*
 * Change record for one column of a unique constraint. It holds the current column id, name and
 * position next to nullable Before-prefixed earlier values, plus Operation text and an optional
 * validity range.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public class UniqueConstraintsColumnsChanges
    {
        public int Id { get; set; }
        public int? UpdateId { get; set; }
        /// <summary>
        /// ColumnName and BeforeColumnName are stored as text alongside the ids, so the row itself
        /// keeps the names.
        /// </summary>
        public int UniqueConstraintColumnId { get; set; }
        public int UniqueConstraintId { get; set; }
        public int ColumnId { get; set; }
        public string ColumnName { get; set; }
        public string BeforeColumnName { get; set; }
        public int OrdinalPosition { get; set; }
        public int? BeforeColumnId { get; set; }
        public int? BeforeOrdinalPosition { get; set; }
        public string Operation { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public string Description { get; set; }
        public DateTime? DescriptionDate { get; set; }
        public string DescriptionBy { get; set; }
    }
}
