/*
 * Declares one int-returning method that takes database, update and user ids, product name and
 * version, history and append-only flags, and an optional transaction.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Procedures
{
    public interface IParametersCommands
    {
        int SynchronizeParameters(int databaseId, int updateId, int userId, string product, string productVersion,
            bool isSavingHistoryEnabled, bool appendOnlyMode, DbTransaction transaction = null);
    }
}
