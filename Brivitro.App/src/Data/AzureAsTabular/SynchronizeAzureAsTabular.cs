using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.SsasTabular;

namespace Brivitro.App.Data.AzureAsTabular
{
    /// <summary>
    /// Reader of an Azure Analysis Services tabular server. Azure Analysis Services serves the
    /// same tabular model over the same protocol as SQL Server Analysis Services, so the tabular
    /// reader reads it; the support chooses this reader for the Azure source type.
    /// </summary>
    internal class SynchronizeAzureAsTabular : SynchronizeSsasTabular
    {
        public SynchronizeAzureAsTabular(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }
    }
}
