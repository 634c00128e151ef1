/*
 * Contract exposing lineage ConnectionDetails and whether those details contain expressions.
 */
using Brivitro.Model.Data.DataLineage;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.AzureConnectionDetails
{
    public interface IAzureConnectionDetails
    {
        ConnectionDetails ConnectionDetails { get; }
        bool ContainsExpressions { get; }
    }
}
