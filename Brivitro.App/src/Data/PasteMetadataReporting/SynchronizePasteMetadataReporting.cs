using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.InterfaceTables;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Data.PasteMetadataReporting
{
    /// <summary>
    /// Imports reports the user pasted into the program: the paste screens write them into the
    /// interface tables, so they are read by the reporting interface tables reader and reported
    /// as pasted reporting metadata.
    /// </summary>
    public class SynchronizePasteMetadataReporting : SynchronizeInterfaceTablesReporting
    {
        public SynchronizePasteMetadataReporting(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.PasteMetadataReporting;
    }
}
