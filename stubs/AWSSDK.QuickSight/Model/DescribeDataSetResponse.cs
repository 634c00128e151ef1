// Stand-in for the AWSSDK.QuickSight package: the response of the DescribeDataSet call.
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class DescribeDataSetResponse : Amazon.Runtime.AmazonWebServiceResponse
    {
        public DataSet DataSet { get; set; }
    }
}
