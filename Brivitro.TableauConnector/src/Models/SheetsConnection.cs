using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// The sheets of a workbook.
    /// </summary>
    public class SheetsConnection
    {
        public List<Sheet> Nodes { get; set; }
        public PageInfo PageInfo { get; set; }
    }
}
