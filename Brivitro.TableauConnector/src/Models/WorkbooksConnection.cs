using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// One page of the site's workbooks.
    /// </summary>
    public class WorkbooksConnection
    {
        public List<Workbook> Nodes { get; set; }
        public PageInfo PageInfo { get; set; }
    }
}
