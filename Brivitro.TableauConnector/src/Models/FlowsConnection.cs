/*
 * One page of flows together with its PageInfo.
 */
using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    public class FlowsConnection
    {
        public List<Flow> Nodes { get; set; }
        public PageInfo PageInfo { get; set; }

    }
}
