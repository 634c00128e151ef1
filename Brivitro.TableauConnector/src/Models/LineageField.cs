/*
 * Lineage field with its datasource and the fields and columns upstream of it.
 */
namespace Brivitro.TableauConnector.Models
{
    public class LineageField
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Typename { get; set; }
        public Datasource Datasource { get; set; }
        public UpstreamFieldsConnection UpstreamFieldsConnection { get; set; }
        public UpstreamColumnsConnection UpstreamColumnsConnection { get; set; }
    }
}
