/*
 * Declares relation lookups by table, area or relation ids, mostly paired with columns and unique
 * constraints. Every member ends with an optional DbTransaction.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Model.Data.Tables.Relations;

namespace Brivitro.Data.Base.Interfaces.Select.Tables
{
    public interface IRelationsCommands
    {
        /// <summary>
        /// filterByPkTable is a nullable bool defaulting to null, which gives three states; the
        /// meaning of each is up to the implementation.
        /// </summary>
        List<RelationWithColumnAndUniqueConstraint> GetRelationsWithColumnsAndUniqueConstraints(int tableId, string notWithStatus = null, bool? filterByPkTable = null, DbTransaction transaction = null);
        public List<RelationWithUniqueConstraintsObject> GetRelationWithUniqueConstraintsByArea(int areaId, DbTransaction transaction = null);
        /// <summary>
        /// tableIdAlias is a required string and comes before the optional notWithStatus.
        /// </summary>
        List<RelationKeyDataObject> GetRelationKeyData(int tableId, string tableIdAlias, string notWithStatus = null, DbTransaction transaction = null);
        List<RelationTablesIdPair> GetRelationTablesIDsByObject(int tableId, DbTransaction transaction = null);
        List<RelationWithUniqueConstraintsObject> GetColumnsWithUniqueConstraintsByRelationIds(IEnumerable<int> relationIds, DbTransaction transaction = null);
    }
}
