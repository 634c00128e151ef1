// Stand-in for the Microsoft.AnalysisServices package (multidimensional object model, AMO): what a measure group holds.
namespace Microsoft.AnalysisServices
{
    public enum MeasureGroupType
    {
        Regular,
        ExchangeRate,
        Sales,
        Budget,
        FinancialReporting,
        Marketing,
        Inventory,
        Forecasting,
        HumanResources
    }
}
