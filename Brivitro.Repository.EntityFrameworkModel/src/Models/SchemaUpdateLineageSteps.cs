/*
 * Records one lineage step of a schema update, tied to it by UpdateId and optionally to one
 * object. It counts processes, inflows, outflows and columns created, modified and deleted, plus
 * objects and columns not found.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class SchemaUpdateLineageSteps
{
    public int StepId { get; set; }

    public int UpdateId { get; set; }

    public string Status { get; set; }

    public int? ObjectId { get; set; }

    public string ObjectType { get; set; }

    /// <summary>
    /// Every count is nullable, so null stays distinct from zero; any total must handle null
    /// explicitly.
    /// </summary>
    public int? ProcessesCreated { get; set; }

    public int? InflowsCreated { get; set; }

    public int? OutflowsCreated { get; set; }

    public int? ColumnsCreated { get; set; }

    public int? ProcessesModified { get; set; }

    public int? InflowsModified { get; set; }

    public int? OutflowsModified { get; set; }

    public int? ColumnsModified { get; set; }

    public int? ProcessesDeleted { get; set; }

    public int? InflowsDeleted { get; set; }

    public int? OutflowsDeleted { get; set; }

    public int? ColumnsDeleted { get; set; }

    public int? ObjectsNotFound { get; set; }

    public int? ColumnsNotFound { get; set; }

    /// <summary>
    /// Both times are nullable, so EndTime minus StartTime has a value only once both are set.
    /// </summary>
    public DateTime? StartTime { get; set; }

    public DateTime? EndTime { get; set; }

    public string Details { get; set; }

    public DateTime CreationDate { get; set; }

    public string CreatedBy { get; set; }

    public DateTime LastModificationDate { get; set; }

    public string ModifiedBy { get; set; }
}
