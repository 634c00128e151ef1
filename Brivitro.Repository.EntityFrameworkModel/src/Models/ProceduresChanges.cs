/*
 * One change record for a procedure, implementing ISCTChange. Object type, definition, function
 * type and subtype each sit beside a Before copy, so one row holds both sides of the change that
 * Operation names, along with audit and description fields.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class ProceduresChanges : ISCTChange
{
    public int Id { get; set; }
    /// <summary>
    /// Nullable, so a change can be stored with no update number.
    /// </summary>
    public int? UpdateId { get; set; }
    public int ProcedureId { get; set; }
    public int DatabaseId { get; set; }
    public string Schema { get; set; }
    public string Name { get; set; }
    public string ExternalId { get; set; }
    public string ObjectType { get; set; }
    public string Subtype { get; set; }
    public string FunctionType { get; set; }
    public string Definition { get; set; }
    /// <summary>
    /// Only these four fields have Before copies. Schema, name and external id are stored once,
    /// unlike in ReportsChanges.
    /// </summary>
    public string BeforeObjectType { get; set; }
    public string BeforeDefinition { get; set; }
    public string BeforeFunctionType { get; set; }
    public string BeforeSubtype { get; set; }
    public string Operation { get; set; }
    public DateTime? DbmsLastModificationDate { get; set; }
    public DateTime? ValidFrom { get; set; }
    public DateTime? ValidTo { get; set; }
    public DateTime CreationDate { get; set; }
    public string CreatedBy { get; set; }
    public string Description { get; set; }
    public DateTime? DescriptionDate { get; set; }
    public string DescriptionBy { get; set; }
    /// <summary>
    /// This is only a flag; the parameter changes themselves are not held on this record.
    /// </summary>
    public bool HasParametersChanges { get; set; }

}
