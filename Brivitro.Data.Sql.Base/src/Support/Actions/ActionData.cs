/*
 * Wraps a delegate together with the items it should be called on, so a caller can run it item by
 * item under a shared transaction. Items are stored boxed in an object array and cast to T only at
 * invocation, so a wrong item type surfaces then as an InvalidCastException, not at construction.
 * The CommonParam variants pass the same first argument to every call, and the Func variants
 * return each call's result.
 */
using Brivitro.Data.Sql.Base.Support.Actions.Base;
using System;
using System.Data.Common;
using System.Data.SqlClient;

namespace Brivitro.Data.Sql.Base.Support.Actions
{
    public class ActionData<T> : IActionable, IInvokeable
    {
        /// <summary>
        /// The array is kept by reference, not copied, so later changes the caller makes to it show
        /// up in invocations.
        /// </summary>
        public ActionData(Action<T, DbTransaction> action, object[] items)
        {
            this.Action = action;
            this.Items = items;
        }

        /// <summary>
        /// A single item is wrapped in a one-element array, so 0 is the only valid index.
        /// </summary>
        public ActionData(Action<T, DbTransaction> action, T item)
        {
            this.Action = action;
            this.Items = new object[1];
            this.Items[0] = item;
        }

        public Action<T, DbTransaction> Action { get; protected set; }
        public object[] Items { get; protected set; }

        /// <summary>
        /// An index outside Items throws IndexOutOfRangeException from the array access.
        /// </summary>
        public void InvokeAction(int index, DbTransaction transaction)
        {
            Action.Invoke((T)Items[index], transaction);
        }

        /// <summary>
        /// Returns the name of the delegate's target method, not anything about the items.
        /// </summary>
        public string GetMethodName()
        {
            return Action.Method.Name;
        }
    }

    public class ActionDataWithCommonParam<P, T> : IActionable, IInvokeable
    {
        /// <summary>
        /// As in ActionData, the items array is kept by reference.
        /// </summary>
        public ActionDataWithCommonParam(Action<P, T, DbTransaction> action, P commonParam, object[] items)
        {
            this.Action = action;
            this.Items = items;
            this.CommonParam = commonParam;
        }

        public ActionDataWithCommonParam(Action<P, T, DbTransaction> action, P commonParam, T item)
        {
            this.Action = action;
            this.Items = new object[1];
            this.Items[0] = item;
            this.CommonParam = commonParam;
        }

        public Action<P, T, DbTransaction> Action { get; protected set; }
        public object[] Items { get; protected set; }
        public P CommonParam { get; protected set; }

        public void InvokeAction(int index, DbTransaction transaction)
        {
            // CommonParam is the same value on every call, while the item changes with index.
            Action.Invoke(CommonParam, (T)Items[index], transaction);
        }

        public string GetMethodName()
        {
            return Action.Method.Name;
        }
    }
    /// <summary>
    /// Works like ActionData, but each invocation returns the function's result to the caller.
    /// </summary>
    public class FuncData<T, Result> : IFunctionable<Result>, IInvokeable
    {
        public FuncData(Func<T, DbTransaction, Result> function, object[] items)
        {
            this.Function = function;
            this.Items = items;
        }

        public FuncData(Func<T, DbTransaction, Result> function, T item)
        {
            this.Function = function;
            this.Items = new object[1];
            this.Items[0] = item;
        }

        public Func<T, DbTransaction, Result> Function { get; protected set; }
        public object[] Items { get; protected set; }

        public Result InvokeAction(int index, DbTransaction transaction)
        {
            return Function.Invoke((T)Items[index], transaction);
        }

        public string GetMethodName()
        {
            return Function.Method.Name;
        }
    }

    public class FuncDataWithCommonParam<P, T, Result> : IFunctionable<Result>, IInvokeable
    {
        public FuncDataWithCommonParam(Func<P, T, DbTransaction, Result> function, P commonParam, object[] items)
        {
            this.Function = function;
            this.Items = items;
            this.CommonParam = commonParam;
        }

        public FuncDataWithCommonParam(Func<P, T, DbTransaction, Result> function, P commonParam, T item)
        {
            this.Function = function;
            this.Items = new object[1];
            this.Items[0] = item;
            this.CommonParam = commonParam;
        }

        public Func<P, T, DbTransaction, Result> Function { get; protected set; }
        public object[] Items { get; protected set; }
        public P CommonParam { get; protected set; }

        public Result InvokeAction(int index, DbTransaction transaction)
        {
            // The fixed CommonParam goes first, then the indexed item and the transaction.
            return Function.Invoke(CommonParam, (T)Items[index], transaction);
        }

        public string GetMethodName()
        {
            return Function.Method.Name;
        }
    }
}
