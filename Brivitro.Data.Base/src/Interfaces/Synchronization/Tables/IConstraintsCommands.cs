/*
 * Declares one int-returning method that takes database and update ids, an append-only flag and an
 * optional transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Tables
{
    public interface IConstraintsCommands
    {
        int SynchronizeUniqueConstraints(int databaseId, int updateId, bool appendOnlyMode, DbTransaction transaction = null);
    }
}
