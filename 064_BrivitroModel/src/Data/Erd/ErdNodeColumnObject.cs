using Brivitro.Model.Data.Interfaces.Initialization.DbDataReader;

namespace Brivitro.Model.Data.Erd
{
    public class ErdNodeColumnObject : IInitializable
    {
        public int? NodeColumnId { get; set; }

        public int? NodeId { get; set; }

        public int? AreaId { get; set; }

        public int TableId { get; set; }

        public int ColumnId { get; set; }

        public string Name { get; set; }

        public string DataType { get; set; }

        public bool? Nullable { get; set; }

        public void Initialize(System.Data.Common.DbDataReader dbDataReader)
        {
            DbDataReaderInitializer.Initialize(this, dbDataReader);
        }
    }
}
