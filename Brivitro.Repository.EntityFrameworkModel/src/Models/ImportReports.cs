/*
 * Holds one staged report row with an external id, a folder external id, database, schema and
 * name, the Url and EmbedUrl strings, object type and subtype, definition, location, language,
 * source timestamps and per-row error fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ImportReports : CustomFieldsData, IInterfaceTablesTable
    {
        public int ImportReportId { get; set; }
        /// <summary>
        /// ExternalId and FolderExternalId are plain strings; this class neither requires them nor
        /// checks that the folder exists.
        /// </summary>
        public string ExternalId { get; set; }
        public string FolderExternalId { get; set; }
        public string DatabaseName { get; set; }
        public string ReportSchema { get; set; }
        public string ReportName { get; set; }
        public string Url { get; set; }
        public string EmbedUrl { get; set; }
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
        public bool? ErrorFailed { get; set; }
    }
}
