using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.InterfaceTables;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.PasteMetadata
{
    /// <summary>
    /// Imports metadata the user pasted into the program: the paste screens write it into the
    /// interface tables, so it is read by the interface tables reader and reported as pasted
    /// metadata.
    /// </summary>
    public class SynchronizePasteMetadata : SynchronizeInterfaceTables
    {
        public SynchronizePasteMetadata(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.PasteMetadata;
    }
}
