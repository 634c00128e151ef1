/*
 * Reuses Db2Support for everything except the type, images, command type, connection model and
 * synchronizer. All Db2 flags and methods, including GetVersion reading ServerVersion, therefore
 * apply unchanged.
 */
using System.Drawing;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.IBMDb2BigQuery;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Shared.Enums;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    /// <summary>
    /// Support for Db2 for IBM i reached for BigQuery: a Db2 database over ODBC, read by its own
    /// reader.
    /// </summary>
    internal class IBMDb2BigQuerySupport : Db2Support
    {
        /// <summary>
        /// Also changes what the inherited CheckVersion returns, since that method returns this
        /// property.
        /// </summary>
        protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.Db2ForIBMiBigQuery;
        public override Image TypeImage => Brivitro.Resources.Resources.ibm_db2_big_sql;
        public override Image TypeUserImage => Brivitro.Resources.Resources.ibm_db2_big_user_16;

        public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.IBMDB2BigQuery;
        }

        public override ConnectionBase GetXmlConnectionModel()
        {
            return new IBMDb2BigQueryConnection();
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
        {
            // A new SynchronizeIBMDb2BigQuery on each call instead of SynchronizeDb2.
            return new SynchronizeIBMDb2BigQuery(synchronizeParameters);
        }
    }
}
