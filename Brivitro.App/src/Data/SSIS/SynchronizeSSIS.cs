/*
 * Turns SSIS packages into synchronization results. The packages and connection managers come from
 * a Project or Package object passed as the connection, or, for a SqlConnection, from a project
 * that is downloaded from the catalog and unpacked from its deployment archive. Packages and
 * project connection managers load lazily on first access and are then cached, so every later step
 * works on the same lists. Packages, data-flow components, their external metadata columns and
 * package variables and parameters become objects, columns and parameters.
 * GetLinkedSourcesForObjects stores the selected source and destination objects, and
 * GetDataLineage later hands them to PackageLineageProcessor, which receives null if that method
 * has not run.
 */
using Brivitro.App.Data.SSIS.Processors;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.Json;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Helpers.DataLineage;
using Brivitro.App.Helpers.LinkedSources;
using static Brivitro.App.StaticData;
using Brivitro.App.Tools;
using Brivitro.App.UserControls.DataLineage;
using Brivitro.Helpers.Extensions;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Import.Tools;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Model.Data.DataLineage;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using Brivitro.SSISConnector;
using Brivitro.SSISConnector.DtsxParser;
using Brivitro.SSISConnector.DtsxParser.XmlModels;
using Brivitro.SSISConnector.DtsxParser.XmlModels.Tasks;
using Brivitro.SSISConnector.Model;
using Microsoft.Data.SqlClient;
using Parsers.Domain;
using Task = Brivitro.SSISConnector.DtsxParser.Task;

namespace Brivitro.App.Data.SSIS
{
    /// <summary>
    /// Most results are built from the parsed package models held in memory; the only database call
    /// here is the project download in GetProjectFromBinary.
    /// </summary>
    internal class SynchronizeSSIS : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Backing field for Packages; null means not loaded yet, so the getter loads it on its
        /// next read.
        /// </summary>
        private List<Package> packages;
        /// <summary>
        /// Backing field for ProjectConnectionManagers, loaded lazily in the same way as packages.
        /// </summary>
        private List<ConnectionManager> projectConnectionManagers;

        /// <summary>
        /// Created once in the constructor from the same synchronize parameters and exposed through
        /// Commands.
        /// </summary>
        private readonly SynchronizeSSISQueryCommands commands;
        /// <summary>
        /// Objects marked for synchronization whose type is TableView or Query.
        /// GetLinkedSourcesForObjects fills it and AddPackageProcess passes it to every
        /// PackageLineageProcessor; it stays null until that method runs with non-null arguments.
        /// </summary>
        private List<ObjectRow> sourcesAndDestinationsObjects;
        /// <summary>
        /// Flat-file structures shared by all CreateLinkedSource calls. They are fetched again
        /// whenever the cached list is null or empty.
        /// </summary>
        private List<TableObject> structures;
        public override SynchronizeSSISQueryCommands Commands
        {
            get
            {
                return this.commands;
            }
        }

        /// <summary>
        /// Catalog folder used when the project is downloaded over a SqlConnection.
        /// </summary>
        private string FolderName
        {
            get { return SynchronizeParameters.Param3; }
        }

        /// <summary>
        /// Catalog project name used together with FolderName for the download.
        /// </summary>
        private string ProjectName
        {
            get { return SynchronizeParameters.Param4; }
        }

        /// <summary>
        /// Assigning null here makes the next read call GetPackages again.
        /// </summary>
        private List<Package> Packages
        {
            get
            {
                if (this.packages == null) 
                {
                    this.packages = GetPackages();
                }
                return this.packages;
            }
            set
            {
                this.packages = value;
            }
        }

        private List<ConnectionManager> ProjectConnectionManagers
        {
            get
            {
                if (this.projectConnectionManagers == null)
                {
                    this.projectConnectionManagers = GetConnectionManagers();
                }
                return this.projectConnectionManagers;
            }
            set
            {
                this.projectConnectionManagers = value;
            }
        }
        /// <summary>
        /// Names of packages that have a task name longer than 500 characters. AddPackageProcess
        /// adds to it and ShowMessageOnFinalizingImport reports it once at the end of the import.
        /// </summary>
        private readonly List<string> notDownloadedTasksInPackages = [];

        /// <summary>
        /// Returns the project-level connection managers and gives each one a RefId of the form
        /// Project.ConnectionManagers[name], so component connections can be matched by
        /// ConnectionManagerRefID. For example, a manager named Src gets
        /// Project.ConnectionManagers[Src]. A Package connection, or any other connection type,
        /// yields an empty list.
        /// </summary>
        private List<ConnectionManager> GetConnectionManagers()
        {
            List<ConnectionManager> connectionManagers = new List<ConnectionManager>();
            var connection = SynchronizeParameters.Connection;

            if (connection is Project project)
            {
                connectionManagers = project.ConnectionManagers;
                foreach (var cm in connectionManagers)
                {
                    cm.RefId = "Project.ConnectionManagers[" + cm.ObjectName + "]";
                }
            }
            else if (connection is SqlConnection)
            {
                // For a SqlConnection this download is separate from the one in GetPackages, so
                // the project is fetched once for each lazy property.
                var projectFromBinary = GetProjectFromBinary(connection, SynchronizeParameters.DatabaseName, this.FolderName, this.ProjectName);

                if (projectFromBinary != null)
                {
                    connectionManagers = projectFromBinary.ConnectionManagers;
                    foreach (var cm in connectionManagers)
                    {
                        cm.RefId = "Project.ConnectionManagers[" + cm.ObjectName + "]";
                    }
                }
                else
                {
                    connectionManagers = [];
                }
            }

            return connectionManagers;
        }

        /// <summary>
        /// Builds the SSIS query commands from the parameters the base class stores.
        /// </summary>
        public SynchronizeSSIS(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
            this.commands = new SynchronizeSSISQueryCommands(this.SynchronizeParameters);
        }

        /// <summary>
        /// Chooses the package list by connection type: the packages of a Project, a single Package
        /// wrapped in a list, or the packages of the project downloaded from the catalog. Any other
        /// connection type gives an empty list.
        /// </summary>
        private List<Package> GetPackages()
        {
            List<Package> packages = new List<Package>();
            var connection = SynchronizeParameters.Connection;

            if (connection is Project project)
            {
                packages = project.Packages;
            }
            else if (connection is Package package)
            {
                packages = [package];
            }
            else if (connection is SqlConnection)
            {
                var projectFromBinary = GetProjectFromBinary(connection, SynchronizeParameters.DatabaseName, this.FolderName, this.ProjectName);
                if (projectFromBinary != null)
                {
                    packages = projectFromBinary.Packages;
                }
                else
                {
                    packages = [];
                }

            }

            return packages;
        }
        /// <summary>
        /// Runs catalog.get_project for the folder and project, copies the stream of the returned
        /// rows into a memory buffer and loads that buffer as a deployment zip archive. A given
        /// database name is bracket-quoted with any closing bracket doubled, so a]b becomes [a]]b].
        /// </summary>
        private Project GetProjectFromBinary(object connection, string databaseName, string folderName, string projectName)
        {
            string databasePrefix = string.IsNullOrEmpty(databaseName) ? string.Empty : "[" + databaseName.Replace("]", "]]") + "]";
            string command = $"EXEC {databasePrefix}.[catalog].[get_project] @folderName, @projectName;";

            using (MemoryStream stream = new MemoryStream())
            {
                using (SqlCommand sqlCommand = CommandsWithTimeout.SqlServer(command, connection))
                {
                    // Null folder or project names are sent as DBNull so the parameter still
                    // carries a SQL NULL.
                    sqlCommand.Parameters.AddWithValue("@folderName", (object)folderName ?? DBNull.Value);
                    sqlCommand.Parameters.AddWithValue("@projectName", (object)projectName ?? DBNull.Value);

                    using (SqlDataReader reader = sqlCommand.ExecuteReader())
                    {
                        // Each row's stream from column 0 is appended to the same buffer, so the
                        // data of several rows would be concatenated before the archive is read.
                        while (reader.Read())
                        {
                            byte[] blobBytes = (byte[])reader["project_stream"];
                            using (Stream s = reader.GetStream(0))
                            {
                                s.CopyTo(stream);
                            }
                        }

                        Project project = new Project();
                        project.LoadFromDeploymentFile(new ZipArchive(stream));

                        return project;
                    }
                }
            }
        }

        /// <summary>
        /// Set after the first successful count so that later calls return true without counting
        /// again.
        /// </summary>
        bool CountObjectsExecuted { get; set; }
        /// <summary>
        /// Reports the number of packages as the procedure count. Reading Packages forces the load,
        /// so a failure while downloading or parsing shows up here through ProcessException and
        /// returns false.
        /// </summary>
        public override bool CountObjects(ImportQuery query)
        {
            if (CountObjectsExecuted)
                return true;
            try
            {
                ReadCount(SharedObjectTypeEnum.ObjectType.Procedure, this.Packages.Count);

                CountObjectsExecuted = true;
                return true;
            }
            catch (Exception exception)
            {
                ProcessException(exception);
                return false;
            }
        }

        /// <summary>
        /// Set after a complete object pass; a repeated call returns success with an empty list.
        /// </summary>
        bool GetObjectsExecuted { get; set; }

        /// <summary>
        /// Builds one object per package that is not filtered out as SSISPackage. It also builds
        /// one object per data-flow component that has at least one connection and passes the
        /// filter for its kind. A second call after success returns an empty list, so objects are
        /// reported only once.
        /// </summary>
        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            List<ObjectSynchronizationObject> objects = [];
            try
            {
                if (GetObjectsExecuted)
                    return new ObjectsSynchronizationResult(true, objects);

                foreach (var package in this.Packages)
                {
                    if (SynchronizeParameters.IsObjectFilteredOut(package.GetName(), FilterObjectTypeEnum.FilterObjectType.SSISPackage))
                        continue;

                    ObjectSynchronizationForSSISObject packageSSISObject = new ObjectSynchronizationForSSISObject(package, GetCustomFieldsData());
                    objects.Add(packageSSISObject);

                    foreach (Task task in package.Tasks)
                    {
                        // Tasks that are null or have no component list add nothing beyond the
                        // package object.
                        if (task == null || task.PipelineComponents == null)
                        {
                            continue;
                        }

                        foreach (PipelineComponent pipelineComponent in task.PipelineComponents)
                        {
                            if (pipelineComponent.ComponentConnections.Count == 0 || pipelineComponent == null)
                            {
                                continue;
                            }

                            // A component with inputs is checked against the SSISSource filter,
                            // and one without inputs against the SSISDestination filter. A
                            // filtered component produces no object.
                            if (pipelineComponent.ComponentInput.Count > 0 && SynchronizeParameters.IsObjectFilteredOut(pipelineComponent.GetName(), FilterObjectTypeEnum.FilterObjectType.SSISSource))
                            {
                                continue;
                            }
                            if (pipelineComponent.ComponentInput.Count == 0 && SynchronizeParameters.IsObjectFilteredOut(pipelineComponent.GetName(), FilterObjectTypeEnum.FilterObjectType.SSISDestination))
                            {
                                continue;
                            }

                            ObjectSynchronizationForSSISObject pipelineComponentSSISObject = null;

                            // For example, a component with two inputs becomes a Query object and
                            // one with none becomes a TableView; both get subtype File.
                            if (pipelineComponent.ComponentInput.Count == 0)
                            {
                                pipelineComponentSSISObject = new ObjectSynchronizationForSSISObject(pipelineComponent, SharedObjectTypeEnum.ObjectType.TableView, SharedObjectSubtypeEnum.ObjectSubtype.File, GetCustomFieldsData());
                            }
                            else
                            {
                                pipelineComponentSSISObject = new ObjectSynchronizationForSSISObject(pipelineComponent, SharedObjectTypeEnum.ObjectType.Query, SharedObjectSubtypeEnum.ObjectSubtype.File, GetCustomFieldsData());
                            }

                            if (pipelineComponentSSISObject != null)
                            {
                                objects.Add(pipelineComponentSSISObject);
                            }
                        }
                    }
                }

                // Set only after the whole loop succeeds, so an exception leaves the flag false
                // and the next call builds the list again.
                GetObjectsExecuted = true;
                return new ObjectsSynchronizationResult(true, objects);
            }
            catch (Exception ex)
            {
                ProcessException(ex);
                return new ObjectsSynchronizationResult(false);
            }
        }

        /// <summary>
        /// Collects external metadata columns from every component with at least one connection in
        /// every package. It does not use the object filters, the query or objectsToSynchronize,
        /// and it has no repeat guard.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            List<ColumnSynchronizationObject> columns = [];
            foreach (var package in this.Packages)
            {
                foreach (Task task in package.Tasks)
                {
                    if (task.PipelineComponents == null)
                    {
                        continue;
                    }

                    foreach (PipelineComponent pipelineComponent in task.PipelineComponents)
                    {
                        if (pipelineComponent.ComponentConnections.Count == 0)
                        {
                            continue;
                        }

                        // A component can have both inputs and outputs, and then it contributes
                        // columns from each.
                        if (pipelineComponent.ComponentInput.Any())
                        {
                            columns.AddRange(HandleComponentInputColumns(pipelineComponent.ComponentInput, pipelineComponent).SynchronizationColumns);
                        }
                        if (pipelineComponent.ComponentOutput.Any())
                        {
                            columns.AddRange(HandleComponentOutputColumns(pipelineComponent.ComponentOutput, pipelineComponent).SynchronizationColumns);
                        }
                    }
                }
            }

            return new ColumnsSynchronizationResult(true, columns);
        }

        /// <summary>
        /// Turns the external metadata columns of each named input into column objects; inputs
        /// without a name are skipped. Null arguments give a failed result with no columns.
        /// </summary>
        private ColumnsSynchronizationResult HandleComponentInputColumns(List<PipelineComponentInput> componentColumns, PipelineComponent component)
        {
            List<ColumnSynchronizationObject> columns = [];
            if (componentColumns == null || component == null)
            {
                return new ColumnsSynchronizationResult(false);
            }
            foreach (var input in componentColumns)
            {
                if (input.Name == null)
                {
                    continue;
                }

                // The position restarts at 0 for each input, so two inputs with three columns each
                // both yield positions 0, 1 and 2.
                int columnPosition = 0;
                if (input.ExternalMetadataColumns?.ExternalMetadataColumn != null)
                {
                    foreach (var externalColumn in input.ExternalMetadataColumns?.ExternalMetadataColumn)
                    {
                        // Runs first so the external column already carries its type, position and
                        // table fields when it is wrapped.
                        SetupExternalColumn(externalColumn, component, columnPosition);
                        ColumnSynchronizationForSSISObject columnSynchronizationForSSISObject = new ColumnSynchronizationForSSISObject(externalColumn, GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name);

                        //ExternalColumn
                        columns.Add(columnSynchronizationForSSISObject);
                        columnPosition++;
                    }
                }
            }

            return new ColumnsSynchronizationResult(true, columns);
        }
        /// <summary>
        /// Mirrors HandleComponentInputColumns for outputs, with the same per-output position
        /// numbering and skipping of unnamed outputs.
        /// </summary>
        private ColumnsSynchronizationResult HandleComponentOutputColumns(List<PipelineComponentOutput> componentColumns, PipelineComponent component)
        {
            List<ColumnSynchronizationObject> columns = [];
            if (componentColumns == null || component == null)
            {
                return new ColumnsSynchronizationResult(false);
            }

            foreach (var output in componentColumns)
            {
                if (output.Name == null)
                {
                    continue;
                }

                int columnPosition = 0;
                if (output.ExternalMetadataColumns?.ExternalMetadataColumn != null)
                {
                    foreach (var externalColumn in output.ExternalMetadataColumns.ExternalMetadataColumn)
                    {
                        SetupExternalColumn(externalColumn, component, columnPosition);
                        ColumnSynchronizationForSSISObject columnSynchronizationForSSISObject = new ColumnSynchronizationForSSISObject(externalColumn, GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name);

                        //ExternalColumn
                        columns.Add(columnSynchronizationForSSISObject);
                        columnPosition++;
                    }
                }
            }

            return new ColumnsSynchronizationResult(true, columns);
        }

        /// <summary>
        /// Stamps a column with its owning component. It sets type Structure, subtype View and the
        /// position, uses the component's full path as the table external id and its name as the
        /// table name, and builds the column id from the component and the column name. That full
        /// path is the same value GetLinkedSourcesForObjects compares with object ExternalIds.
        /// </summary>
        private void SetupExternalColumn(ExternalMetadataColumn externalColumn, PipelineComponent component, int columnPosition)
        {
            externalColumn.ObjectType = SharedObjectTypeEnum.ObjectType.Structure;
            externalColumn.ObjectSubtype = SharedObjectSubtypeEnum.ObjectSubtype.View;
            externalColumn.Position = columnPosition;
            externalColumn.TableExternalId = component.GetFullPath();
            externalColumn.TableName = component.GetName();
            externalColumn.ExternalId = component.GetColumnExternalId(externalColumn.Name);
        }

        /// <summary>
        /// Builds one linked source for each connection manager held by a package, named
        /// package.manager, and one for each project-level manager, named by the manager alone.
        /// Sensitive data is removed from each. If the documented database list is null, nothing is
        /// returned.
        /// </summary>
        public override List<LinkedSourceRow> GetLinkedSources()
        {
            List<LinkedSourceRow> linkedSources = [];

            var context = new DataLineageContext()
            {
                DatabasesList = UnitOfWork.Database.GetData()
            };

            if (context?.DatabasesList == null)
                return linkedSources;

            // Packages without external connection managers contribute no package-level linked
            // sources.
            foreach (var package in this.Packages.Where(p => p.ExternalConnectionManagers != null))
            {
                linkedSources.AddRange(CreateAndCleanLinkedSources(package.ExternalConnectionManagers, context, package));
            }

            linkedSources.AddRange(CreateAndCleanLinkedSources(this.ProjectConnectionManagers, context));

            return linkedSources;
        }

        /// <summary>
        /// Records the selected source and destination objects. Then, for each component whose full
        /// path equals one of their ExternalIds, it sets that object's LinkedSourceId. Each
        /// connection is resolved by RefId, first among the package's managers and then among the
        /// project managers. When several connections of one component resolve, the last lookup is
        /// the one kept.
        /// </summary>
        public override void GetLinkedSourcesForObjects(IEnumerable<ObjectRow> objects, LinkedSourceIdResolver linkedSourceIdResolver)
        {
            if (objects == null || linkedSourceIdResolver == null)
            {
                return;
            }

            // Stored in a field because the lineage processors in AddPackageProcess need the same
            // selection later.
            sourcesAndDestinationsObjects = objects.Where(o => (o.Type == SharedObjectTypeEnum.ObjectType.TableView || o.Type == SharedObjectTypeEnum.ObjectType.Query) && o.ToSynchronize).ToList();

            foreach (var package in this.Packages)
            {
                foreach (Task task in package.Tasks)
                {
                    if (task.PipelineComponents == null)
                    {
                        continue;
                    }

                    foreach (PipelineComponent pipelineComponent in task.PipelineComponents)
                    {
                        string pipelineName = pipelineComponent.GetFullPath();
                        // Exact, case-sensitive comparison of the full path with ExternalId; the
                        // first matching object is used.
                        var pipelineObject = sourcesAndDestinationsObjects.FirstOrDefault(s => String.Equals(s.ExternalId, pipelineName));

                        if (pipelineObject == null)
                        {
                            continue;
                        }

                        foreach (var componentConnection in pipelineComponent.ComponentConnections)
                        {
                            if (componentConnection?.ConnectionManagerRefID == null)
                            {
                                continue;
                            }

                            string linkedSourceName = null;
                            ConnectionManager connection = package.ExternalConnectionManagers?.FirstOrDefault(cm => string.Equals(cm?.RefId, componentConnection?.ConnectionManagerRefID));
                            
                            if (connection?.ObjectName != null)
                            {
                                // Built the same way as the name in CreateLinkedSource, so
                                // FindIdByName finds the row created there. For example, package
                                // Load and manager Src give Load.Src.
                                linkedSourceName = (package != null ? (package.Name + ".") : String.Empty) + connection.ObjectName;
                            }

                            // Project managers are searched only when no package manager matched
                            // the RefId, and their names carry no package prefix.
                            if (connection == null)
                            {
                                connection = this.ProjectConnectionManagers?.FirstOrDefault(cm => string.Equals(cm?.RefId, componentConnection?.ConnectionManagerRefID));

                                if (connection?.ObjectName != null)
                                {
                                    linkedSourceName = connection.ObjectName;
                                }
                            }

                            if (!String.IsNullOrWhiteSpace(linkedSourceName))
                            {
                                pipelineObject.LinkedSourceId = linkedSourceIdResolver.FindIdByName(linkedSourceName);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A lazy iterator: CreateLinkedSource runs only as the caller's AddRange enumerates, one
        /// manager at a time.
        /// </summary>
        private IEnumerable<LinkedSourceRow> CreateAndCleanLinkedSources(IEnumerable<ConnectionManager> connectionManagers, DataLineageContext dataLineageContext, Package package = null)
        {
            foreach (var connectionManager in connectionManagers)
            {
                var createdLinkedSource = CreateLinkedSource(connectionManager, package, dataLineageContext);
                yield return LinkedSourcesHelper.RemoveSensitiveData(createdLinkedSource);
            }
        }

        /// <summary>
        /// Picks a database id according to the manager's CreationName. FLATFILE matches the
        /// connection string against the Location of cached flat-file structures. ODBC matches the
        /// DSN against ODBC databases. Any other value parses the connection string and matches it
        /// against documented databases. A SQL dialect is set only when an id is found.
        /// </summary>
        private LinkedSourceRow CreateLinkedSource(ConnectionManager connection, Package package, DataLineageContext dataLineageContext)
        {
            List<IConnectionDetailRow> details = PrepareConnectionDetails(connection);
            int? databaseId = null;

            switch (connection.CreationName)
            {
                case "FLATFILE":
                    // The structure list is fetched on the first flat-file manager and kept for
                    // later ones; an empty result is fetched again on the next flat-file manager.
                    if (CollectionExtension.IsNullOrEmpty(structures))
                    {
                        structures = UnitOfWork.Table.GetObjectsByObjectTypeForLinkedSources(SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.FlatFile));
                    }

                    if (!CollectionExtension.IsNullOrEmpty(structures))
                    {
                        // Takes the database id of the first structure whose Location equals the
                        // connection string; no match leaves the id null.
                        databaseId = GetDocumentIdsFromFlatFileHost(connection, structures).FirstOrDefault();
                    }

                    break;
                    
                case "ODBC":
                    var odbcConnectionString = connection?.ObjectDataType?.ConnectionManager?.ConnectionString;
                    databaseId = GetDatabaseIdFromOdbc(odbcConnectionString, dataLineageContext);
                    break;

                default:
                    var connectionString = connection?.ObjectDataType?.ConnectionManager?.ConnectionString;
                    databaseId = GetDatabaseId(connectionString, dataLineageContext);
                    break;
            }

            // A null id gives a null dialect; otherwise the dialect follows from the matched
            // database id.
            SqlLanguage? database = databaseId == null ? (SqlLanguage?)null : SqlDialectHelper.GetSqlDialectByDatabaseId(databaseId.Value);
            // The name prefix matches the one GetLinkedSourcesForObjects builds, which keeps the
            // later FindIdByName lookup aligned with these rows.
            return new LinkedSourceRow(((package != null) ? package.Name + "." : String.Empty) + connection.ObjectName, base.SynchronizeParameters.ImportDatabaseRow.IdValue, UserTypeEnum.UserType.SSIS, database, details, null, databaseId, null, null);
        }

        /// <summary>
        /// Returns the database ids, which may be null, of structures whose Location equals the
        /// flat-file connection string. A missing connection string or structure list gives an
        /// empty list.
        /// </summary>
        private List<int?> GetDocumentIdsFromFlatFileHost(ConnectionManager connection, List<TableObject> structures)
        {
            if (connection?.ObjectDataType?.ConnectionManager?.ConnectionString == null || structures == null)
                return [];

            return structures?.Where(s => s?.Location?.Equals(connection.ObjectDataType.ConnectionManager.ConnectionString) == true)?.Select(s => s?.DatabaseId)?.ToList() ?? [];
        }

        /// <summary>
        /// Parses the connection string into connection details and asks the helper which
        /// documented databases match them. The first id wins, and no match gives null.
        /// </summary>
        private int? GetDatabaseId(string connectionString, DataLineageContext dataLineageContext)
        {
            var connectionDetailsFromConnectionString = LinkedSourcesHelper.GetConnectionDetailsFromConnectionStringExtended(connectionString);
            List<int> documentationsIds = LinkedSourcesHelper.GetDocumentationsIds(dataLineageContext.DatabasesList, connectionDetailsFromConnectionString);
            if (!documentationsIds.Any())
            {
                return null;
            }
            return documentationsIds.FirstOrDefault();
        }

        /// <summary>
        /// When the string contains Dsn (case-sensitive), takes the value the helper returns for
        /// Dsn= and returns the first documented database of type ODBC whose Host equals it,
        /// ignoring case. Without Dsn the search uses an empty string, so only ODBC databases with
        /// an empty Host can match.
        /// </summary>
        private int? GetDatabaseIdFromOdbc(string connectionString, DataLineageContext dataLineageContext)
        {
            string details = string.Empty;
            if (connectionString != null && connectionString.Contains("Dsn"))
            {
                details = GetDetailsFromDsnOdbc(connectionString);
            }

            var databases = dataLineageContext.DatabasesList
                .Where(db => string.Equals(db.Type, "ODBC") && db.Host != null && db.Host.Equals(details, StringComparison.InvariantCultureIgnoreCase)).ToList();

            if (databases == null)
            {
                return null;
            }

            return databases.FirstOrDefault()?.DatabaseId;
        }

        /// <summary>
        /// Null or empty input gives null; otherwise the value is taken by key from the connection
        /// string.
        /// </summary>
        private string GetDetailsFromDsnOdbc(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return null;
            }

            return LinkedSourcesHelper.GetValue(connectionString, "Dsn=");
        }

        /// <summary>
        /// Converts the manager's connection string to a JSON object of key/value pairs and lets
        /// ConnectionDetailRowBase build detail rows from it. A missing manager or an empty string
        /// gives an empty list.
        /// </summary>
        private List<IConnectionDetailRow> PrepareConnectionDetails(ConnectionManager connection)
        {
            List<IConnectionDetailRow> details = [];
            if (connection?.ObjectDataType?.ConnectionManager == null)
            {
                return details;
            }

            var json = ConvertToJSON(connection.ObjectDataType.ConnectionManager.ConnectionString);
            if (string.IsNullOrEmpty(json))
            {
                return details;
            }

            details = ConnectionDetailRowBase.FromJson(json).ToList();
            return details;
        }

        /// <summary>
        /// Splits the string on ';' and each segment on '=', trimming key and value. Blank segments
        /// are skipped, a segment without '=' gets an empty value, and a repeated key keeps its
        /// first value. For example, Server = s1; Database=db;Server=s2 serializes to
        /// {"Server":"s1","Database":"db"}.
        /// </summary>
        private string ConvertToJSON(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString))
            {
                return string.Empty;
            }

            Dictionary<string, string> keyValuePairs = new Dictionary<string, string>();
            string[] parameters = connectionString.Split(';');
            foreach (var param in parameters)
            {
                if (!String.IsNullOrWhiteSpace(param))
                {
                    var pair = param.Split('=');
                    string key = pair[0].Trim();
                    string value = (pair.Length > 1) ? pair[1].Trim() : String.Empty;
                    keyValuePairs.TryAdd(key, value);
                }
            }

            string json = JsonSerializer.Serialize(keyValuePairs);
            return json;
        }

        /// <summary>
        /// Runs AddPackageProcess for every package, in parallel unless configuration blocks it,
        /// and collects process rows in a concurrent bag. The metadata cache and the bag of used
        /// row ids are shared by all packages, so table metadata fetched for one package is reused
        /// by the others. It returns an empty list at once if cancellation was already requested.
        /// </summary>
        public override List<DataProcessRow> GetDataLineage(DataLineageCache dataLineageCache, System.Threading.CancellationToken cancellationToken)
        {
            ConcurrentBag<DataProcessRow> dataProcessesList = [];

            if (cancellationToken.IsCancellationRequested)
                return dataProcessesList.ToList();

            var databasesList = UnitOfWork.Database.GetData();

            var processedMetadata = new ConcurrentDictionary<int, List<TableObject>>();
            var usedRowIds = new ConcurrentBag<int>();

            // Upper-cased names of package rows not marked for synchronization, so
            // AddPackageProcess compares package names without regard to case.
            var packagesToNotSynchronizeNames = SynchronizeParameters.ImportDatabaseRow.TableRows.Where(t => !t.ToSynchronize).Select(t => t.Name.ToUpperInvariant()).ToHashSet();
            if (!ConfigHelper.BlockParallelDataLineageImport())
            {
                // The degree of parallelism comes from the threading helper rather than the
                // processor count directly.
                int maxConcurrency = ThreadingHelper.GetMaxDegreeOfParallelism();
                var options = new System.Threading.Tasks.ParallelOptions() { MaxDegreeOfParallelism = maxConcurrency };
                System.Threading.Tasks.Parallel.ForEach(Packages, options, (package, state) =>
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        // Break stops later iterations from starting, but this iteration still
                        // goes on to process its package.
                        state.Break();
                    }

                    AddPackageProcess(package, dataProcessesList, packagesToNotSynchronizeNames, databasesList, processedMetadata, usedRowIds, cancellationToken);
                });
            }
            else
            {
                // Sequential path, used when configuration blocks parallel lineage import; it
                // stops before the next package once cancellation is requested.
                foreach (var package in Packages)
                {
                    if (cancellationToken.IsCancellationRequested)
                    {
                        break;
                    }

                    AddPackageProcess(package, dataProcessesList, packagesToNotSynchronizeNames, databasesList, processedMetadata, usedRowIds, cancellationToken);
                }
            }

            return dataProcessesList.ToList();
        }

        /// <summary>
        /// Skips packages marked not to synchronize or filtered out as SSISPackage. For each import
        /// row with the package's name not yet claimed, it builds a process lineage per task and
        /// adds it only when matching column indexes exist, after filling in column lineage. Then
        /// it runs ComponentLineageProcessor with the same list, metadata cache and connection
        /// managers.
        /// </summary>
        private void AddPackageProcess(Package package, ConcurrentBag<DataProcessRow> dataProcessesList, HashSet<String> packagesToNotSynchronizeNames, List<DocumentationObject> databasesList, ConcurrentDictionary<int, List<TableObject>> processedMetadata, ConcurrentBag<int> usedRowIds, System.Threading.CancellationToken cancellationToken)
        {
            if (packagesToNotSynchronizeNames.Contains(package.Name.ToUpperInvariant()) ||
            this.SynchronizeParameters.IsObjectFilteredOut(package.Name, FilterObjectTypeEnum.FilterObjectType.SSISPackage))
            {
                return;
            }

            // Only records the package name, once per call, for the summary message shown at the
            // end of the import.
            if (package.Tasks.Any(task => task.UnmodifiedName.Length > 500))
            {
                notDownloadedTasksInPackages.Add(package.Name);
            }

            foreach (var packageRow in SynchronizeParameters.ImportDatabaseRow.TableRows)
            {
                // Matching rows are claimed in usedRowIds, shared across packages, so when two
                // packages share a name the first one processed takes every row with that name. A
                // null database list means no rows are processed.
                if (packageRow.Name != package.Name || usedRowIds.Contains(packageRow.ObjectId) || databasesList == null)
                {
                    continue;
                }

                usedRowIds.Add(packageRow.ObjectId);

                foreach (Task task in package.Tasks)
                {
                    // A new processor per task, sharing the metadata cache and the selected source
                    // and destination objects.
                    PackageLineageProcessor packageLineageProcessor = new PackageLineageProcessor(databasesList, processedMetadata, package, task, packageRow, ProjectConnectionManagers, this.sourcesAndDestinationsObjects);
                    var processLineage = packageLineageProcessor.GetProcessLineage();

                    MatchingColumnsProcessor matchingColumnsProcessor = new MatchingColumnsProcessor();
                    var matchingColumnIndexes = matchingColumnsProcessor.GetMatchingColumns(task);

                    // Tasks without matching column indexes produce no process row and no progress
                    // step.
                    if (matchingColumnIndexes != null)
                    {
                        //Column lineage processor
                        PackageColumnsLineageProcessor packageColumnsLineage = new PackageColumnsLineageProcessor(processLineage, matchingColumnIndexes);

                        packageColumnsLineage.GetProcessColumnLineage();

                        dataProcessesList.Add(processLineage);
                        // Progress advances by one for each process row added.
                        ProgressManager?.UpdateRowObjects(Brivitro.Import.Interfaces.ImportProgressTaskEnum.ImportProgressTask.DownloadDataLineage, 1);
                    }
                }
            }

            ComponentLineageProcessor componentLineageProcessor = new ComponentLineageProcessor(base.SynchronizeParameters, databasesList, dataProcessesList, processedMetadata, package, ProjectConnectionManagers, cancellationToken, ProgressManager);
            dataProcessesList = componentLineageProcessor.GetComponentLineage();
        }

        /// <summary>
        /// Shows the error through the exception handler. For a SqlException with the number
        /// checked here, it shows the fixed Integrated Authentication message in place of the
        /// server text.
        /// </summary>
        private void ProcessException(Exception ex)
        {
            //invalid credentials, need Windows Auth
            const string invalidCredentials = "The operation cannot be started by an account that uses SQL Server Authentication. Start the operation with an account that uses Integrated Authentication.";

            if (ex is SqlException sqlException && sqlException.Number == 27123)
            {
                this.ExceptionHandler?.ShowMessageBox(ProgressManager, invalidCredentials, "Error");
            }
            else
            {
                this.ExceptionHandler?.ShowMessageBox(ProgressManager, ex.Message, "Error");
            }
        }

        /// <summary>
        /// Shows one summary box at the end of the import that lists the packages recorded in
        /// notDownloadedTasksInPackages, joined with commas, for example A, B. count tracks how
        /// many issue sections were added, and nothing is shown when it stays 0.
        /// </summary>
        public override void ShowMessageOnFinalizingImport()
        {
            System.Text.StringBuilder message = new System.Text.StringBuilder("Following errors occured during import: " + Environment.NewLine);

            int count = 0;

            if(this.notDownloadedTasksInPackages.Any())
            {
                count++;
                message.Append("In the following packages, task names have been truncated to 500 characters due to their excessive length:");
                message.Append(Environment.NewLine);
                message.Append(string.Join(", ", this.notDownloadedTasksInPackages));
            }

            if(count > 0)
            {
                this.ExceptionHandler?.ShowMessageBox(message.ToString(), "SSIS import issue");
            }
        }

        /// <summary>
        /// SSIS packages contribute no unique constraints, dependencies, relations or triggers;
        /// these methods return success with no data.
        /// </summary>
        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new UniqueConstraintsSynchronizationResult(true);
        }
        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }
        /// <summary>
        /// Numbers each package's variables first and then its package parameters in one sequence
        /// that starts at 1 and restarts for each package. For example, two variables and one
        /// parameter give positions 1, 2 and 3.
        /// </summary>
        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            List<ParameterSynchronizationObject> parameters = [];

            foreach (var package in this.Packages)
            {
                // The position restarts for each package, so parameters of different packages can
                // share the same position.
                int parameterPositionStart = 1;
                if(package.Variables != null)
                {
                    foreach (var variable in package.Variables)
                    {
                        ParameterSynchronizationObjectForSSIS parameterSynchronizationObject = new ParameterSynchronizationObjectForSSIS(variable, package, parameterPositionStart++, GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name);
                        parameters.Add(parameterSynchronizationObject);
                    }
                }
                if (package.PackageParameters != null)
                {
                    foreach (PackageParameter variable in package.PackageParameters)
                    {
                        ParameterSynchronizationObjectForSSIS parameterSynchronizationObject = new ParameterSynchronizationObjectForSSIS(variable, package, parameterPositionStart++, GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name);
                        parameters.Add(parameterSynchronizationObject);
                    }
                }
            }

            return new ParametersSynchronizationResult(true, parameters);
        }
        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new RelationsSynchronizationResult(true);
        }
        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }
    }
}
