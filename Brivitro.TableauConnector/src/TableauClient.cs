/*
 * Reads objects and their lineage from the server's Metadata API with GraphQL, and reads project
 * assignments from the REST API. GetAllNodes pages through a top-level connection by following the
 * end cursor until no next page remains. GetAllRestItems pages through a REST list by page number.
 * The public methods turn the raw JSON nodes into model objects and set each child's TableId to
 * its parent's id. Where a parent's nested fields or columns run to more pages, they call
 * LoadNextPages on that connection. The Get...Connection methods that take an id and a cursor each
 * read exactly one page of one parent.
 */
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
            // Keeps the leading run of digits and dots, then trims dots from both ends. For
            // example, "2023.1 (build)" becomes "2023.1" and "2023." becomes "2023".
            string numericPart = new string(version.Trim().TakeWhile(c => char.IsDigit(c) || c == '.').ToArray()).Trim('.');
            // Version.TryParse needs at least two parts, so "2023" is read as "2023.0". Text that
            // starts with no digit becomes ".0", which fails to parse and yields null.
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
            // PageVariables sends an empty cursor as null, so the page starts at the beginning of
            // the connection.
            var data = RequestHelper.SendGraphQLRequest(tableauConnection, query, PageVariables(datasourceId, first, after));
            // Any missing level of the response, such as no datasource with this id, gives an
            // empty list instead of null.
            var fields = data.ToObject<DatasourcesQueryResult>()?.Datasources?.FirstOrDefault()?.FieldsConnection?.Nodes ?? new List<Field>();
            foreach (var field in fields)
            {
                field.TableId = datasourceId;
                // Every field in the page gets the datasource as its TableId and sits one level
                // below it.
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
            // An unknown version is treated as a newer server. For example, 2020.3 leaves
            // isNullable out, while 2020.4 or null asks for it.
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

        /// <summary>
        /// Selects the common field properties and, only for calculated fields, the formula. The
        /// alias "typename" is the key the models read the type name from.
        /// </summary>
        private const string FIELD_NODE = "id name typename: __typename description ... on CalculatedField { formula }";
        private const string PAGE_INFO = "pageInfo { hasNextPage endCursor }";
        /// <summary>
        /// Items asked for on each REST page. It is also what makes the example in GetAllRestItems
        /// stop after three pages.
        /// </summary>
        private const string REST_PAGE_SIZE = "1000";

        /// <summary>
        /// Every flow of the site with the datasources, tables and flows it reads and writes.
        /// </summary>
        public static List<Flow> GetFlows(TableauConnection tableauConnection, int first = 100)
        {
            // The downstream datasources and tables each carry their own upstream flows and
            // tables, nested one level deep.
            const string upstream = "upstreamFlows { id name } upstreamTables { id name }";
            string nodeFields = "id luid name description upstreamDatasources { id name } upstreamTables { id name } upstreamFlows { id name } " +
                $"downstreamDatasources {{ id {upstream} }} downstreamTables {{ id {upstream} }}";
            // GetAllNodes reads every page of flows, so the whole site is loaded before the list
            // is returned.
            return GetAllNodes(tableauConnection, "flowsConnection", nodeFields, first)
                .Select(node => node.ToObject<Flow>())
                .ToList();
        }

        /// <summary>
        /// Every field of the site with the fields and columns it is computed from, by field id.
        /// </summary>
        public static Dictionary<string, LineageField> GetFieldsConnection(TableauConnection tableauConnection, int first)
        {
            // Each field also lists the fields and columns it is computed from. These nested
            // connections come with their own pageInfo.
            string nodeFields = "id name typename: __typename datasource { id name } " +
                $"upstreamFieldsConnection {{ nodes {{ id name typename: __typename }} {PAGE_INFO} }} " +
                $"upstreamColumnsConnection {{ nodes {{ id name table {{ id name }} }} {PAGE_INFO} }}";
            // Nodes without an id are dropped. When an id appears more than once across pages, the
            // first node read is kept.
            return GetAllNodes(tableauConnection, "fieldsConnection", nodeFields, first)
                .Select(node => node.ToObject<LineageField>())
                .Where(field => !string.IsNullOrEmpty(field?.Id))
                .GroupBy(field => field.Id)
                .ToDictionary(group => group.Key, group => group.First());
        }

        /// <summary>
        /// Every database column of the site with its table and the columns it is read from, by
        /// column id.
        /// </summary>
        public static Dictionary<string, LineageColumn> GetColumnsConnection(TableauConnection tableauConnection, int first)
        {
            string nodeFields = "id name table { id name } " +
                $"upstreamColumnsConnection {{ nodes {{ id name table {{ id name }} }} {PAGE_INFO} }}";
            return GetAllNodes(tableauConnection, "columnsConnection", nodeFields, first)
                .Select(node => node.ToObject<LineageColumn>())
                .Where(column => !string.IsNullOrEmpty(column?.Id))
                .GroupBy(column => column.Id)
                .ToDictionary(group => group.Key, group => group.First());
        }

        /// <summary>
        /// Every workbook with its sheets (and the fields each uses) and dashboards; the pages of
        /// dashboards beyond the first are read too.
        /// </summary>
        public static List<Workbook> GetWorkbooksWithColumnsConnection(TableauConnection tableauConnection, int first)
        {
            // The "$first" in dashboardsConnection uses the outer query's page-size variable. The
            // sheet connection and each sheet's field list carry no first argument.
            string nodeFields = "id luid name description projectName uri " +
                $"sheetsConnection {{ nodes {{ id luid name sheetFieldInstancesConnection {{ nodes {{ {FIELD_NODE} }} {PAGE_INFO} }} }} {PAGE_INFO} }} " +
                $"dashboardsConnection(first: $first) {{ nodes {{ id luid name sheetsConnection {{ nodes {{ id luid name }} {PAGE_INFO} }} }} {PAGE_INFO} }}";
            var workbooks = GetAllNodes(tableauConnection, "workbooksConnection", nodeFields, first)
                .Select(node => node.ToObject<Workbook>())
                .ToList();
            foreach (var workbook in workbooks)
            {
                // Only the workbook's own sheets get its id here. The sheets listed under each
                // dashboard are left unchanged.
                foreach (var sheet in workbook.SheetsConnection?.Nodes ?? new List<Sheet>())
                {
                    sheet.TableId = workbook.Id;
                }
                if (workbook.DashboardsConnection != null)
                {
                    // Gives Nodes an empty list so that the foreach below never meets null when
                    // the first page held nothing.
                    workbook.DashboardsConnection.Nodes ??= new List<Dashboard>();
                    workbook.DashboardsConnection.LoadNextPages(tableauConnection, workbook.Id, first);
                    // TableId is set only after all pages are loaded, so dashboards from later
                    // pages get the workbook id too.
                    foreach (var dashboard in workbook.DashboardsConnection.Nodes)
                    {
                        dashboard.TableId = workbook.Id;
                    }
                }
            }
            return workbooks;
        }

        /// <summary>
        /// Every published datasource with all its fields.
        /// </summary>
        public static List<Datasource> GetPublishedDatasourcesWithColumnsConnection(TableauConnection tableauConnection, int first)
        {
            // The alias urlId maps vizportalUrlId onto the Datasource model. Only the first page
            // of fields arrives with each datasource, and LoadRemainingFields fetches the rest.
            string nodeFields = "id luid name typename: __typename urlId: vizportalUrlId projectName " +
                $"fieldsConnection(first: $first) {{ nodes {{ {FIELD_NODE} }} {PAGE_INFO} }}";
            var datasources = GetAllNodes(tableauConnection, "publishedDatasourcesConnection", nodeFields, first)
                .Select(node => node.ToObject<Datasource>())
                .ToList();
            LoadRemainingFields(tableauConnection, datasources, first);
            return datasources;
        }

        /// <summary>
        /// Every datasource embedded in a workbook with all its fields, the workbook it belongs to
        /// and the published datasources it is built on.
        /// </summary>
        public static List<Datasource> GetEmbeddedDatasourcesWithColumnsConnection(TableauConnection tableauConnection, int first)
        {
            string nodeFields = "id name typename: __typename workbook { name projectName } " +
                $"parentPublishedDatasourcesConnection {{ nodes {{ id luid name }} {PAGE_INFO} }} " +
                $"fieldsConnection(first: $first) {{ nodes {{ {FIELD_NODE} }} {PAGE_INFO} }}";
            var datasources = GetAllNodes(tableauConnection, "embeddedDatasourcesConnection", nodeFields, first)
                .Select(node =>
                {
                    var datasource = node.ToObject<Datasource>();
                    datasource.IsEmbeddedDatasource = true;
                    // The workbook's name and project sit in a nested object, so they are read
                    // from the raw node rather than through ToObject. A node without a workbook
                    // leaves both null.
                    datasource.ParentWorkbookName = node["workbook"]?["name"]?.Value<string>();
                    datasource.ProjectName = node["workbook"]?["projectName"]?.Value<string>();
                    return datasource;
                })
                .ToList();
            LoadRemainingFields(tableauConnection, datasources, first);
            return datasources;
        }

        private static void LoadRemainingFields(TableauConnection tableauConnection, List<Datasource> datasources, int first)
        {
            // Datasources whose response had no fieldsConnection are skipped and keep a null
            // connection.
            foreach (var datasource in datasources.Where(datasource => datasource.FieldsConnection != null))
            {
                datasource.FieldsConnection.Nodes ??= new List<Field>();
                datasource.FieldsConnection.LoadNextPages(tableauConnection, datasource.Id, first);
                foreach (var field in datasource.FieldsConnection.Nodes)
                {
                    // Runs after LoadNextPages so that fields from every page get the datasource
                    // id.
                    field.TableId = datasource.Id;
                }
            }
        }

        /// <summary>
        /// Every table of the site: database tables and custom SQL queries, with their database.
        /// </summary>
        public static List<Table> GetTablesConnection(TableauConnection tableauConnection, int first, Version tableauVersion = null)
        {
            // Asks for no columns, so the tables come back with no ColumnsConnection.
            return GetAllNodes(tableauConnection, "tablesConnection", TableNodeFields(string.Empty), first)
                .Select(ToTable)
                .ToList();
        }

        /// <summary>
        /// Every table of the site with all its columns.
        /// </summary>
        public static List<Table> GetTablesWithColumnsConnection(TableauConnection tableauConnection, int first, Version tableauVersion = null)
        {
            // Same version rule as GetTableColumnsConnection. The version is also passed to
            // LoadNextPages below, which receives the same server version.
            string nullable = tableauVersion == null || tableauVersion >= columnNullabilityVersion ? " isNullable" : string.Empty;
            string columns = $" columnsConnection(first: $first) {{ nodes {{ id name description remoteType{nullable} }} {PAGE_INFO} }}";
            var tables = GetAllNodes(tableauConnection, "tablesConnection", TableNodeFields(columns), first)
                .Select(ToTable)
                .ToList();
            foreach (var table in tables.Where(table => table.ColumnsConnection != null))
            {
                table.ColumnsConnection.Nodes ??= new List<Column>();
                // Continues the table's columns from the first page, which came inline with the
                // table, using the same page size.
                table.ColumnsConnection.LoadNextPages(tableauConnection, table.Id, first, tableauVersion);
                foreach (var column in table.ColumnsConnection.Nodes)
                {
                    column.TableId = table.Id;
                }
            }
            return tables;
        }

        private static string TableNodeFields(string extraFields)
        {
            const string database = "database { id name connectionType }";
            // Inline fragments add the database to database tables, the query text and database to
            // custom SQL tables, and the virtual connection to virtual connection tables.
            // extraFields is appended as-is, so it must begin with a space.
            return "id luid name typename: __typename schema fullName description connectionType " +
                $"... on DatabaseTable {{ {database} }} ... on CustomSQLTable {{ query {database} }} " +
                "... on VirtualConnectionTable { virtualConnection { id luid name } }" + extraFields;
        }

        /// <summary>
        /// A node becomes a CustomSQLTable or VirtualConnectionTable by its type name, any other a
        /// DatabaseTable.
        /// </summary>
        private static Table ToTable(JToken node)
        {
            // A node without a type name also becomes a DatabaseTable.
            return node["typename"]?.Value<string>() switch
            {
                "CustomSQLTable" => node.ToObject<CustomSQLTable>(),
                "VirtualConnectionTable" => node.ToObject<VirtualConnectionTable>(),
                _ => node.ToObject<DatabaseTable>()
            };
        }

        /// <summary>
        /// Every view (sheet or dashboard) with its workbook, by the view's LUID.
        /// </summary>
        public static Dictionary<string, View> GetViewsByLuids(TableauConnection tableauConnection, int first = 100)
        {
            // Nodes without a LUID are dropped. When a LUID repeats, the first view read is kept.
            return GetAllNodes(tableauConnection, "viewsConnection", "id luid name workbook { id name }", first)
                .Select(node => node.ToObject<View>())
                .Where(view => !string.IsNullOrEmpty(view?.Luid))
                .GroupBy(view => view.Luid)
                .ToDictionary(group => group.Key, group => group.First());
        }

        public static List<ProjectRest> GetProjects(TableauConnection tableauConnection)
        {
            return GetAllRestItems(tableauConnection, "projects", "project").Select(item => item.ToObject<ProjectRest>()).ToList();
        }

        public static List<WorkbookRest> GetWorkbooksProjects(TableauConnection tableauConnection)
        {
            return GetAllRestItems(tableauConnection, "workbooks", "workbook").Select(item => item.ToObject<WorkbookRest>()).ToList();
        }

        public static List<DatasourceRest> GetDatasourcesProjects(TableauConnection tableauConnection)
        {
            return GetAllRestItems(tableauConnection, "datasources", "datasource").Select(item => item.ToObject<DatasourceRest>()).ToList();
        }

        public static List<FlowRest> GetFlowsProjects(TableauConnection tableauConnection)
        {
            return GetAllRestItems(tableauConnection, "flows", "flow").Select(item => item.ToObject<FlowRest>()).ToList();
        }

        /// <summary>
        /// Downloads a published data source (a .tdsx package) by its REST id.
        /// </summary>
        public static byte[] GetDataSourceBytes(TableauConnection tableauConnection, string datasourceId)
        {
            // A new client is created and disposed for each download.
            using var client = new System.Net.Http.HttpClient();
            // Zero or a negative value keeps the client's default timeout.
            if (tableauConnection.Timeout > 0)
            {
                client.Timeout = TimeSpan.FromSeconds(tableauConnection.Timeout);
            }
            using var request = new System.Net.Http.HttpRequestMessage(System.Net.Http.HttpMethod.Get,
                $"{tableauConnection.Url}/sites/{tableauConnection.SiteId}/datasources/{datasourceId}/content?includeExtract=true");
            request.Headers.Add("X-Tableau-Auth", tableauConnection.Token);
            // Send blocks until the response headers arrive. Reading the body below also blocks,
            // and the whole package is held in memory.
            var response = client.Send(request);
            if (!response.IsSuccessStatusCode)
            {
                // Any non-success status becomes a TableauException that carries the numeric code
                // and reason phrase.
                throw new TableauException($"Data source {datasourceId} could not be downloaded: {(int)response.StatusCode} {response.ReasonPhrase}");
            }
            return response.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
        }

        /// <summary>
        /// Reads every page of a Metadata API connection, e.g. "tablesConnection", asking for the
        /// given node fields; $first can be used inside the node fields too.
        /// </summary>
        private static List<JToken> GetAllNodes(TableauConnection tableauConnection, string connectionName, string nodeFields, int first)
        {
            // The query declares only $first and $after, so nodeFields may use $first but no other
            // variable.
            string query = $"query {connectionName}($first: Int, $after: String) {{ {connectionName}(first: $first, after: $after) {{ nodes {{ {nodeFields} }} {PAGE_INFO} }} }}";
            var nodes = new List<JToken>();
            string after = null;
            while (true)
            {
                // The first request sends after as a JSON null, which starts at the beginning of
                // the connection.
                var data = RequestHelper.SendGraphQLRequest(tableauConnection, query, new JObject { ["first"] = first, ["after"] = after });
                var connection = data[connectionName];
                // A page without a nodes array adds nothing, but its pageInfo can still lead to
                // the next page.
                if (connection?["nodes"] is JArray page)
                {
                    nodes.AddRange(page);
                }
                var pageInfo = connection?["pageInfo"]?.ToObject<PageInfo>();
                // Stops on a missing pageInfo, on no next page, or on an empty cursor. Without the
                // empty-cursor check, the loop would ask for the first page again forever. For
                // example, 250 nodes with first = 100 take three requests: 100, 200 and then 250
                // with hasNextPage false.
                if (pageInfo == null || !pageInfo.HasNextPage || string.IsNullOrEmpty(pageInfo.EndCursor))
                {
                    return nodes;
                }
                after = pageInfo.EndCursor;
            }
        }

        /// <summary>
        /// Reads every page of a REST list of the signed-in site, e.g. ("workbooks", "workbook").
        /// </summary>
        private static List<JToken> GetAllRestItems(TableauConnection tableauConnection, string listName, string itemName)
        {
            var items = new List<JToken>();
            for (int pageNumber = 1; ; pageNumber++)
            {
                JObject page = RequestHelper.SendRESTGETRequest(tableauConnection.Url,
                    $"sites/{tableauConnection.SiteId}/{listName}?pageSize={REST_PAGE_SIZE}&pageNumber={pageNumber}", tableauConnection.Token);
                // The items sit under the list name and then the item name, for example
                // workbooks.workbook.
                var pageItems = page[listName]?[itemName] as JArray;
                if (pageItems != null)
                {
                    items.AddRange(pageItems);
                }
                // A missing pagination block gives a total of 0, so only the first page is read.
                int total = page["pagination"]?["totalAvailable"]?.Value<int>() ?? 0;
                // Stops on a missing or empty page, or once every available item has been read.
                // For example, a total of 2350 ends after page 3, with 1000, 2000 and then 2350
                // items.
                if (pageItems == null || pageItems.Count == 0 || items.Count >= total)
                {
                    return items;
                }
            }
        }

        /// <summary>
        /// Builds the variables for the one-page queries. An empty or null cursor is sent as null.
        /// </summary>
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
