/*
 * Lists workbook results, each carrying its sheet and dashboard connections.
 */
using System.Collections.Generic;

namespace Brivitro.TableauConnector.QueryResults
{
    public class WorkbooksQueryResult
    {
        public List<WorkbookQueryResult> Workbooks { get; set; }
    }
}
