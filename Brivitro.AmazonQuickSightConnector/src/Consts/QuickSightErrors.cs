/*
 * Holds lowercase string constants naming three QuickSight resource kinds: data set, analysis and
 * dashboard.
 */
namespace Brivitro.AmazonQuickSightConnector.Consts
{
    public static class QuickSightErrors
    {
        public const string DATASET_TYPE_NAME = "dataset";
        public const string ANALYSIS_TYPE_NAME = "analysis";
        public const string DASHBOARD_TYPE_NAME = "dashboard";
    }
}
