/*
 * Presents a MariaDB server to the app by reusing everything MySQLCoreSupport provides and
 * overriding only the MariaDB answers: the type enums, the two images, the XML connection model
 * and the synchronization model, which is the SynchronizeMySQL query. No member here talks to the
 * server.
 */
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.MySQL;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Support for a MariaDB server: reached over MySqlConnector like MySQL, whose information_schema
    /// it shares, and read by the MySQL reader.
    /// </summary>
    internal class MariaDbSupport : MySQLCoreSupport, IDatabaseSupport
    {
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.MariaDb;
        public override Image TypeImage => Brivitro.Resources.Resources.mariadb;
        public override Image TypeUserImage => Brivitro.Resources.Resources.mariadb_user_16;

        /// <summary>
        /// Returns MariaDb for any connection and version without querying the server; owner is not
        /// used.
        /// </summary>
        public override SharedDatabaseTypeEnum.DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return SharedDatabaseTypeEnum.DatabaseType.MariaDb;
        }

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.MariaDB;
        }

        public override ConnectionBase GetXmlConnectionModel()
        {
            return new MariaDbConnection();
        }

        /// <summary>
        /// Explicit implementation: callers holding an IDatabaseSupport reference get true, while
        /// calls made on the class type resolve to the base member.
        /// </summary>
        bool IDatabaseSupport.ShouldSynchronizeParameters(object connection) => true;

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            return new SynchronizeMySQL(synchronizeParameters);
        }
    }
}
