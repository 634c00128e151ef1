/*
 * Extends the two-value base with a protected third value and its public SetThird setter.
 */
namespace Brivitro.Data.Base.Commands.Results.Base;

public abstract class ThreeValuesResultBase<T1, T2, T3> : TwoValuesResultBase<T1, T2>
{
    protected T3 ThirdValue { get; set; }

    public void SetThird(T3 value)
    {
        ThirdValue = value;
    }
}
