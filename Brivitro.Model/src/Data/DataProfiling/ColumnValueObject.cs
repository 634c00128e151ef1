/*
 * Pairs a column value with its count, where the count is nullable and may be unset.
 */
namespace Brivitro.Model.Data.DataProfiling
{
    public class ColumnValueObject
    {
        public ColumnValueObject()
        {
        }

        public ColumnValueObject(string value, long? count)
        {
            Value = value;
            Count = count;
        }

        public long? Count { get; set; }
        public string Value { get; set; }
    }
}
