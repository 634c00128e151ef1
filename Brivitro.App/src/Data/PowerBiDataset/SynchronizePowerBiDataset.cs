/*
 * Reuses the SSAS Tabular synchronization unchanged for Power BI datasets, passing its parameters
 * straight to the base constructor.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.SsasTabular;

namespace Brivitro.App.Data.PowerBiDataset
{
    internal class SynchronizePowerBiDataset : SynchronizeSsasTabular
    {
        public SynchronizePowerBiDataset(SynchronizeParameters synchronizeParameters)
                : base(synchronizeParameters)
            {
        }
    }
}
