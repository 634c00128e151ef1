/*
 * One page of lineage columns together with its PageInfo.
 */
using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    public class LineageColumnsConnection
    {
        public List<LineageColumn> Nodes { get; set; }
        public PageInfo PageInfo { get; set; }
    }
}
