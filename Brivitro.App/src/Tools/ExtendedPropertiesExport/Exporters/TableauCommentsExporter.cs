/*
 * Writes column descriptions from the local repository to Tableau database tables. For each stored
 * Tableau table, a GraphQL query looks up its luid and its columns' luids. The text for each
 * column is its description plus any glossary links, and one REST PUT per column sends it. A 403
 * response on a table is collected and reported once at the end. Other failures are shown to the
 * user and flagged on the shared BackgroundProcessingWorker, which also gets progress updates and
 * the final HasResult flag.
 */
using CsvHelper;
using Brivitro.App.Tools.Export;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.MessageBoxes;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using Brivitro.TableauConnector;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace Brivitro.App.Tools.ExtendedPropertiesExport.Exporters
{
    /// <summary>
    /// Stands alone rather than deriving from DBDescriptionExporter, because Tableau is reached
    /// over HTTP and not through a database connection.
    /// </summary>
    class TableauCommentsExporter
    {
        /// <summary>
        /// Identifies the repository database whose Tableau tables are exported.
        /// </summary>
        readonly int databaseId;
        /// <summary>
        /// Passed to RequestHelper.OpenConnection to authenticate against Tableau.
        /// </summary>
        readonly string connectionString;
        /// <summary>
        /// Shared with the caller, which reads the progress, HasError and HasResult values set
        /// here.
        /// </summary>
        protected BackgroundProcessingWorker exportWorker;

        public TableauCommentsExporter(BackgroundProcessingWorker exportWorker, string connectionString, int databaseId)
        {
            this.databaseId = databaseId;
            this.connectionString = connectionString;
            this.exportWorker = exportWorker;
        }

        /// <summary>
        /// The optional owner is the parent window for any message boxes shown.
        /// </summary>
        public void ExportDescription(Form owner = null)
        {
            try
            {
                exportWorker.ReportProgress("Preparing...", 0);
                // The total step is 100 and is divided evenly among the tables further down.
                exportWorker.SetTotalProgressStep(100);
        
                // Only objects of type TableauDatabaseTable for this database are loaded.
                List<TableByDatabaseIdObject> tables = StaticData.UnitOfWork.Table.GetTablesByDatabase(databaseId, objectType: SharedObjectTypeEnum.ObjectType.TableauDatabaseTable);

                List<string> rowLevelExceededTableNames = new List<string>();
                // A null list ends the method here, before any connection to Tableau is opened.
                if (tables == null)
                    return;

                // A single connection is opened for all tables. Its Url, SiteId and Token are
                // reused in every PUT request.
                TableauConnection connection = RequestHelper.OpenConnection(connectionString, true, CommandsWithTimeout.Timeout);

                exportWorker.DivideProgressStep(tables.Count);
                int count = 0;
                foreach (TableByDatabaseIdObject tableLikeObject in tables)
                {
                    // The table's stored ExternalId is put straight into the filter. The query
                    // returns the luid and connection type, plus the columns' ids and luids needed
                    // to build the REST path.
                    JObject data = RequestHelper.SendGraphQLRequest(connection, $@"
                    query getDatabaseTables {{
                        databaseTables (filter:{{id:""{tableLikeObject.ExternalId}""}}, permissionMode: FILTER_RESULTS) {{
                            id
                            name
                            luid
                            connectionType
                            columns {{
                                id
                                name
                                luid
                            }}
                        }}
                    }}
                ");

                    if (data != null)
                    {
                        // The GraphQL data node is mapped onto the Query, Table and Column classes
                        // at the end of this file.
                        Query queryResult = JsonConvert.DeserializeObject<Query>(data.ToString());
                        if (queryResult != null && queryResult.DatabaseTables != null)
                        {
                            // Tables that are not returned, or that have no luid, are skipped. In
                            // that case IncreaseProgress is not called for them.
                            Table tableauTable = queryResult.DatabaseTables.Where(x => x.Id == tableLikeObject.ExternalId).FirstOrDefault();
                            if (tableauTable == null || string.IsNullOrEmpty(tableauTable.Luid))
                                continue;

                            List<ColumnObject> columns = StaticData.UnitOfWork.Column.GetDataByTable(tableLikeObject.Id, true);
                            // Glossary links are loaded once per table and filtered per column
                            // below.
                            List<DataLinkObjectExtended> links = StaticData.UnitOfWork.GlossaryMappings.GetDataLinks<DataLinkObjectExtended>(termId: null, objectId: tableLikeObject.Id, objectType: Shared.Enums.SharedObjectTypeEnum.TypeToString(Shared.Enums.SharedObjectTypeEnum.ObjectType.TableauDatabaseTable));

                            // The post-increment makes the first message read "Processing 0 of N".
                            // With 3 tables, the messages run 0, 1, 2 of 3.
                            exportWorker.ReportProgress($"Processing {count++} of {tables.Count}");

                            foreach (ColumnObject column in columns)
                            {
                                // Columns without an ExternalId cannot be matched to a Tableau
                                // column and are left untouched.
                                if (!string.IsNullOrEmpty(column.ExternalId))
                                {
                                    Column c = tableauTable.Columns.Where(x => x.Id == column.ExternalId).FirstOrDefault();
                                    if (c == null)
                                        continue;

                                    if (string.IsNullOrEmpty(c.Luid))
                                        continue;

                                    // Tables with connection type "hyper" get no updates; their
                                    // columns are passed over without a request.
                                    if (tableauTable.ConnectionType == null || tableauTable.ConnectionType != "hyper")
                                    {
                                        string tempVar = column.Description;
                                        // This filter is deferred and is evaluated again on each
                                        // Any and foreach below.
                                        IEnumerable<DataLinkObjectExtended> columnLinks = links.Where(x => x.ElementId == column.ColumnId);
                                        // A column with neither a description nor a link is
                                        // skipped, so existing Tableau text for it is not cleared.
                                        if (!string.IsNullOrEmpty(tempVar) || columnLinks.Any())
                                        {
                                            if (columnLinks != null && columnLinks.Any())
                                            {
                                                foreach (DataLinkObjectExtended link in columnLinks)
                                                {
                                                    // For example, "Customer id" with one link becomes
                                                    // "Customer id LINKED TERM: Term Customer A buyer
                                                    // SOURCED BY Brivitro". The suffix is added only when
                                                    // links exist. A null description simply drops out
                                                    // of the concatenation.
                                                    tempVar += " LINKED TERM: " + link.TermType + " " + link.TermTitle + " " + link.TermDescriptionPlain;
                                                }
                                                tempVar += " SOURCED BY Brivitro";
                                            }

                                            // Line breaks are removed and tabs become spaces. For
                                            // example, "a\r\nb\tc" becomes "ab c".
                                            string newDescription = tempVar.Replace("\n", "").Replace("\r", "").Replace("\t", " ");    
                                            try
                                            {
                                                string baseUrl = connection.Url;
                                                // JsonConvert.ToString quotes and escapes the text,
                                                // so quotes or backslashes in a description cannot
                                                // break the JSON body.
                                                HttpResponseMessage response = RequestHelper.SendRESTPUTRequest(baseUrl, $"sites/{connection.SiteId}/tables/{tableauTable.Luid}/columns/{c.Luid}", connection.Token, $@"{{ ""column"": {{ ""description"": {JsonConvert.ToString(newDescription)}}} }}");
                                            }
                                            catch (HttpRequestException ex1)
                                            {
                                                // A 403 records the table name and moves on to the
                                                // next column. Other status codes are handed to
                                                // GeneralExceptionHandling.
                                                if (ex1.StatusCode.Value == HttpStatusCode.Forbidden)
                                                {
                                                    rowLevelExceededTableNames.Add(tableLikeObject.Name);
                                                }
                                                else
                                                    GeneralExceptionHandling.Handle(ex1, "Error while exporting descriptions.", owner);
                                            }
                                        }
                                    }
                                }
                            }
                            // Advances progress once for each table that passed the luid check.
                            exportWorker.IncreaseProgress();
                        }
                    }
                }

                // All forbidden tables are reported together in one message box after the loop.
                // Each name appears only once, even if several of its columns were refused.
                if (rowLevelExceededTableNames.Any())
                {
                    exportWorker.HasError = true;
                    GeneralMessageBoxesHandling.Show(
                        $"It appears that the Tableau Data Management Addon is not activated, or you do not have sufficient permissions to write to the following Tableau Database Tables:" + Environment.NewLine + string.Join(",",rowLevelExceededTableNames.Distinct()),
                        "Error while exporting descriptions",
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Error,
                       owner: owner);
                }

     
            }
            catch (OperationCanceledException)
            {
            }
            catch (Exception ex)
            {
                // Any other failure stops the whole export, marks the worker as failed and shows
                // the exception message. Cancellation is caught separately and ends quietly,
                // without setting HasError.
                exportWorker.HasError = true;
                GeneralMessageBoxesHandling.Show(ex.Message, "Error while exporting descriptions.",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error,
                        owner: owner);
            }

            // Runs after normal completion and after either catch, but not after the early return
            // when the table list is null.
            exportWorker.HasResult = true;
        }
    }

    /// <summary>
    /// Holds the shape of the GraphQL data node. Json.NET matches its property names to the JSON
    /// keys without regard to case.
    /// </summary>
    public class Query
    {
        public List<Table> DatabaseTables { get; set; }
        /// <summary>
        /// The list starts empty, but a null in the JSON can still overwrite it. That is why the
        /// caller checks DatabaseTables for null.
        /// </summary>
        public Query() { DatabaseTables = new List<Table>(); }
    }

    /// <summary>
    /// Id matches the stored ExternalId, while Luid is the value used in the REST URL.
    /// </summary>
    public class Table
    {
        public string Id { get; set; }
        public string Luid{get;set;}
        public string ConnectionType { get; set; }
        /// <summary>
        /// Starts as an empty list so that a table deserialized without a columns field has no
        /// columns.
        /// </summary>
        public List<Column> Columns { get; set; }

        public Table()
        {
            this.Columns = new List<Column>();
        }
    }

    /// <summary>
    /// Id is matched against the column's ExternalId, and Luid goes into the REST path.
    /// </summary>
    public class Column
    {
        public string Id { get; set; }
        public string Luid { get; set; }
    }
}
