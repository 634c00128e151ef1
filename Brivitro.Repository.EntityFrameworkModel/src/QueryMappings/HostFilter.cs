/*
 * Pairs a host label with an integer count.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings;

public class HostFilter
{
    public string Host { get; set; }
    public int Count { get; set; }
}
