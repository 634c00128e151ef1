/*
 * Works like ActionData, but every call also passes one CommonParam, fixed at construction, ahead
 * of the item. The items array can hold many entries that all share that parameter.
 */
using Brivitro.DataSources.DbConnection.Support.Actions.Base;
using System;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Support.Actions
{
    public class ActionDataWithCommonParam<P, T> : IActionable, IInvokeable
    {
        public ActionDataWithCommonParam(Action<P, T, DbTransaction> action, P commonParam, object[] items)
        {
            Action = action;
            Items = items;
            CommonParam = commonParam;
        }

        public ActionDataWithCommonParam(Action<P, T, DbTransaction> action, P commonParam, T item)
        {
            Action = action;
            Items = new object[1];
            Items[0] = item;
            CommonParam = commonParam;
        }

        public Action<P, T, DbTransaction> Action { get; protected set; }
        public object[] Items { get; protected set; }

        public P CommonParam { get; protected set; }

        /// <summary>
        /// Example: with CommonParam p and Items {a, b}, InvokeAction(1, tx) calls Action(p, (T)b,
        /// tx). An item that is not a T, or an index outside the array, throws.
        /// </summary>
        public void InvokeAction(int index, DbTransaction transaction)
        {
            Action(CommonParam, (T)Items[index], transaction);
        }
        public string GetMethodName()
        {
            return Action.Method.Name;
        }
    }
}
