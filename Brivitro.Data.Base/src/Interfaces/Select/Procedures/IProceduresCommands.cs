/*
 * Declares lookups of procedure objects keyed by database, domain, area, name, external id or
 * explicit id lists, returning export, documentation, menu, summary and deleted-object shapes.
 * Every member ends with an optional DbTransaction that defaults to null, so a caller can run the
 * query inside an open transaction or leave it out. Two members return Task-wrapped lists and take
 * the same parameters as their synchronous counterparts. Type filters mostly use the nullable
 * ObjectType from the statically imported SharedObjectTypeEnum, while the deleted-object,
 * existence-check and name lookups take the type as a plain string.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Procedures.Procedures;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.SharedObjectTypeEnum;

namespace Brivitro.Data.Base.Interfaces.Select.Procedures
{
    public interface IProceduresCommands
    {
        /// <summary>
        /// objectType is nullable, so callers may pass null; what a null type selects is decided by
        /// the implementation.
        /// </summary>
        public List<ExtendedBaseDataObjectWithHost> GetObjectsByDatabaseForExport(int databaseId, ObjectType? objectType, DbTransaction transaction = null);
        /// <summary>
        /// Id-list form of the export lookup; it returns the same ExtendedBaseDataObjectWithHost
        /// type as the database-scoped method above, so both results can be handled alike.
        /// </summary>
        public List<ExtendedBaseDataObjectWithHost> GetObjectsByIDsForExport(List<int> objectIDs, DbTransaction transaction = null);
        public List<ObjectDocObject> GetObjectsForExportDoc(int databaseId, ObjectType? objectType, DbTransaction transaction = null);
        public List<ObjectDocObject> GetObjectsByIDsDoc(List<int> objectIDs, DbTransaction transaction = null);
        public ProcedureObject GetObject(int procedureId, DbTransaction transaction = null);
        public List<ProcedureObject> GetObjectsByIDs(List<int> proceduresIDs, DbTransaction transaction = null);
        /// <summary>
        /// Shares its filter parameters with GetObjectsByDatabase below but yields only integer
        /// ids.
        /// </summary>
        public List<int> GetObjectsIdsByDatabase(int databaseId, ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
        public List<BaseDataObject> GetObjectsByDatabase(int databaseId, ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
        public List<ObjectForMenuObject> GetObjectsByDatabaseForMenu(int databaseId, ObjectType? objectType, DbTransaction transaction = null);
        public List<ObjectForMenuObject> GetObjectsByTypeForMenu(ObjectType? objectType, DbTransaction transaction = null);
        /// <summary>
        /// Awaitable form of GetObjectsByTypeForMenu with an identical parameter list.
        /// </summary>
        public Task<List<ObjectForMenuObject>> GetObjectsByTypeForMenuAsync(ObjectType? objectType, DbTransaction transaction = null);
        public List<ObjectForMenuObject> GetAllObjectsForMenu(DbTransaction transaction = null);
        public Task<List<ObjectForMenuObject>> GetAllObjectsForMenuAsync(DbTransaction transaction = null);
        public List<RegularObjectForSummaryView> GetObjectsByDatabaseWithoutDescription(int databaseId, ObjectType? objectType, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// The flags come as isTreeView then includeNestedAreas, the reverse of the order in
        /// IReportsCommands; both are bool, so a swapped positional call still compiles and passes
        /// the wrong values.
        /// </summary>
        public List<RegularObjectForSummaryView> GetObjectsByDomainWithoutDescription(int domainId, ObjectType? objectType, bool isTreeView, bool includeNestedAreas, int? documentationId = null, string notWithStatus = null, DbTransaction transaction = null);
        public List<RegularObjectForSummaryView> GetObjectsByAreaWithoutDescription(int areaId, ObjectType? objectType, bool isTreeView, bool includeNestedAreas, int? documentationId = null, string notWithStatus = null, DbTransaction transaction = null);
        /// <summary>
        /// Returns a single BaseDataObject despite the plural name; name comes before schema here,
        /// the opposite of IReportsCommands.GetObjectIdByName.
        /// </summary>
        public BaseDataObject GetObjectsByName(int databaseId, string name, string schema, string subtype, DbTransaction transaction = null);
        public BaseDataObject GetObjectByExternalId(int databaseId, string externalId, string subtype, DbTransaction transaction = null);

        public List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabase(int databaseId, string filter, string objectType, DbTransaction transaction = null);
        public List<ObjectDeletedFromDatabaseObject> GetObjectsDeletedFromDatabaseWithoutFilter(int databaseId, string filter, string objectType, DbTransaction transaction = null);
        /// <summary>
        /// procedureRecordId defaults to -1 when it is not supplied.
        /// </summary>
        public bool CheckIfProcedureRecordAlreadyExists(int databaseId, string name, string schema, string objectType, int procedureRecordId = -1, DbTransaction transaction = null);
        /// <summary>
        /// Takes nullable database ids, so the list itself may hold null entries.
        /// </summary>
        public List<string> GetExistingObjectTypesForDatabase(List<int?> databaseIDs, DbTransaction transaction = null);
    }
}
