/*
 * Declares the repository contract for procedure-like objects over the Entity Framework Procedures
 * entity. Most members take a SharedObjectTypeEnum.ObjectType, so one contract serves several
 * object kinds. It covers menu, summary, export and documentation reads, manual inserts and
 * updates, deletion, and moving objects between databases. It also includes synchronization
 * conversion, lineage id filling, and queries for objects not linked to domains or not assigned to
 * a custom field. Many writes take an optional owner Form and report success as a bool.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree.Views;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using DevExpress.XtraTreeList.Nodes;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Procedures.Procedures;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IProcedureDB : IRepository<Procedures>
    {
        /// <summary>
        /// The two overloads differ in shape. This one takes a single id with a map of string keys
        /// to values, while the other takes one value and one field name for a list of ids, plus an
        /// optional owner Form.
        /// </summary>
        void BulkCopyProcedureUpdate(int id, Dictionary<string, object> keyValuePairs);
        void BulkCopyProcedureUpdate(List<int> ids, string value, string fieldName, Form owner = null);

        /// <summary>
        /// The procedureId parameter defaults to -1 when omitted. The check is keyed by database
        /// id, name, schema and object type.
        /// </summary>
        bool CheckIfIsProcedureRecordAlreadyExists(int databaseId, string name, string schema, SharedObjectTypeEnum.ObjectType objectType, int procedureId = -1);

        /// <summary>
        /// The status parameter is optional and defaults to null. The database id and update id are
        /// passed in alongside the ObjectRow.
        /// </summary>
        ProcedureForSynchronization ConvertObjectRowToItem(ObjectRow row, int databaseId, int updateId, string status = null);

        bool Delete(List<int> ids, SharedObjectTypeEnum.ObjectType objectType, Form owner = null);
        /// <summary>
        /// The two Exists overloads are keyed differently. This one takes database id, schema, name
        /// and type as strings, while the later one takes only an object id.
        /// </summary>
        bool Exists(int databaseId, string sourceObjectSchema, string sourceObjectName,
            string sourceObjectType);
        List<ObjectForMenuObject> GetAllObjectsForMenu();
        Task<List<ObjectForMenuObject>> GetAllObjectsForMenuAsync();
        BaseDataObject GetDataByExternalId(int databaseId, string externalId, string subtype);
        ProcedureObject GetDataById(int procedureId);
        BaseDataObject GetDataByName(int databaseId, string name, string schema, string subtype);
        List<ObjectDeletedFromDatabaseObject> GetDataDeletedFromDBMS(int databaseId, string filter, bool updateEntireDocumentation, string objectType);
        /// <summary>
        /// The database ids are nullable ints, so the list may contain nulls.
        /// </summary>
        List<SharedObjectTypeEnum.ObjectType> GetExistingObjectTypesForDatabase(List<int?> databaseIDs);
        int GetIdByName(int databaseId, string name, string schema, string subtype);
        ObjectForMenuObject GetObjectByIdForMenu(int objectId, SharedObjectTypeEnum.ObjectType objectType);

        /// <summary>
        /// The area and domain readers share ViewType, the nested-areas flag, a nullable
        /// documentation id and notDeletedOnly, which defaults to false.
        /// </summary>
        List<RegularObjectForSummaryView> GetObjectsByAreaWithoutDescription(int areaId, SharedObjectTypeEnum.ObjectType objectType, ViewType viewType,
            bool includeNestedAreas, int? documentationId, bool notDeletedOnly = false);
        List<ExtendedBaseDataObjectWithHost> GetObjectsByDatabaseForExport(int databaseId, SharedObjectTypeEnum.ObjectType objectType);
        /// <summary>
        /// The objectType here is nullable, so a caller may pass null instead of a type.
        /// </summary>
        List<ObjectForMenuObject> GetObjectsByDatabaseForMenu(int databaseId, SharedObjectTypeEnum.ObjectType? objectType);
        List<RegularObjectForSummaryView> GetObjectsByDatabaseWithoutDescription(int databaseId, SharedObjectTypeEnum.ObjectType objectType, bool notDeletedOnly = false);
        List<RegularObjectForSummaryView> GetObjectsByDomainWithoutDescription(int domainId, SharedObjectTypeEnum.ObjectType objectType,
            ViewType viewType, bool includeNestedAreas, int? documentationId, bool notDeletedOnly = false);
        List<ProcedureObject> GetObjectsByIDs(List<int> proceduresIDs);
        List<ObjectDocObject> GetObjectsByIDsDoc(List<int> objectIDs);
        List<ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs);
        List<ObjectForMenuObject> GetObjectsByTypeForMenu(SharedObjectTypeEnum.ObjectType objectType);
        /// <summary>
        /// The async form returns a Dictionary keyed by int, whereas the synchronous
        /// GetObjectsByTypeForMenu returns a List.
        /// </summary>
        Task<Dictionary<int, ObjectForMenuObject>> GetObjectsByTypeForMenuAsync(SharedObjectTypeEnum.ObjectType objectType);
        List<ObjectDocObject> GetObjectsForExportDoc(int databaseId, SharedObjectTypeEnum.ObjectType objectType);
        List<int> GetObjectsIdsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType objectType, bool notDeletedOnly = false);
        List<BaseDataObject> GetProceduresByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType = null);
        int? InsertManualProcedure(ObjectRow procedure, Form owner = null);
        /// <summary>
        /// This overload takes the custom fields as a map of string keys to CustomFieldWithValue
        /// and needs an IHistoryInserterService. The description, descriptionSearch and owner
        /// parameters default to null.
        /// </summary>
        bool Update(int databaseId, int id, SharedObjectTypeEnum.ObjectType objectType, string title, Dictionary<string, CustomFieldWithValue> customFields, IHistoryInserterService historyInserterService, string description = null, string descriptionSearch = null, Form owner = null);
        bool Update(ProcedureRow row, Form owner = null);
        /// <summary>
        /// The language and definition parameters are each paired with a bool flag, updateLanguage
        /// and updateDefinition, passed next to the value.
        /// </summary>
        bool UpdateManualProcedure(int procedureId, string schema, string name, string title, string type, string language,
            bool updateLanguage, string definition, bool updateDefinition, string source, Form owner = null);
        /// <summary>
        /// The single and list forms of the database move both take an IExceptionHandler and return
        /// a bool.
        /// </summary>
        bool UpdateProcedureDatabase(int procedureID, int targetDatabaseId, IExceptionHandler exceptionHandler);
        bool UpdateProceduresDatabase(List<int> proceduresIDs, int targetDatabaseId, IExceptionHandler exceptionHandler);
        bool Exists(int objectId);
        void SetSourceObjectsId(List<UserControls.InterfaceTables.Model.ImportDataLineageModel> sourceProcedureObjects);
        void SetTargetObjectsId(List<UserControls.InterfaceTables.Model.ImportDataLineageModel> targetProcedureObjects);
        /// <summary>
        /// This method and SetProcedureExist share one key: name, schema, external id, database id
        /// and object type.
        /// </summary>
        void SetEmptyExternalId(string name, string schema, string externalId, int databaseId, string objectType);
        void SetProcedureExist(string name, string schema, string externalId, int databaseId, string objectType);
        /// <summary>
        /// Both domain and custom-field queries filter by a set of object type strings and by
        /// database ids, and take a CancellationToken last.
        /// </summary>
        Task<List<ObjectWithLinkForDomainArea>> GetProcedureLikeObjectsNotLinkedToDomainsAsync(string domainClass,
            HashSet<string> objectTypes, List<int> databaseIds, System.Threading.CancellationToken cancellationToken);
        Task<List<ObjectNotAssignedToCF>> GetProcedureLikeObjectsNotAssignedToCFAsync(string cfFieldName,
            HashSet<string> objectTypes, List<int> databaseIds, System.Threading.CancellationToken cancellationToken);
        /// <summary>
        /// The parser version and dialect strings apply to an array of procedure ids, and the
        /// outcome is reported as a bool.
        /// </summary>
        bool UpdateDefinitionParserDetails(string definitionParserVersion, string definitionParserSqlDialect, int[] procedureIds, IExceptionHandler exceptionHandler);
    }
}
