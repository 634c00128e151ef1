/*
 * Describes one lineage link through a processor as a flat record. One set of fields covers the
 * inflow side and a mirrored set covers the outflow side, each giving column, object and database
 * details. The class has only mutable properties and no logic.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class ColumnDataLineageResult
{
    public int ProcessorId { get; set; }
    public string ProcessorType { get; set; }
    public string Status { get; set; }

    /// <summary>
    /// The column id is nullable while the object and database ids are not, so a row can name an
    /// object without a column id.
    /// </summary>
    public int? InflowColumnId { get; set; }
    public string InflowColumnType { get; set; }
    public string InflowColumnName { get; set; }
    public string InflowColumnTitle { get; set; }
    public int InflowId { get; set; }
    public bool InflowObjectShowSchema { get; set; }
    /// <summary>
    /// The override is three-state and separate from InflowObjectShowSchema, and null is distinct
    /// from false.
    /// </summary>
    public bool? InflowObjectShowSchemaOverride { get; set; }
    public string InflowObjectType { get; set; }
    public string InflowObjectSubtype { get; set; }
    public int InflowObjectId { get; set; }
    public string InflowObjectSchema { get; set; }
    public string InflowObjectName { get; set; }
    public string InflowDatabaseTitle { get; set; }
    public int InflowDatabaseId { get; set; }
    public string InflowDatabaseType { get; set; }

    /// <summary>
    /// The outflow fields mirror the inflow fields name for name, with the same types and
    /// nullability.
    /// </summary>
    public int? OutflowColumnId { get; set; }
    public string OutflowColumnType { get; set; }
    public string OutflowColumnName { get; set; }
    public string OutflowColumnTitle { get; set; }
    public int OutflowId { get; set; }
    public bool OutflowObjectShowSchema { get; set; }
    public bool? OutflowObjectShowSchemaOverride { get; set; }
    public string OutflowObjectType { get; set; }
    public string OutflowObjectSubtype { get; set; }
    public int OutflowObjectId { get; set; }
    public string OutflowObjectSchema { get; set; }
    public string OutflowObjectName { get; set; }
    public string OutflowDatabaseTitle { get; set; }
    public int OutflowDatabaseId { get; set; }
    public string OutflowDatabaseType { get; set; }
}
