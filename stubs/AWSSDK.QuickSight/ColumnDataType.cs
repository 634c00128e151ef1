// Stand-in for the AWSSDK.QuickSight package: the type of a data set column.
using Amazon.Runtime;

namespace Amazon.QuickSight
{
    public class ColumnDataType : ConstantClass
    {
        public static readonly ColumnDataType STRING = new ColumnDataType("STRING");
        public static readonly ColumnDataType INTEGER = new ColumnDataType("INTEGER");
        public static readonly ColumnDataType DECIMAL = new ColumnDataType("DECIMAL");
        public static readonly ColumnDataType DATETIME = new ColumnDataType("DATETIME");

        public ColumnDataType(string value) : base(value)
        {
        }

        public static ColumnDataType FindValue(string value) => FindValue<ColumnDataType>(value);

        public static implicit operator ColumnDataType(string value) => FindValue(value);
    }
}
