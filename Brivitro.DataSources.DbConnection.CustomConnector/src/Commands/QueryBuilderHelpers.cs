/*
 * Adapts the base query-builder hooks to the custom connector by passing the row-limit and
 * sampling fragments to DataProfilingCommandsSet, which must be assigned before those calls.
 */
using Brivitro.DataSources.QueryBuilders;

namespace Brivitro.DataSources.DbConnection.CustomConnector.Commands
{
    public class QueryBuilderHelpers : QueryBuilderHelpersBase
    {
        public DataProfilingCommandsSet DataProfilingCommandsSet { get; set; }

        public override string GetMaxResultsQueryPart(int? maxResults)
        {
            return DataProfilingCommandsSet.GetMaxResultsQueryPart(maxResults);
        }
        public override string GetTableSample(double tableSamplePercent, bool objectIsView, int? maxResults, bool objectIsExternalTable = false, bool isServerlessPoolType = false)
        {
            // Only objectIsView and maxResults are used; the sample percentage and the other flags
            // are ignored.
            return DataProfilingCommandsSet.GetTableSample(objectIsView, maxResults);
        }

		public override string GetFieldName(string fieldName)
		{
			// Wraps the name in square brackets, for example Amount becomes [Amount].
			return $"[{fieldName}]";
		}
	}
}
