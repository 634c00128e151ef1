/*
 * Lists sheet results, each carrying its own field instances connection.
 */
using System.Collections.Generic;

namespace Brivitro.TableauConnector.QueryResults
{
    public class SheetsQueryResult
    {
        public List<SheetQueryResult> Sheets { get; set; }
    }
}
