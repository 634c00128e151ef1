/*
 * Runs the action for the given index inside a given transaction and returns nothing.
 */
using Brivitro.DataSources.DbConnection.Support.Actions.Base;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Support.Actions
{
    public interface IActionable: IInvokeable
    {
        void InvokeAction(int index, DbTransaction transaction);
    }
}
