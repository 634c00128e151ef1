/*
 * Saves per-object row-count statistics through the base repository's BasicStatistics manipulation
 * commands. One method inserts a batch of items. The other updates table statistics for a given
 * database id.
 */
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Model.Data.BasicStatistics;
using Brivitro.Repository.EntityFrameworkModel.Context;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.App.Data.MetadataServer.Repositories
{
    using Repository = Brivitro.Data.DataAccess.LocalDatabase.Base.Repository;
    public sealed class BasicStatisticsDB: Repository, IBasicStatisticsDB
    {
        public BasicStatisticsDB(RepositoryDbContext context) : base(context)
        {
        }

        public void SaveTableRowCountToRepository(IEnumerable<ObjectForBasicStatistics> itemsToAdd, DbTransaction transaction = null)
        {
            Commands.Manipulation.BasicStatistics.InsertObjectCountingStatistic(itemsToAdd, null);
        }
        public void UpdateTablesStatisticsInRepository(int databaseId, IEnumerable<ObjectForBasicStatistics> itemsToAdd, DbTransaction transaction = null)
        {
            // The database id and items go through unchanged, and the caller's transaction is
            // passed along so the update can run inside work the caller already has open.
            Commands.Manipulation.BasicStatistics.UpdateTablesStatistics(databaseId, itemsToAdd, transaction);
        }
    }
}
