/*
 * Pairs a table id with its column count; both start at zero.
 */
namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class TableIdAndColumnsCountModel
    {
        public int TableId { get; set; }
        public int ColumnsCount { get; set; }
        public TableIdAndColumnsCountModel()
        { }
    }
}
