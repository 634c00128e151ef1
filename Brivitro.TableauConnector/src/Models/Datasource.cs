/*
 * Tableau datasource with its fields, project location and embedding details. IsSystemDatasource
 * is computed: it is true only when ParentPublishedDatasourcesConnection is present and holds at
 * least one node. Nodes must be non-null once that connection exists.
 */
namespace Brivitro.TableauConnector.Models
{
    public class Datasource : ObjectWithLuid
    {
        public string Id { get; set; }
        public string Schema { get; set; }
        public string Name { get; set; }
        public string Typename { get; set; }
        public string UrlId { get; set; }
        public string Url { get; set; }
        public FieldsConnection FieldsConnection { get; set; }
        public ParentPublishedDatasourcesConnection ParentPublishedDatasourcesConnection { get; set; }
        public bool IsFilteredOut { get; set; }
        public bool IsSystemDatasource => ParentPublishedDatasourcesConnection != null && ParentPublishedDatasourcesConnection.Nodes.Count > 0;

        public string ProjectName { get; set; }
        public string ProjectPath { get; set; }

        public bool IsEmbeddedDatasource { get; set; }
        public string ParentWorkbookName { get; set; }
    }
}
