// Stand-in for the AWSSDK.QuickSight package: the kind of a join.
using Amazon.Runtime;

namespace Amazon.QuickSight
{
    public class JoinType : ConstantClass
    {
        public static readonly JoinType INNER = new JoinType("INNER");
        public static readonly JoinType OUTER = new JoinType("OUTER");
        public static readonly JoinType LEFT = new JoinType("LEFT");
        public static readonly JoinType RIGHT = new JoinType("RIGHT");

        public JoinType(string value) : base(value)
        {
        }

        public static JoinType FindValue(string value) => FindValue<JoinType>(value);

        public static implicit operator JoinType(string value) => FindValue(value);
    }
}
