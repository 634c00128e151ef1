using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// The fields a field is computed from.
    /// </summary>
    public class UpstreamFieldsConnection
    {
        public List<LineageField> Nodes { get; set; }
        public PageInfo PageInfo { get; set; }
    }
}
