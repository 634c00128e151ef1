/*
 * Declares one int-returning method that takes database and update ids, an append-only flag and an
 * optional transaction, with no user or product arguments.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Tables
{
    public interface IRelationsColumnsCommands
    {
        int SynchronizeRelationColumns(int databaseId, int updateId, bool appendOnlyMode,
            DbTransaction transaction = null);
    }
}
