/*
 * Runs the failed-rows query and turns its column-oriented result, one entry per column holding
 * that column's values, into a list of row objects. Each cell becomes a string, truncated, and
 * flagged as an identifier by its column position. A missing query or an empty result gives an
 * empty result, and any exception becomes an error result with its message.
 */
using Brivitro.DataQuality.Models.FailedRows.Executors;
using Brivitro.DataQuality.Models.JsonParsers;
using Brivitro.DataSources.Common.Interfaces;
using Brivitro.Shared.Tools.Utils;

namespace Brivitro.DataQuality.Services.Executors;

internal class RuleInstanceRunFailedRowsExecutor : IRuleInstanceRunFailedRowsExecutor
{
    public Result<IList<FailedRow>> ProcessFailedRows(FailedRowsQueryModel failedRowsQuery, IDataQualityCommandsSet dataQualityCommandsSet)
    {
        if (failedRowsQuery == null)
        {
            return Result.Empty<IList<FailedRow>>();
        }

        try
        {
            var results = dataQualityCommandsSet.ExecuteObjectsQuery(failedRowsQuery.Query);

            if (results.Count <= 0)
            {
                return Result.Empty<IList<FailedRow>>();
            }

            // The row count comes from the first column only, so every column is expected to hold
            // at least that many values. If Values is null, rowCount is null, the check below is
            // false and the loop never runs, so an empty success is returned.
            var rowCount = results.First().Values?.Count;
            if (rowCount <= 0)
            {
                return Result.Empty<IList<FailedRow>>();
            }

            var failedRows = new List<FailedRow>();

            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                var failedRow = new FailedRow();

                for (int columnIndex = 0; columnIndex < results.Count; columnIndex++)
                {
                    var column = results[columnIndex];
                    var value = column.Values[rowIndex]?.ToString();
                    // Values longer than 500 characters keep their first 500. A null value stays
                    // null.
                    value = value?[..Math.Min(value.Length, 500)];
                    // The leading columns are the identifiers. For example, with
                    // NumberOfIdDataFields = 2, columns 0 and 1 are flagged and the rest are not.
                    var isIdentifier = columnIndex < failedRowsQuery.NumberOfIdDataFields;
                    failedRow.Values.Add(new FailedRowValue(column.ColumnName, value, isIdentifier));
                }

                failedRows.Add(failedRow);
            }

            return Result.Success<IList<FailedRow>>(failedRows);
        }
        catch (Exception ex)
        {
            return Result.Error<IList<FailedRow>>(ex.Message);
        }
    }
}
