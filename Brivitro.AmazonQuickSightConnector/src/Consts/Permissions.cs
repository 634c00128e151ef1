/*
 * Holds the QuickSight API operation names for listing and describing data sets, analyses and
 * dashboards as compile-time string constants.
 */
namespace Brivitro.AmazonQuickSightConnector.Consts
{
    public static class Permissions
    {
        public const string LIST_DATA_SETS_PERMISSION = "ListDataSets";
        public const string DESCRIBE_DATA_SET_PERMISSION = "DescribeDataSet";
        public const string LIST_ANALYSES_PERMISSION = "ListAnalyses";
        public const string DESCRIBE_ANALYSIS_PERMISSION = "DescribeAnalysis";
        /// <summary>
        /// Definition variants exist only for analyses and dashboards; data sets have just list and
        /// describe.
        /// </summary>
        public const string DESCRIBE_ANALYSIS_DEFINITION_PERMISSION = "DescribeAnalysisDefinition";
        public const string LIST_DASHBOARDS_PERMISSION = "ListDashboards";
        public const string DESCRIBE_DASHBOARD_PERMISSION = "DescribeDashboard";
        public const string DESCRIBE_DASHBOARD_DEFINITION_PERMISSION = "DescribeDashboardDefinition";
    }
}
