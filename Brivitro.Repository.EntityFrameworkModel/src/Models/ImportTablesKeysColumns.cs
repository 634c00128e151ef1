/*
 * Holds one staged key column row: the table named by database, schema, name and object type, the
 * key name and type, a disabled flag, the column name and path, an optional column order and
 * per-row error fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ImportTablesKeysColumns : CustomFieldsData, IInterfaceTablesTable
    {
        public int ImportTablesKeysColumnId { get; set; }
        public string DatabaseName { get; set; }
        public string TableSchema { get; set; }
        public string TableName { get; set; }
        public string TableObjectType { get; set; }
        public string KeyName { get; set; }
        public string KeyType { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Disabled is a plain bool and defaults to false when not set.
        /// </summary>
        public bool Disabled { get; set; }
        public string ColumnName { get; set; }
        public string ColumnPath { get; set; }
        public int? ColumnOrder { get; set; }
        public DateTime CreationDate { get; set; }
        public string ErrorMessage { get; set; }
        public bool? ErrorFailed { get; set; }
    }
}
