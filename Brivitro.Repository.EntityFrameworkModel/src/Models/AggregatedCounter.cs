/*
 * Holds one keyed long counter value plus an optional expiry time.
 */
namespace Brivitro.Repository.EntityFrameworkModel.Models;

public class AggregatedCounter
{
    public string Key { get; set; }
    public long Value { get; set; }
    public DateTime? ExpireAt { get; set; }
}
