/*
 * Builds linked-source rows and data-lineage processes for PolyBase external tables and for jobs
 * that run in other documented databases. GetLinkedSources turns each server data source into a
 * linked source, matching it against documented databases for source id, default schema and
 * dialect. GetLinkedSourcesForJobs does the same per job step database, reusing rows made earlier
 * in the call or ids already stored. GetExternalTablesLineage only yields lineage for external
 * table rows whose LinkedSourceId is already set, so linked sources must be assigned to those rows
 * first. It then links each matched table or view into its external table.
 */
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.SqlServerPolybase;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brivitro.Helpers.Extensions;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Model.Helpers;
using Brivitro.Model.Enums;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Import.Models;
using System.Collections.Concurrent;
using Autofac.Features.OwnedInstances;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Interfaces;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.Tools;
using Parsers.Domain;
using Server = Brivitro.Model.Data.SqlServerPolybase.Server;
using ConnectionDetails = Brivitro.Model.Data.DataLineage.ConnectionDetails;
using Table = Brivitro.Model.Data.SqlServerPolybase.Table;


namespace Brivitro.App.Data.SqlServer.Polybase
{
    /// <summary>
    /// All members are static and keep no state of their own; stored data is read through
    /// App.StaticData units of work.
    /// </summary>
    public class PolybaseHelper
    {
        /// <summary>
        /// Produces one row per data source across all servers, in server order, with no
        /// deduplication, so two servers pointing at the same database give two rows.
        /// </summary>
        public static List<LinkedSourceRow> GetLinkedSources(int databaseId,
            List<DocumentationObject> databasesList,
            List<Server> servers)
        {
            var result = new List<LinkedSourceRow>();
            // The context only carries the documented databases list into GetDocumentationsIds
            // below.
            var context = new Model.Data.DataLineage.ExtendedDataLineageContext()
            {
                DatabasesList = databasesList
            };

            foreach (var server in servers)
            {
                foreach (var dataSource in server.DataSources)
                {
                    // Host and database come from the lineage-search helpers, not the raw fields,
                    // and are the keys used to find matching documented databases.
                    var importDataSource = new ConnectionDetails()
                    {
                        Host = server.GetHostForLineageSearch(),
                        DatabaseName = dataSource.GetDatabaseForLineageSearch()
                    };
                    // The list may be empty when nothing matches; then the default schema stays
                    // null and the source database id is passed as null.
                    var documentationsIds = DataFlowHelpersShared.GetDocumentationsIds(context.DatabasesList,
                        importDataSource);
                    // assuming that first has the most particular details, other one are just server name related
                    var defaultSchema = documentationsIds.Any()
                        ? App.StaticData.UnitOfWork.Database.Query()
                            .Where(x => x.DatabaseId == documentationsIds.FirstOrDefault())
                            .Select(x => x.DefaultSchema).FirstOrDefault()
                        : null;

                    // Dialect first comes from the server type when the server is SQL-typed;
                    // "sqlserver" maps to TSql, "oracle" to Oracle, anything else to null.
                    var sqlLanguage = server.IsSqlType() ? GetSqlLanguage(server.Type) : null;

                    // Falls back to the dialect of the first matched documented database when the
                    // type gave null or Undefined; with no match the dialect stays null or
                    // Undefined.
                    if(sqlLanguage is null or SqlLanguage.Undefined)
                    {
                        if (documentationsIds.Any())
                        {
                            sqlLanguage = SqlDialectHelper.GetSqlDialectByDatabaseId(documentationsIds.FirstOrDefault());
                        }
                    }

                    // The name has the form server_database; for example, server "srv1" with
                    // database "sales" gives "srv1_sales".
                    result.Add(new LinkedSourceRow(
                        GetLinkedSourceName(server, dataSource),
                        databaseId,
                        UserTypeEnum.UserType.System,
                        sqlLanguage,
                        dataSource.GetConnectionDetailRows<Model.Data.LinkedSources.ConnectionDetailRowBase>(),
                        null,
                        documentationsIds.Any() ? documentationsIds.FirstOrDefault() : (int?)null,
                        defaultSchema,
                        null
                    ));
                }
            }

            return result;
        }
        

        /// <summary>
        /// Only Job rows with a non-empty JobStepDatabase are considered, and jobs whose step
        /// database matches no documented database are skipped. Only newly created linked sources
        /// are returned; a job gets either Tag set to a row object or LinkedSourceId set to a
        /// stored id.
        /// </summary>
        public static List<LinkedSourceRow> GetLinkedSourcesForJobs(int databaseId,
            List<DocumentationObject> databasesList,
            IEnumerable<ObjectRow> rows)
        {
            var result = new List<LinkedSourceRow>();
            var jobRows = rows.Where(x => x.Type == SharedObjectTypeEnum.ObjectType.Job && !string.IsNullOrEmpty(x.JobStepDatabase)).ToList();
            var context = new Model.Data.DataLineage.ExtendedDataLineageContext();
            context.DatabasesList = databasesList;

            foreach (var job in jobRows)
            {
                var jobStepDatabaseName = job.JobStepDatabase;
                // Names match case-insensitively, and when several documented databases share a
                // name the first in list order wins.
                var sourceDatabase = databasesList.Where(db => db.Name != null && db.Name.Equals(job.JobStepDatabase, StringComparison.OrdinalIgnoreCase)).FirstOrDefault();
                if (sourceDatabase is not null)
                {
                    // A row created for the same source database earlier in this call is reused,
                    // so two jobs on one database produce a single new linked source and both get
                    // the same object in Tag.
                    var existingLinkedSource = result.Where(x => x.SourceDatabaseId == sourceDatabase.Id).FirstOrDefault();
                    if (existingLinkedSource != null)
                    {
                        job.Tag = existingLinkedSource;
                    }
                    else
                    {
                        // Next, a stored linked source for the same databaseId and source database
                        // is looked up; projecting to int? makes "none found" come back as null
                        // rather than 0.
                        var existingLinkedSourceInDatabase = App.StaticData.UnitOfWork.LinkedSources.Query()
                            .Where(ls => ls.DatabaseId == databaseId && ls.SourceDatabaseId == sourceDatabase.Id).Select(db => (int?)db.LinkedSourceId)
                            .FirstOrDefault();
                        if(existingLinkedSourceInDatabase != null)
                        {
                            // A stored link is referenced by id only, and nothing is added to the
                            // result.
                            job.LinkedSourceId = existingLinkedSourceInDatabase;
                        }
                        else
                        {
                            // New rows are named after the job step database itself rather than in
                            // server_database form, and take dialect and default schema from the
                            // documented database.
                            var linkedSourceModel = new LinkedSourceRow(
                                jobStepDatabaseName,
                                databaseId,
                                UserTypeEnum.UserType.System,
                                SqlDialectHelper.TryParseSqlDialect(sourceDatabase.SqlDialect),
                                null,
                                null,
                                sourceDatabase.Id,
                                sourceDatabase.DefaultSchema,
                                null
                            );
                            result.Add(linkedSourceModel);
                            // The job keeps a reference to the new row object in Tag rather than
                            // an id.
                            job.Tag = linkedSourceModel;
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Returns an empty list when externalTables is null or cancellation is already requested;
        /// later cancellation is only checked before each server, so the current server's data
        /// sources still finish.
        /// </summary>
        public static List<DataProcessRow> GetExternalTablesLineage(IEnumerable<ObjectRow> externalTables,
            List<Server> servers,
            CancellationToken cancellationToken,
            IImportProgressManager progressManager = null)
        {
            // mix in external tables that are not in scanned db
            var dataProcesses = new ConcurrentBag<DataProcessRow>();
            if (externalTables == null || cancellationToken.IsCancellationRequested)
            {
                return new List<DataProcessRow>();
            }

            // Tables and views keyed by linked source id, shared across all servers and data
            // sources in this call, so each linked source is loaded once.
            var tablesAndViewsByLinkedSourceIdCache = new Dictionary<int, List<TableObject>>();
            // One unit of work from the concurrent factory serves every table, the parallel
            // workers included, and is released when the using block ends.
            using (var unitOfWork = App.StaticData.ConcurrentUnitOfWorkFactory.Create())
            {
                foreach (var server in servers)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }
                    if (server.DataSources != null)
                    {
                        foreach (var dataSource in server.DataSources)
                        {
                            if (dataSource.Tables != null)
                            {
                                // A config switch forces sequential processing; otherwise one data
                                // source's tables run in parallel, both paths calling the same
                                // method.
                                if (ConfigHelper.BlockParallelDataLineageImport())
                                {
                                    foreach (var externalTable in dataSource.Tables)
                                    {
                                        AddExternalTableProcess(externalTable, server, dataProcesses, externalTables, tablesAndViewsByLinkedSourceIdCache, unitOfWork.Value, progressManager);
                                    }
                                }
                                else
                                {
                                    var parallelOptions = new ParallelOptions
                                    {
                                        MaxDegreeOfParallelism = ThreadingHelper.GetMaxDegreeOfParallelism(),
                                    };
                                    // Parallel workers share the cache dictionary, the bag and the
                                    // unit of work. The bag is concurrent; the dictionary is a
                                    // plain Dictionary, so its lookup and fill are locked.
                                    Parallel.ForEach(dataSource.Tables, parallelOptions, externalTable =>
                                    {
                                        AddExternalTableProcess(externalTable, server, dataProcesses, externalTables, tablesAndViewsByLinkedSourceIdCache, unitOfWork.Value, progressManager);
                                    });
                                }
                            }
                        }
                    }
                }
            }
            // The order of the returned list does not follow input order, since the bag collects
            // from parallel workers.
            return dataProcesses.ToList();
        }

        /// <summary>
        /// Finds the scanned row for the external table, loads or reuses its linked source's
        /// objects, filters those the external table points at, and adds one process per match.
        /// </summary>
        private static void AddExternalTableProcess(Table externalTable, Server server, 
            ConcurrentBag<DataProcessRow> dataProcesses,
            IEnumerable<ObjectRow> externalTables,
            Dictionary<int, List<TableObject>> tablesAndViewsByLinkedSourceIdCache,
            IUnitOfWork unitOfWork,
            IImportProgressManager progressManager = null)
        {
            // Schema and name are compared with ==, so exactly and case-sensitively, and the first
            // matching row is used.
            var externalTableRow = externalTables.FirstOrDefault(x => x.Schema == externalTable.ExternalTableSchema &&
                    x.Name == externalTable.ExternalTableName);
            IEnumerable<TableObject> tablesOrViews = null;

            // Without a matching row, or when that row has no linked source assigned, the table
            // contributes no lineage.
            if (externalTableRow?.LinkedSourceId == null)
            {
                return;
            }

            List<TableObject> tableAndViews;
            // The lock covers both lookup and load, so two workers needing the same linked source
            // don't both query; it also serializes loads for different linked sources.
            lock (tablesAndViewsByLinkedSourceIdCache)
            {
                if (!tablesAndViewsByLinkedSourceIdCache.TryGetValue(externalTableRow.LinkedSourceId.Value, out tableAndViews))
                {
                    tableAndViews = LinkedSourcesHelper.GetTablesForLinkedSourceId(externalTableRow.LinkedSourceId, unitOfWork);
                    // Inside the lock the key is known to be absent, so TryAdd adds here.
                    tablesAndViewsByLinkedSourceIdCache.TryAdd(externalTableRow.LinkedSourceId.Value, tableAndViews);
                }
            }

            // Azure storage objects match by case-insensitive location prefix; for example,
            // location "container/folder/x.csv" matches TableName "container/folder". Failing
            // that, the unescaped user-info path is tried when set. Objects with an empty Location
            // never match.
            if (server.IsAzureStorage)
            {
                tablesOrViews = tableAndViews
                    .Where(o => !string.IsNullOrEmpty(o.Location)
                    && (o.Location.StartsWith(externalTable.TableName, StringComparison.OrdinalIgnoreCase)
                        || !string.IsNullOrEmpty(externalTable.TableNameWithUserInfoInPath)
                        && o.Location.StartsWith(Uri.UnescapeDataString(externalTable.TableNameWithUserInfoInPath), StringComparison.OrdinalIgnoreCase)));
            }
            else
            {
                // Other servers match on the remote schema and table; see ConnectionPredicate for
                // how empty parts are handled.
                var condition = ConnectionPredicate(externalTable.TableSchema,
                        externalTable.TableName);
                tablesOrViews = tableAndViews.Where(condition);
            }

            if (externalTableRow == null || tablesOrViews == null)
            {
                return;
            }

            // Each matched object yields its own process, so an external table matching two
            // objects gives two processes, each with one inflow and one outflow.
            foreach (var item in tablesOrViews)
            {
                // The process hangs under the external table as its parent and is marked as
                // system-created by the API parser.
                var processRow = new DataProcessRow
                {
                    Name = "External Connection",
                    ParentName = externalTable.ExternalTableName,
                    ParentSchema = externalTable.ExternalTableSchema,
                    ParentObjectType = externalTableRow.Type ?? SharedObjectTypeEnum.ObjectType.ExternalTable,
                    ParentId = externalTableRow.ObjectId,
                    Source = UserTypeEnum.UserType.System,
                    LineageSource = LineageSourceEnum.LineageSource.APIParser
                };

                // The inflow is the matched source object, typed from its ObjectType string with
                // ExternalTable as the fallback when unrecognized. Name and schema come from the
                // external table's remote TableName and TableSchema, while ids come from the
                // matched object.
                var inflow = new DataFlowRow
                {
                    RowState = ManagingRowsEnum.ManagingRows.New,
                    Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Inflow),
                    ObjectType = SharedObjectTypeEnum.StringToType(item.ObjectType) ?? SharedObjectTypeEnum.ObjectType.ExternalTable,
                    Name = externalTable.TableName,
                    Schema = externalTable.TableSchema,
                    Source = UserTypeEnum.UserType.System,
                    LineageSource = LineageSourceEnum.LineageSource.APIParser,
                    Process = processRow,
                    ObjectId = item.Id,
                    DatabaseId = item.DatabaseId
                };
                processRow.InflowRows.Add(inflow);

                // The outflow is the external table itself in the scanned database, pointing back
                // at the same process.
                var outflow = new DataFlowRow
                {
                    RowState = ManagingRowsEnum.ManagingRows.New,
                    Direction = FlowDirectionEnum.TypeToString(FlowDirectionEnum.Direction.Outflow),
                    ObjectType = externalTableRow.ObjectTypeValue ?? SharedObjectTypeEnum.ObjectType.ExternalTable,
                    Name = externalTable.ExternalTableName,
                    Schema = externalTable.ExternalTableSchema,
                    Source = UserTypeEnum.UserType.System,
                    LineageSource = LineageSourceEnum.LineageSource.APIParser,
                    Process = processRow,
                    ObjectId = externalTableRow.ObjectId,
                    DatabaseId = externalTableRow.DatabaseId
                };
                processRow.OutflowRows.Add(outflow);

                dataProcesses.Add(processRow);

                // Progress advances by one per created process, not per external table.
                progressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.DataLineage, 1);
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive, so "SqlServer" or null return null, and
        /// GetLinkedSources then falls back to the documented database's dialect.
        /// </summary>
        public static SqlLanguage? GetSqlLanguage(string type)
        {
            switch (type)
            {
                case "sqlserver":
                    return Parsers.Domain.SqlLanguage.TSql;
                case "oracle":
                    return Parsers.Domain.SqlLanguage.Oracle;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Builds a filter from the external table's remote schema and table, using ordinal,
        /// case-sensitive string.Equals. Both empty matches nothing; an empty schema matches only
        /// objects with no schema and the same name; otherwise both must be equal.
        /// </summary>
        private static Func<TableObject, bool> ConnectionPredicate(string schema, string table)
        {
            if (string.IsNullOrEmpty(schema) && string.IsNullOrEmpty(table))
            {
                return (t => false);
            }
            else if (string.IsNullOrEmpty(schema))
            {
                return (t => string.IsNullOrEmpty(t.Schema) && t.Name != null && t.Name.Equals(table));
            }
            else
            {
                return (t => t.Schema != null && t.Schema.Equals(schema) && t.Name != null && t.Name.Equals(table));
            }
        }

        /// <summary>
        /// Uses the server the data source references and gives the same name as the two-argument
        /// overload.
        /// </summary>
        public static string GetLinkedSourceName(DataSource dataSource)
        {
            return GetLinkedSourceName(dataSource.Server, dataSource);
        }

        /// <summary>
        /// A null server or data source adds an empty part, since concatenating null yields "";
        /// e.g. a null server with database "sales" gives "_sales".
        /// </summary>
        public static string GetLinkedSourceName(Server server, DataSource dataSource)
        {
            return server?.Name + "_" + dataSource?.DatabaseName;
        }

       
    }
}
