/*
 * Declares SynchronizeColumns with the same parameter list as IColumnsCommands, so one public
 * method on a class could satisfy both interfaces.
 */
using System.Data.Common;

namespace Brivitro.Data.Base.Interfaces.Synchronization.Reports
{
    public interface IReportsColumnsCommands
    {
        public int SynchronizeColumns(int databaseId, int updateId, int userId,
            string product, string productVersion, bool isSavingHistoryEnabled, bool appendOnlyImport,
            DbTransaction transaction = null);
    }
}
