/*
 * Executes a built failed-rows query with the given command set and returns the rows read, or a
 * failure result instead.
 */
using System.Collections.Generic;
using Brivitro.DataQuality.Models.FailedRows.Executors;
using Brivitro.DataSources.Common.Interfaces;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.Executors;

internal interface IRuleInstanceRunFailedRowsExecutor
{
    Result<IList<FailedRow>> ProcessFailedRows(
        FailedRowsQueryModel failedRowsQuery,
        IDataQualityCommandsSet dataQualityCommandsSet);
}
