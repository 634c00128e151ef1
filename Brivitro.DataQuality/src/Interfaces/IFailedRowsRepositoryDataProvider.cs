/*
 * Fetches query data for several columns in one call, taking their ids as an array.
 */
#nullable enable
using System.Collections.Generic;
using Brivitro.DataQuality.Models.FailedRows.Providers;

namespace Brivitro.DataQuality.Interfaces;

public interface IFailedRowsRepositoryDataProvider
{
    List<ColumnQueryData> GetColumnsQueryData(int[] columnIds);
}
