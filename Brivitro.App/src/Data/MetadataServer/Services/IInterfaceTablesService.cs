/*
 * Deletes by database name and returns a bool; the owner form defaults to null.
 */
using System.Windows.Forms;

namespace Brivitro.App.Data.MetadataServer.Services
{
    public interface IInterfaceTablesService
    {
        bool Delete(string databaseName, Form owner = null);
    }
}
