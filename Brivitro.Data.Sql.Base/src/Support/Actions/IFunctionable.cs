using Brivitro.Data.Sql.Base.Support.Actions.Base;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Support.Actions
{
    /// <summary>
    /// Runs its function for the item at the given index inside the given transaction and returns
    /// the function's result.
    /// </summary>
    public interface IFunctionable<Result> : IInvokeable
    {
        Result InvokeAction(int index, DbTransaction transaction);
    }
}
