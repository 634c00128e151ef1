// Stand-in for the AWSSDK.QuickSight package: the type of a source column.
using Amazon.Runtime;

namespace Amazon.QuickSight
{
    public class InputColumnDataType : ConstantClass
    {
        public static readonly InputColumnDataType STRING = new InputColumnDataType("STRING");
        public static readonly InputColumnDataType INTEGER = new InputColumnDataType("INTEGER");
        public static readonly InputColumnDataType DECIMAL = new InputColumnDataType("DECIMAL");
        public static readonly InputColumnDataType DATETIME = new InputColumnDataType("DATETIME");
        public static readonly InputColumnDataType BIT = new InputColumnDataType("BIT");
        public static readonly InputColumnDataType BOOLEAN = new InputColumnDataType("BOOLEAN");
        public static readonly InputColumnDataType JSON = new InputColumnDataType("JSON");

        public InputColumnDataType(string value) : base(value)
        {
        }

        public static InputColumnDataType FindValue(string value) => FindValue<InputColumnDataType>(value);

        public static implicit operator InputColumnDataType(string value) => FindValue(value);
    }
}
