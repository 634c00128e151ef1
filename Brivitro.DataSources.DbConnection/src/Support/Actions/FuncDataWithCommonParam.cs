/*
 * Function counterpart of ActionDataWithCommonParam: each call passes the shared CommonParam, the
 * chosen item cast to T and the transaction, and returns the function's result.
 */
using Brivitro.DataSources.DbConnection.Support.Actions.Base;
using System;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Support.Actions
{
    public class FuncDataWithCommonParam<P, T, Result> : IFunctionable<Result>, IInvokeable
    {
        public FuncDataWithCommonParam(Func<P, T, DbTransaction, Result> function, P commonParam, object[] items)
        {
            Function = function;
            Items = items;
            CommonParam = commonParam;
        }

        public FuncDataWithCommonParam(Func<P, T, DbTransaction, Result> function, P commonParam, T item)
        {
            Function = function;
            Items = new object[1];
            Items[0] = item;
            CommonParam = commonParam;
        }

        public Func<P, T, DbTransaction, Result> Function { get; protected set; }
        public object[] Items { get; protected set; }

        public P CommonParam { get; protected set; }

        /// <summary>
        /// Example: with CommonParam p and Items {a, b}, InvokeAction(0, tx) returns Function(p,
        /// (T)a, tx). An out-of-range index or an item that is not a T throws before Function runs.
        /// </summary>
        public Result InvokeAction(int index, DbTransaction transaction)
        {
            return Function(CommonParam, (T)Items[index], transaction);
        }

        public string GetMethodName()
        {
            return Function.Method.Name;
        }
    }
}
