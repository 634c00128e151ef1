// Stand-in for the AWSSDK.QuickSight package: the response of the DescribeAnalysis call.
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class DescribeAnalysisResponse : Amazon.Runtime.AmazonWebServiceResponse
    {
        public Analysis Analysis { get; set; }
    }
}
