/*
 * One change record for a report, implementing ISCTChange. Each descriptive field (schema, name,
 * external and folder ids, both URLs, object type, subtype and definition) has a Before copy, so a
 * single row holds that field's value on both sides of the change named by Operation.
 */
using System;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class ReportsChanges : ISCTChange
{
    public int Id { get; set; }
    public int? UpdateId { get; set; }
    public int ReportId { get; set; }
    public int DatabaseId { get; set; }
    public string Schema { get; set; }
    public string Name { get; set; }
    public string ExternalId { get; set; }
    public string FolderExternalId { get; set; }
    public string Url { get; set; }
    public string EmbedUrl { get; set; }
    public string ObjectType { get; set; }
    public string Subtype { get; set; }
    public string Definition { get; set; }
    /// <summary>
    /// The Before fields mirror the fields above one for one: Url pairs with BeforeUrl, Definition
    /// with BeforeDefinition, and so on.
    /// </summary>
    public string BeforeSchema { get; set; }
    public string BeforeName { get; set; }
    public string BeforeExternalId { get; set; }
    public string BeforeFolderExternalId { get; set; }
    public string BeforeUrl { get; set; }
    public string BeforeEmbedUrl { get; set; }
    public string BeforeObjectType { get; set; }
    public string BeforeSubtype { get; set; }
    public string BeforeDefinition { get; set; }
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
    /// These two flags only mark that the report's columns or parameters changed as well; the
    /// details of those changes are not held on this row.
    /// </summary>
    public bool HasColumnsChanges { get; set; }

    public bool HasParametersChanges { get; set; }
}
