/*
 * Turns Tableau workbooks, embedded and published data sources, flows and custom SQL tables into
 * synchronization objects, as reports or datasets. Each item is matched to its REST record, then
 * to a top-level project. The top-level project name becomes the item's schema and is checked
 * against the user's filters. Workbooks run first and fill shared dictionaries keyed by embedded
 * data source Id. The same pass reads those dictionaries to place embedded data sources under
 * their workbook's project, URL and path. Every Add method returns a failed result on null input,
 * cancellation or any exception, and drops the partial list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Helpers;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Log.Error;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Enums.DailogEnums;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using Brivitro.TableauConnector;
using Brivitro.TableauConnector.Models;
using MessageBoxButtons = Brivitro.Shared.Enums.DailogEnums.MessageBoxButtonsEnum.MessageBoxButtons;
using MessageBoxIcon = Brivitro.Shared.Enums.DailogEnums.MessageBoxIconEnum.MessageBoxIcon;

namespace Brivitro.App.Data.TableauReporting
{
    internal partial class SynchronizeTableauReporting : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Builds report objects for each workbook that is not filtered out, then dataset objects
        /// for the embedded data sources of those workbooks, all in one result list.
        /// </summary>
        private ObjectsSynchronizationResult AddWorkbookAsReports()
        {
            List<ObjectSynchronizationObject> result = new List<ObjectSynchronizationObject>();
            try
            {
                // A null collection means the workbooks were not loaded, so the step reports
                // failure rather than an empty success.
                if (WorkbooksWithColumns == null)
                {
                    return new ObjectsSynchronizationResult(false);
                }
                // Set only when a workbook that is not filtered out has embedded data sources; it
                // gates the second loop below.
                var isEmbeddedAllowed = false;
                foreach (var item in WorkbooksWithColumns)
                {
                    // Workbooks with no REST record or no resolvable top-level project are skipped
                    // entirely and add nothing to the embedded data source dictionaries.
                    if (!TryGetWorkbookDetails(item, out var workbookRest, out var project)) continue;

                    // The top-level project name, not the direct project, becomes the schema, so
                    // nested projects group under their root.
                    item.Schema = project.Name;

                    item.IsFilteredOut = SynchronizeParameters.IsObjectFilteredOut(project.Name, item.Name, FilterObjectType.Report);

                    var projectPath = string.Empty;
                    // The path is looked up by the workbook's direct project Id; when that Id is
                    // empty or unknown, projectPath stays empty and is still copied to embedded
                    // data sources below.
                    if (!string.IsNullOrEmpty(workbookRest?.Project?.Id) && ProjectsWithNamePaths.TryGetValue(workbookRest.Project.Id, out projectPath))
                    {
                        item.ProjectPath = projectPath;
                    }

                    // Only included workbooks register their embedded data sources, so filtered
                    // workbooks also hide their embedded sources.
                    if (!item.IsFilteredOut && !item.EmbeddedDatasources.IsNullOrEmpty())
                    {
                        isEmbeddedAllowed = true;
                        foreach (var ed in item.EmbeddedDatasources)
                        {
                            // Indexer assignment overwrites, so if two workbooks list the same
                            // embedded Id, the later workbook's project, URL, path and name win.
                            allowedEmbeddedDatasources[ed.Id] = project.Name;
                            if (!string.IsNullOrEmpty(item.Url))
                            {
                                // For example, a workbook URL ending in "/views/Sales" yields
                                // "/views/Sales/datasources" for each of its embedded data
                                // sources.
                                embeddedDatasourcesUrls[ed.Id] = item.Url + "/datasources";
                            }
                            embeddedDatasourcesPaths[ed.Id] = projectPath;
                            embeddedDatasourcesWorkbookNames[ed.Id] = item.Name;
                        }
                    }

                    // Filtering is checked only after the embedded data sources are registered,
                    // because that registration also depends on the filter.
                    if (item.IsFilteredOut) continue;

                    // The cancel flag is polled once per included workbook; a cancel discards
                    // everything collected so far.
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        return new ObjectsSynchronizationResult(false);
                    }

                    // Reports use the report custom field map. ToDictionary throws on a repeated
                    // FieldName, and the general catch turns that into a failed result.
                    ObjectSynchronizationForTableauReportingObject itemObjectToSynchronization = new ObjectSynchronizationForTableauReportingObject(item, GetCustomFieldsData(), HasImportUsingCustomFields ? SynchronizeParameters.ObjectsCustomFields.ReportsCustomFields.ToDictionary(x => x.FieldName, x => x.ExtendedPropertyForQueries) : new Dictionary<string, string>(), SynchronizeParameters.DatabaseName);
                    result.Add(itemObjectToSynchronization);
                }
                // Embedded data sources are only walked when at least one included workbook had
                // some.
                if (isEmbeddedAllowed)
                {
                    foreach (var ed in EmbeddedDatasourcesWithColumns)
                    {
                        // System data sources are left untouched: neither added nor marked as
                        // filtered out.
                        if (ed.IsSystemDatasource) continue;
                        // An embedded source that no included workbook registered is marked
                        // filtered out and is not added.
                        if (!allowedEmbeddedDatasources.TryGetValue(ed.Id, out var schemaName))
                        {
                            ed.IsFilteredOut = true;
                            continue;
                        }
                        ed.Schema = schemaName;
                        // The embedded source is filtered by its own name under its workbook's
                        // top-level project, as a Dataset rather than a Report.
                        if (SynchronizeParameters.IsObjectFilteredOut(schemaName, ed.Name, FilterObjectType.Dataset))
                        {
                            ed.IsFilteredOut = true;
                            continue;
                        }

                        if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                        {
                            return new ObjectsSynchronizationResult(false);
                        }

                        ed.ProjectName = schemaName;

                        // Marks the object as embedded and copies the workbook-derived URL, parent
                        // name and path, each only when the dictionary has an entry.
                        ed.IsEmbeddedDatasource = true;
                        if (embeddedDatasourcesUrls.TryGetValue(ed.Id, out var url))
                        {
                            ed.Url = url;
                        }
                        if (embeddedDatasourcesWorkbookNames.TryGetValue(ed.Id, out var workbookName))
                        {
                            ed.ParentWorkbookName = workbookName;
                        }
                        if (embeddedDatasourcesPaths.TryGetValue(ed.Id, out var path))
                        {
                            ed.ProjectPath = path;
                        }
                        // Unlike the workbook report objects, embedded sources use the table
                        // custom field map.
                        var edObject = new ObjectSynchronizationForTableauReportingObject(ed,
                            GetCustomFieldsData(),
                            HasImportUsingCustomFields ? SynchronizeParameters.ObjectsCustomFields.TableObjectsCustomFields.ToDictionary(x => x.FieldName, x => x.ExtendedPropertyForQueries) : new Dictionary<string, string>(),
                            SynchronizeParameters.DatabaseName);

                        result.Add(edObject);
                    }
                }
            }
            catch (TableauException ex)
            {
                // Tableau errors are shown as a warning dialog together with the failing query,
                // while other exceptions go to the general handler.
                ExceptionHandler?.ShowMessageBox(ProgressManager,
                    ex.Message, "Error",
                    MessageBoxButtons.Ok, MessageBoxIcon.Warning, ex.Query);
                return new ObjectsSynchronizationResult(false);
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }

            // Success carries both reports and embedded datasets; a run with no included workbooks
            // returns success with an empty list.
            return new ObjectsSynchronizationResult(true, result);
        }

        /// <summary>
        /// Resolves a workbook to its REST record and its top-level project, logging which lookup
        /// failed. Both outputs may be set even when it returns false.
        /// </summary>
        private bool TryGetWorkbookDetails(Workbook workbook, out WorkbookRest workbookRest, out ProjectRest currentTopLevelProject)
        {
            currentTopLevelProject = null;
            // Workbooks are matched to REST data by Luid, not by Id; a miss is logged with both
            // identifiers.
            if (!WorkbooksWithProjectReferences.TryGetValue(workbook.Luid, out workbookRest))
            {
                ErrorLog.WriteExecutionLog($"{Environment.NewLine}Tableau Workbook Id: {workbook.Id} Luid: {workbook.Luid} not found in REST API.");
                return false;
            }
            // Workbooks without a project Id resolve through the fixed key, the same one the flow
            // and data source lookups use.
            string projectId = string.IsNullOrEmpty(workbookRest?.Project?.Id)
                ? "BRIVITRO_SCHEMA_PERSONAL_SPACE"
                : workbookRest.Project.Id;

            // Maps any project Id, nested or not, to the Id of its root project.
            if (!ProjectsWithTopLevelProjects.TryGetValue(projectId,
                out var topLevelProjectId))
            {
                ErrorLog.WriteExecutionLog(Environment.NewLine + $"Tableau (Workbook) Project Id: {projectId} not found top level project id.");
                return false;
            }

            // The final lookup's result is the return value; if the root Id has no project entry,
            // it returns false and nothing is logged.
            return Projects.TryGetValue(topLevelProjectId,
                out currentTopLevelProject);

        }

        /// <summary>
        /// Builds dataset objects for each flow whose top-level project and name pass the dataset
        /// filter.
        /// </summary>
        private ObjectsSynchronizationResult AddFlowsAsDatasets()
        {
            List<ObjectSynchronizationObject> result = new List<ObjectSynchronizationObject>();
            try
            {
                if (Flows == null)
                {
                    return new ObjectsSynchronizationResult(false);
                }

                foreach (var item in Flows)
                {
                    // Flows poll the cancel flag before filtering, so filtered flows are also
                    // counted toward cancellation checks.
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        return new ObjectsSynchronizationResult(false);
                    }

                    // Sets IsFilteredOut on the flow itself, which stays visible to later stages.
                    SetFlowFilterStatus(item, FilterObjectType.Dataset);

                    if (item.IsFilteredOut)
                    {
                        continue;
                    }

                    ObjectSynchronizationForTableauReportingObject itemObjectToSynchronization = new ObjectSynchronizationForTableauReportingObject(item, GetCustomFieldsData(), HasImportUsingCustomFields ? SynchronizeParameters.ObjectsCustomFields.TableObjectsCustomFields.ToDictionary(x => x.FieldName, x => x.ExtendedPropertyForQueries) : new Dictionary<string, string>(), SynchronizeParameters.DatabaseName);
                    result.Add(itemObjectToSynchronization);
                }
            }
            catch (TableauException ex)
            {
                ExceptionHandler?.ShowMessageBox(ProgressManager, ex.Message,
                    "Error",
                    MessageBoxButtons.Ok, MessageBoxIcon.Warning, ex.Query);
                return new ObjectsSynchronizationResult(false);
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }

            return new ObjectsSynchronizationResult(true, result);
        }

        /// <summary>
        /// A flow that cannot be resolved to a top-level project is treated as filtered out, not as
        /// an error.
        /// </summary>
        private void SetFlowFilterStatus(Flow flow, FilterObjectType filterObjectType)
        {
            if (flow is null) return;

            if (!TryGetTopLevelProject(flow, out var currentTopLevelProject))
            {
                flow.IsFilteredOut = true;
                return;
            }

            // Flows get no schema or path here; only the filter flag is set.
            flow.IsFilteredOut = SynchronizeParameters.IsObjectFilteredOut(currentTopLevelProject.Name, flow.Name, filterObjectType);
        }

        /// <summary>
        /// Flow version of the top-level project lookup; unlike the workbook and data source
        /// versions, its misses are not logged.
        /// </summary>
        private bool TryGetTopLevelProject(Flow flow, out ProjectRest currentTopLevelProject)
        {
            currentTopLevelProject = null;
            if (flow is null) return false;

            // Flows are also matched by Luid in their own REST dictionary.
            if (!FlowsWithProjectReferences.TryGetValue(flow.Luid, out var flowRest))
            {
                return false;
            }

            // Like the workbook and data source lookups, a missing project Id uses the fixed key.
            string projectId = string.IsNullOrEmpty(flowRest?.Project?.Id)
                ? "BRIVITRO_SCHEMA_PERSONAL_SPACE"
                : flowRest.Project.Id;

            if (!ProjectsWithTopLevelProjects.TryGetValue(projectId,
                out var topLevelProjectId))
            {
                return false;
            }

            return Projects.TryGetValue(topLevelProjectId,
                out currentTopLevelProject);
        }

        /// <summary>
        /// Builds dataset objects for published data sources that resolve to a top-level project
        /// and pass the dataset filter.
        /// </summary>
        private ObjectsSynchronizationResult AddDatasourcesAsDatasets()
        {
            List<ObjectSynchronizationObject> result = new List<ObjectSynchronizationObject>();
            try
            {
                if (PublishedDatasourcesWithColumns == null)
                {
                    return new ObjectsSynchronizationResult(false);
                }


                foreach (var item in PublishedDatasourcesWithColumns)
                {
                    // Also sets the schema and project path on the data source as side effects.
                    SetPublishedDatasourceFilterStatus(item, FilterObjectType.Dataset);

                    if (item.IsFilteredOut) continue;

                    // The cancel flag is polled only for included data sources.
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        return new ObjectsSynchronizationResult(false);
                    }

                    ObjectSynchronizationForTableauReportingObject itemObjectToSynchronization = new ObjectSynchronizationForTableauReportingObject(item, GetCustomFieldsData(), HasImportUsingCustomFields ? SynchronizeParameters.ObjectsCustomFields.TableObjectsCustomFields.ToDictionary(x => x.FieldName, x => x.ExtendedPropertyForQueries) : new Dictionary<string, string>(), SynchronizeParameters.DatabaseName);
                    result.Add(itemObjectToSynchronization);
                }
            }
            catch (TableauException ex)
            {
                ExceptionHandler?.ShowMessageBox(ProgressManager,
                    ex.Message, "Error",
                    MessageBoxButtons.Ok, MessageBoxIcon.Warning, ex.Query);
                return new ObjectsSynchronizationResult(false);
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }

            return new ObjectsSynchronizationResult(true, result);
        }

        /// <summary>
        /// Resolves the top-level project, sets the schema and path, then applies the filter;
        /// unresolved data sources are filtered out.
        /// </summary>
        private void SetPublishedDatasourceFilterStatus(Datasource datasource, FilterObjectType filterObjectType)
        {
            if (datasource is null) return;

            if (!TryGetTopLevelProject(datasource, out var currentTopLevelProject))
            {
                datasource.IsFilteredOut = true;
                return;
            }

            // The schema is set before the filter check, so filtered-out data sources still carry
            // a schema.
            datasource.Schema = currentTopLevelProject.Name;

            // The path uses the direct project Id, so an empty project Id leaves ProjectPath
            // unchanged even though the schema came from the fixed key.
            if (DatasourcesWithProjectReferences.TryGetValue(datasource.Luid, out var datasourceRest))
            {
                if (!string.IsNullOrEmpty(datasourceRest?.Project?.Id))
                {
                    if (ProjectsWithNamePaths.TryGetValue(datasourceRest.Project.Id, out var projectPath))
                    {
                        datasource.ProjectPath = projectPath;
                    }
                }
            }

            // The filter is checked against the same root project name that became the schema.
            datasource.IsFilteredOut = SynchronizeParameters.IsObjectFilteredOut(currentTopLevelProject.Name, datasource.Name, filterObjectType);
        }

        /// <summary>
        /// Data source version of the lookup; it logs misses for the REST record and the root
        /// project, but not for a missing project entry.
        /// </summary>
        private bool TryGetTopLevelProject(Datasource datasource, out ProjectRest currentTopLevelProject)
        {
            currentTopLevelProject = null;
            if (datasource is null) return false;

            if (!DatasourcesWithProjectReferences.TryGetValue(datasource.Luid, out var datasourceRest))
            {
                ErrorLog.WriteExecutionLog($"{Environment.NewLine}Tableau Datasource Id: {datasource.Id} Luid: {datasource.Luid} not found in REST API.");
                return false;
            }

            // An empty project Id falls back to the fixed key, as with workbooks and flows.
            string projectId = string.IsNullOrEmpty(datasourceRest?.Project?.Id)
                ? "BRIVITRO_SCHEMA_PERSONAL_SPACE"
                : datasourceRest.Project.Id;

            if (!ProjectsWithTopLevelProjects.TryGetValue(projectId,
                out var topLevelProjectId))
            {
                ErrorLog.WriteExecutionLog($"{Environment.NewLine}Tableau (Datasource) Project Id: {projectId} not found top level project id.");
                return false;
            }

            return Projects.TryGetValue(topLevelProjectId,
                out currentTopLevelProject);
        }

        /// <summary>
        /// Builds dataset objects for custom SQL tables. Tables sharing a database and table name
        /// get hashed names so their synchronized names differ.
        /// </summary>
        private ObjectsSynchronizationResult AddCustomSqlTablesAsDatasets()
        {
            List<ObjectSynchronizationObject> result = new List<ObjectSynchronizationObject>();
            try
            {
                // Custom SQL tables are filtered under the constant schema name "Tableau Data
                // Model" rather than a project.
                if (Tables == null) return new ObjectsSynchronizationResult(false);

                // we need to leave only unique tables based on Id
                List<CustomSQLTable> uniqueTables = Tables.OfType<CustomSQLTable>().Where(x => !SynchronizeParameters.IsObjectFilteredOut("Tableau Data Model", ((Table)x).Name, FilterObjectType.Dataset)).GroupBy(x => new { ((Table)x).Id }).Select(x => x.FirstOrDefault()).ToList();

                // get tables who have duplicated Database name and table name
                List<CustomSQLTable> duplicatedTables = uniqueTables.GroupBy(x => new { DatabaseName = x.Database?.Name, ((Table)x).Name }).Where(x => x.Count() > 1).SelectMany(x => x).ToList();

                // Lazily evaluated when the loop below runs; each table is compared by Id against
                // every duplicate.
                IEnumerable<CustomSQLTable> nonDuplicatedTables = uniqueTables.Where(x => !duplicatedTables.Any(y => ((Table)y).Id.Equals(((Table)x).Id)));

                // add hash to all duplicated Tables then add duplicated tables with new hashed name to result list
                foreach (var item in duplicatedTables)
                {
                    // Example: tables Id 1 and Id 2, both named Q in database Sales, form one
                    // group of two, so both get hashed names; Id 3, named R, passes through
                    // unchanged. Tables whose database is null group together by name alone.
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        return new ObjectsSynchronizationResult(false);
                    }

                    ((Table)item).ProcessedName = RequestHelper.GetNameWithHash(((Table)item).Id, ((Table)item).Name);

                    // ProcessedName is built from Id and Name, so the two colliding tables end up
                    // with different names even though their Name is the same.
                    ObjectSynchronizationForTableauReportingObject itemObjectToSynchronization = new ObjectSynchronizationForTableauReportingObject((Table)item, GetCustomFieldsData(), HasImportUsingCustomFields ? SynchronizeParameters.ObjectsCustomFields.TableObjectsCustomFields.ToDictionary(x => x.FieldName, x => x.ExtendedPropertyForQueries) : new Dictionary<string, string>(), SynchronizeParameters.DatabaseName);
                    result.Add(itemObjectToSynchronization);
                }

                // add unique tables to result list
                foreach (var item in nonDuplicatedTables)
                {
                    if (SynchronizeParameters.DbSynchLocker.IsCanceled)
                    {
                        return new ObjectsSynchronizationResult(false);
                    }
                    // Non-duplicates keep their original name and are appended after all hashed
                    // duplicates.
                    ObjectSynchronizationForTableauReportingObject itemObjectToSynchronization = new ObjectSynchronizationForTableauReportingObject((Table)item, GetCustomFieldsData(), HasImportUsingCustomFields ? SynchronizeParameters.ObjectsCustomFields.TableObjectsCustomFields.ToDictionary(x => x.FieldName, x => x.ExtendedPropertyForQueries) : new Dictionary<string, string>(), SynchronizeParameters.DatabaseName);
                    result.Add(itemObjectToSynchronization);
                }
            }
            catch (TableauException ex)
            {
                ExceptionHandler?.ShowMessageBox(ProgressManager,
                    ex.Message, "Error",
                    MessageBoxButtons.Ok, MessageBoxIcon.Warning, ex.Query);
                return new ObjectsSynchronizationResult(false);
            }
            catch (Exception ex)
            {
                ExceptionHandler?.Handle(ex, null, errorMessageCaption, ProgressManager);
                return new ObjectsSynchronizationResult(false);
            }

            // Success with an empty list when no custom SQL table passes the filter.
            return new ObjectsSynchronizationResult(true, result);
        }
    }
}
