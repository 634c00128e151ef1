// Stand-in for the AWSSDK.QuickSight package: the response of the ListDataSources call.
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class ListDataSourcesResponse : Amazon.Runtime.AmazonWebServiceResponse
    {
        public List<DataSource> DataSources { get; set; }
        public string NextToken { get; set; }
    }
}
