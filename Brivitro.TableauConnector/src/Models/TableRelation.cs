using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// The table a column belongs to.
    /// </summary>
    public class TableRelation
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Luid { get; set; }
        public string Schema { get; set; }
    }
}
