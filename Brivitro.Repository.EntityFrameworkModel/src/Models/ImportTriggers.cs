/*
 * Holds one staged trigger row for a table named by database, schema, name and object type, with
 * the trigger name, type, definition, timing and event flags, a disabled flag and per-row error
 * fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ImportTriggers : CustomFieldsData, IInterfaceTablesTable
    {
        public int ImportTriggerId { get; set; }
        public string DatabaseName { get; set; }
        public string TableSchema { get; set; }
        public string TableName { get; set; }
        public string TableObjectType { get; set; }
        public string TriggerName { get; set; }
        public string TriggerType { get; set; }
        public string Definition { get; set; }
        /// <summary>
        /// Before, After and InsteadOf, and OnInsert, OnUpdate and OnDelete, are independent bools
        /// that default to false; the type itself accepts any combination of them.
        /// </summary>
        public bool Before { get; set; }
        public bool After { get; set; }
        public bool InsteadOf { get; set; }
        public bool OnInsert { get; set; }
        public bool OnUpdate { get; set; }
        public bool OnDelete { get; set; }
        public bool Disabled { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public string ErrorMessage { get; set; }
        public bool? ErrorFailed { get; set; }
    }
}
