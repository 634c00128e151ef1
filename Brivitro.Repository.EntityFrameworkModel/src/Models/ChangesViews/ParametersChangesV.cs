/*
 * Mutable row model for a parameter change record that implements IParametersChanges through its
 * auto-properties. It also carries Id, UpdateId, DatabaseId, Operation and the validity, creation
 * and description fields, none of which the interface exposes.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces.Changes;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models.ChangesViews
{
    public class ParametersChangesV : IParametersChanges
    {
        public int Id { get; set; }
        public int? UpdateId { get; set; }
        public int DatabaseId { get; set; }
        public int ParameterId { get; set; }
        public int? ProcedureId { get; set; }
        /// <summary>
        /// OrdinalPosition is int to match IParametersChanges, so an unset value reads as 0, while
        /// BeforeOrdinalPosition is int? and can be empty.
        /// </summary>
        public int OrdinalPosition { get; set; }
        public string ParameterMode { get; set; }
        public string Name { get; set; }
        public string Datatype { get; set; }
        public string DataLength { get; set; }
        public int? BeforeOrdinalPosition { get; set; }
        public string BeforeParameterMode { get; set; }
        public string BeforeDatatype { get; set; }
        public string BeforeDataLength { get; set; }
        public string Operation { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public string Description { get; set; }
        public DateTime? DescriptionDate { get; set; }
        public string DescriptionBy { get; set; }
        public int? ReportId { get; set; }
    }
}
