/*
 * Mutable row model for a procedure change record that implements IProceduresChanges; each
 * interface member maps onto the property with the same name. Id, UpdateId, DatabaseId,
 * ExternalId, Operation and the modification, validity, creation and description fields can be
 * reached only through this class.
 */
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces.Changes;
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models.ChangesViews
{
    public class ProceduresChangesV : IProceduresChanges
    {
        public int Id { get; set; }
        public int? UpdateId { get; set; }
        public int ProcedureId { get; set; }
        public int DatabaseId { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// ExternalId has no Before counterpart here and is not part of IProceduresChanges.
        /// </summary>
        public string ExternalId { get; set; }
        public string ObjectType { get; set; }
        public string Subtype { get; set; }
        public string FunctionType { get; set; }
        public string Definition { get; set; }
        public string BeforeObjectType { get; set; }
        public string BeforeDefinition { get; set; }
        public string BeforeFunctionType { get; set; }
        public string BeforeSubtype { get; set; }
        public string Operation { get; set; }
        /// <summary>
        /// DbmsLastModificationDate is nullable, so a record may carry no value for it.
        /// </summary>
        public DateTime? DbmsLastModificationDate { get; set; }
        public DateTime? ValidFrom { get; set; }
        public DateTime? ValidTo { get; set; }
        public DateTime CreationDate { get; set; }
        public string CreatedBy { get; set; }
        public string Description { get; set; }
        public DateTime? DescriptionDate { get; set; }
        public string DescriptionBy { get; set; }
    }
}
