/*
 * Declares SynchronizeTable, taking database, update and user ids, product details, three flags
 * and a nullable server time; the transaction argument may be omitted.
 */
using System;
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Tables
{
    public interface ITablesCommands
    {
        int SynchronizeTable(int databaseId, int updateId, int userId, string product,
            string productVersion, bool isSavingHistoryEnabled, bool hasParentObjects, DateTime? serverTime,
            bool appendOnlyImport, DbTransaction transaction = null);
    }
}
