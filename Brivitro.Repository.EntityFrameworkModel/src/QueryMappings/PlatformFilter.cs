/*
 * Pairs a data source type and a database type with an integer count.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class PlatformFilter
{
    public string DataSourceType { get; set; }
    public string DatabaseType { get; set; }
    public int Count { get; set; }
}
