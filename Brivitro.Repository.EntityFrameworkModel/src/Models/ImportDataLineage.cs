/*
 * Holds one staged lineage row linking a source object and column, via a processor object and
 * process, to a target object and column, each side named by database, schema, name, external id
 * and type as text. The row also carries the script with position ranges inside it, a
 * transformation text, a direct flag and per-row error fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using JetBrains.Annotations;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    [UsedImplicitly]
    public partial class ImportDataLineage : CustomFieldsData, IInterfaceTablesTable
    {
        public int ImportDataLineageId { get; set; }
        public string SourceDatabaseName { get; set; }
        public string SourceObjectSchema { get; set; }
        public string SourceObjectName { get; set; }
        public string SourceObjectExternalId { get; set; }
        public string SourceObjectType { get; set; }
        public string SourceColumnName { get; set; }
        public string SourceColumnExternalId { get; set; }
        public string ProcessorDatabaseName { get; set; }
        public string ProcessorObjectSchema { get; set; }
        public string ProcessorObjectName { get; set; }
        public string ProcessorObjectExternalId { get; set; }
        public string ProcessorObjectType { get; set; }
        public string ProcessorProcessName { get; set; }
        public string ProcessorProcessExternalId { get; set; }
        public string TargetDatabaseName { get; set; }
        public string TargetObjectSchema { get; set; }
        public string TargetObjectName { get; set; }
        public string TargetObjectExternalId { get; set; }
        public string TargetObjectType { get; set; }
        public string TargetColumnName { get; set; }
        public string TargetColumnExternalId { get; set; }
        public string Script { get; set; }
        /// <summary>
        /// DbmsCreated and DbmsLastModified are nullable, unlike CreationDate, which defaults to
        /// DateTime.MinValue when never assigned.
        /// </summary>
        public DateTime? DbmsCreated { get; set; }
        public DateTime? DbmsLastModified { get; set; }
        public DateTime CreationDate { get; set; }
        public string ErrorMessage { get; set; }
        public bool? ErrorFailed { get; set; }
        public string Transformation { get; set; }
        /// <summary>
        /// Line, Char and Index each come as a nullable From and To pair, so a row may give any
        /// subset of these positions, or none.
        /// </summary>
        public int? LineFrom { get; set; }
        public int? LineTo { get; set; }
        public int? CharFrom { get; set; }
        public int? CharTo { get; set; }
        public int? IndexFrom { get; set; }
        public int? IndexTo { get; set; }
        /// <summary>
        /// IsDirect is nullable, so it can also stay unset.
        /// </summary>
        public bool? IsDirect { get; set; }
        public string Description { get; set; }
    }
}
