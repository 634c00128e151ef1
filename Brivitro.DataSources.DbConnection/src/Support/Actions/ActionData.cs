/*
 * Binds an action that takes (T, DbTransaction) to one or more stored items, so a caller can run
 * it per item inside a given transaction and read the delegate's method name.
 */
using Brivitro.DataSources.DbConnection.Support.Actions.Base;
using System;
using System.Data.Common;

namespace Brivitro.DataSources.DbConnection.Support.Actions
{
    public class ActionData<T> : IActionable, IInvokeable
    {
        public ActionData(Action<T, DbTransaction> action, object[] items)
        {
            Action = action;
            Items = items;
        }

        public ActionData(Action<T, DbTransaction> action, T item)
        {
            Action = action;
            Items = new object[1];
            Items[0] = item;
        }

        public Action<T, DbTransaction> Action { get; protected set; }
        public object[] Items { get; protected set; }

        /// <summary>
        /// The item at index is cast to T. A bad index throws IndexOutOfRangeException and an item
        /// of another type throws InvalidCastException; the single-item constructor allows only
        /// index 0.
        /// </summary>
        public void InvokeAction(int index, DbTransaction transaction)
        {
            Action((T)Items[index], transaction);
        }


        public string GetMethodName()
        {
            return Action.Method.Name;
        }
    }
}
