/*
 * Column pages for a parent id: the LoadNodes hook appends the columns that TableauClient returns
 * for the current end cursor to Nodes.
 */
using Brivitro.TableauConnector.QueryResults;
using System;
using System.Collections.Generic;

namespace Brivitro.TableauConnector.Models
{
    public class ColumnsConnection : PagedQueryResult
    {
        public List<Column> Nodes { get; set; }

        protected override void LoadNodes(TableauConnection tableauConnection, string parentId, int first, Version tableauVersion)
        {
            // Nodes must already hold a list, because AddRange on a null list throws.
            Nodes.AddRange(TableauClient.GetTableColumnsConnection(tableauConnection, parentId, first, PageInfo.EndCursor, tableauVersion));
        }
    }
}
