// Stand-in for the AWSSDK.QuickSight package: the subtype of a decimal column.
using Amazon.Runtime;

namespace Amazon.QuickSight
{
    public class ColumnDataSubType : ConstantClass
    {
        public static readonly ColumnDataSubType FIXED = new ColumnDataSubType("FIXED");
        public static readonly ColumnDataSubType FLOAT = new ColumnDataSubType("FLOAT");

        public ColumnDataSubType(string value) : base(value)
        {
        }

        public static ColumnDataSubType FindValue(string value) => FindValue<ColumnDataSubType>(value);

        public static implicit operator ColumnDataSubType(string value) => FindValue(value);
    }
}
