using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.TableauConnector.Models;
using Brivitro.TableauConnector.QueryResults;
using Newtonsoft.Json.Linq;

namespace Brivitro.TableauConnector
{
    /// <summary>
    /// Reads the Metadata API through GraphQL queries, one page (first nodes after a cursor) at a time.
    /// </summary>
    public static class TableauClient
    {
        /// <summary>
        /// First server version whose columns report whether they are nullable.
        /// </summary>
        private static readonly Version columnNullabilityVersion = new Version(2020, 4);

        /// <summary>
        /// Reads a server version such as "2023.1.4" or "2023.1"; blank or unreadable text gives null.
        /// </summary>
        public static Version ParseVersion(string version)
        {
            if (string.IsNullOrWhiteSpace(version))
            {
                return null;
            }
            string numericPart = new string(version.Trim().TakeWhile(c => char.IsDigit(c) || c == '.').ToArray()).Trim('.');
            if (!numericPart.Contains('.'))
            {
                numericPart += ".0";
            }
            return Version.TryParse(numericPart, out var parsed) ? parsed : null;
        }

        /// <summary>
        /// The next page of a datasource's fields, each placed at level 1 under the datasource.
        /// </summary>
        public static List<Field> GetDatasourceFieldsConnection(TableauConnection tableauConnection, string datasourceId, int first, string after)
        {
            const string query = @"query datasourceFields($id: ID!, $first: Int, $after: String) {
  datasources(filter: {id: $id}) {
    fieldsConnection(first: $first, after: $after) {
      nodes { id name typename: __typename description ... on CalculatedField { formula } }
      pageInfo { hasNextPage endCursor }
    }
  }
}";
            var data = RequestHelper.SendGraphQLRequest(tableauConnection, query, PageVariables(datasourceId, first, after));
            var fields = data.ToObject<DatasourcesQueryResult>()?.Datasources?.FirstOrDefault()?.FieldsConnection?.Nodes ?? new List<Field>();
            foreach (var field in fields)
            {
                field.TableId = datasourceId;
                field.Level = 1;
            }
            return fields;
        }

        /// <summary>
        /// The next page of a database table's columns. Servers older than 2020.4 are not asked for
        /// nullability.
        /// </summary>
        public static List<Column> GetTableColumnsConnection(TableauConnection tableauConnection, string tableId, int first, string after, Version tableauVersion = null)
        {
            string nullable = tableauVersion == null || tableauVersion >= columnNullabilityVersion ? " isNullable" : string.Empty;
            string query = @"query tableColumns($id: ID!, $first: Int, $after: String) {
  tables(filter: {id: $id}) {
    columnsConnection(first: $first, after: $after) {
      nodes { id name description remoteType" + nullable + @" }
      pageInfo { hasNextPage endCursor }
    }
  }
}";
            var data = RequestHelper.SendGraphQLRequest(tableauConnection, query, PageVariables(tableId, first, after));
            var columns = data.ToObject<TablesQueryResult>()?.Tables?.FirstOrDefault()?.ColumnsConnection?.Nodes ?? new List<Column>();
            foreach (var column in columns)
            {
                column.TableId = tableId;
                column.Level = 1;
            }
            return columns;
        }

        /// <summary>
        /// The next page of a workbook's dashboards, each placed at level 1 under the workbook.
        /// </summary>
        public static List<Dashboard> GetDashboardsConnection(TableauConnection tableauConnection, string workbookId, int first, string after)
        {
            const string query = @"query workbookDashboards($id: ID!, $first: Int, $after: String) {
  workbooks(filter: {id: $id}) {
    dashboardsConnection(first: $first, after: $after) {
      nodes { id luid name }
      pageInfo { hasNextPage endCursor }
    }
  }
}";
            var data = RequestHelper.SendGraphQLRequest(tableauConnection, query, PageVariables(workbookId, first, after));
            var dashboards = data.ToObject<WorkbooksQueryResult>()?.Workbooks?.FirstOrDefault()?.DashboardsConnection?.Nodes ?? new List<Dashboard>();
            foreach (var dashboard in dashboards)
            {
                dashboard.TableId = workbookId;
                dashboard.Level = 1;
            }
            return dashboards;
        }

        private static JObject PageVariables(string id, int first, string after)
        {
            return new JObject
            {
                ["id"] = id,
                ["first"] = first,
                ["after"] = string.IsNullOrEmpty(after) ? null : after
            };
        }
    }
}
