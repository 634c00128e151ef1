/*
 * Deletes several databases by id in one call, optionally under a WinForms owner window, and
 * returns a bool.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.Databases.Services
{
    public interface IDatabaseDeletingService
    {
        public bool Delete(IEnumerable<int> databaseIds, Form owner = null);
    }
}
