using System;
using System.Linq;
using System.Windows.Forms;
using Autofac;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.CustomFields;
using Brivitro.App.Data;
using Brivitro.App.Databases.Services;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Enums;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Synchronization.Tools;
using Brivitro.App.UserControls.ImportProgress;
using Brivitro.Helpers.Threading;
using Brivitro.Import.Enums;
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.Import.Models.Synchronization;
using Brivitro.Import.Tools;
using Brivitro.Tracking.Models;
using Newtonsoft.Json;

namespace Brivitro.App.Synchronization
{
    /// <summary>
    /// Documents one source into the repository, in the steps of the import screen: connect to the
    /// row's source, count what it holds per schema and object type (the schema tree,
    /// DatabaseRow.ImportSchemas), turn the chosen schemas into the row's filter, and import through
    /// SynchronizeDatabase. A row without an Id is a new documentation and is added to the
    /// repository before its objects.
    /// </summary>
    public class DocumentationImport
    {
        private readonly IExceptionHandler exceptionHandler;

        public DocumentationImport(DatabaseRow databaseRow, IExceptionHandler exceptionHandler)
        {
            DatabaseRow = databaseRow;
            this.exceptionHandler = exceptionHandler;
        }

        public DatabaseRow DatabaseRow { get; }

        /// <summary>
        /// The support of the row's source type, from DatabaseSupportFactory.
        /// </summary>
        public IDatabaseSupport DatabaseSupport => DatabaseRow.DatabaseSupport;

        /// <summary>
        /// Opens the row's connection and reads the server's version, which the support checks;
        /// the type the check gives becomes the row's type. An unsupported version closes the
        /// connection and fails.
        /// </summary>
        public ConnectionResult Connect(Form owner = null)
        {
            DatabaseRow.CloseConnection();
            ConnectionResult result = DatabaseRow.TryConnection(exceptionHandler);
            if (!result.IsSuccess)
            {
                return result;
            }

            DatabaseRow.DbmsVersion = DatabaseSupport.GetDbmsVersion(DatabaseRow.Connection);
            var type = DatabaseSupport.CheckVersion(DatabaseRow.Connection, DatabaseRow.DatabaseVersionUpdate, owner);
            if (type == null)
            {
                DatabaseRow.CloseConnection();
                return new ConnectionResult(null, $"This version of {DatabaseSupport.FriendlyDisplayName} is not supported.", failedConnection: true);
            }
            DatabaseRow.Type = type;
            return result;
        }

        /// <summary>
        /// Counts the objects of the connected source per schema and type, with every type the
        /// source offers, and builds the schema tree from the counts; the row's filter then
        /// preselects it. A count that fails is reported by the reader and leaves its types out.
        /// </summary>
        public bool LoadSchemas()
        {
            var filter = DatabaseRow.Filter;
            DatabaseRow.Filter = new FilterRulesCollection
            {
                Rules = DatabaseSupport.GetFilterObjectTypes().Concat(DatabaseSupport.GetServerLevelFilterObjectTypes()).Distinct()
                    .Select(type => new FilterRule { ObjectType = type, RuleType = FilterRuleType.Include, RuleSource = FilterRuleSource.DatabaseImportFilters })
                    .ToList()
            };
            try
            {
                var synchronizeModel = DatabaseSupport.GetSynchronizeModel(CreateSynchronizeParameters(null, !DatabaseRow.Id.HasValue));
                synchronizeModel.ObjectsCounter = new ObjectsCounter();
                synchronizeModel.Commands.CountObjectsQuery().ForEach(query => synchronizeModel.CountObjects(query));
                DatabaseRow.Filter = filter;
                return SchemaFilterTreeHelper.GetSchemas(synchronizeModel, DatabaseRow, DatabaseSupport);
            }
            finally
            {
                DatabaseRow.Filter = filter;
            }
        }

        /// <summary>
        /// The row's filter from the schemas and types selected in the tree: a schema's types are
        /// included in that schema, the types of the server-level entry everywhere. The types
        /// selected for future schemas are returned, for the documentation to keep.
        /// </summary>
        public FutureSchemaFilterTypes SetFilterFromSchemas()
        {
            var selectedSchemas = DatabaseRow.ImportSchemas.Where(schema => schema.IsSelected).ToList();
            DatabaseRow.Filter = new FilterRulesCollection
            {
                Rules = selectedSchemas.Where(schema => schema.SchemaImportObjectType != SchemaImportObjectType.FutureSchemas)
                    .SelectMany(schema => schema.ImportSchemaTypes.Where(type => type.IsSelected && type.FilterObjectType.HasValue).Select(type =>
                    {
                        bool isSchema = schema.SchemaImportObjectType == SchemaImportObjectType.NoType;
                        return new FilterRule
                        {
                            ObjectType = type.FilterObjectType.Value,
                            RuleType = FilterRuleType.Include,
                            RuleSource = isSchema ? FilterRuleSource.Schema : FilterRuleSource.DatabaseImportFilters,
                            Schema = isSchema ? schema.SchemaName : string.Empty,
                            Name = string.Empty
                        };
                    }))
                    .ToList()
            };
            return new FutureSchemaFilterTypes
            {
                FutureSchemaTypes = selectedSchemas.Where(schema => schema.SchemaImportObjectType == SchemaImportObjectType.FutureSchemas)
                    .SelectMany(schema => schema.ImportSchemaTypes.Where(type => type.IsSelected && type.FilterObjectType.HasValue).Select(type => type.FilterObjectType.Value))
                    .ToList()
            };
        }

        /// <summary>
        /// The parameters of one import of the row, with the row's import options where its
        /// source offers them, a fresh cancel flag and no custom fields imported.
        /// </summary>
        public SynchronizeParameters CreateSynchronizeParameters(IImportProgressManager progressManager, bool isDbAdded,
            ImportTypeEnum.ImportType importType = ImportTypeEnum.ImportType.Desktop)
        {
            return new SynchronizeParameters
            {
                DatabaseRow = DatabaseRow,
                IsDbAdded = isDbAdded,
                DbSynchLocker = new Locker(),
                ImportProgressManager = progressManager,
                DesktopExceptionHandler = exceptionHandler,
                ObjectsCustomFields = new ObjectsCustomFields(null),
                ImportAutomaticLineage = DatabaseRow.ImportAutomaticLineage == true,
                ImportCopyHistory = DatabaseRow.ImportCopyHistory == true,
                ImportRowCountAndStatistics = DatabaseRow.ImportBasicStatistics == true && DatabaseSupport.CanImportRowCountAndStatistics,
                ImportReportsUsage = DatabaseRow.ImportReportsUsage == true && DatabaseSupport.CanImportReportsUsage,
                ImportDependencies = DatabaseSupport.CanImportDependencies,
                FullImport = isDbAdded || DatabaseRow.ForceFullReimport || DatabaseSupport.ShouldForceFullReimport,
                HasImportUsingCustomFields = DatabaseSupport.HasImportUsingCustomFields,
                HasParentObjects = DatabaseSupport.HasParentObjects,
                ImportGuid = Guid.NewGuid(),
                ImportType = importType,
                LicenseId = StaticData.CurrentLicenseId,
                ProductVersion = StaticData.ProductVersion,
                NavigationDataLayerController = BrivitroDesktopController.Container?.ResolveOptional<INavigationDataLayerController>()
            };
        }

        /// <summary>
        /// Imports the connected source with the row's filter: a new documentation is added to the
        /// repository (with the future-schema types), an existing one gets the filter. The import's
        /// parameters, with what <paramref name="setOptions"/> sets on them once the documentation
        /// stands (a commands file's options), are recorded as a schema update (of the scheduler's
        /// execution, if any), and the import runs through SynchronizeDatabase on the caller's
        /// thread, from a commands file after its reader's preparations. True when the import ended
        /// without error; errors go to the exception handler.
        /// </summary>
        public bool Synchronize(IImportProgressManager progressManager, BackgroundWorkerManager backgroundWorkerManager,
            FutureSchemaFilterTypes futureSchemaFilterTypes = null, ImportTypeEnum.ImportType importType = ImportTypeEnum.ImportType.Desktop, Form owner = null,
            Action<SynchronizeParameters> setOptions = null, long? executionId = null)
        {
            bool isDbAdded = !DatabaseRow.Id.HasValue;
            try
            {
                var scope = BrivitroDesktopController.Container;
                if (isDbAdded ? !scope.Resolve<IDatabaseAddingService>().InsertDatabase(DatabaseRow, true, exceptionHandler, owner)
                    : !scope.Resolve<IDatabaseUpdateService>().UpdateFilter(DatabaseRow.Id, DatabaseRow.GetFilter(true), exceptionHandler))
                {
                    return false;
                }
                if (futureSchemaFilterTypes?.FutureSchemaTypes?.Any() == true)
                {
                    StaticData.UnitOfWork.Database.UpdateDocumentationFutureSchemaFilterTypes(DatabaseRow.IdValue, JsonConvert.SerializeObject(futureSchemaFilterTypes));
                }

                var synchronizeParameters = CreateSynchronizeParameters(progressManager, isDbAdded, importType);
                setOptions?.Invoke(synchronizeParameters);
                var synchronizeDatabase = new SynchronizeDatabase(synchronizeParameters, DatabaseSupport.GetSynchronizeModel(synchronizeParameters));
                synchronizeParameters.UpdateId = StaticData.UnitOfWork.SchemaImportsAndChanges.InsertSchemaUpdateRow(DatabaseRow, importType, ApplicationNameEnum.ApplicationName.Desktop,
                    synchronizeParameters.ImportGuid, executionId, isDbAdded ? SchemaUpdateTypeEnum.SchemaUpdateType.Import : SchemaUpdateTypeEnum.SchemaUpdateType.Update, owner);
                (progressManager as ImportProgressManager)?.SetDataSource(synchronizeParameters.ImportAutomaticLineage, synchronizeParameters.UpdateId, !isDbAdded, DatabaseRow.ParseSQL == true,
                    synchronizeParameters.ImportRowCountAndStatistics, synchronizeParameters.ImportReportsUsage,
                    new TrackingConnectionParameters(DatabaseRow.Type?.ToString(), ConnectionTypeService.GetConnectionType(DatabaseRow), DatabaseRow.SSHConnectionDetails?.UseSSH),
                    new TrackingImportParameters(synchronizeParameters.ImportGuid, synchronizeParameters.UpdateId, importType));

                synchronizeDatabase.SetBackgroundWorkerManager(backgroundWorkerManager, progressManager);
                if (importType == ImportTypeEnum.ImportType.Desktop || synchronizeDatabase.PreCmdImportOperations())
                {
                    synchronizeDatabase.Synchronize(backgroundWorkerManager, progressManager, DateTime.UtcNow, owner);
                }
                else
                {
                    DatabaseRow.ConnectAndSynchronizeState = SynchConnectStateEnum.SynchConnectStateType.Error;
                }
                StaticData.UnitOfWork.SchemaImportsAndChanges.UpdateSchemaUpdateEndTime(synchronizeParameters.UpdateId);
                (progressManager as ImportProgressManager)?.SynchronizationCompleted();
                return DatabaseRow.ConnectAndSynchronizeState != SynchConnectStateEnum.SynchConnectStateType.Error;
            }
            catch (Exception ex)
            {
                exceptionHandler?.Handle(ex, $"Error while importing {DatabaseRow.Title ?? DatabaseRow.Name}:", owner);
                return false;
            }
        }
    }
}
