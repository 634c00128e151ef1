/*
 * Pairs inflow and outflow object type counters; each counter holds a type string, a data source
 * id and a count.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal.DataLineageQueryMappings;

public class DataLineageObjectTypeFlow
{
    public ObjectTypeWithCounter Inflow { get; set; }
    public ObjectTypeWithCounter Outflow { get; set; }
}

public class ObjectTypeWithCounter
{
    public string ObjectType { get; set; }
    public int DataSourceId { get; set; }
    public int Count { get; set; }
}
