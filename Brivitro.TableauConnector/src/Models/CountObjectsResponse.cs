/*
 * Plain holders for object counts: one response groups four connection slots, each holding a
 * single integer total.
 */
namespace Brivitro.TableauConnector.Models
{
    public class CountConnection
    {
        public int TotalCount { get; set; }
    }

    public class CountObjectsResponse
    {
        /// <summary>
        /// Each slot stays null until assigned.
        /// </summary>
        public CountConnection TablesConnection { get; set; }
        public CountConnection DatasourcesConnection { get; set; }
        public CountConnection WorkbooksConnection { get; set; }
        public CountConnection FlowsConnection { get; set; }
    }
}
