/*
 * Flattened row for one data-flow path: an optional inflow object, a required processor and an
 * optional outflow object, each with a type, an id and a database id, plus the process id,
 * optional inflow and outflow ids, column-flow and processor-flow flags and a creation time.
 */
using System.ComponentModel.DataAnnotations;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class CacheDataFlows
{
    public int? InflowObjectId { get; set; }

    public string InflowObjectType { get; set; }

    public int ProcessorId { get; set; }

    public string ProcessorType { get; set; }

    public int? OutflowObjectId { get; set; }

    public string OutflowObjectType { get; set; }

    public int? InflowId { get; set; }

    public int? OutflowId { get; set; }

    public int ProcessId { get; set; }

    public int? InflowObjectDatabaseId { get; set; }

    public int? OutflowObjectDatabaseId { get; set; }

    public int ProcessorDatabaseId { get; set; }

    public bool HasColumnFlows { get; set; }

    public bool IsProcessorFlow { get; set; }

    public DateTime CreationDate { get; set; }
}
