/*
 * Holds one staged column row for import: the owning object is given by text names and an external
 * id rather than numeric keys, and ErrorMessage with ErrorFailed record an error for the row.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ImportColumns : CustomFieldsData, IInterfaceTablesTable
    {
        public int ImportColumnId { get; set; }
        public string DatabaseName { get; set; }
        public string ObjectExternalId { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public string ObjectObjectType { get; set; }
        public string ColumnName { get; set; }
        public string ColumnPath { get; set; }
        /// <summary>
        /// ColumnLevel is a non-nullable int and defaults to 0 when not set, while OrdinalPosition
        /// is nullable and may be absent.
        /// </summary>
        public int ColumnLevel { get; set; }
        public string ColumnExternalId { get; set; }
        public string ColumnParentExternalId { get; set; }
        public int? OrdinalPosition { get; set; }
        public string ItemType { get; set; }
        public string Datatype { get; set; }
        /// <summary>
        /// DataLength is text, not a number, so it holds whatever length notation the row is given.
        /// </summary>
        public string DataLength { get; set; }
        public bool Nullable { get; set; }
        public string DefaultValue { get; set; }
        public bool IsIdentity { get; set; }
        public bool IsComputed { get; set; }
        public string ComputedFormula { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// ErrorFailed is a nullable bool, so the row can hold null, false or true here.
        /// </summary>
        public bool? ErrorFailed { get; set; }
    }
}
