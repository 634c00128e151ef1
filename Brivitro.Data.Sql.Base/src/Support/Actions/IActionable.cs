using Brivitro.Data.Sql.Base.Support.Actions.Base;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Support.Actions
{
    /// <summary>
    /// Runs its action for the item at the given index inside the given transaction.
    /// </summary>
    public interface IActionable : IInvokeable
    {
        void InvokeAction(int index, DbTransaction transaction);
    }
}
