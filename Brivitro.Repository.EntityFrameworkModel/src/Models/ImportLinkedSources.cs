/*
 * Holds one staged linked-source row for a database named as text, with its external id,
 * connection details, SQL dialect, default schema and per-row error fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ImportLinkedSources : CustomFieldsData, IInterfaceTablesTable
    {
        public int ImportLinkedSourceId { get; set; }
        public string DatabaseName { get; set; }
        /// <summary>
        /// SourceDatabaseId is a nullable int kept next to the textual DatabaseName; nothing here
        /// checks that the two agree.
        /// </summary>
        public int? SourceDatabaseId { get; set; }
        public string ExternalId { get; set; }
        public string LinkedSourceName { get; set; }
        public string ConnectionDetails { get; set; }
        public string SqlDialect { get; set; }
        public string DefaultSchema { get; set; }
        public string Description { get; set; }
        public DateTime? DbmsCreated { get; set; }
        public DateTime? DbmsLastModified { get; set; }
        public string ErrorMessage { get; set; }
        public bool? ErrorFailed { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
