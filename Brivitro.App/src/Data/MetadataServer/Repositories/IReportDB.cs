/*
 * Declares the data-access contract for report objects kept in the metadata repository, on top of
 * the generic repository over the Reports entity. Its members look up reports, their columns and
 * parameters, shape them for menus, summaries and exports, and update, delete or move them between
 * databases. Some reads come in both blocking and Task-returning forms. Writes that may show UI
 * accept an optional Form owner, which defaults to null.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Common;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree.Views;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CustomFields;
using Brivitro.App.UserControls.InterfaceTables.Model;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Import.Enums;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.Import.Models;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.History;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Model.Data.Reports;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    /// <summary>
    /// Only report-specific members are added here; basic entity access comes through
    /// IRepository&lt;Reports&gt;, whose behaviour is not defined in this interface.
    /// </summary>
    public interface IReportDB : IRepository<Reports>
    {
        /// <summary>
        /// Two bulk-update shapes. This one takes a list of ids with one value and one field name.
        /// The next takes one id with a map of field names to values, and can join a caller's
        /// DbTransaction when one is passed instead of the null default.
        /// </summary>
        void BulkCopyReportsUpdate(List<int> ids, string value, string fieldName, Form owner = null);
        void BulkCopyReportsUpdateSingle(int id, Dictionary<string, object> keyValuePairs, DbTransaction transaction = null, Form owner = null);

        /// <summary>
        /// Builds a ReportForSynchronization from an ObjectRow plus the database id, a status
        /// string and an update id. ITableDB declares the same signature returning
        /// TableForSynchronization, so synchronization code can treat both kinds alike.
        /// </summary>
        ReportForSynchronization ConvertObjectRowToItem(ObjectRow row, int databaseId, string status, int updateId);

        /// <summary>
        /// The bool result reports the outcome of a batch delete. The object type is passed with
        /// the ids, so one call covers ids of one type.
        /// </summary>
        bool Delete(List<int> ids, SharedObjectTypeEnum.ObjectType objectType, Form owner = null);

        List<ObjectForMenuObject> GetAllObjectsForMenu();
        Task<List<ObjectForMenuObject>> GetAllObjectsForMenuAsync();
        /// <summary>
        /// The object type is nullable, so callers may leave it unspecified when listing one
        /// database's objects for the menu.
        /// </summary>
        List<ObjectForMenuObject> GetByDatabaseForMenu(int databaseId, SharedObjectTypeEnum.ObjectType? objectType);
        ColumnObject GetColumn(int reportId, int columnId, bool notDeletedOnly = false);
        /// <summary>
        /// Lookups returning int? give callers a possibly absent id, which must be checked for null
        /// before use.
        /// </summary>
        int? GetColumnIdByExternalId(int databaseId, string externalId);
        /// <summary>
        /// The optional objectExternalId lets the caller narrow a column lookup by name with the
        /// owning object's external id.
        /// </summary>
        int? GetColumnIdByName(int databaseId, string schema, string tableName, string objectType, string columnName,
            string objectExternalId = null);
        List<ColumnObject> GetColumns(int reportId, bool notDeletedOnly = false);
        List<ColumnObject> GetColumnsByName(int reportId, bool notDeletedOnly = false);
        List<ColumnWithDataLinksObject> GetColumnsWithDataLinks(int reportId, bool notDeletedOnly = false);
        ReportObject GetDataById(int reportId);
        List<ObjectDeletedFromDatabaseObject> GetDataDeletedFromDBMS(int databaseId, string filter, string objectType);
        /// <summary>
        /// Takes nullable database ids, so the list can carry null entries alongside real ids.
        /// </summary>
        List<SharedObjectTypeEnum.ObjectType> GetExistingObjectTypesForDatabase(
            List<int?> databaseIDs);
        ObjectForMenuObject GetObjectByIdForMenu(int objectId, SharedObjectTypeEnum.ObjectType objectType);
        int? GetObjectIdByExternalId(int databaseId, string externalId, string objectType);
        int? GetObjectIdByName(int databaseId, string schema, string name, string objectType);
        /// <summary>
        /// The parameter order here is includeNestedAreas then viewType. ITableDB's matching method
        /// takes viewType first, so positional calls cannot be copied between the two interfaces.
        /// </summary>
        List<RegularObjectForSummaryView> GetObjectsByAreaWithoutDescription(int areaId,
            SharedObjectTypeEnum.ObjectType objectType, bool includeNestedAreas, ViewType viewType, int? documentationId,
            bool notDeletedOnly = false);
        List<RegularObjectForSummaryView> GetObjectsByDatabaseWithoutDescription(int databaseId,
            SharedObjectTypeEnum.ObjectType objectType, bool notDeletedOnly = false);
        List<RegularObjectForSummaryView> GetObjectsByDomainWithoutDescription(int domainId,
            SharedObjectTypeEnum.ObjectType objectType, bool includeNestedAreas, ViewType viewType, int? documentationId, bool notDeletedOnly = false);
        List<ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs);
        List<ObjectForMenuObject> GetObjectsByTypeForMenu(SharedObjectTypeEnum.ObjectType objectType);
        /// <summary>
        /// Unlike the blocking GetObjectsByTypeForMenu, which returns a list, the async form
        /// returns objects keyed by an int, ready for lookup.
        /// </summary>
        Task<Dictionary<int, ObjectForMenuObject>> GetObjectsByTypeForMenuAsync(SharedObjectTypeEnum.ObjectType objectType);
        List<int> GetObjectsIdsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType objectType, bool notDeletedOnly = false);
        ParameterObject GetParameter(int reportId, int parameterId, bool notDeletedOnly = false);
        List<ParameterObject> GetParameters(int reportId, bool notDeletedOnly = false);
        List<ParameterObject> GetParametersByName(int databaseId, string parameterName, string procedureName, string procedureSchema, string procedureExternalId = null, bool notDeletedOnly = false);
        /// <summary>
        /// Returns a BindingList of ParameterRow, suited to Windows Forms data binding. A
        /// CustomFieldsSupport can be supplied to shape custom-field handling; it defaults to null.
        /// </summary>
        BindingList<ParameterRow> GetParametersWithCustomFieldsSupport(int reportId, bool notDeletedOnly = false, CustomFieldsSupport customFieldsSupport = null);
        List<ParameterWithReferenceObject> GetParametersWithDataLinks(int reportId, bool notDeletedOnly = false);
        List<ExtendedBaseDataObjectWithHost> GetReportLikeObjectsByDatabaseForExport(int databaseId, SharedObjectTypeEnum.ObjectType objectType);
        List<BaseDataObject> GetReportsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType = null);
        List<string> GetReportsVisualFieldsSourceTableColumnExternalId(int reportId);
        /// <summary>
        /// Insertion returns int? while UpdateManualReport returns void, so only inserts hand a
        /// result back to the caller.
        /// </summary>
        int? InsertManualReport(ReportModel report, Form owner = null);
        /// <summary>
        /// Two Update overloads: this one takes every field explicitly, with custom fields and an
        /// IHistoryInserterService for history records; the next takes a whole ReportRow.
        /// </summary>
        bool Update(int databaseId, int id, SharedObjectTypeEnum.ObjectType objectType, string title, string location, Dictionary<string, CustomFieldWithValue> customFields, IHistoryInserterService historyInserterService, string description = null, string descriptionSearch = null, Form owner = null);
        bool Update(ReportRow row, Form owner = null);
        /// <summary>
        /// Parameter order differs from ITableDB.UpdateManualTable: here url and embedUrl come
        /// after source, there they come before type. updateDefinition and updateLocation decide
        /// whether the definition and location arguments are applied.
        /// </summary>
        void UpdateManualReport(int reportId, string schema, string name, string externalId, string title, string location, 
            string type, string definition, bool updateDefinition, bool updateLocation, string source, string url, string embedUrl, Form owner = null);
        /// <summary>
        /// Single and multiple forms of moving reports to another database; errors are routed to
        /// the supplied IExceptionHandler and the outcome comes back as a bool.
        /// </summary>
        bool UpdateReportDatabase(int reportID, int targetDatabaseId, IExceptionHandler exceptionHandler);
        bool UpdateReportsDatabase(IEnumerable<int> reportsIDs, int targetDatabaseId, IExceptionHandler exceptionHandler);
        bool Exists(int objectId);
        /// <summary>
        /// The lineage setters take a list of ImportDataLineageModel and return nothing, so any ids
        /// they set must be read back from those same models.
        /// </summary>
        void SetSourceObjectsId(List<ImportDataLineageModel> reportObjects);
        void SetTargetObjectsId(List<ImportDataLineageModel> reportObjects);
        /// <summary>
        /// These two setters identify a report by name, schema, external id, database id and object
        /// type rather than by its numeric id.
        /// </summary>
        void SetEmptyExternalId(string name, string schema, string externalId, int databaseId, string objectType);
        void SetReportExist(string name, string schema, string externalId, int databaseId, string objectType);
        /// <summary>
        /// The async domain and custom-field queries take a HashSet of object type names, so
        /// duplicates collapse. They also take a CancellationToken so a long scan can be stopped.
        /// </summary>
        Task<List<ObjectWithLinkForDomainArea>> GetReportLikeObjectsNotLinkedToDomainsAsync(string domainClass,
            HashSet<string> objectTypes, List<int> databaseIds, System.Threading.CancellationToken cancellationToken);
        Task<List<ObjectNotAssignedToCF>> GetReportLikeObjectsNotAssignedToCFAsync(string cfFieldName,
            HashSet<string> objectTypes, List<int> databaseIds, System.Threading.CancellationToken cancellationToken);
        ObjectWithTitleAndHtmlDescriptionHistory GetReportObjectWithTitleAndHtmlDescription(int objectId);
    }
}
