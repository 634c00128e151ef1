using Amazon.Athena;
using Amazon.Athena.Model;
using System;
using System.Threading.Tasks;

namespace Brivitro.Import.Helpers.Athena
{
    public static class AthenaQueriesHelper
    {
        /// <summary>
        /// Returns once the query is accepted, not when it finishes; pass the returned id to
        /// WaitForQueryToCompleteAsync. Database is the default for table names the query leaves
        /// unqualified.
        /// </summary>
        public static async System.Threading.Tasks.Task<string> SubmitAthenaQueryAsync(AmazonAthenaClient athenaClient, string database, string workgroup, string dataCatalog, string query, System.Threading.CancellationToken cancellationToken)
        {
			// The QueryExecutionContext allows us to set the Database.
			QueryExecutionContext queryExecutionContext = new QueryExecutionContext
			{
				// Query-time default database (usually the database containing tables your query will be searching).
				// This database will be used if the query doesn't specify a database.
				Database = database,
                Catalog = dataCatalog
			};
			var startQueryExecutionRequest = new StartQueryExecutionRequest()
			{
				// The SQL query statement to execute.
				QueryString = query,
				// A section to specify the database context, 
				//   tables the query will be searching, etc.
				QueryExecutionContext = queryExecutionContext,
				// The name of the workgroup in which the query is being started.
				WorkGroup = workgroup
			};
			// Execute the query.
			var startQueryExecutionResponse = await athenaClient.StartQueryExecutionAsync(startQueryExecutionRequest, cancellationToken);
			// Return the execution ID, which is required for the query results.
			return startQueryExecutionResponse.QueryExecutionId;

		}
        /// <summary>
        /// Polls once per second until SUCCEEDED; FAILED throws with the service's reason and
        /// CANCELLED throws too. There is no time limit, so a query that stays queued or running
        /// keeps this looping until the token stops a status call.
        /// </summary>
        public static async Task WaitForQueryToCompleteAsync(AmazonAthenaClient athenaClient, string queryExecutionId, System.Threading.CancellationToken cancellationToken)
        {
			var getQueryExecutionRequest = new GetQueryExecutionRequest()
			{
				QueryExecutionId = queryExecutionId
			};

			GetQueryExecutionResponse getQueryExecutionResponse = null;
			// State-tracking for our loop.
			bool isQueryStillRunning = true;
			while (isQueryStillRunning)
			{
				getQueryExecutionResponse = await athenaClient.GetQueryExecutionAsync(getQueryExecutionRequest, cancellationToken);
				// Our loop's exit condition.
				var state = getQueryExecutionResponse.QueryExecution.Status.State;
				if (state == QueryExecutionState.FAILED)
				{
					throw new Exception("Query Failed to run with Error Message: " + getQueryExecutionResponse.QueryExecution.Status.StateChangeReason);
				}
				if (state == QueryExecutionState.CANCELLED)
				{
					throw new Exception("Query was cancelled.");
				}
				if (state == QueryExecutionState.SUCCEEDED)
				{
					isQueryStillRunning = false;
				}
				else
				{
					// The delay does not take the token, so cancellation is noticed only at the
					// next status call, up to a second later.
					await Task.Delay(TimeSpan.FromMilliseconds(1000));
				}
			};
		}

		/// <summary>
		/// Blocking form of SubmitAthenaQueryAsync with no cancellation token; Task.Run keeps the
		/// awaited call off any caller synchronisation context.
		/// </summary>
		public static string SubmitAthenaQuery(AmazonAthenaClient athenaClient, string database, string workgroup, string dataCatalog, string query)
        {
			// The QueryExecutionContext allows us to set the Database.
			QueryExecutionContext queryExecutionContext = new QueryExecutionContext
			{
				// Query-time default database (usually the database containing tables your query will be searching).
				// This database will be used if the query doesn't specify a database.
				Database = database,
                Catalog = dataCatalog
			};

			var startQueryExecutionRequest = new StartQueryExecutionRequest()
			{
				// The SQL query statement to execute.
				QueryString = query,
				// A section to specify the database context, 
				//   tables the query will be searching, etc.
				QueryExecutionContext = queryExecutionContext,
				// The name of the workgroup in which the query is being started.
				WorkGroup = workgroup
			};


			// Execute the query.
			var startQueryExecutionResponse = Task.Run(() => athenaClient.StartQueryExecutionAsync(startQueryExecutionRequest)).Result;

			// Return the execution ID, which is required for the query results.
			return startQueryExecutionResponse.QueryExecutionId;
		}

		/// <summary>
		/// Blocking form of WaitForQueryToCompleteAsync with the same one-second polling and the
		/// same exceptions, but it cannot be cancelled and holds the calling thread while it waits.
		/// </summary>
		public static void WaitForQueryToComplete(AmazonAthenaClient athenaClient, string queryExecutionId)
        {
			var getQueryExecutionRequest = new GetQueryExecutionRequest()
			{
				QueryExecutionId = queryExecutionId,
			};

			GetQueryExecutionResponse getQueryExecutionResponse = null;
			// State-tracking for our loop.
			bool isQueryStillRunning = true;
			while (isQueryStillRunning)
			{
				// Service errors surface here wrapped in AggregateException, unlike the plain
				// exceptions thrown for FAILED and CANCELLED.
				getQueryExecutionResponse = Task.Run(() => athenaClient.GetQueryExecutionAsync(getQueryExecutionRequest)).Result;
				// Our loop's exit condition.
				var state = getQueryExecutionResponse.QueryExecution.Status.State;
				if (state == QueryExecutionState.FAILED)
				{
					throw new Exception("Query Failed to run with Error Message: " + getQueryExecutionResponse.QueryExecution.Status.StateChangeReason);
				}
				if (state == QueryExecutionState.CANCELLED)
				{
					throw new Exception("Query was cancelled.");
				}
				if (state == QueryExecutionState.SUCCEEDED)
				{
					isQueryStillRunning = false;
				}
				else
				{
					System.Threading.Thread.Sleep(TimeSpan.FromMilliseconds(1000));
				}
			};
		}
	}
}
