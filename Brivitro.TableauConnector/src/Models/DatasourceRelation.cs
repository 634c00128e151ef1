/*
 * Minimal reference to a datasource, carrying only its Id.
 */
namespace Brivitro.TableauConnector.Models
{
    public class DatasourceRelation
    {
        public string Id { get; set; }
    }
}
