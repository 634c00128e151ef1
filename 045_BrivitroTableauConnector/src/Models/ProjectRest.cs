namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// A project as the REST API lists it; ParentProjectId is empty for a top-level project.
    /// </summary>
    public class ProjectRest
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ParentProjectId { get; set; }
    }
}
