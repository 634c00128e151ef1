/*
 * Contract for updating a stored database in several ways: its base information, the whole row,
 * its title, its filter, or values from a sync row.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Interfaces.Exceptions;

namespace Brivitro.App.Databases.Services
{
    public interface IDatabaseUpdateService
    {
        bool UpdateDatabasesBaseInformation(DatabaseRow databaseRow, IExceptionHandler exceptionHandler = null);
        bool Update(DatabaseRow databaseRow, IExceptionHandler exceptionHandler = null);
        /// <summary>
        /// This is the only void member and the only one without an exception handler; its database
        /// id is nullable.
        /// </summary>
        void UpdateTitle(int? databaseId, string newTitle);
        bool UpdateFilter(int? databaseId, string filter, IExceptionHandler exceptionHandler = null);
        bool UpdateFromDatabaseSyncRow(DatabaseSyncRow databaseSyncRow, IExceptionHandler exceptionHandler = null);
    }
}
