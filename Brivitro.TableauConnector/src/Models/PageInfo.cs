using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    /// <summary>
    /// Paging state of a GraphQL connection: whether more nodes follow and the cursor to ask for them.
    /// </summary>
    public class PageInfo
    {
        public bool HasNextPage { get; set; }
        public string EndCursor { get; set; }
    }
}
