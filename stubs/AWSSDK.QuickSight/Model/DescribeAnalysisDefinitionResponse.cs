// Stand-in for the AWSSDK.QuickSight package: the response of the DescribeAnalysisDefinition call.
using System.Collections.Generic;

namespace Amazon.QuickSight.Model
{
    public class DescribeAnalysisDefinitionResponse : Amazon.Runtime.AmazonWebServiceResponse
    {
        public AnalysisDefinition Definition { get; set; }
    }
}
