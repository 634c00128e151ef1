namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// A flow as the REST API lists it, with the project it is in.
    /// </summary>
    public class FlowRest
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public ProjectRest Project { get; set; }
    }
}
