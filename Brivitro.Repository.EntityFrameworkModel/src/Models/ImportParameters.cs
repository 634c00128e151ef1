/*
 * Holds one staged parameter row for an object named by database, schema, name, type and external
 * id, giving its name, position, mode, datatype and length as text, plus per-row error fields.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class ImportParameters : CustomFieldsData, IInterfaceTablesTable
    {
        public int ImportParameterId { get; set; }
        public string DatabaseName { get; set; }
        public string ObjectExternalId { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectName { get; set; }
        public string ObjectObjectType { get; set; }
        public string ParameterName { get; set; }
        /// <summary>
        /// OrdinalPosition is nullable, so a parameter row may come without a position.
        /// </summary>
        public int? OrdinalPosition { get; set; }
        public string ParameterMode { get; set; }
        public string Datatype { get; set; }
        /// <summary>
        /// DataLength is stored as a string, not an int.
        /// </summary>
        public string DataLength { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        public string ErrorMessage { get; set; }
        public bool? ErrorFailed { get; set; }
    }
}
