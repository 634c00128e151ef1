/*
 * Holds one staged process row, named by processor database, schema, object, type and process,
 * with its script, language, an optional LinkedSourceId, an optional ProcessOrder and per-row
 * error fields; unlike most import rows here it does not derive from CustomFieldsData.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ImportDataLineageProcesses : IInterfaceTablesTable
    {
        public int ImportDataLineageProcessId { get; set; }
        public string ProcessorDatabaseName { get; set; }
        public string ProcessorObjectSchema { get; set; }
        public string ProcessorObjectName { get; set; }
        public string ProcessorObjectExternalId { get; set; }
        public string ProcessorObjectType { get; set; }
        public string ProcessorProcessName { get; set; }
        public string ProcessorProcessExternalId { get; set; }
        public string Description { get; set; }
        public string Language { get; set; }
        public string Script { get; set; }
        /// <summary>
        /// LinkedSourceId and ProcessOrder are nullable ints, so both may be absent.
        /// </summary>
        public int? LinkedSourceId { get; set; }
        public DateTime? DbmsCreated { get; set; }
        public DateTime? DbmsLastModified { get; set; }
        public DateTime CreationDate { get; set; }
        public string ErrorMessage { get; set; }
        public bool? ErrorFailed { get; set; }
        public int? ProcessOrder { get; set; }
    }
}
