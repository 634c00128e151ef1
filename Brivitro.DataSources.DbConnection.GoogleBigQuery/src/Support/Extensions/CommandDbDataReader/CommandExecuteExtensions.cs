/*
 * Runs a BigQuery SQL string and turns result rows into objects that populate themselves from a
 * BigQueryRow. Both methods check cancellation, execute with no parameters or query options and
 * stream rows asynchronously. One builds an object per row, and the other fills one object from
 * the first row. Cancellation passes through unchanged, while any other error goes to the shared
 * caller-named exception helper.
 */
using Brivitro.DataSources.DbConnection.Support.Extensions;
using Brivitro.DataSources.DbConnection.Support.Model.Interfaces;
using Brivitro.Helpers.Extensions;
using Google.Cloud.BigQuery.V2;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Brivitro.DataSources.DbConnection.GoogleBigQuery.Support.Extensions.CommandDbDataReader
{
    public static class CommandExecuteExtensions
    {
        public static async Task<List<T>> ExecuteForObjectsAsync<T>(this String command, BigQueryClient connection, GetQueryResultsOptions queryResultsOptions, CancellationToken cancellationToken)
            where T : IInitializableBigQuery, new()
        {
            var results = new List<T>();
            try
            {
                cancellationToken.ThrowIfCancellationRequested();
                // The null arguments are query parameters and query options; only the results
                // options and the token are passed on.
                var bigQueryResults = await connection.ExecuteQueryAsync(command, null, null, queryResultsOptions, cancellationToken);
                await foreach (var row in bigQueryResults.GetRowsAsync())
                {
                    // A fresh instance per row, so no state carries over between rows.
                    var result = new T();
                    result.Initialize(row);
                    results.Add(result);
                }
            }
            catch (OperationCanceledException)
            {
                // Listed before the general catch so cancellation is not wrapped by the helper.
                throw;
            }
            catch (Exception e)
            {
                DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Executing SQL command exception.", e, 1);
                // Rethrows the original exception if the helper returns instead of throwing.
                throw;
            }
            return results;
        }

        public static async Task<T> ExecuteForObjectAsync<T>(this String command, BigQueryClient connection, GetQueryResultsOptions queryResultsOptions, CancellationToken cancellationToken)
            where T : IInitializableBigQuery, new()
        {
            // Created before the query runs, so with zero rows the caller gets an instance that
            // Initialize never touched.
            var result = new T();
            try
            {
                cancellationToken.ThrowIfCancellationRequested();
                var bigQueryResults = await connection.ExecuteQueryAsync(command, null, null, queryResultsOptions, cancellationToken);
                await foreach (var row in bigQueryResults.GetRowsAsync())
                {
                    result.Initialize(row);
                    break; // only one row is expected
                }
            }
            catch (OperationCanceledException)
            {
                throw;
            }
            catch (Exception e)
            {
                DbCommandExecuteExtensions.ThrowExceptionWithCallerMethodName("Executing SQL command exception.", e, 1);
                throw;
            }
            return result;
        }
    }
}
