/*
 * Lists perspective names for a named database, given both a connection string and a connection
 * object.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces
{
    public interface IPerspectiveDatabase
    {
        List<string> GetPerspectiveNames(string connectionString, object connection, string databaseName, Form owner);
    }
}
