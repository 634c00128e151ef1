/*
 * Contract for adding a database row, either fully or with base information only, each call
 * reporting success as a bool.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.Import.Interfaces.Exceptions;
using System.Windows.Forms;

namespace Brivitro.App.Databases.Services
{
    public interface IDatabaseAddingService
    {
        /// <summary>
        /// The exception handler is required here but optional in InsertBaseInformationDatabase,
        /// and the WinForms owner window may be omitted.
        /// </summary>
        bool InsertDatabase(DatabaseRow database, bool saveInsertFilter, IExceptionHandler exceptionHandler, Form owner = null);
        bool InsertBaseInformationDatabase(DatabaseRow database, IExceptionHandler exceptionHandler = null);
    }
}
