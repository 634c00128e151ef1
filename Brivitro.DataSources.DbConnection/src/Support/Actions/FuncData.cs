/*
 * Function counterpart of ActionData: it stores a Func that takes (T, DbTransaction), together
 * with its items, and returns the function's result for the chosen item.
 */
using Brivitro.DataSources.DbConnection.Support.Actions.Base;
using System;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Support.Actions
{
    public class FuncData<T, Result> : IFunctionable<Result>, IInvokeable
    {
        public FuncData(Func<T, DbTransaction, Result> function, object[] items)
        {
            Function = function;
            Items = items;
        }

        public FuncData(Func<T, DbTransaction, Result> function, T item)
        {
            Function = function;
            Items = new object[1];
            Items[0] = item;
        }

        public Func<T, DbTransaction, Result> Function { get; protected set; }
        public object[] Items { get; protected set; }

        /// <summary>
        /// The item is cast to T before the call, so an item of another type throws
        /// InvalidCastException. With the single-item constructor only index 0 is valid.
        /// </summary>
        public Result InvokeAction(int index, DbTransaction transaction)
        {
            return Function((T)Items[index], transaction);
        }
        public string GetMethodName()
        {
            return Function.Method.Name;
        }
    }
}
