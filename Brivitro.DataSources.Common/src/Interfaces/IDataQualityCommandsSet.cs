/*
 * Runs data-quality queries, returning either a single count or per-column value lists.
 */
using Brivitro.DataSources.Common.Models;
using System.Collections.Generic;

namespace Brivitro.DataSources.Common.Interfaces
{
    public interface IDataQualityCommandsSet
    {
        long ExecuteCountQuery(string query);
        List<ColumnWithValues> ExecuteObjectsQuery(string query);
    }
}
