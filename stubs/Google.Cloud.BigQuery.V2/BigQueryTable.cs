// Stand-in for the Google.Cloud.BigQuery.V2 package: a table, named by project, dataset and table id.
namespace Google.Cloud.BigQuery.V2
{
    public sealed class BigQueryTable
    {
        public BigQueryTable(string projectId, string datasetId, string tableId)
        {
            ProjectId = projectId;
            DatasetId = datasetId;
            TableId = tableId;
        }

        public string ProjectId { get; }

        public string DatasetId { get; }

        public string TableId { get; }

        /// <summary>The table name as it is written in standard SQL, e.g. `project.dataset.table`.</summary>
        public override string ToString()
        {
            return $"`{ProjectId}.{DatasetId}.{TableId}`";
        }
    }
}
