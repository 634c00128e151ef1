/*
 * Pairs the left and right columns of a join condition; either may be null.
 */
#nullable enable

namespace Parsers.Domain;

public class JoinCondition
{
    public Column? Left;
    public Column? Right;

    public JoinCondition(Column? left, Column? right = null)
    {
        Left = left;
        Right = right;
    }
}
