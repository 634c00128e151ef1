/*
 * Declares SynchronizeParameters with the same signature as IParametersCommands, so a class
 * implementing both needs explicit implementation to tell them apart.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Reports
{
    public interface IReportsParametersCommands
    {
        int SynchronizeParameters(int databaseId, int updateId, int userId,
            string product, string productVersion, bool isSavingHistoryEnabled, bool appendOnlyImport, DbTransaction transaction = null);
    }
}
