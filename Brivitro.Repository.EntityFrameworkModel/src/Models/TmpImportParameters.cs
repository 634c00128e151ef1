using Brivitro.Repository.EntityFrameworkModel.Customization;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    /// <summary>
    /// Import staging row for one parameter of a procedure or function, tied to its object by
    /// name, schema and type or by the object's external id.
    /// </summary>
    public class TmpImportParameters : CustomFieldsData
    {
        public int Id { get; set; }
        public int DatabaseId { get; set; }
        public int? UpdateId { get; set; }
        public string ObjectName { get; set; }
        public string ObjectSchema { get; set; }
        public string ObjectExternalId { get; set; }
        public string ObjectType { get; set; }
        public string Name { get; set; }
        public int? OrdinalPosition { get; set; }
        public string Datatype { get; set; }
        public string DataLength { get; set; }
        public string ParameterMode { get; set; }
        public string Description { get; set; }
        public string DescriptionSource { get; set; }
        public int? ParameterId { get; set; }
        public int? ProcedureId { get; set; }
        public int? ReportId { get; set; }
        public bool? SctInserted { get; set; }
        public bool? SctUpdated { get; set; }
    }
}
