using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data.MySQL;

namespace Brivitro.App.Data.MySQLCore
{
    /// <summary>
    /// Reader of a MySQL-style server reached over MySqlConnector: its catalog is MySQL's
    /// information_schema, so the MySQL reader reads it unchanged. Its support always asks for a
    /// full reimport.
    /// </summary>
    internal class SynchronizeMySQLCore : SynchronizeMySQL
    {
        public SynchronizeMySQLCore(SynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }
    }
}
