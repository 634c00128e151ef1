/*
 * Holds one staged table-like row, named by database, schema and table name with an external id,
 * plus object type and subtype, description, definition, location, language, source timestamps and
 * per-row error fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ImportTables : CustomFieldsData, IInterfaceTablesTable
    {
        public int ImportTableId { get; set; }
        public string DatabaseName { get; set; }
        public string TableSchema { get; set; }
        public string TableName { get; set; }
        public string ExternalId { get; set; }
        public string ObjectType { get; set; }
        public string ObjectSubtype { get; set; }
        public string Description { get; set; }
        public string Definition { get; set; }
        public string Location { get; set; }
        public string Language { get; set; }
        public DateTime? DbmsCreated { get; set; }
        public DateTime? DbmsLastModified { get; set; }
        public DateTime CreationDate { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// ErrorFailed is a nullable bool, so it has three possible states: null, false and true.
        /// </summary>
        public bool? ErrorFailed { get; set; }
    }
}
