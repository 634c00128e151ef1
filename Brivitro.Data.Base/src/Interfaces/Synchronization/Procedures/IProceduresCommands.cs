/*
 * Declares one int-returning method that takes database, update and user ids, product details,
 * history, parent-object and append-only flags, a nullable server time and an optional
 * transaction.
 */
using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Procedures
{
    public interface IProceduresCommands
    {
        int SynchronizeProcedure(int databaseId, int updateId, int userId, string product, string productVersion,
            bool isSavingHistoryEnabled, bool hasParentObjects, DateTime? serverTime, bool appendOnlyImport,
            DbTransaction transaction = null);
    }
}
