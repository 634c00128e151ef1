/*
 * Base for small result records. Subclasses expose the two protected values under named
 * properties, and SetFirst and SetSecond write them.
 */
namespace Brivitro.Data.Base.Commands.Results.Base;

public abstract class TwoValuesResultBase<T1, T2>
{
    protected T1 FirstValue { get; set; }

    protected T2 SecondValue { get; set; }

    public void SetFirst(T1 value)
    {
        FirstValue = value;
    }

    public void SetSecond(T2 value)
    {
        SecondValue = value;
    }
}
