using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Lookups
{
    public class LookupValueCountObject : IInitializable
    {
        /// <summary>The lookup value counted.</summary>
        public int ValueId { get; set; }
        /// <summary>The linked column the value was counted in.</summary>
        public int ColumnId { get; set; }
        public int RowCount { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
