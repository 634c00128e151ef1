using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Lookups
{
    /// <summary>
    /// How many of a linked column's values the lookup holds after its last synchronisation.
    /// </summary>
    public class LinkedColumnSyncStats : IInitializable
    {
        public int ColumnId { get; set; }
        public long? ValuesStatsCounter { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
