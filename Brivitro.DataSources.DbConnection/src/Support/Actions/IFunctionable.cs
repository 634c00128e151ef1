/*
 * Runs the function for the given index inside a given transaction and returns its result.
 */
using Brivitro.DataSources.DbConnection.Support.Actions.Base;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Support.Actions
{
    public interface IFunctionable<Result>: IInvokeable
    {
        Result InvokeAction(int index, DbTransaction transaction);
    }
}
