/*
 * Mutable row model for a change to one column pairing within a relation. It links a foreign-key
 * column to a primary-key column at an ordinal position, keeps Before values for each of these,
 * and implements no interface.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models.ChangesViews
{
    public class TablesRelationsColumnsChangesV
    {
        public int Id { get; set; }
        public int? UpdateId { get; set; }
        public int TableRelationColumnId { get; set; }
        public int TableRelationId { get; set; }
        public int ColumnFkId { get; set; }
        public int ColumnPkId { get; set; }
        public string ColumnFkName { get; set; }
        public string ColumnPkName { get; set; }
        /// <summary>
        /// OrdinalPosition is int and reads 0 when unset, whereas BeforeOrdinalPosition is int? and
        /// can be empty.
        /// </summary>
        public int OrdinalPosition { get; set; }
        public int? BeforeColumnFkId { get; set; }
        public int? BeforeColumnPkId { get; set; }
        public string BeforeColumnFkName { get; set; }
        public string BeforeColumnPkName { get; set; }
        public int? BeforeOrdinalPosition { get; set; }
        public string Operation { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
    }
}
