/*
 * Reads and writes procedures and the other procedure-like objects stored in the same table.
 * Direct LINQ queries over the EF context find objects with no link to a domain class or with no
 * value for a custom field, check whether an object exists, and resolve lineage rows to procedure
 * ids. Most other reads, and all writes, go through the inherited Commands layer. Write methods
 * turn UI rows into command types and copy custom fields through CommonDBSupport. They report
 * failures through GeneralExceptionHandling or a supplied IExceptionHandler and return false or
 * null. The summary-panel Update also keeps the history caches in CommonFunctionsPanels current
 * and starts following and notifications.
 */
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Community.Services;
using Brivitro.App.History.Helpers;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree.Views;
using Brivitro.App.Notifications;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Procedures.Procedures;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;
using Microsoft.EntityFrameworkCore;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public sealed partial class ProcedureDB : Repository<Procedures>, IProcedureDB
    {
        /// <summary>
        /// The context goes to the generic base repository, which exposes the table, the context
        /// and the Commands layer used below.
        /// </summary>
        public ProcedureDB(Brivitro.Repository.EntityFrameworkModel.Context.RepositoryDbContext context) : base(context)
        {
        }

        #region EntityFramework

        /// <summary>
        /// Name of the SQL file that SqlFileReader loads. Its FIELD_NAME placeholder is filled in
        /// GetProcedureLikeObjectsNotAssignToCFQuery.
        /// </summary>
        private const string SQLFILE_GET_PROCEDURES_WITHOUT_ASSIGNED_CF = "Select.Procedures.GetProcedureLikeObjectsWithoutAssignedCF.sql";

        /// <summary>
        /// Procedure-like objects linked neither to a domain of the class nor to an area of such a
        /// domain. A link counts only when its object type matches the object's own type. The
        /// inner join drops procedures whose DatabaseId has no matching Databases row.
        /// </summary>
        private IQueryable<ObjectWithLinkForDomainArea> GetProcedureLikeObjectsNotLinkedToDomainQuery(string domainClass)
        {
            // Returns an IQueryable, so nothing runs until the public method adds its filters and
            // calls ToListAsync. The Databases columns in the projection give each row its
            // documentation details without a second query.
            return context.Procedures.Join(context.Databases, obj => obj.DatabaseId, db => db.DatabaseId, (obj, db) => new { obj, db })
                .Where(h => !context.DomainLinks.Any(link => link.Domain.Type == domainClass && link.ObjectType == h.obj.ObjectType && link.ObjectId == h.obj.ProcedureId)
                    && !context.AreaLinks.Any(link => link.Area.Domain.Type == domainClass && link.ObjectType == h.obj.ObjectType && link.ObjectId == h.obj.ProcedureId))
                .Select(h => new ObjectWithLinkForDomainArea()
                {
                    ObjectId = h.obj.ProcedureId,
                    ObjectType = h.obj.ObjectType,
                    ObjectName = h.obj.Name,
                    ObjectTitle = h.obj.Title,
                    ObjectSubtype = h.obj.Subtype,
                    ObjectSchema = h.obj.Schema,
                    ObjectDocumentationTitle = h.db.Title,
                    ObjectDocumentationClass = h.db.Class,
                    ObjectDocumentationType = h.db.Type,
                    ObjectDocumentationShowSchema = h.db.ShowSchema,
                    ObjectDocumentationShowSchemaOverride = h.db.ShowSchemaOverride,
                    ObjectDocumentationId = h.db.DatabaseId
                });
        }

        /// <summary>
        /// domainClass decides which domains' links exclude an object. The id and type filters are
        /// added to the same query, so everything runs as one statement, and the token is honoured
        /// by ToListAsync.
        /// </summary>
        public async Task<List<ObjectWithLinkForDomainArea>> GetProcedureLikeObjectsNotLinkedToDomainsAsync(string domainClass, HashSet<string> objectTypes, List<int> databaseIds, System.Threading.CancellationToken cancellationToken)
        {
            // Both filters are translated to SQL IN lists. An empty databaseIds or objectTypes set
            // returns no rows.
            return await GetProcedureLikeObjectsNotLinkedToDomainQuery(domainClass).Where(x => databaseIds.Contains(x.ObjectDocumentationId)).Where(x => objectTypes.Contains(x.ObjectType)).ToListAsync(cancellationToken);
        }

        /// <summary>
        /// The raw query must return one int per row. SqlQueryRaw&lt;int&gt; maps it to the value
        /// joined against ProcedureId.
        /// </summary>
        private IQueryable<ObjectNotAssignedToCF> GetProcedureLikeObjectsNotAssignToCFQuery(string fieldName)
        {
            // The field name is substituted into the SQL text itself rather than passed as a
            // parameter.
            string query = new Brivitro.Data.Sql.SqlServer.Helpers.SqlFileReader().ReadSqlFile(SQLFILE_GET_PROCEDURES_WITHOUT_ASSIGNED_CF)
                .ReplaceCustomParameter("FIELD_NAME", fieldName)
                .GetQuery();

            // Only procedures whose id appears in the raw SQL result are kept.
            return context.Procedures.Join(context.Databases, obj => obj.DatabaseId, db => db.DatabaseId, (obj, db) => new { obj, db })
                .Join(context.Database.SqlQueryRaw<int>(query), h => h.obj.ProcedureId, object_id => object_id, (h, object_id) => new ObjectNotAssignedToCF()
                {
                    ObjectId = h.obj.ProcedureId,
                    ObjectType = h.obj.ObjectType,
                    ObjectName = h.obj.Name,
                    ObjectTitle = h.obj.Title,
                    ObjectSubtype = h.obj.Subtype,
                    ObjectStatus = h.obj.Status,
                    ObjectSource = h.obj.Source,
                    ObjectSchema = h.obj.Schema,
                    ObjectDocumentationTitle = h.db.Title,
                    ObjectDocumentationClass = h.db.Class,
                    ObjectDocumentationType = h.db.Type,
                    ObjectDocumentationShowSchema = h.db.ShowSchema,
                    ObjectDocumentationShowSchemaOverride = h.db.ShowSchemaOverride,
                    ObjectDocumentationId = h.db.DatabaseId
                });
        }

        /// <summary>
        /// cfFieldName goes into the SQL text of the base query. The type and database filters are
        /// added on top of the joins and run in the same statement, honouring the given token.
        /// </summary>
        public async Task<List<ObjectNotAssignedToCF>> GetProcedureLikeObjectsNotAssignedToCFAsync(string cfFieldName, HashSet<string> objectTypes, List<int> databaseIds, System.Threading.CancellationToken cancellationToken)
        {
            // Empty databaseIds or objectTypes yield an empty result, not an unfiltered one.
            return await GetProcedureLikeObjectsNotAssignToCFQuery(cfFieldName).Where(x => databaseIds.Contains(x.ObjectDocumentationId)).Where(x => objectTypes.Contains(x.ObjectType))
                .ToListAsync(cancellationToken);
        }

        /// <summary>
        /// check if procedure with provided objectId exists
        /// </summary>
        public bool Exists(int objectId)
        {
            // True when any row has this id, whatever its type or status.
            return table.Any(x => x.ProcedureId == objectId);
        }

        /// <summary>
        /// Name and type must match exactly, and the search is limited to one database. A schema
        /// matches only by equality or when both sides are blank.
        /// </summary>
        public bool Exists(int databaseId, string sourceObjectSchema, string sourceObjectName, string sourceObjectType)
        {
            // Two blank schemas count as equal.
            return table.Any(x => x.DatabaseId == databaseId && x.Name == sourceObjectName && x.ObjectType == sourceObjectType
                && (x.Schema == sourceObjectSchema || (string.IsNullOrEmpty(x.Schema) && string.IsNullOrEmpty(sourceObjectSchema))));
        }

        #endregion EntityFramework

        #region repository

        public ProcedureObject GetDataById(int procedureId)
        {
            return Commands.Select.Procedures.GetObject(procedureId);
        }

        public List<ProcedureObject> GetObjectsByIDs(List<int> proceduresIDs)
        {
            return Commands.Select.Procedures.GetObjectsByIDs(proceduresIDs);
        }

        /// <summary>
        /// GetIdByName builds on this lookup, so both rely on the same name, schema and subtype
        /// matching in the command.
        /// </summary>
        public BaseDataObject GetDataByName(int databaseId, string name, string schema, string subtype)
        {
            return Commands.Select.Procedures.GetObjectsByName(databaseId, name, schema, subtype);
        }

        /// <summary>
        /// Looks an object up by external id instead of name, within one database and subtype.
        /// </summary>
        public BaseDataObject GetDataByExternalId(int databaseId, string externalId, string subtype)
        {
            return Commands.Select.Procedures.GetObjectByExternalId(databaseId, externalId, subtype);
        }

        public int GetIdByName(int databaseId, string name, string schema, string subtype)
        {
            // -1 stands for "no such procedure", the same value the duplicate check uses for none.
            return GetDataByName(databaseId, name, schema, subtype)?.Id ?? -1;
        }

        public List<BaseDataObject> GetProceduresByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType = null)
        {
            // The third argument is passed as null, and an objectType of null is passed unchanged.
            return Commands.Select.Procedures.GetObjectsByDatabase(databaseId, objectType, null);
        }

        public List<ObjectForMenuObject> GetObjectsByDatabaseForMenu(int databaseId, SharedObjectTypeEnum.ObjectType? objectType)
        {
            return Commands.Select.Procedures.GetObjectsByDatabaseForMenu(databaseId, objectType);
        }

        public ObjectForMenuObject GetObjectByIdForMenu(int objectId, SharedObjectTypeEnum.ObjectType objectType)
        {
            // All objects of the type are loaded and then searched in memory. The result is null
            // when no object has that id.
            return Commands.Select.Procedures.GetObjectsByTypeForMenu(objectType).FirstOrDefault(x => x.Id == objectId);
        }

        public List<ObjectForMenuObject> GetAllObjectsForMenu()
        {
            return Commands.Select.Procedures.GetAllObjectsForMenu();
        }

        public async Task<List<ObjectForMenuObject>> GetAllObjectsForMenuAsync()
        {
            return await Commands.Select.Procedures.GetAllObjectsForMenuAsync();
        }

        public List<ObjectForMenuObject> GetObjectsByTypeForMenu(SharedObjectTypeEnum.ObjectType objectType)
        {
            return Commands.Select.Procedures.GetObjectsByTypeForMenu(objectType);
        }

        public async Task<Dictionary<int, ObjectForMenuObject>> GetObjectsByTypeForMenuAsync(SharedObjectTypeEnum.ObjectType objectType)
        {
            // ToDictionary throws if the source returns two objects with the same Id.
            return (await Commands.Select.Procedures.GetObjectsByTypeForMenuAsync(objectType)).ToDictionary(x => x.Id, x => x);
        }

        public List<RegularObjectForSummaryView> GetObjectsByDatabaseWithoutDescription(int databaseId, SharedObjectTypeEnum.ObjectType objectType, bool notDeletedOnly = false)
        {
            return Commands.Select.Procedures.GetObjectsByDatabaseWithoutDescription(databaseId, objectType, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        /// <summary>
        /// ViewType is reduced to a flag that is true only for TreeView, and the command receives
        /// that flag, not the enum.
        /// </summary>
        public List<RegularObjectForSummaryView> GetObjectsByDomainWithoutDescription(int domainId, SharedObjectTypeEnum.ObjectType objectType, ViewType viewType, bool includeNestedAreas, int? documentationId, bool notDeletedOnly = false)
        {
            return Commands.Select.Procedures.GetObjectsByDomainWithoutDescription(domainId, objectType, viewType == ViewType.TreeView, includeNestedAreas, documentationId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        /// <summary>
        /// Same shape as the domain version: an area id, a TreeView flag, includeNestedAreas and an
        /// optional documentation id.
        /// </summary>
        public List<RegularObjectForSummaryView> GetObjectsByAreaWithoutDescription(int areaId, SharedObjectTypeEnum.ObjectType objectType, ViewType viewType, bool includeNestedAreas, int? documentationId, bool notDeletedOnly = false)
        {
            return Commands.Select.Procedures.GetObjectsByAreaWithoutDescription(areaId, objectType, viewType == ViewType.TreeView, includeNestedAreas, documentationId, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        public List<int> GetObjectsIdsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType objectType, bool notDeletedOnly = false)
        {
            return Commands.Select.Procedures.GetObjectsIdsByDatabase(databaseId, objectType, MetadataServer.CommonDBSupport.GetNotStatusValue(notDeletedOnly));
        }

        /// <summary>
        /// The type is sent as text. procedureId defaults to -1, the value used in this class for
        /// "no procedure".
        /// </summary>
        public bool CheckIfIsProcedureRecordAlreadyExists(int databaseId, string name, string schema, SharedObjectTypeEnum.ObjectType objectType, int procedureId = -1)
        {
            return Commands.Select.Procedures.CheckIfProcedureRecordAlreadyExists(databaseId, name, schema, SharedObjectTypeEnum.TypeToString(objectType), procedureId);
        }

        #endregion repository

        #region Export

        public List<ExtendedBaseDataObjectWithHost> GetObjectsByDatabaseForExport(int databaseId, SharedObjectTypeEnum.ObjectType objectType)
        {
            return Commands.Select.Procedures.GetObjectsByDatabaseForExport(databaseId, objectType);
        }

        public List<ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs)
        {
            return Commands.Select.Procedures.GetObjectsByIDsForExport(objectIDs);
        }

        public List<ObjectDocObject> GetObjectsForExportDoc(int databaseId, SharedObjectTypeEnum.ObjectType objectType)
        {
            return Commands.Select.Procedures.GetObjectsForExportDoc(databaseId, objectType);
        }

        public List<ObjectDocObject> GetObjectsByIDsDoc(List<int> objectIDs)
        {
            return Commands.Select.Procedures.GetObjectsByIDsDoc(objectIDs);
        }

        public List<SharedObjectTypeEnum.ObjectType> GetExistingObjectTypesForDatabase(List<int?> databaseIDs)
        {
            // The list is created before the query so the early return below can give an empty
            // list instead of null.
            List<SharedObjectTypeEnum.ObjectType> objectTypes = new List<SharedObjectTypeEnum.ObjectType>();

            List<string> objectTypesAsString =
                Commands.Select.Procedures.GetExistingObjectTypesForDatabase(databaseIDs);

            // A null or empty result from the query gives an empty list.
            if (objectTypesAsString == null || objectTypesAsString.Count == 0)
                return objectTypes;

            foreach (string item in objectTypesAsString)
            {
                // Type strings that do not map to a known object type are skipped.
                SharedObjectTypeEnum.ObjectType? type = SharedObjectTypeEnum.StringToType(item);
                if (type != null)
                    objectTypes.Add(type.Value);
            }

            // Order follows the command's result, and no duplicates are removed here.
            return objectTypes;
        }

        #endregion Export

        /// <summary>
        /// Writes only the fields copied in ConvertRowToItem plus custom fields. Unlike the
        /// overload below, it writes no history and starts no following or notifications.
        /// </summary>
        public bool Update(ProcedureRow row, Form owner = null)
        {
            try
            {
                Procedure procedure = ConvertRowToItem(row);
                Commands.Manipulation.Procedures.UpdateProcedureWithCustomFieldsServer(procedure);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, $"Error while updating the procedure:", owner);
                return false;
            }
        }

        public bool Update(int databaseId, int id, SharedObjectTypeEnum.ObjectType objectType, string title, Dictionary<string, CustomFieldWithValue> customFields, IHistoryInserterService historyInserterService, string description = null, string descriptionSearch = null, Form owner = null)
        {
            try
            {
                // Custom-field history is written only when a previous snapshot for this id was
                // cached; the snapshot is then replaced with the new values.
                if (CommonFunctionsPanels.CustomFieldsForHistory.TryGetValue(id, out var oldCustomFields))
                {
                    HistoryCustomFieldsHelper.InsertHistoryCustomFieldsOnTableSummary(id,
                        databaseId, customFields, oldCustomFields, objectType, historyInserterService);
                    CommonFunctionsPanels.CustomFieldsForHistory[id] = customFields;
                }
                // The type goes to the command as text. Title, both descriptions and the custom
                // fields are written in one call, after the custom-field history step above.
                Commands.Manipulation.Procedures.UpdateProcedureServer(id, SharedObjectTypeEnum.TypeToString(objectType),
                    title, description, descriptionSearch, customFields);

                // On the first save for an id, the current title is seeded as the previous title.
                if (!CommonFunctionsPanels.SummaryObjectTitleHistory.ContainsKey(id))
                {
                    CommonFunctionsPanels.SummaryObjectTitleHistory.Add(id, title);
                }

                // The history row must be written before the cached title is overwritten.
                historyInserterService.InsertHistoryRow(databaseId, id, title, null, null, "procedures",
                    HistoryGeneralHelper.CheckIfValuesDifferent(title, CommonFunctionsPanels.SummaryObjectTitleHistory[id]), false, objectType: objectType);
                CommonFunctionsPanels.SummaryObjectTitleHistory[id] = title;

                // Editing an object makes the current user follow it, and followers are then
                // notified.
                new FollowingService(App.StaticData.UnitOfWork).StartFollowingObject(objectType, id);
                new NotificationsSenderService(App.StaticData.ConcurrentUnitOfWorkFactory).SendObjectEditedNotificationToFollowersAsync(id, objectType);

                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, $"Error while updating the procedure:", owner);
                return false;
            }
        }

        /// <summary>
        /// The row is converted by ConvertObjectRowToManualProcedure, so an ObjectId of 0 is sent
        /// as no id at all.
        /// </summary>
        public int? InsertManualProcedure(ObjectRow procedure, Form owner = null)
        {
            try
            {
                // Null means the insert failed and the error was already shown.
                return Commands.Manipulation.Procedures.InsertManualProcedure(ConvertObjectRowToManualProcedure(procedure));
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while inserting manual procedure", owner);
                return null;
            }
        }

        /// <summary>
        /// Every argument is forwarded unchanged, including the updateLanguage and updateDefinition
        /// flags. True means only that the command did not throw.
        /// </summary>
        public bool UpdateManualProcedure(int procedureId, string schema, string name, string title, string type, string language,
            bool updateLanguage, string definition, bool updateDefinition, string source, Form owner = null)
        {
            try
            {
                Commands.Manipulation.Procedures.UpdateManualProcedure(procedureId, schema, name, title, type, language, updateLanguage, definition, updateDefinition, source);
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating manual procedure", owner);
                return false;
            }
        }

        /// <summary>
        /// All ids share one object type, sent as text, and the whole list goes to the command in
        /// one call.
        /// </summary>
        public bool Delete(List<int> ids, SharedObjectTypeEnum.ObjectType objectType, Form owner = null)
        {
            try
            {
                Commands.Manipulation.Procedures.DeleteProcedures(ids, SharedObjectTypeEnum.TypeToString(objectType));
                return true;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, $"Error while deleting the procedure:", owner);
                return false;
            }
        }

        #region helpers

        /// <summary>
        /// Copies only the id, type, title, descriptions, linked source and the changed domain and
        /// area links. Name, schema and definition are not part of this update.
        /// </summary>
        private Procedure ConvertRowToItem(ProcedureRow row)
        {
            Procedure procedure = new Procedure()
            {
                Id = row.Id,
                ObjectType = SharedObjectTypeEnum.TypeToString(row.ObjectType),
                Title = row.Title,
                Description = row.Description,
                DescriptionPlain = row.DescriptionPlain,
                LinkedSourceId = row.LinkedSourceId,
                UpdatedLinkedDomainsAndAreas = row.UpdatedLinkedDomainsAndAreas,
            };
            // Custom fields are copied after the basic properties so that they apply to the object
            // already built.
            CommonDBSupport.SetCustomFields(procedure, row);
            return procedure;
        }

        /// <summary>
        /// An ObjectId of 0 marks a new object and becomes a null ProcedureId. A missing DatabaseId
        /// becomes 0, and a missing Source becomes User.
        /// </summary>
        private ManualProcedure ConvertObjectRowToManualProcedure(ObjectRow row)
        {
            return new ManualProcedure()
            {
                ProcedureId = row.ObjectId == 0 ? null : row.ObjectId,
                DatabaseId = row.DatabaseId.GetValueOrDefault(),
                Name = row.Name,
                Schema = row.Schema,
                Title = row.Title,
                Description = row.Description,
                DescriptionSearch = row.DescriptionSearch,
                ObjectType = row.TypeAsString,
                Subtype = row.SubtypeAsString,
                Definition = row.Definition,
                Language = row.Language,
                Source = row.Source ?? UserTypeEnum.UserType.User
            };
        }

        /// <summary>
        /// Builds the record handed to synchronization. DescriptionPlain and DescriptionSource are
        /// both filled from DescriptionSearch. The parent type is converted to text, and the DBMS
        /// creation and modification dates come from the row.
        /// </summary>
        public ProcedureForSynchronization ConvertObjectRowToItem(ObjectRow row, int databaseId, int updateId, string status = null)
        {
            ProcedureForSynchronization procedure = new ProcedureForSynchronization()
            {
                UpdateId = updateId,
                Name = row.Name,
                Schema = row.Schema,
                Title = row.Title,
                ExternalId = row.ExternalId,
                DatabaseId = databaseId,
                ObjectType = row.TypeAsString,
                Subtype = row.SubtypeAsString,
                Description = row.Description,
                DescriptionPlain = row.DescriptionSearch,
                DescriptionSource = row.DescriptionSearch,
                Status = status,
                Definition = row.Definition,
                DefinitionChecksum = row.DefinitionChecksum,
                DefinitionParserVersion = row.DefinitionParserVersion,
                DefinitionParserSqlDialect = row.DefinitionParserSqlDialect,
                Language = row.Language,
                LinkedSourceId = row.LinkedSourceId,
                ParentObjectExternalId = row.ParentObjectExternalId,
                ParentObjectSchema = row.ParentObjectSchema,
                ParentObjectName = row.ParentObjectName,
                ParentObjectType = SharedObjectTypeEnum.TypeToString(row.ParentObjectType),
                DbmsCreationDate = row.DbmsCreationDate,
                DbmsModificationDate = row.DbmsLastModificationDate,
            };
            CommonDBSupport.SetCustomFields(procedure, row);
            // Synchronization always receives a non-null custom-field dictionary, even when the
            // row sets none.
            procedure.CustomFields ??= new Dictionary<string, CustomFieldWithValue>();

            return procedure;
        }

        #endregion helpers

        #region act

        public List<ObjectDeletedFromDatabaseObject> GetDataDeletedFromDBMS(int databaseId, string filter, bool updateEntireDocumentation, string objectType)
        {
            // When the entire documentation is updated, objects that no longer fall under the
            // filter count as removed too; otherwise only objects matching the filter are checked.
            return updateEntireDocumentation
                ? Commands.Select.Procedures.GetObjectsDeletedFromDatabase(databaseId, filter, objectType)
                : Commands.Select.Procedures.GetObjectsDeletedFromDatabaseWithoutFilter(databaseId, filter, objectType);
        }

        public bool UpdateProcedureDatabase(int procedureID, int targetDatabaseId, IExceptionHandler exceptionHandler)
        {
            // A single move is a one-element batch, so it follows the same error path as a bulk
            // move.
            return UpdateProceduresDatabase(new List<int> { procedureID }, targetDatabaseId, exceptionHandler);
        }

        /// <summary>
        /// Errors go to the supplied handler instead of GeneralExceptionHandling. All ids are moved
        /// in one command call, and false means that call threw.
        /// </summary>
        public bool UpdateProceduresDatabase(List<int> proceduresIDs, int targetDatabaseId, IExceptionHandler exceptionHandler)
        {
            try
            {
                Commands.Manipulation.Procedures.UpdateProceduresDatabase(proceduresIDs, targetDatabaseId);
                return true;
            }
            catch (Exception ex)
            {
                exceptionHandler.Handle(ex, $"Error while moving procedures to the database:");
                return false;
            }
        }

        /// <summary>
        /// The same parser version and dialect are written to every listed procedure in one call.
        /// </summary>
        public bool UpdateDefinitionParserDetails(string definitionParserVersion, string definitionParserSqlDialect, int[] procedureIds, IExceptionHandler exceptionHandler)
        {
            try
            {
                Commands.Manipulation.Procedures.UpdateDefinitionParserDetails(definitionParserVersion, definitionParserSqlDialect, procedureIds);
                return true;
            }
            catch (Exception ex)
            {
                exceptionHandler.Handle(ex, $"Error while updating the definition parser details of procedures:");
                return false;
            }
        }

        /// <summary>
        /// keyValuePairs holds the field values for one procedure. An error is shown with no owner
        /// form and is not returned to the caller.
        /// </summary>
        public void BulkCopyProcedureUpdate(int id, Dictionary<string, object> keyValuePairs)
        {
            try
            {
                Commands.Manipulation.Procedures.BulkCopyProcedureUpdateSingleProcedureUpdate(id, keyValuePairs);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating Procedures");
            }
        }

        /// <summary>
        /// Writes the same value into the field named by fieldName for every listed id. An error is
        /// shown and not returned.
        /// </summary>
        public void BulkCopyProcedureUpdate(List<int> ids, string value, string fieldName, Form owner = null)
        {
            try
            {
                Commands.Manipulation.Procedures.BulkCopyProcedureUpdate(ids, value, fieldName);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while updating Procedures", owner);
            }
        }

        #endregion act

        #region ImportLineage

        /// <summary>
        /// Each row runs its own query, and ToList runs them all before any row is changed. Blank
        /// here means null, empty or whitespace. For example, a row with no external id and schema
        /// " " matches a stored procedure with a null schema and the same database, name and type,
        /// as long as that procedure also has no external id. An unmatched row gets -1.
        /// </summary>
        public void SetSourceObjectsId(List<ImportDataLineageModel> sourceProcedureObjects)
        {
            // Objects without an external id are matched by database, name, type and schema, and
            // only against stored procedures that also lack an external id. Two blank schemas
            // count as equal. Objects with an external id are matched by database, external id and
            // type.
            sourceProcedureObjects.Select(obj => new
            {
                ImportDataLineageModel = obj,
                Exists = string.IsNullOrWhiteSpace(obj.SourceObjectExternalId) ?
                table.FirstOrDefault(x => x.DatabaseId == obj.SourceObjectDatabaseId && string.IsNullOrWhiteSpace(x.ExternalId)
                && (x.Schema == obj.SourceObjectSchema || (string.IsNullOrWhiteSpace(x.Schema) && string.IsNullOrWhiteSpace(obj.SourceObjectSchema))) && x.Name == obj.SourceObjectName && x.ObjectType == obj.SourceObjectType)
                : table.FirstOrDefault(x => x.DatabaseId == obj.SourceObjectDatabaseId && x.ExternalId == obj.SourceObjectExternalId && x.ObjectType == obj.SourceObjectType)
            })
            .ToList()
            .ForEach(item => item.ImportDataLineageModel.SourceObjectId = item.Exists != null ? item.Exists.Id : -1);
        }

        /// <summary>
        /// Fills TargetObjectId, and an unmatched row also gets -1.
        /// </summary>
        public void SetTargetObjectsId(List<ImportDataLineageModel> targetProcedureObjects)
        {
            // Uses the same matching rules as the source lookup, applied to the target fields.
            targetProcedureObjects.Select(obj => new
            {
                ImportDataLineageModel = obj,
                Exists = string.IsNullOrWhiteSpace(obj.TargetObjectExternalId) ?
                table.FirstOrDefault(x => x.DatabaseId == obj.TargetObjectDatabaseId && string.IsNullOrWhiteSpace(x.ExternalId)
                && (x.Schema == obj.TargetObjectSchema || (string.IsNullOrWhiteSpace(x.Schema) && string.IsNullOrWhiteSpace(obj.TargetObjectSchema))) && x.Name == obj.TargetObjectName && x.ObjectType == obj.TargetObjectType)
                : table.FirstOrDefault(x => x.DatabaseId == obj.TargetObjectDatabaseId && x.ExternalId == obj.TargetObjectExternalId && x.ObjectType == obj.TargetObjectType)
            })
            .ToList()
            .ForEach(item => item.ImportDataLineageModel.TargetObjectId = item.Exists != null ? item.Exists.Id : -1);
        }

        #endregion ImportLineage

        #region Synchronize

        public void SetEmptyExternalId(string name, string schema, string externalId, int databaseId, string objectType)
        {
            // The arguments are forwarded unchanged. The command decides which procedure rows they
            // select.
            Commands.Manipulation.Procedures.UpdateProcedureEmptyExternalId(name, schema, externalId, databaseId, objectType);
        }

        public void SetProcedureExist(string name, string schema, string externalId, int databaseId, string objectType)
        {
            // A blank or whitespace external id falls back to matching on name and schema.
            // Otherwise only the external id is used.
            if (string.IsNullOrWhiteSpace(externalId))
            {
                Commands.Manipulation.Procedures.SetProcedureExistOnNameAndSchema(name, schema, databaseId, objectType);
            }
            else
            {
                Commands.Manipulation.Procedures.SetProcedureExistOnExternalId(externalId, databaseId, objectType);
            }
        }

        #endregion
    }
}
