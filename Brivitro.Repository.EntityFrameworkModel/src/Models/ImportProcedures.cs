/*
 * Holds one staged procedure row, named by database, schema and procedure name, with object type,
 * subtype, function type, language, definition text, description, optional source timestamps and
 * per-row error fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ImportProcedures : CustomFieldsData, IInterfaceTablesTable
    {
        public int ImportProcedureId { get; set; }
        public string DatabaseName { get; set; }
        public string ProcedureSchema { get; set; }
        public string ProcedureName { get; set; }
        public string ObjectType { get; set; }
        public string ObjectSubtype { get; set; }
        public string FunctionType { get; set; }
        public string Language { get; set; }
        public string Definition { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// DbmsCreated and DbmsLastModified are nullable, while CreationDate is not and defaults to
        /// DateTime.MinValue if never assigned.
        /// </summary>
        public DateTime? DbmsCreated { get; set; }
        public DateTime? DbmsLastModified { get; set; }
        public DateTime CreationDate { get; set; }
        public string ErrorMessage { get; set; }
        public bool? ErrorFailed { get; set; }
    }
}
