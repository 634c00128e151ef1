namespace Brivitro.Model.Data.DataProfiling
{
    public class ColumnValueObject
    {
        public long? Count { get; set; }
        public string Value { get; set; }
    }
}
