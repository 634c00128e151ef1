namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// A workbook as the REST API lists it, with the project it is in.
    /// </summary>
    public class WorkbookRest
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public ProjectRest Project { get; set; }
    }
}
