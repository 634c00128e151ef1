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

        /// <summary>
        /// The kind of the value row (its Type code, e.g. "C" for a counted value).
        /// </summary>
        public string ColumnValueType => Type;
        public long? RowCount { get; set; }
        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
