namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// A published data source as the REST API lists it, with the project it is in.
    /// </summary>
    public class DatasourceRest
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Type { get; set; }
        public ProjectRest Project { get; set; }
    }
}
