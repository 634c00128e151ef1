/*
 * Declares lookups of report objects and their parts: single reports, menu and summary lists,
 * parameters, columns and their data links, deletion candidates, and id resolution by name or
 * external id. Members carry no access modifier, which makes them public as interface members.
 * Every member ends with an optional DbTransaction defaulting to null. Id lookups return nullable
 * ints, so a caller must handle the null case rather than compare against a sentinel.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Procedures.Parameters;
using Brivitro.Model.Data.Reports;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Data.Base.Interfaces.Select.Reports
{
    public interface IReportsCommands
    {
        ReportObject GetObject(int reportId, DbTransaction transaction = null);
        List<BaseDataObject> GetObjectsByDatabase(int databaseId, ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
        List<ObjectForMenuObject> GetObjectsByDatabaseForMenu(int databaseId, ObjectType? objectType, DbTransaction transaction = null);
        List<ObjectForMenuObject> GetObjectsByTypeForMenu(ObjectType? objectType, DbTransaction transaction = null);
        Task<List<ObjectForMenuObject>> GetObjectsByTypeForMenuAsync(ObjectType? objectType, DbTransaction transaction = null);
        List<ObjectForMenuObject> GetAllObjectsForMenu(DbTransaction transaction = null);
        Task<List<ObjectForMenuObject>> GetAllObjectsForMenuAsync(DbTransaction transaction = null);
        /// <summary>
        /// parameterId is nullable but has no default, so every call must pass it explicitly, even
        /// when it is null.
        /// </summary>
        List<ParameterObject> GetParameters(int reportId, int? parameterId, string notWithStatus = null, DbTransaction transaction = null);
        List<ParameterWithReferenceObject> GetParametersWithDataLinks(int reportId, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// As with GetParameters, columnId must always be supplied, even as null.
        /// </summary>
        List<ColumnObject> GetColumns(int reportId, int? columnId, string notWithStatus = null, DbTransaction transaction = null);
        List<ColumnObject> GetColumnsByDatabaseId(int databaseId, DbTransaction transaction = null);
        List<ColumnWithDataLinksObject> GetColumnsWithDataLinks(int reportId, string notWithStatus = null, DbTransaction transaction = null);
        List<string> GetReportsVisualFieldsSourceTableColumnExternalId(int reportId, DbTransaction transaction = null);
        List<RegularObjectForSummaryView> GetObjectsByDatabaseWithoutDescription(int databaseId, ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// Unlike the database variant, objectType is not nullable and documentationId has no
        /// default, so both must be given. The flags come as includeNestedAreas then isTreeView,
        /// the reverse of IProceduresCommands; both are bool, so a swapped positional call compiles
        /// silently.
        /// </summary>
        List<RegularObjectForSummaryView> GetObjectsByDomainWithoutDescription(int domainId, ObjectType objectType, bool includeNestedAreas, bool isTreeView, int? documentationId, string notDeletedOnly = null, DbTransaction transaction = null);
        List<RegularObjectForSummaryView> GetObjectsByAreaWithoutDescription(int areaId, ObjectType objectType, bool includeNestedAreas, bool isTreeView, int? documentationId, string notDeletedOnly = null, DbTransaction transaction = null);
        /// <summary>
        /// Parameter order is schema then name, while IProceduresCommands.GetObjectsByName takes
        /// name then schema; both are strings, so swapped arguments compile unnoticed.
        /// </summary>
        int? GetObjectIdByName(int databaseId, string schema, string name, string objectType, DbTransaction transaction = null);
        int? GetObjectIdByExternalId(int databaseId, string externalId, string objectType, DbTransaction transaction = null);
        List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabaseWithoutFilter(int databaseId, string filter, string objectType, DbTransaction transaction = null);
        /// <summary>
        /// Returns IEnumerable rather than List, so callers get enumeration only, without indexing
        /// or a Count property.
        /// </summary>
        IEnumerable<ColumnViewObject> GetColumnsByColumnName(string name, DbTransaction transaction = null);
        List<int> GetObjectsIdsByDatabase(int databaseId, ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// Takes the same database and type filter as the other database lookups and returns the
        /// same type as the id-list export below.
        /// </summary>
        List<ExtendedBaseDataObjectWithHost> GetReportLikeObjectsByDatabaseForExport(int databaseId, ObjectType? objectType, DbTransaction transaction = null);
        List<ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs, DbTransaction transaction = null);
        List<string> GetExistingObjectTypesForDatabase(List<int?> databaseIDs, DbTransaction transaction = null);
        List<ParameterWithReferenceObject> GetParametersByDatabaseId(int databaseId, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// objectExternalId defaults to null and sits before transaction, so passing a transaction
        /// positionally requires supplying objectExternalId first, for example as null; a named
        /// argument avoids this.
        /// </summary>
        int? GetColumnIdByName(int databaseId, string schema, string tableName, string objectType, string columnName, string objectExternalId = null, DbTransaction transaction = null);
        int? GetColumnIdByExternalId(int databaseId, string externalId, DbTransaction transaction = null);
        /// <summary>
        /// Both procedureExternalId and notWithStatus precede transaction, so a positional
        /// transaction needs both filled in first.
        /// </summary>
        List<ParameterObject> GetParametersByName(int databaseId, string parameterName, string procedureName, string procedureSchema, string procedureExternalId = null, string notWithStatus = null, DbTransaction transaction = null);
    }
}
