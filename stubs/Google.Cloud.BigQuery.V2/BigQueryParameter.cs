// Stand-in for the Google.Cloud.BigQuery.V2 package: a named query parameter.
namespace Google.Cloud.BigQuery.V2
{
    public sealed class BigQueryParameter
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }
}
