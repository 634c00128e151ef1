namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// A view (sheet or dashboard) with the workbook it belongs to; Luid is the id the REST API and the usage events use.
    /// </summary>
    public class View
    {
        public string Id { get; set; }
        public string Luid { get; set; }
        public string Name { get; set; }
        public Workbook Workbook { get; set; }
    }
}
