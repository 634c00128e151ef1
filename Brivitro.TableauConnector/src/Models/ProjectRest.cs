namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// A project as the REST API lists it; ParentProjectId is empty for a top-level project.
    /// </summary>
    public class ProjectRest
    {
        public ProjectRest()
        {
        }

        public ProjectRest(string id, string name, string parentProjectId)
        {
            Id = id;
            Name = name;
            ParentProjectId = parentProjectId;
        }

        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string ParentProjectId { get; set; }
    }
}
