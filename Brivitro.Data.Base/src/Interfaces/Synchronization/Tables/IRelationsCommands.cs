/*
 * Declares one int-returning method that takes database and update ids, an append-only flag and an
 * optional transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Tables
{
    public interface IRelationsCommands
    {
        int SynchronizeRelations(int databaseId, int updateId, bool appendOnlyImport, DbTransaction transaction = null);
    }
}
