/*
 * Runs a BigQuery SQL string and reads only the first column of the results, converting it to T
 * through ConvertValue. One method returns the value from the first row, and the other collects it
 * from every row in order. Cancellation propagates unchanged; other failures go to the shared
 * exception helper, and the original is rethrown if the helper returns.
 */
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.Helpers.Extensions;
using Google.Cloud.BigQuery.V2;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.DbConnection.GoogleBigQuery.Support.Extensions
{
    public static class CommandExecuteExtensions
    {
        public static async Task<T> ExecuteScalarManagedAsync<T>(this String command, BigQueryClient connection, GetQueryResultsOptions queryResultsOptions, CancellationToken cancellationToken)
        {
            try
            {
                // Stays null when the query returns no rows, and that null is what gets converted.
                object value = null;
                cancellationToken.ThrowIfCancellationRequested();
                var bigQueryResults = await connection.ExecuteQueryAsync(command, null, null, queryResultsOptions, cancellationToken);
                await foreach (var row in bigQueryResults.GetRowsAsync())
                {
                    // Only column 0 of the first row is read; further columns and rows are
                    // ignored.
                    value = row[0];
                    break; // only one result expected
                }

                return value.ConvertValue<T>();
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Executing scalar SQL command exception.", e, 0);
                throw;
            }
        }

        public static async Task<List<T>> ExecuteScalarsManagedAsync<T>(this String command, BigQueryClient connection, GetQueryResultsOptions queryResultsOptions, CancellationToken cancellationToken)
        {
            try
            {
                // An empty result set yields an empty list rather than an error.
                var results = new List<T>();
                cancellationToken.ThrowIfCancellationRequested();
                var bigQueryResults = await connection.ExecuteQueryAsync(command, null, null, queryResultsOptions, cancellationToken);
                await foreach (var row in bigQueryResults.GetRowsAsync())
                {
                    // Conversion happens per row, so one failing value aborts the whole call
                    // through the general catch.
                    var value = row[0].ConvertValue<T>();
                    results.Add(value);
                }

                return results;
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Executing scalar SQL command exception.", e, 0);
                throw;
            }
        }
    }
}
