/*
 * Declares one int-returning method that takes only database and update ids, an append-only flag
 * and an optional transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Tables
{
    public interface IConstraintsColumnsCommands
    {
        int SynchronizeUniqueConstraintColumns(int databaseId, int updateId, bool appendOnlyImport,
            DbTransaction transaction = null);
    }
}
