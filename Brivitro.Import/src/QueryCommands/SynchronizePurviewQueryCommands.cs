/*
 * Reuses the Apache Atlas query commands unchanged for Purview, passing the synchronize parameters
 * straight to that base class.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;

namespace Brivitro.Import.QueryCommands
{
    public class SynchronizePurviewQueryCommands : SynchronizeApacheAtlasQueryCommands
    {
        public SynchronizePurviewQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }
    }
}
