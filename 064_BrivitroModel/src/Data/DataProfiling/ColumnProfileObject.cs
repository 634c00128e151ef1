using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.DataProfiling
{
    public class ColumnProfileObject : IInitializable
    {
        public int ColumnId { get; set; }
        public string GroupLabel { get; set; }
        public int RowCount { get; set; }
        public string Type { get; set; }
        public float ValueMax { get; set; }
        public float ValueMin { get; set; }
        public int ValueSort { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
