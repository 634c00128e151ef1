/*
 * Declares the queries an entity-relationship diagram needs for an area: its nodes, relation
 * links, saved node columns and post-it notes, plus tables and views outside the area or ignored
 * on it. Most table lookups take a List<int> of table ids and come in pairs. Each pair has a
 * synchronous method and a Task-returning one that adds a CancellationToken ahead of the optional
 * DbTransaction. Single-table and per-area saved-state reads return their objects directly.
 */
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Model.Data.Erd;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.Data.Base.Interfaces.Select.Erd
{
    public interface IErdCommands
    {
        List<ErdNodeObject> GetDataByAreaId(int? areaId, DbTransaction transaction = null);
        List<RelationLinkObject> GetDataByArea(int? areaId, DbTransaction transaction = null);
        /// <summary>
        /// The sync and async variants take the same id list, so a caller switching between them
        /// keeps its arguments. The async form adds only the CancellationToken.
        /// </summary>
        List<ErdTableObject> GetAllDocsTablesAndViewsOutsideAreaOnErd(List<int> tableIds, DbTransaction transaction = null);
        Task<List<ErdTableObject>> GetAllDocsTablesAndViewsOutsideAreaOnErdAsync(List<int> tableIds, CancellationToken cancellationToken, DbTransaction transaction = null);
        /// <summary>
        /// Takes two independent id lists, database ids and table ids. The signature does not
        /// require them to match in length.
        /// </summary>
        List<ErdTableObject> GetTablesAndViewsOutsideAreaOnErd(List<int> databaseIds, List<int> tableIds, DbTransaction transaction = null);
        Task<List<ErdTableObject>> GetTablesAndViewsOutsideAreaOnErdAsync(List<int> databaseIds, List<int> tableIds, CancellationToken cancellationToken, DbTransaction transaction = null);
        /// <summary>
        /// Returns a single ErdTableObject rather than a list, for one required table id.
        /// </summary>
        ErdTableObject GetTableAsErdTableObject(int tableId, DbTransaction transaction = null);
        /// <summary>
        /// Unlike the outside-area queries, this pair and GetTablesWithInterAreaRelation need a
        /// required int areaId alongside the table ids. This pair returns ErdTableWithAreaObject.
        /// </summary>
        List<ErdTableWithAreaObject> GetTablesAndViewsIgnoredOnErd(int areaId, List<int> tableIds, DbTransaction transaction = null);
        Task<List<ErdTableWithAreaObject>> GetTablesAndViewsIgnoredOnErdAsync(int areaId, List<int> tableIds, CancellationToken cancellationToken, DbTransaction transaction = null);
        List<ErdTableObject> GetTablesWithInterAreaRelation(int areaId, List<int> tableIds, DbTransaction transaction = null);
        Task<List<ErdTableObject>> GetTablesWithInterAreaRelationAsync(int areaId, List<int> tableIds, CancellationToken cancellationToken, DbTransaction transaction = null);
        List<RelationLinkObject> GetDataByRelationsWithOtherArea(int areaId, DbTransaction transaction = null);
        List<RelationLinkObject> GetDataBySavedNodesInArea(int areaId, DbTransaction transaction = null);
        /// <summary>
        /// This member and the next return the stored ErdNode and ErdNodeColumn types rather than
        /// the *Object types used elsewhere in this contract.
        /// </summary>
        List<ErdNode> GetExistingErdNodesByAreaId(int areaId, DbTransaction transaction = null);
        List<ErdNodeColumn> GetExistingErdColumnsByAreaId(int areaId, DbTransaction transaction = null);
        /// <summary>
        /// Narrows the column lookup to one table within an area, with both ids required.
        /// GetAllErdNodeColumnsByAreaId below drops the table id.
        /// </summary>
        List<ErdNodeColumnObject> GetErdNodeColumns(int areaId, int tableId, DbTransaction transaction = null);
        List<ErdNodeColumnObject> GetAllErdNodeColumnsByAreaId(int areaId, DbTransaction transaction = null);
        List<ErdPostIt> GetPostItsByAreaId(int areaId, DbTransaction transaction = null);
    }
}
