/*
 * Reads reports, their parameters and columns, and related identifiers for menus, summary views,
 * lookups and export. Nearly every method follows one pattern. GetCommand fetches the configured
 * command for the calling method. Chained AddParameter calls bind values by name,
 * AddCustomParameter puts a text fragment into the command, and SetCustomFieldsForSelect fills the
 * CUSTOM_FIELDS placeholder. An Execute call then maps the rows to objects, values or a scalar.
 * Each method takes an optional caller transaction, and the domain and area summary queries
 * instead take their command text from ReportSummaryViewCommandFactory through CreateCommand.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Brivitro.Data.Base.Interfaces.Select.Reports;
using Brivitro.Data.Sql.Base.Commands.Common;
using Brivitro.Data.Sql.Base.Commands.Select.Tables;
using Brivitro.Data.Sql.Base.Configuration;
using Brivitro.Data.Sql.Base.Support.Extensions;
using Brivitro.Data.Sql.Base.Support.Extensions.DbCommandDbDataReader;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Model.Data.Reports;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;

namespace Brivitro.Data.Sql.Base.Commands.Select.Reports
{
    /// <summary>
    /// Queries on reports and their columns and parameters; commands come from the
    /// "Select.Reports" section.
    /// </summary>
    public class ReportsCommandsBase<ConnectionType> : CommandsBase<ConnectionType>, IReportsCommands where ConnectionType : DbConnection, new()
    {
        /// <summary>
        /// GetCommand receives the current method, so commands are found by the calling method
        /// within this section; renaming a method means renaming its configured command too.
        /// </summary>
        public ReportsCommandsBase(ConfigurationDataBase configurationData) : base(configurationData, "Select.Reports")
        {
        }

        public ReportObject GetObject(int reportId, DbTransaction transaction = null)
        {
            // Binds report_id and adds the report's custom fields to the select under the reports
            // qualifier; ExecuteForObject maps the result into a single ReportObject.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("report_id", reportId).
                SetCustomFieldsForSelect("reports", "CUSTOM_FIELDS").
                ExecuteForObject<ReportObject>();
        }

        /// <summary>
        /// Lists the reports of one database, optionally narrowed by an object type that
        /// TypeToString turns into text. not_status is bound even when the caller leaves it null,
        /// so the configured query always receives all three values.
        /// </summary>
        public List<BaseDataObject> GetObjectsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).
                AddParameter("not_status", notWithStatus).
                ExecuteForObjects<BaseDataObject>();
        }

        /// <summary>
        /// Takes the same three filters as GetObjectsByDatabase but returns only the report_id
        /// column of each row, read by ExecuteForValues.
        /// </summary>
        public List<int> GetObjectsIdsByDatabase(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).
                AddParameter("not_status", notWithStatus).
                ExecuteForValues<int>("report_id");
        }

        #region menu commands
        /// <summary>
        /// Menu rows for one database and type; unlike the plain listing, this query takes no
        /// status filter.
        /// </summary>
        public List<ObjectForMenuObject> GetObjectsByDatabaseForMenu(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).
                ExecuteForObjects<ObjectForMenuObject>();
        }

        /// <summary>
        /// Menu rows for one object type, with no database bound.
        /// </summary>
        public List<ObjectForMenuObject> GetObjectsByTypeForMenu(SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).
                ExecuteForObjects<ObjectForMenuObject>();
        }

        /// <summary>
        /// Passes the synchronous method's name so this async variant runs the same configured
        /// command as GetObjectsByTypeForMenu. Inside an async method, MethodBase.GetCurrentMethod
        /// does not report the method's own name, so it cannot be used here.
        /// </summary>
        public async Task<List<ObjectForMenuObject>> GetObjectsByTypeForMenuAsync(SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            string methodName = nameof(GetObjectsByTypeForMenu);
            return await GetCommand(methodName, transaction).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).
                ExecuteForObjectsAsync<ObjectForMenuObject>();
        }

        /// <summary>
        /// Binds nothing: every report row the configured command returns becomes a menu item.
        /// </summary>
        public List<ObjectForMenuObject> GetAllObjectsForMenu(DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                ExecuteForObjects<ObjectForMenuObject>();
        }

        /// <summary>
        /// Reuses the GetAllObjectsForMenu command through its name, for the same reason as
        /// GetObjectsByTypeForMenuAsync.
        /// </summary>
        public async Task<List<ObjectForMenuObject>> GetAllObjectsForMenuAsync(DbTransaction transaction = null)
        {
            string methodName = nameof(GetAllObjectsForMenu);
            return await GetCommand(methodName, transaction).
                ExecuteForObjectsAsync<ObjectForMenuObject>();
        }
        #endregion

        #region parameters and columns
        /// <summary>
        /// parameterId is nullable and is bound even when null, so the configured query decides how
        /// a missing id narrows the result. Custom fields come in under the parameters qualifier.
        /// </summary>
        public List<ParameterObject> GetParameters(int reportId, int? parameterId, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("report_id", reportId).
                AddParameter("parameter_id", parameterId).
                AddParameter("not_status", notWithStatus).
                SetCustomFieldsForSelect("parameters", "CUSTOM_FIELDS").
                ExecuteForObjects<ParameterObject>();
        }

        /// <summary>
        /// Parameters of one report together with their data-link references; no custom fields are
        /// added, unlike GetParameters.
        /// </summary>
        public List<ParameterWithReferenceObject> GetParametersWithDataLinks(int reportId, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("report_id", reportId).
                AddParameter("not_status", notWithStatus).
                ExecuteForObjects<ParameterWithReferenceObject>();
        }

        /// <summary>
        /// Same result shape as GetParametersWithDataLinks, but across every report of a database
        /// instead of one report.
        /// </summary>
        public List<ParameterWithReferenceObject> GetParametersByDatabaseId(int databaseId, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("not_status", notWithStatus).
                ExecuteForObjects<ParameterWithReferenceObject>();
        }

        /// <summary>
        /// Locates parameters by database, parameter name and owning procedure name and schema.
        /// procedureExternalId and notWithStatus default to null and are still bound, so callers
        /// without an external id pass null through.
        /// </summary>
        public List<ParameterObject> GetParametersByName(int databaseId, string parameterName, string procedureName, string procedureSchema, string procedureExternalId = null, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("parameter_name", parameterName).
                AddParameter("procedure_name", procedureName).
                AddParameter("procedure_schema", procedureSchema).
                AddParameter("procedure_external_id", procedureExternalId).
                AddParameter("not_status", notWithStatus).
                ExecuteForObjects<ParameterObject>();
        }

        /// <summary>
        /// Column counterpart of GetParameters: columnId is bound even when null, and custom fields
        /// use the columns qualifier.
        /// </summary>
        public List<ColumnObject> GetColumns(int reportId, int? columnId, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("report_id", reportId).
                AddParameter("column_id", columnId).
                AddParameter("not_status", notWithStatus).
                SetCustomFieldsForSelect("columns", "CUSTOM_FIELDS").
                ExecuteForObjects<ColumnObject>();
        }

        /// <summary>
        /// All columns of the database's reports, with custom fields and no status filter.
        /// </summary>
        public List<ColumnObject> GetColumnsByDatabaseId(int databaseId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                SetCustomFieldsForSelect("columns", "CUSTOM_FIELDS").
                ExecuteForObjects<ColumnObject>();
        }

        /// <summary>
        /// Columns of one report with their data links; no custom fields are added.
        /// </summary>
        public List<ColumnWithDataLinksObject> GetColumnsWithDataLinks(int reportId, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("report_id", reportId).
                AddParameter("not_status", notWithStatus).
                ExecuteForObjects<ColumnWithDataLinksObject>();
        }

        /// <summary>
        /// The list built by ExecuteForObjects is returned through the wider IEnumerable type; name
        /// is bound as a plain value.
        /// </summary>
        public IEnumerable<ColumnViewObject> GetColumnsByColumnName(string name, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("name", name).
                ExecuteForObjects<ColumnViewObject>();
        }

        /// <summary>
        /// Resolves a column id from database, schema, table name, object type and column name,
        /// plus an optional object external id. ExecuteScalarManaged&lt;int?&gt; converts the
        /// scalar into a nullable int.
        /// </summary>
        public int? GetColumnIdByName(int databaseId, string schema, string tableName, string objectType, string columnName, string objectExternalId = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("schema", schema).
                AddParameter("table_name", tableName).
                AddParameter("object_type", objectType).
                AddParameter("column_name", columnName).
                AddParameter("object_external_id", objectExternalId).
                ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// Resolves a column id from its external id within one database, again as a nullable int.
        /// </summary>
        public int? GetColumnIdByExternalId(int databaseId, string externalId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("external_id", externalId).
                ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// Collects the external_id column of each row into a list of strings.
        /// </summary>
        public List<string> GetReportsVisualFieldsSourceTableColumnExternalId(int reportId, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("report_id", reportId).
                ExecuteForValues<string>("external_id");
        }
        #endregion

        #region summary views
        /// <summary>
        /// Summary rows for one database without descriptions; custom fields use the reports
        /// qualifier.
        /// </summary>
        public List<RegularObjectForSummaryView> GetObjectsByDatabaseWithoutDescription(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).
                AddParameter("not_status", notWithStatus).
                SetCustomFieldsForSelect("reports", "CUSTOM_FIELDS").
                ExecuteForObjects<RegularObjectForSummaryView>();
        }

        /// <summary>
        /// Picks one of four ReportSummaryViewCommandFactory texts from two conditions:
        /// includeNestedAreas, and whether isTreeView is set together with a documentationId.
        /// Example: includeNestedAreas true, isTreeView false and documentationId 5 give
        /// GetDomainCommandForNested, and the id is ignored. Here includeNestedAreas comes before
        /// isTreeView, the reverse of the table version.
        /// </summary>
        public List<RegularObjectForSummaryView> GetObjectsByDomainWithoutDescription(int domainId, SharedObjectTypeEnum.ObjectType objectType, bool includeNestedAreas, bool isTreeView, int? documentationId, string notDeletedOnly = null, DbTransaction transaction = null)
        {
            string commandText;
            if (includeNestedAreas)
                commandText = isTreeView && documentationId.HasValue
                    ? ReportSummaryViewCommandFactory.GetDomainCommandForNestedWithDocumentationFilter()
                    : ReportSummaryViewCommandFactory.GetDomainCommandForNested();
            else
                commandText = isTreeView && documentationId.HasValue
                    ? ReportSummaryViewCommandFactory.GetDomainCommandWithDocumentationFilter()
                    : ReportSummaryViewCommandFactory.GetDomainCommand();

            // CreateCommand takes the chosen text directly instead of a configured command; these
            // three bindings and the custom fields are shared by all four variants.
            DbCommand command = CreateCommand(commandText, transaction).
                AddParameter("domain_id", domainId).
                AddParameter("object_type", SharedObjectTypeEnum.TypeToString(objectType)).
                AddParameter("not_status", notDeletedOnly).
                SetCustomFieldsForSelect("reports", "CUSTOM_FIELDS");
            // documentation_id is bound only under the same condition that chose a
            // documentation-filter text, so the other texts receive no such parameter; keep both
            // conditions identical when changing either.
            if (isTreeView && documentationId.HasValue)
                command.AddParameter("documentation_id", documentationId.Value);

            return command.ExecuteForObjects<RegularObjectForSummaryView>();
        }

        /// <summary>
        /// Area counterpart of the domain method: the same four-way choice from
        /// ReportSummaryViewCommandFactory, with area_id bound instead of domain_id.
        /// </summary>
        public List<RegularObjectForSummaryView> GetObjectsByAreaWithoutDescription(int areaId, SharedObjectTypeEnum.ObjectType objectType, bool includeNestedAreas, bool isTreeView, int? documentationId, string notDeletedOnly = null, DbTransaction transaction = null)
        {
            string commandText;
            if (includeNestedAreas)
                commandText = isTreeView && documentationId.HasValue
                    ? ReportSummaryViewCommandFactory.GetAreaCommandForNestedWithDocumentationFilter()
                    : ReportSummaryViewCommandFactory.GetAreaCommandForNested();
            else
                commandText = isTreeView && documentationId.HasValue
                    ? ReportSummaryViewCommandFactory.GetAreaCommandWithDocumentationFilter()
                    : ReportSummaryViewCommandFactory.GetAreaCommand();

            DbCommand command = CreateCommand(commandText, transaction).
                AddParameter("area_id", areaId).
                AddParameter("object_type", SharedObjectTypeEnum.TypeToString(objectType)).
                AddParameter("not_status", notDeletedOnly).
                SetCustomFieldsForSelect("reports", "CUSTOM_FIELDS");
            // Same pairing as in the domain method: only the documentation-filter texts get this
            // parameter.
            if (isTreeView && documentationId.HasValue)
                command.AddParameter("documentation_id", documentationId.Value);

            return command.ExecuteForObjects<RegularObjectForSummaryView>();
        }

        /// <summary>
        /// A blank or whitespace filter becomes an empty fragment; any other text gets AND in front
        /// before it goes in as FILTER, e.g. "x &gt; 1" becomes "AND x &gt; 1". The filter is
        /// command text, not a bound value.
        /// </summary>
        public List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabaseWithoutFilter(int databaseId, string filter, string objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("object_type", objectType).
                AddCustomParameter("FILTER", string.IsNullOrWhiteSpace(filter) ? string.Empty : "AND " + filter).
                ExecuteForObjects<ObjectDeletedFromDatabaseObject>();
        }
        #endregion

        #region identifiers
        /// <summary>
        /// Finds a report id by database, schema, name and object type, as a nullable int.
        /// </summary>
        public int? GetObjectIdByName(int databaseId, string schema, string name, string objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("schema", schema).
                AddParameter("name", name).
                AddParameter("object_type", objectType).
                ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// Finds a report id by external id and object type within one database.
        /// </summary>
        public int? GetObjectIdByExternalId(int databaseId, string externalId, string objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("external_id", externalId).
                AddParameter("object_type", objectType).
                ExecuteScalarManaged<int?>();
        }

        /// <summary>
        /// Null and missing database ids are left out of the list; no ids give an empty result.
        /// </summary>
        public List<string> GetExistingObjectTypesForDatabase(List<int?> databaseIDs, DbTransaction transaction = null)
        {
            // Drops null entries, and a null list becomes empty. Example: [3, null, 7] gives [3,
            // 7], joined below as "3,7".
            List<int> ids = databaseIDs?.Where(x => x.HasValue).Select(x => x.Value).ToList() ?? new List<int>();
            // Returns without running the query when no id remains, so IDS is never filled with
            // empty text.
            if (ids.Count == 0)
            {
                return new List<string>();
            }

            // The ids are joined into comma-separated text for IDS rather than bound one by one;
            // the object_type value of each row read comes back as a string.
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddCustomParameter("IDS", String.Join(",", ids)).
                ExecuteForValues<string>("object_type");
        }
        #endregion

        #region exporter
        /// <summary>
        /// Export rows with host information for one database; custom fields use the r qualifier
        /// instead of reports.
        /// </summary>
        public List<ExtendedBaseDataObjectWithHost> GetReportLikeObjectsByDatabaseForExport(int databaseId, SharedObjectTypeEnum.ObjectType? objectType, DbTransaction transaction = null)
        {
            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddParameter("database_id", databaseId).
                AddParameter("type", SharedObjectTypeEnum.TypeToString(objectType)).
                SetCustomFieldsForSelect("r", "CUSTOM_FIELDS").
                ExecuteForObjects<ExtendedBaseDataObjectWithHost>();
        }

        /// <summary>
        /// A null or empty id list returns an empty list without a query; otherwise the ids are
        /// joined with commas into IDS, e.g. [4, 9] gives "4,9".
        /// </summary>
        public List<ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs, DbTransaction transaction = null)
        {
            if (objectIDs == null || objectIDs.Count == 0)
            {
                return new List<ExtendedBaseDataObjectWithHost>();
            }

            return GetCommand(MethodBase.GetCurrentMethod(), transaction).
                AddCustomParameter("IDS", String.Join(",", objectIDs)).
                SetCustomFieldsForSelect("r", "CUSTOM_FIELDS").
                ExecuteForObjects<ExtendedBaseDataObjectWithHost>();
        }
        #endregion
    }
}
