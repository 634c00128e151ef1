/*
 * Row count of one object, identified by schema, name and external id.
 */
namespace Brivitro.DataSources.Base.Models
{
    public class RowCountData
    {
        public string Schema { get; set; }
        public string Name { get; set; }
        public string ExternalId { get; set; }
        public long RowCount { get; set; }
    }
}
