using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataProfiling
{
    public class ColumnValuesDataObject : IInitializable
    {
        public int TableId { get; set; }
        public int ValueId { get; set; }
        public int ColumnId { get; set; }
        public string Value { get; set; }
        public string Type { get; set; }
        public long? RowCount { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
