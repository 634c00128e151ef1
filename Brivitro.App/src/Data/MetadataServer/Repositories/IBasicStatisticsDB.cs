/*
 * Declares writing table row counts and per-database table statistics to the repository.
 */
using System.Collections.Generic;
using System.Data.Common;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.BasicStatistics;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    public interface IBasicStatisticsDB : IRepository
    {
        void SaveTableRowCountToRepository(IEnumerable<ObjectForBasicStatistics> itemsToAdd, DbTransaction transaction = null);
        /// <summary>
        /// Both methods take an optional DbTransaction that defaults to null, so a caller can pass
        /// an existing transaction for the work.
        /// </summary>
        void UpdateTablesStatisticsInRepository(int databaseId, IEnumerable<ObjectForBasicStatistics> itemsToAdd, DbTransaction transaction = null);
    }
}
