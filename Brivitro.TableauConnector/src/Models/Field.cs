/*
 * Tableau field used for lineage and column records: name, type name, formula and hierarchy
 * placement, plus connections to the fields and columns upstream of it.
 */
namespace Brivitro.TableauConnector.Models
{
    public class Field
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Typename { get; set; }
        public string Formula { get; set; }
        public string Description { get; set; }
        public int Position { get; set; }
        public int Level { get; set; }
        public string ParentId { get; set; }
        public string TableId { get; set; }
        public string Path { get; set; }

        public UpstreamFieldsConnection UpstreamFieldsConnection { get; set; }
        public UpstreamColumnsConnection UpstreamColumnsConnection { get; set; }
    }
}
