// Stand-in for the Tableau.HyperAPI package: whether the Hyper process sends usage data to Tableau.
namespace Tableau.HyperAPI
{
    public enum Telemetry
    {
        SendUsageDataToTableau,
        DoNotSendUsageDataToTableau
    }
}
