using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Interfaces.Tracking;
using System.Windows.Forms;

namespace Brivitro.App.Data.General.DataLineage
{
    /// <summary>
    /// What one lineage synchronization works on: the documented database, whether processes
    /// without flows are kept, the window that owns its messages and the progress it reports to.
    /// </summary>
    public class DataLineageSyncData
    {
        public DataLineageSyncData(DatabaseRow databaseRow, bool emptyProcessAllowed, Form owner = null, IImportProgressManager progressManager = null)
        {
            DatabaseRow = databaseRow;
            EmptyProcessAllowed = emptyProcessAllowed;
            Owner = owner;
            ProgressManager = progressManager;
        }

        public DatabaseRow DatabaseRow { get; }

        public bool EmptyProcessAllowed { get; }

        public Form Owner { get; }

        public IImportProgressManager ProgressManager { get; }
    }
}
