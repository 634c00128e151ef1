/*
 * Page of datasource fields whose LoadNodes override fetches more pages through
 * TableauClient.GetDatasourceFieldsConnection.
 */
using Brivitro.TableauConnector.QueryResults;
using System.Collections.Generic;
using System;

namespace Brivitro.TableauConnector.Models
{
    public class FieldsConnection : PagedQueryResult
    {
        public List<Field> Nodes { get; set; }

        /// <summary>
        /// Requests with parentId, first and the current PageInfo.EndCursor, then appends the
        /// result to Nodes, which must already exist.
        /// </summary>
        protected override void LoadNodes(TableauConnection tableauConnection, string parentId, int first, Version tableauVersion)
        {
            Nodes.AddRange(TableauClient.GetDatasourceFieldsConnection(tableauConnection, parentId, first, PageInfo.EndCursor));
        }
    }
}
