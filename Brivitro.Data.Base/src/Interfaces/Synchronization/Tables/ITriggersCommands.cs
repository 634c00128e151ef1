/*
 * Declares one int-returning method that takes database, update and user ids, product details,
 * history and append-only flags, and an optional transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Tables
{
    public interface ITriggersCommands
    {
        int SynchronizeTriggers(int databaseId, int updateId, int userId, string product,
            string productVersion, bool isSavingHistoryEnabled, bool appendOnlyImport, DbTransaction transaction = null);
    }
}
