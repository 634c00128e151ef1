/*
 * Holds one staged foreign key column pair: a foreign table and column path on one side, a primary
 * table and column path on the other, the key name, a description and per-row error fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ImportTablesForeignKeysColumns : CustomFieldsData, IInterfaceTablesTable
    {
        public int ImportTablesForeignKeysColumnId { get; set; }
        public string DatabaseName { get; set; }
        public string ForeignTableSchema { get; set; }
        public string ForeignTableName { get; set; }
        public string ForeignTableObjectType { get; set; }
        public string PrimaryTableSchema { get; set; }
        public string PrimaryTableName { get; set; }
        public string PrimaryTableObjectType { get; set; }
        public string ForeignColumnName { get; set; }
        public string ForeignColumnPath { get; set; }
        public string PrimaryColumnName { get; set; }
        public string PrimaryColumnPath { get; set; }
        /// <summary>
        /// ColumnPairOrder is nullable, so a pair can come without a position.
        /// </summary>
        public int? ColumnPairOrder { get; set; }
        /// <summary>
        /// Tables and keys are referenced here only through text names, not numeric ids.
        /// </summary>
        public string KeyName { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public string ErrorMessage { get; set; }
        public bool? ErrorFailed { get; set; }
    }
}
