/*
 * Lineage column with its table and the columns upstream of it.
 */
namespace Brivitro.TableauConnector.Models
{
    public class LineageColumn
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public TableRelation Table { get; set; }
        public UpstreamColumnsConnection UpstreamColumnsConnection { get; set; }
	}
}
