/*
 * Write operations for basic object statistics: inserting counting statistics, and updating table
 * statistics scoped to one database id, each within an optional transaction.
 */
using Brivitro.Model.Data.BasicStatistics;
using System.Collections.Generic;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Manipulation.BasicStatistics
{
    public interface IBasicStatisticsCommands
    {
        void InsertObjectCountingStatistic(IEnumerable<ObjectForBasicStatistics> itemsToAdd, DbTransaction transaction = null);
        void UpdateTablesStatistics(int databaseId, IEnumerable<ObjectForBasicStatistics> itemsToAdd, DbTransaction transaction = null);
    }
}
