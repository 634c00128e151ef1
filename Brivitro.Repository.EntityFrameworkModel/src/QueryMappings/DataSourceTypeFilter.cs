/*
 * Pairs a data source type label with an integer count.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class DataSourceTypeFilter
{
    public string DataSourceType { get; set; }
    public int Count { get; set; }
}
