/*
 * Classifies the incoming ObjectRow items of one database against the objects already stored in
 * the repository, then stages each object kind (tables, reports, procedures) into temporary import
 * tables and hands them to the unit of work for synchronization. SetObjectsProperties copies
 * stored checksum, parser version and dialect onto matching rows and assigns SynchronizeState.
 * SetToSynchronizeFlag turns that state into ToSynchronize, which the per-kind methods and the
 * ignored-object methods then read, so those later calls depend on this order. All methods share
 * the injected unit of work, parameters, query object and parallel options, and mutate the same
 * ObjectRow instances in place.
 */
using Brivitro.Data.Base.Tools;
using Brivitro.Import.ImportRepositoryOperationsCommands;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Interfaces.Tracking;
using Brivitro.Import.Models;
using Brivitro.Import.SynchronizeModels.Base;
using Brivitro.Import.Tools;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using EFCore.BulkExtensions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Brivitro.Import.Orchestration
{
    /// <summary>
    /// Holds no state of its own beyond the injected collaborators; everything it computes is
    /// written back onto the ObjectRow instances passed in or sent to the repository.
    /// </summary>
    internal class ObjectsSynchronizer
    {
        private IImportUnitOfWork ImportUnitOfWork { get; set; }
        private ISynchronizeParameters SynchronizationParameters { get; set; }
        private SynchronizeDatabaseBase SynchronizeDatabaseQuery { get; set; }
        private IImportProgressManager ImportProgressManager { get; set; }
        /// <summary>
        /// Bounds every Parallel.ForEach in this class, so its MaxDegreeOfParallelism limits both
        /// flag setting and row conversion.
        /// </summary>
        private ParallelOptions ParallelOptions { get; set; }

        public ObjectsSynchronizer(IImportUnitOfWork unitOfWork, ISynchronizeParameters synchronizationParameters, SynchronizeDatabaseBase synchronizeDatabaseQuery,
            IImportProgressManager progressManager, ParallelOptions parallelOptions)
        {
            ImportUnitOfWork = unitOfWork;
            SynchronizationParameters = synchronizationParameters;
            SynchronizeDatabaseQuery = synchronizeDatabaseQuery;
            ImportProgressManager = progressManager;
            ParallelOptions = parallelOptions;
        }

        /// <summary>
        /// Runs one row at a time and issues several repository calls per row. It returns true
        /// whenever it completes; repository failures surface as exceptions rather than as a false
        /// result.
        /// </summary>
        public bool SetObjectsProperties()
        {
            int databaseId = SynchronizationParameters.DatabaseId;

            //set if already exists and current definition checksum in system and current sql navigation info in repository
            ImportUnitOfWork.ObjectsOperations.ClearExistsFlag(databaseId, LoginStrategy.GetUserName());
            //get table objects compare collections - check externalId and name
            var tables = from x in ImportUnitOfWork.Context.Tables
                         where x.DatabaseId == databaseId
                         select new { ObjectId = x.TableId, ObjectExternalId = x.ExternalId, ObjectSchema = x.Schema, ObjectName = x.Name, x.ObjectType, x.DefinitionChecksum, x.DefinitionParserVersion, x.DefinitionParserSqlDialect };
            
            // Shaped into exactly the same anonymous type as the table query, with the same
            // property names, types and order, so the two result lists can be combined with Union.
            var proceduresWithFunctions = from x in ImportUnitOfWork.Context.Procedures
                         where x.DatabaseId == databaseId
                         select new { ObjectId = x.ProcedureId, ObjectExternalId = x.ExternalId, ObjectSchema = x.Schema, ObjectName = x.Name, x.ObjectType, x.DefinitionChecksum, x.DefinitionParserVersion, x.DefinitionParserSqlDialect };

            // Both queries are materialized first, so the union runs in memory. Anonymous types
            // compare by value, so a table row and a procedure row with identical fields would
            // collapse into one entry.
            var allObjects = tables.ToList().Union(proceduresWithFunctions.ToList()).ToList();

            //set DefinitionParserSqlDialect and consistency checksum
            foreach (ObjectRow objectRow in SynchronizationParameters.TableRows)
            {
                // Matching prefers ExternalId and falls back to schema plus name when ExternalId
                // is null or empty; the object type must match in both cases. For example, a row
                // with ExternalId "" and Schema "dbo" is looked up by schema and name only. Each
                // row is a linear scan of allObjects, so the cost grows with rows times stored
                // objects.
                var currentValues = !string.IsNullOrEmpty(objectRow.ExternalId)
                    ? allObjects.FirstOrDefault(x => x.ObjectExternalId == objectRow.ExternalId && x.ObjectType==objectRow.TypeAsString)
                    : allObjects.FirstOrDefault(x => x.ObjectSchema == objectRow.Schema && x.ObjectName == objectRow.Name && x.ObjectType == objectRow.TypeAsString);
                // Rows with no stored counterpart keep whatever checksum, version and dialect
                // values they arrived with, which later decides the checksum comparison.
                if (currentValues != null)
                {
                    objectRow.DefinitionParserSqlDialect = currentValues.DefinitionParserSqlDialect;
                    objectRow.OldDefinitionChecksum = currentValues.DefinitionChecksum;
                    objectRow.DefinitionParserVersion = currentValues.DefinitionParserVersion;
                    // Both change flags are reset for every matched row because the values were
                    // just copied from storage, so at this point nothing differs.
                    objectRow.WasDefinitionParserVersionChanged = false;
                    objectRow.WasDefinitionParserSqlDialectChanged = false;
                }

                // These calls are made for every row, matched or not, each with the current user
                // name from LoginStrategy. Since ClearExistsFlag ran for the whole database before
                // the loop, this per-row call is what marks objects present in the incoming rows.
                ImportUnitOfWork.ObjectsOperations.SetExternalIdForEmptyValues(objectRow.Name, objectRow.Schema, objectRow.ExternalId,
                    databaseId, objectRow.ObjectTypeValue, LoginStrategy.GetUserName());
                ImportUnitOfWork.ObjectsOperations.SetObjectExistFlag(objectRow.Name, objectRow.Schema, objectRow.ExternalId,
                    databaseId, objectRow.ObjectTypeValue, LoginStrategy.GetUserName());

                // Runs after the repository updates above, so CheckSynchronizationStatus sees the
                // external id and exists flag already written for this row.
                SetSynchronizeState(objectRow, databaseId);
            }
            return true;
        }

        /// <summary>
        /// Only New, Update and Reimport yield true; Ignore, Unchanged and any other state yield
        /// false. Each iteration writes only its own row, so the parallel loop needs no locking
        /// when the rows are distinct instances.
        /// </summary>
        public void SetToSynchronizeFlag(IEnumerable<ObjectRow> rows)
        {
            Parallel.ForEach(rows, ParallelOptions, (row) =>
            {
                row.ToSynchronize = row.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New
                || row.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Update
                || row.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Reimport;
            });
        }

        /// <summary>
        /// Asks the repository for a one-letter status, using the checksum comparison and the DBMS
        /// modification date, and maps it onto the row's state.
        /// </summary>
        private void SetSynchronizeState(ObjectRow objectRow, int databaseId)
        {
            var isObjectDefinitionCheckSumTheSame = IsObjectDefinitionCheckSumTheSame(objectRow);

            var synchronizeStatus = ImportUnitOfWork.ObjectsOperations.CheckSynchronizationStatus(objectRow.Name, objectRow.Schema, objectRow.ExternalId,
                databaseId, objectRow.DbmsLastModificationDate, objectRow.ObjectTypeValue, isObjectDefinitionCheckSumTheSame);

            // Any code other than the four below leaves SynchronizeState as it was before this
            // call.
            switch (synchronizeStatus)
            {
                case "I":
                    objectRow.SynchronizeState = SynchronizeStateEnum.SynchronizeState.Ignore;
                    break;
                case "N":
                    objectRow.SynchronizeState = SynchronizeStateEnum.SynchronizeState.New;
                    break;
                // For "S" the state depends on the import mode: Update on a full import, Unchanged
                // otherwise. The row's FullImport is set to true in both cases, independent of the
                // parameter.
                case "S":
                    objectRow.SynchronizeState = objectRow.SynchronizeState = SynchronizationParameters.FullImport ?
                        SynchronizeStateEnum.SynchronizeState.Update : SynchronizeStateEnum.SynchronizeState.Unchanged;
                    objectRow.FullImport = true;
                    break;
                case "U":
                    objectRow.SynchronizeState = SynchronizeStateEnum.SynchronizeState.Update;
                    break;
                default:
                    break;
            }
            // Snapshots the classification so it survives later changes to SynchronizeState.
            objectRow.StateBeforeSynchronization = objectRow.SynchronizeState;
        }

        /// <summary>
        /// Blank values on both sides count as equal even when they differ. For example, null
        /// against "  " gives true through the first clause, "abc" against "abc" gives true through
        /// the second, and null against "abc" gives false.
        /// </summary>
        private static bool IsObjectDefinitionCheckSumTheSame(ObjectRow objectRow)
        {
            return ((String.IsNullOrWhiteSpace(objectRow.OldDefinitionChecksum) && String.IsNullOrWhiteSpace(objectRow.DefinitionChecksum))
                                    || (objectRow.OldDefinitionChecksum == objectRow.DefinitionChecksum));
        }

        /// <summary>
        /// Progress is reported before the query runs, so the step shows while the details are
        /// being fetched.
        /// </summary>
        public void GetObjectsDetails()
        {
            ImportProgressManager.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.RetrievingObjectsDetails);
            SynchronizeDatabaseQuery.GetObjectsDetails();
        }

        /// <summary>
        /// Returns the count from SynchronizeObjects, or 0 when no table row is flagged, in which
        /// case nothing is inserted or synchronized.
        /// </summary>
        public int SynchronizeTables(IEnumerable<ObjectRow> objectRows, DateTime? serverTime)
        {
            var databaseId = SynchronizationParameters.DatabaseId;
            var updateId = SynchronizationParameters.UpdateId;
            var productVersion =SynchronizationParameters.ProductVersion;
            var licenceId = SynchronizationParameters.LicenseId;
            var product = SynchronizationParameters.Product;
            var saveToHistory = SynchronizationParameters.IsSavingHistoryEnabled;
            var forbiddenCfName = SynchronizationParameters.ForbiddenCfName;
            // Local file imports are always treated as append-only, whatever AppendOnlyImport
            // says.
            var appendOnlyImport = SynchronizationParameters.AppendOnlyImport || SynchronizationParameters.IsLocalFileImport;
            var userSynchronzing = SynchronizationParameters.UserSynchronzing;
            var hasParentObjects = SynchronizationParameters.HasParentObjects;
            // Only the table path passes this catalog flag to SynchronizeObjects.
            bool isCatalogSource = SharedDatabaseTypeEnum.IsCatalogConnector(SynchronizationParameters.Type);
            var tables = objectRows.Where(x => SharedObjectTypeEnum.TypeTableName(x.ObjectTypeValue) == "tables").ToList();
            // The extraction count includes every table row, flagged or not.
            ImportProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.SchemaExtraction, tables.Count());
            // Restrictions are set from all tables, not just the flagged ones.
            SynchronizeDatabaseQuery.Commands.SetRestrictionsForTables(tables);
            var tablesToSynchronize = tables.Where(x => x.ToSynchronize).ToList();
            // Definitions are fetched sequentially, and only for flagged rows that lack one,
            // before the parallel conversion reads them.
            foreach (var table in tablesToSynchronize.Where(x => String.IsNullOrEmpty(x.Definition)))
            {
                table.Definition = SynchronizeDatabaseQuery.GetDefinitionForObject(table);
            }

            // A ConcurrentBag is used because the parallel loop adds from several threads;
            // insertion order is not preserved.
            ConcurrentBag<TmpImportTables> objectsToSynchronize = new ConcurrentBag<TmpImportTables>();
            Parallel.ForEach(tablesToSynchronize, ParallelOptions, (table) =>
            {
                objectsToSynchronize.Add(SynchronizationItemConverters.ConvertObjectRowToTableForSynchronization(table, SynchronizationParameters.DatabaseId, SynchronizationParameters.UpdateId));
            });

            if (objectsToSynchronize.IsEmpty)
            {
                return 0;
            }

            // The converted rows are bulk-inserted into the staging table first;
            // SynchronizeObjects then works on those staged rows for this database and update id.
            ImportUnitOfWork.Context.BulkInsert(objectsToSynchronize, ImportUnitOfWork.BulkConfig);
            // The command set passed in selects the table-specific operations inside the shared
            // SynchronizeObjects call.
            var commands = new TmpImportTablesOperationsCommands();
            ImportProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.SchemaLoading, objectsToSynchronize.Count);
            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.ImportTables);
            return ImportUnitOfWork.TmpImportObjectsOperations.SynchronizeObjects(commands, databaseId, updateId, licenceId, product, productVersion, saveToHistory, serverTime,
                forbiddenCfName, appendOnlyImport, userSynchronzing, hasParentObjects, isCatalogSource);
        }

        /// <summary>
        /// Follows the table path, but sets no restrictions, fetches no definitions and passes no
        /// catalog flag.
        /// </summary>
        public int SynchronizeReports(IEnumerable<ObjectRow> objectRows, DateTime? serverTime)
        {
            var databaseId = SynchronizationParameters.DatabaseId;
            var updateId = SynchronizationParameters.UpdateId;
            var productVersion = SynchronizationParameters.ProductVersion;
            var licenceId = SynchronizationParameters.LicenseId;
            var product = SynchronizationParameters.Product;
            var saveToHistory = SynchronizationParameters.IsSavingHistoryEnabled;
            var forbiddenCfName = SynchronizationParameters.ForbiddenCfName;
            var appendOnlyImport = SynchronizationParameters.AppendOnlyImport || SynchronizationParameters.IsLocalFileImport;
            var userSynchronzing = SynchronizationParameters.UserSynchronzing;
            var hasParentObjects = SynchronizationParameters.HasParentObjects;
            // This is a deferred query, so Count() and the Where below each enumerate objectRows
            // again.
            var reports = objectRows.Where(x => SharedObjectTypeEnum.TypeTableName(x.ObjectTypeValue) == "reports");
            ImportProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.SchemaExtraction, reports.Count());
            var reportsToSynchronize = reports.Where(x => x.ToSynchronize);
            ConcurrentBag<TmpImportReports> reportsToSynchronizeBag = new ConcurrentBag<TmpImportReports>();
            Parallel.ForEach(reportsToSynchronize, ParallelOptions, (report) =>
            {
                reportsToSynchronizeBag.Add(SynchronizationItemConverters.ConvertObjectRowToReportForSynchronization(report, SynchronizationParameters.DatabaseId, SynchronizationParameters.UpdateId));
            });

            if (reportsToSynchronizeBag.IsEmpty)
            {
                return 0;
            }

            ImportUnitOfWork.Context.BulkInsert(reportsToSynchronizeBag, ImportUnitOfWork.BulkConfig);
            var commands = new TmpImportReportsOperationsCommands();
            ImportProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.SchemaLoading, reportsToSynchronizeBag.Count);
            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.ImportReports);
            return ImportUnitOfWork.TmpImportObjectsOperations.SynchronizeObjects(commands, databaseId, updateId, licenceId, product, productVersion, saveToHistory, serverTime,
                forbiddenCfName, appendOnlyImport, userSynchronzing, hasParentObjects);
        }

        /// <summary>
        /// Procedure definitions are not filled here; UpdateProceduresDefinitions fills the blank
        /// ones later using synchronized parameters.
        /// </summary>
        public int SynchronizeProcedures(IEnumerable<ObjectRow> objectRows, DateTime? serverTime)
        {
            var databaseId = SynchronizationParameters.DatabaseId;
            var updateId = SynchronizationParameters.UpdateId;
            var productVersion = SynchronizationParameters.ProductVersion;
            var licenceId = SynchronizationParameters.LicenseId;
            var product = SynchronizationParameters.Product;
            var saveToHistory = SynchronizationParameters.IsSavingHistoryEnabled;
            var forbiddenCfName = SynchronizationParameters.ForbiddenCfName;
            var appendOnlyImport = SynchronizationParameters.AppendOnlyImport || SynchronizationParameters.IsLocalFileImport;
            var userSynchronzing = SynchronizationParameters.UserSynchronzing;
            var hasParentObjects = SynchronizationParameters.HasParentObjects;
            var procedures = objectRows.Where(x => SharedObjectTypeEnum.TypeTableName(x.ObjectTypeValue) == "procedures");
            ImportProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.SchemaExtraction, procedures.Count());
            var proceduresToSynchronize = procedures.Where(x => x.ToSynchronize);

            // Restrictions are set and definition queries are prepared from all procedure rows
            // before conversion, even when none is flagged.
            SynchronizeDatabaseQuery.Commands.SetRestrictionsForProcedures(procedures);
            SynchronizeDatabaseQuery.PrepareQueriesForGettingProcedureDefinitions();

            ConcurrentBag<TmpImportProcedures> objectsToSynchronize = new ConcurrentBag<TmpImportProcedures>();
            Parallel.ForEach(proceduresToSynchronize, ParallelOptions, (procedure) =>
            {
                objectsToSynchronize.Add(SynchronizationItemConverters.ConvertObjectRowToProcedureForSynchronization(procedure, SynchronizationParameters.DatabaseId, SynchronizationParameters.UpdateId));
            });

            if (objectsToSynchronize.IsEmpty)
            {
                return 0;
            }

            // Unlike tables and reports, progress is reported here before the bulk insert rather
            // than after it.
            ImportProgressManager?.UpdateRowObjects(ImportProgressTaskEnum.ImportProgressTask.SchemaLoading, objectsToSynchronize.Count);
            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.ImportProcedures);
            ImportUnitOfWork.Context.BulkInsert(objectsToSynchronize, ImportUnitOfWork.BulkConfig);
            var commands = new TmpImportProceduresOperationsCommands();
            return ImportUnitOfWork.TmpImportObjectsOperations.SynchronizeObjects(commands, databaseId, updateId, licenceId, product, productVersion, saveToHistory, serverTime,
                forbiddenCfName, appendOnlyImport, userSynchronzing, hasParentObjects);
        }

        /// <summary>
        /// Rebuilds definitions only for procedure rows whose Definition is blank, using the
        /// parameters that belong to each procedure.
        /// </summary>
        public void UpdateProceduresDefinitions(IEnumerable<ObjectRow> objectRows, List<ParameterSynchronizationObject> synchronizedParameters)
        {
            var updateRows = objectRows.Where(x => SharedObjectTypeEnum.TypeTableName(x.ObjectTypeValue) == "procedures" &&
                String.IsNullOrWhiteSpace(x.Definition)).ToList();

            foreach (var procedureObject in updateRows)
            {
                // Parameters are matched by ExternalId when the row has one, otherwise by name and
                // schema, where two blank schemas count as equal (null against "" matches). A
                // parameter with a null ObjectObjectType matches any object type.
                var parameters = !String.IsNullOrWhiteSpace(procedureObject.ExternalId)
                    ? synchronizedParameters.Where(x => x.ObjectExternalId == procedureObject.ExternalId
                        && (x.ObjectObjectType == null || x.ObjectObjectType == procedureObject.TypeAsString)).ToList()
                    : synchronizedParameters.Where(x => x.ProcedureName == procedureObject.Name
                            && ((x.ProcedureSchema == procedureObject.Schema || (String.IsNullOrWhiteSpace(x.ProcedureSchema) && String.IsNullOrWhiteSpace(procedureObject.Schema)))
                            && (x.ObjectObjectType == null || x.ObjectObjectType == procedureObject.TypeAsString))).ToList();
                procedureObject.Definition = SynchronizeDatabaseQuery.GetDefinitionForProcedureObject(procedureObject, parameters);
            }

            // Storage is touched only if at least one row now has a definition, but the full
            // updateRows list is passed, including rows that are still blank.
            if (updateRows?.Where(x => !String.IsNullOrWhiteSpace(x.Definition))?.Any() == true)
            {
                ImportUnitOfWork.ProceduresOperations.UpdateProceduresDefinitions(updateRows, SynchronizationParameters.DatabaseId, SynchronizationParameters.UpdateId);
            }
        }

        /// <summary>
        /// Both helpers always return true, so the &amp;&amp; never short-circuits and both always
        /// run, removal first.
        /// </summary>
        public bool SynchronizeIgnoredObjects(List<ObjectRow> rows)
        {
            ImportProgressManager?.UpdateRowProgress(ImportProgressStepEnum.ImportProgressStep.UpdatingIgnoredObjects);
            return RemoveFromIgnored(rows) && AddToIgnored(rows);
        }

        /// <summary>
        /// SetToSynchronizeFlag sets false for every Ignore row, so only rows whose ToSynchronize
        /// was set to true afterwards reach this filter. Without AsOrdered, the resulting list
        /// order is not guaranteed, and the repository call is made even when the list is empty.
        /// </summary>
        public bool RemoveFromIgnored(List<ObjectRow> rows)
        {
            var ignoredObjects = rows.AsParallel().Where(x => x.ToSynchronize && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Ignore)
                .Select(x => SynchronizationItemConverters.ConvertObjectRowToIgnoredObject(SynchronizationParameters.DatabaseId, x)).ToList();
            ImportUnitOfWork.IgnoredObjectsOperations.RemoveFromIgnored(ignoredObjects);
            return true;
        }

        /// <summary>
        /// SetToSynchronizeFlag sets true for every New row, so only New rows whose ToSynchronize
        /// was cleared afterwards are recorded here as ignored.
        /// </summary>
        public bool AddToIgnored(List<ObjectRow> rows)
        {
            var ignoredObjects = rows.AsParallel().Where(x => !x.ToSynchronize && x.SynchronizeState == SynchronizeStateEnum.SynchronizeState.New)
                .Select(x => SynchronizationItemConverters.ConvertObjectRowToIgnoredObject(SynchronizationParameters.DatabaseId, x)).ToList();
            ImportUnitOfWork.IgnoredObjectsOperations.BulkInsertIgnoredObjects(ignoredObjects);
            return true;
        }
    }
}
