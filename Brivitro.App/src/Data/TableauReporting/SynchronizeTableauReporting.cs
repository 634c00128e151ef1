/*
 * Reads Tableau metadata through TableauClient and turns workbooks, flows, datasources and tables
 * into synchronization objects for the import. Each metadata set is fetched lazily into a field on
 * first read and reused while that field stays non-null, so repeated queries on one instance share
 * the same lists and dictionaries. CountObjects runs once per instance and records failures in
 * queryErrors and tableauErrors instead of stopping. GetObjects then shows any recorded errors and
 * fails before fetching anything. For data model queries it also reads and rewrites migration
 * state on the stored database row, around the steps that add objects.
 */
using DevExpress.XtraEditors;
using Autofac;
using AutoMapper;
using Brivitro.ConfigurationFileHelperLibrary;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize; 
using Brivitro.App.DatabasesSupport.DatabaseTypes;
using static Brivitro.App.StaticData;
using Brivitro.App.Tools.Exceptions;
using Brivitro.Helpers.Extensions;
using Brivitro.Import;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Enums.DailogEnums;
using Brivitro.TableauConnector;
using Brivitro.TableauConnector.Models;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Brivitro.Import.Tools.SqlCommands;

namespace Brivitro.App.Data.TableauReporting
{
    internal partial class SynchronizeTableauReporting : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        private const string SYSTEM_TABLE_CONNECTION_TYPE = "hyper";
        private const string SYSTEM_TABLE_SCHEMA_AND_NAME = "extract";
        /// <summary>
        /// Evaluated on every read, so the lazy getters below call CommandsWithTimeout.Tableau only
        /// when their backing field is still null and a fetch actually happens.
        /// </summary>
        private TableauConnection TableauConnection => CommandsWithTimeout.Tableau(SynchronizeParameters.ImportDatabaseRow.Connection);

        public override SynchronizeTableauReportingQueryCommands Commands => commands;

        /// <summary>
        /// Node limit passed to the column, field and table fetches. Param2 is used only when it
        /// parses to 1 or more: "250" gives 250, while "0", "-5" or "abc" fall back to the default
        /// that TableauSupport derives from Param1.
        /// </summary>
        private int First
        {
            get
            {
                if (int.TryParse(SynchronizeParameters.Param2, out int first) && first >= 1)
                {
                    return first;
                }
                else
                {
                    return TableauSupport.GetDefaultNodeLimit(SynchronizeParameters.Param1);
                }
            }
        }

        // Dictionaries so we don't fetch all projects multiple times
        private Dictionary<string, ProjectRest> projects;
        /// <summary>
        /// Backing fields for the lazy properties below; null means not loaded yet, so assigning
        /// null to one forces a new fetch on its next read.
        /// </summary>
        private List<Workbook> workbooksWithColumns;
        private List<Datasource> embeddedDatasourcesWithColumns;
        private List<Datasource> publishedDatasourcesWithColumns;
        private List<Table> tables;
        private List<Table> tablesWithColumns;
        private List<Flow> flows;
        private Dictionary<string, LineageField> lineageFields;
        private Dictionary<string, LineageColumn> lineageColumns;
        /// <summary>
        /// Built once in the constructor from the same parameters and exposed through the Commands
        /// override.
        /// </summary>
        private readonly SynchronizeTableauReportingQueryCommands commands;

        /// <summary>
        /// Loaded without the First limit, unlike the lineage and column fetches below.
        /// </summary>
        private List<Flow> Flows
        {
            get
            {
                if (this.flows is null)
                {
                    flows = TableauClient.GetFlows(TableauConnection);
                }

                return flows;
            }
        }

        /// <summary>
        /// Lineage fields and columns are both fetched with First as their limit and returned as
        /// dictionaries from the client.
        /// </summary>
        private Dictionary<string, LineageField> LineageFields
        {
            get
            {
                if (this.lineageFields is null)
                {
                    lineageFields = TableauClient.GetFieldsConnection(TableauConnection, First);
                }

                return lineageFields;
            }
        }

        private Dictionary<string, LineageColumn> LineageColumns
        {
            get
            {
                if (this.lineageColumns is null)
                {
                    lineageColumns = TableauClient.GetColumnsConnection(TableauConnection, First);
                }

                return lineageColumns;
            }
        }

        /// <summary>
        /// Lookups keyed by object Id, filled by the getters further down; ToDictionary throws if
        /// the client returns two entries with the same Id.
        /// </summary>
        private Dictionary<string, WorkbookRest> workbooksWithProjectReferences;
        private Dictionary<string, DatasourceRest> datasourcesWithProjectReferences;
        private Dictionary<string, FlowRest> flowsWithProjectReferences;

        /// <summary>
        /// Readonly and created with the instance, so their entries persist across every query that
        /// this object handles.
        /// </summary>
        private readonly Dictionary<string, string> allowedEmbeddedDatasources = new Dictionary<string, string>();
        private readonly Dictionary<string, string> embeddedDatasourcesUrls = new Dictionary<string, string>();
        private readonly Dictionary<string, string> embeddedDatasourcesPaths = new Dictionary<string, string>();
        private readonly Dictionary<string, string> embeddedDatasourcesWorkbookNames = new Dictionary<string, string>();

        private List<Workbook> WorkbooksWithColumns
        {
            get
            {
                if(workbooksWithColumns is null)
                {
                    workbooksWithColumns = TableauClient.GetWorkbooksWithColumnsConnection(TableauConnection, First);
                }

                return workbooksWithColumns;
            }
        }

        private List<Datasource> PublishedDatasourcesWithColumns
        {
            get
            {
                if(publishedDatasourcesWithColumns is null)
                {
                    publishedDatasourcesWithColumns = TableauClient.GetPublishedDatasourcesWithColumnsConnection(TableauConnection, First);
                }

                return publishedDatasourcesWithColumns;
            }
        }

        private List<Datasource> EmbeddedDatasourcesWithColumns
        {
            get
            {
                if (embeddedDatasourcesWithColumns is null)
                {
                    embeddedDatasourcesWithColumns = TableauClient.GetEmbeddedDatasourcesWithColumnsConnection(TableauConnection, First);
                }

                return embeddedDatasourcesWithColumns;
            }
        }

        /// <summary>
        /// Tables and TablesWithColumns both pass the version parsed from DbmsVersion, so the
        /// import row's stored version can change what these two fetches request.
        /// </summary>
        private List<Table> Tables
        {
            get
            {
                if(tables is null)
                {
                    tables = TableauClient.GetTablesConnection(TableauConnection, First, TableauClient.ParseVersion(SynchronizeParameters.ImportDatabaseRow?.DbmsVersion));
                }

                return tables;
            }
        }

        private List<Table> TablesWithColumns
        {
            get
            {
                if (tablesWithColumns is null)
                {
                    tablesWithColumns = TableauClient.GetTablesWithColumnsConnection(TableauConnection, First, TableauClient.ParseVersion(SynchronizeParameters.ImportDatabaseRow?.DbmsVersion));
                }

                return tablesWithColumns;
            }
        }

        private readonly Dictionary<int, List<ColumnObject>> columnCache = new Dictionary<int, List<ColumnObject>>();
        private readonly Dictionary<int, List<ColumnObject>> reportColumnCache = new Dictionary<int, List<ColumnObject>>();
        /// <summary>
        /// Messages collected while counting; GetObjects joins them into one warning and fails the
        /// synchronization.
        /// </summary>
        public List<string> tableauErrors = new List<string>();
        /// <summary>
        /// Maps an error message to the query that produced it; keys are unique, so a repeated
        /// message keeps its first query.
        /// </summary>
        public Dictionary<string, string> queryErrors = new Dictionary<string, string>();

        public SynchronizeTableauReporting(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            commands = new SynchronizeTableauReportingQueryCommands(synchronizeParameters);
        }

        private Dictionary<string, WorkbookRest> WorkbooksWithProjectReferences
        {
            get
            {
                if (workbooksWithProjectReferences is null)
                {
                    // Workbooks, datasources and flows each get their own lookup so their project
                    // references can be resolved against Projects by Id.
                    workbooksWithProjectReferences = TableauClient.GetWorkbooksProjects(TableauConnection).ToDictionary(x => x.Id);
                }

                return workbooksWithProjectReferences;
            }
        }

        private Dictionary<string, DatasourceRest> DatasourcesWithProjectReferences
        {
            get
            {
                if (datasourcesWithProjectReferences is null)
                {
                    datasourcesWithProjectReferences = TableauClient.GetDatasourcesProjects(TableauConnection).ToDictionary(x => x.Id);
                }

                return datasourcesWithProjectReferences;
            }
        }

        private Dictionary<string, FlowRest> FlowsWithProjectReferences
        {
            get
            {
                if (flowsWithProjectReferences is null)
                {
                    flowsWithProjectReferences = TableauClient.GetFlowsProjects(TableauConnection).ToDictionary(x => x.Id);
                }

                return flowsWithProjectReferences;
            }
        }

        private Dictionary<string, ProjectRest> Projects
        {
            get
            {
                if (projects is null)
                {
                    // Duplicate Ids from the client make ToDictionary throw; the two artificial
                    // entries below are set through the indexer, so they replace any real project
                    // with the same Id.
                    projects = TableauClient.GetProjects(TableauConnection).ToDictionary(x => x.Id);
                    // Personal Space is an artificial container for all objects in Tableau Server when external database user has no permission to access Personal Space objects
                    // So create an artificial project for them
                    projects["BRIVITRO_SCHEMA_PERSONAL_SPACE"] = new ProjectRest("BRIVITRO_SCHEMA_PERSONAL_SPACE", "Tableau Personal Space", null);
                    // Data Model is an artificial container for all objects in Tableau Server that use Tableau database tables, custom sql, flows, or join them together
                    projects["BRIVITRO_SCHEMA_DATA_MODEL"] = new ProjectRest("BRIVITRO_SCHEMA_DATA_MODEL", "Tableau Data Model", null);
                }

                return projects;
            }
        }

        Dictionary<string, string> projectsWithTopLevelProjects;
        /// <summary>
        /// Maps every project Id, artificial ones included, to the Id of its root. Example: Sales
        /// (no parent) holds EMEA, which holds Monthly; Monthly, EMEA and Sales all map to Sales's
        /// Id. The artificial projects have a null parent, so each maps to itself.
        /// </summary>
        public Dictionary<string, string> ProjectsWithTopLevelProjects
        {
            get
            {
                if (projectsWithTopLevelProjects == null)
                {
                    projectsWithTopLevelProjects = new Dictionary<string, string>();
                    foreach (var pairs in Projects)
                    {
                        string topLevelProjectId = GetTopLevelProjectId(pairs.Value, this.Projects);
                        projectsWithTopLevelProjects[pairs.Key] = topLevelProjectId;
                    }
                }

                return projectsWithTopLevelProjects;
            }
        }

        Dictionary<string, string> projectsWithNamePaths;
        /// <summary>
        /// Maps every project Id to its slash-separated name path from the root, built once from
        /// Projects and cached like the other lookups.
        /// </summary>
        public Dictionary<string, string> ProjectsWithNamePaths
        {
            get
            {
                if (projectsWithNamePaths == null)
                {
                    projectsWithNamePaths = new Dictionary<string, string>();
                    foreach (var pair in Projects)
                    {
                        var fullPath = GetProjectNamePath(pair.Value, this.Projects);
                        projectsWithNamePaths[pair.Key] = fullPath;
                    }
                }
                return projectsWithNamePaths;
            }
        }

        private static string GetTopLevelProjectId(ProjectRest project, Dictionary<string, ProjectRest> projectLookup)
        {
            // The walk follows parents until it reaches an empty ParentProjectId. A parent Id
            // missing from the lookup ends the walk at the last project found, and a cycle in the
            // parent links never ends.
            while (!string.IsNullOrEmpty(project.ParentProjectId) && projectLookup.TryGetValue(project.ParentProjectId, out var parent))
            {
                project = parent;
            }
            return project.Id;
        }

        private static string GetProjectNamePath(ProjectRest project, Dictionary<string, ProjectRest> projectLookup)
        {
            var path = new List<string>();

            // A top-level project skips the loop entirely and its path is just its own name.
            while (project != null && !string.IsNullOrEmpty(project.ParentProjectId))
            {
                path.Add(project.Name);
                // As in GetTopLevelProjectId, a missing parent does not throw here. This walk
                // stops with project set to null, and a null name is then added, which string.Join
                // writes as an empty segment. For example, "/EMEA/Monthly" results when EMEA's
                // parent is unknown.
                projectLookup.TryGetValue(project.ParentProjectId, out var parent);
                project = parent;
            }

            // Adds the project where the walk stopped. For Monthly under EMEA under Sales, the
            // loop adds Monthly and EMEA, stops at Sales because its parent is empty, adds Sales
            // here, and the reverse gives "Sales/EMEA/Monthly".
            path.Add(project?.Name);
            path.Reverse();

            return string.Join("/", path);
        }

        /// <summary>
        /// Makes counting run once per instance whatever query is passed. It is set only on the
        /// success path, so a call that ends in an exception leaves it false and the next call
        /// counts again.
        /// </summary>
        bool CountObjectsExecuted { get; set; } = false;
        public override bool CountObjects(ImportQuery query)
        {
            try
            {
                if (CountObjectsExecuted)
                    return true;

                // Only top-level projects are counted, which includes both artificial projects
                // because their parent is null; each one with a non-empty name is read twice, once
                // for dataflows and once for datasets.
                foreach (var project in Projects.Where(x => string.IsNullOrEmpty(x.Value.ParentProjectId)))
                {
                    if (!string.IsNullOrEmpty(project.Value?.Name))
                    {
                        ReadCount(Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.DataflowTableauReport, project.Value.Name);
                        ReadCount(Brivitro.Shared.Enums.SharedObjectTypeEnum.ObjectType.DatasetTableauReport, project.Value.Name);
                    }
                }

                CountObjectsExecuted = true;

                return true;

            }
            catch (TableauException error)
            {
                // The single-string string.Join returns the message itself, so the key is the
                // plain message and the value is the failing query. Returning true lets the run
                // continue until GetObjects shows these errors.
                var query1 = error.Query;
                var error1 = error.Message;
                if (!queryErrors.ContainsKey(string.Join(Environment.NewLine, error1)))
                    queryErrors.Add(string.Join(Environment.NewLine, error1), query1);
                return true;
            }
            catch (Exception e)
            {
                // An error counts as a Tableau error when its message contains any name of
                // TableauErrorEnum as a substring; those are collected and return true, while
                // every other exception is handled here and returns false.
                if ((from x in Enum.GetNames(typeof(TableauError.TableauErrorEnum)) where e.Message.Contains(x) select x).Any())
                {
                    tableauErrors.Add($"{query.ObjectType} error: {e.Message}");
                    return true;
                }
                else
                {
                    ExceptionHandler?.Handle(e, null, errorMessageCaption, ProgressManager);
                    return false;

                }
            }
        }

        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            var result = new List<ObjectSynchronizationObject>();

            // Errors recorded during counting stop the run before any objects are fetched: one
            // message box per query error with its query as detail, then a failed result.
            if (!queryErrors.IsNullOrEmpty())
            {
                foreach (var error in queryErrors)
                {
                    ExceptionHandler?.ShowMessageBox(error.Key, 
                        "Error", 
                        MessageBoxButtonsEnum.MessageBoxButtons.Ok, 
                        MessageBoxIconEnum.MessageBoxIcon.Warning, 
                        error.Value);
                }

                return new ObjectsSynchronizationResult(false);
            }

            // Null entries are ignored when deciding, but string.Join writes them as empty lines
            // if a non-null one is present.
            if (tableauErrors.Any(x => x != null))
            {
                ExceptionHandler?.ShowMessageBox(string.Join(Environment.NewLine, tableauErrors.ToArray()), 
                    "Error", 
                    MessageBoxButtonsEnum.MessageBoxButtons.Ok, 
                    MessageBoxIconEnum.MessageBoxIcon.Warning);
                return new ObjectsSynchronizationResult(false);
            }

            // Without a counter the call succeeds with an empty list and nothing is fetched.
            if (ObjectsCounter is null)
            {
                return new ObjectsSynchronizationResult(true, result);
            }

            try
            {
                // Only Report and DataModel produce objects; any other object type falls through
                // and succeeds with an empty list.
                switch (query.ObjectType)
                {
                    case Brivitro.Shared.Enums.FilterObjectTypeEnum.FilterObjectType.Report:
                        // The ?? guard turns a null SynchronizationObjects into nothing added, so
                        // a step that returns no list does not throw in AddRange.
                        result.AddRange(AddWorkbookAsReports().SynchronizationObjects ?? Array.Empty<ObjectSynchronizationObject>());
                        break;
                    case Brivitro.Shared.Enums.FilterObjectTypeEnum.FilterObjectType.DataModel:
                        // Order matters: flows are added first, the migration flag is set next, so
                        // only the datasource, table, virtual connection and custom SQL steps run
                        // with it, and the column, type and parameter updates run last, after all
                        // objects have been added.
                        result.AddRange(AddFlowsAsDatasets().SynchronizationObjects ?? Array.Empty<ObjectSynchronizationObject>());
                        SetMigrationFromDataModelFlag();
                        result.AddRange(AddDatasourcesAsDatasets().SynchronizationObjects ?? Array.Empty<ObjectSynchronizationObject>());
                        result.AddRange(AddDatabaseTablesAsDatasets().SynchronizationObjects ?? Array.Empty<ObjectSynchronizationObject>());
                        result.AddRange(AddVirtualConnectionTablesAsDatasets().SynchronizationObjects ?? Array.Empty<ObjectSynchronizationObject>());
                        result.AddRange(AddCustomSqlTablesAsDatasets().SynchronizationObjects ?? Array.Empty<ObjectSynchronizationObject>());
                        UpdateColumnsExternalIdInTableauDataModel();
                        ChangeObjectTypesInDataLineageAndLinkedTerms();
                        SetMigrationFromDataModelParameters();
                        break;
                }

            }
            catch (TableauException e)
            {
                // Tableau failures show the failing query as detail text; both catch branches
                // return a failed result, discarding any objects added before the error.
                ExceptionHandler?.ShowMessageBox(ProgressManager,
                    e.Message, 
                    "Error", 
                    MessageBoxButtonsEnum.MessageBoxButtons.Ok, 
                    MessageBoxIconEnum.MessageBoxIcon.Warning,
                    e.Query);
                return new ObjectsSynchronizationResult(false);
            }
            catch (Exception e)
            {
                if ((from x in Enum.GetNames(typeof(TableauError.TableauErrorEnum)) where e.Message.Contains(x) select x).Any())
                {
                    ExceptionHandler?.ShowMessageBox(ProgressManager,
                        e.Message, 
                        "Error", 
                        MessageBoxButtonsEnum.MessageBoxButtons.Ok, 
                        MessageBoxIconEnum.MessageBoxIcon.Warning);
                }
                else
                {
                    ExceptionHandler?.Handle(e, null, errorMessageCaption, ProgressManager);
                }
                return new ObjectsSynchronizationResult(false);
            }
            return new ObjectsSynchronizationResult(true, result);
        }

        /// <summary>
        /// Applies only when updating an existing database row. If its stored Param4 holds the
        /// Tableau type string, the in-memory row is marked as a connector migration; the flag is
        /// only ever set to true here, never cleared.
        /// </summary>
        private void SetMigrationFromDataModelFlag()
        {
            if (!SynchronizeParameters.IsDbAdded && SynchronizeParameters.ImportDatabaseRow.Id != null)
            {
                // Reads Param4 from the stored row rather than the in-memory import row, so only a
                // value that was saved earlier can trigger the flag.
                var type = App.StaticData.UnitOfWork.Database.Query().Where(x => x.DatabaseId == SynchronizeParameters.ImportDatabaseRow.Id.Value).Select(x => x.Param4).FirstOrDefault();
                if (type == SharedDatabaseTypeEnum.TypeToString(SharedDatabaseTypeEnum.DatabaseType.Tableau))
                {
                    SynchronizeParameters.ImportDatabaseRow.IsConnectorMigration = true;
                }
            }
        }

        /// <summary>
        /// Finishes the migration on the stored row. GetValueOrDefault turns a missing Id into 0,
        /// and a row that is not found ends the method without changes.
        /// </summary>
        private void SetMigrationFromDataModelParameters()
        {
            var database = App.StaticData.UnitOfWork.Database.Get(SynchronizeParameters.ImportDatabaseRow.Id.GetValueOrDefault());
            if(database is null)
            {
                return;
            }
            if (!SynchronizeParameters.IsDbAdded && database.Param4 == SharedDatabaseTypeEnum.TypeToString(SharedDatabaseTypeEnum.DatabaseType.Tableau))
            {
                // A completed run reclassifies the database as a report source; a cancelled run
                // keeps it as a database of Tableau type.
                if (!SynchronizeParameters.DbSynchLocker.IsCanceled)
                {
                    database.Class = SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Report);
                }
                else
                {
                    database.Class = SharedDatabaseClassEnum.TypeToString(SharedDatabaseClassEnum.DatabaseClass.Database);
                    database.Type = SharedDatabaseTypeEnum.TypeToString(SharedDatabaseTypeEnum.DatabaseType.Tableau);
                }
                // Cleared in both branches, so the Param4 check in SetMigrationFromDataModelFlag
                // no longer matches on later runs.
                database.Param4 = null;

                try
                {
                    App.StaticData.UnitOfWork.Database.Update(database);
                    App.StaticData.UnitOfWork.Save();
                }
                catch (Exception e)
                {
                    // On a failed save the error is reported and the unit of work's pending
                    // changes are rejected, so the edits to Class, Type and Param4 are not kept.
                    GeneralExceptionHandling.Handle(e, "Error while updating database:");
                    App.StaticData.UnitOfWork.RejectChanges();
                }
            }
        }
    }
}
