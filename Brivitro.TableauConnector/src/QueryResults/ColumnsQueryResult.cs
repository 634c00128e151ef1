/*
 * Carries a list of column results under the property named Fields.
 */
using System.Collections.Generic;

namespace Brivitro.TableauConnector.QueryResults
{
    public class ColumnsQueryResult
    {
        public List<ColumnQueryResult> Fields { get; set; }
    }
}
