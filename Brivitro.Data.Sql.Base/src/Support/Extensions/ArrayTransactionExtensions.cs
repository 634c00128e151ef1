using System;
using System.Data.Common;

namespace Brivitro.Data.Sql.Base.Support.Extensions
{
    /// <summary>
    /// Runs an action for every item of an array inside one transaction owned by the caller.
    /// </summary>
    public static class ArrayTransactionExtensions
    {
        /// <summary>
        /// Items are handled in array order; the first failure is thrown to the caller, which rolls
        /// the transaction back. A null array runs nothing.
        /// </summary>
        public static void RunTransactionally<T>(this T[] items, Action<T, DbTransaction> action, DbTransaction transaction)
        {
            if (items == null)
            {
                return;
            }

            foreach (T item in items)
            {
                action(item, transaction);
            }
        }
    }
}
