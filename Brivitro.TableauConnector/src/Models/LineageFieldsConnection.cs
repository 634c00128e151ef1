/*
 * One page of lineage fields together with its PageInfo.
 */
using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    public class LineageFieldsConnection
    {
        public List<LineageField> Nodes { get; set; }
        public PageInfo PageInfo { get; set; }
    }
}
