/*
 * Declares the repository contract for relation columns over the Entity Framework
 * TablesRelationsColumns entity. It covers synchronization conversion and unique-constraint column
 * lookups.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.Data.Base.Commands.Parameters.Types;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using System.Collections.Generic;
using Brivitro.Repository.EntityFrameworkModel.Models;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IRelationColumnDB : IRepository<TablesRelationsColumns>
    {
        /// <summary>
        /// The conversion needs the relation row, the column row, the database row and an update id
        /// together.
        /// </summary>
        RelationColumnForSynchronization ConvertRowToSynchronizationItem(RelationRow row, RelationColumnRow columnRow, DatabaseRow databaseRow, int updateId);
        List<RelationColumnRow> GetColumnsWithUniqueConstraintsByAreaId(int areaId);
        /// <summary>
        /// This overload takes any enumerable of relation ids, whereas the method above takes a
        /// single area id.
        /// </summary>
        List<RelationColumnRow> GetColumnsWithUniqueConstraintsByRelationId(IEnumerable<int> relationIds);
    }
}
