/*
 * Lists field results, each carrying its own upstream fields connection.
 */
using System.Collections.Generic;

namespace Brivitro.TableauConnector.QueryResults
{
    public class FieldsQueryResult
    {
        public List<FieldQueryResult> Fields { get; set; }
    }
}
