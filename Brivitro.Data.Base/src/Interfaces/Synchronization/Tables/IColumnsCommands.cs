/*
 * Declares one int-returning column method that takes database, update and user ids, product
 * details, history and append-only flags, and an optional transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Tables
{
    public interface IColumnsCommands
    {
        int SynchronizeColumns(int databaseId, int updateId, int userId,
            string product, string productVersion, bool isSavingHistoryEnabled, bool appendOnlyImport,
            DbTransaction transaction = null);
    }
}
