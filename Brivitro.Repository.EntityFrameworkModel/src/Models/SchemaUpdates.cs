/*
 * Header row for one schema update, implementing IBaseSCTChange. It records who ran the update,
 * the connection used, timing, application and parser versions and import identifiers, and it owns
 * the update's steps.
 */
using System;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Customization.Interfaces;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SchemaUpdates : IBaseSCTChange
{
    public int UpdateId { get; set; }

    public string Type { get; set; }

    public DateTime? Datetime { get; set; }

    public string RepositoryLogin { get; set; }

    /// <summary>
    /// Nullable, so an update can be stored without a database id.
    /// </summary>
    public int? DatabaseId { get; set; }

    public string ConnectionDatabaseType { get; set; }

    public string ConnectionHost { get; set; }

    public string ConnectionUser { get; set; }

    /// <summary>
    /// A missing port is stored as null rather than as zero.
    /// </summary>
    public int? ConnectionPort { get; set; }

    public string ConnectionServiceName { get; set; }

    public string ConnectionDatabaseName { get; set; }

    public string ConnectionDbmsVersion { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }

    public string Description { get; set; }

    public DateTime? DescriptionDate { get; set; }

    public string DescriptionBy { get; set; }

    public DateTime? StartTime { get; set; }

    public DateTime? EndTime { get; set; }

    public string BrivitroApplication { get; set; }

    public string BrivitroVersion { get; set; }

    public string ImportType { get; set; }

    /// <summary>
    /// ImportGuid and ExecutionId are separate optional identifiers; either can be null without the
    /// other.
    /// </summary>
    public Guid? ImportGuid { get; set; }

    public long? ExecutionId { get; set; }

    public string ParserVersion { get; set; }

    public virtual ICollection<SchemaUpdateSteps> SchemaUpdateSteps { get; set; }

    /// <summary>
    /// Starts SchemaUpdateSteps as an empty list, so steps can be added to a new update before it
    /// is saved.
    /// </summary>
    public SchemaUpdates()
    {
        SchemaUpdateSteps = new List<SchemaUpdateSteps>();
    }
}
