/*
 * Defines Hive Metastore variants that reuse an existing backend's support logic and override only
 * what sets the variant apart: database type, host placeholder, icons, command type,
 * synchronization model and XML connection model. The Azure SQL variant inherits from the SQL
 * Server Hive Metastore support, and the MariaDB variant inherits from the MySQL one. The two
 * using aliases keep the shared database-type enum and the commands enum apart.
 */
using Brivitro.App.Data;
using Brivitro.App.Data.HiveMetastore;
using Brivitro.App.Tools;
using Brivitro.App.UserControls;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using DevExpress.XtraSplashScreen;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Tools.Export;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using DatabaseType = Brivitro.Shared.Enums.SharedDatabaseTypeEnum.DatabaseType;
using DatabaseTypeEnum = Brivitro.Data.Commands.Enums.DatabaseType;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes;

/// <summary>
/// Inherits all SQL Server Hive Metastore behaviour and changes only identity, icons and the
/// synchronization and connection models.
/// </summary>
internal class HiveMetastoreAzureSQLSupport : HiveMetastoreSQLServerSupport
{
    public override string GetFriendlyDisplayNameForImport(bool isLite)
    {
        return FriendlyDisplayName;
    }

    protected override DatabaseType DatabaseType => DatabaseType.HiveMetastoreAzureSQL;
    /// <summary>
    /// A sample host shown to the user as a hint for the Azure server address.
    /// </summary>
    public override string HostPlaceholder => "hive.database.windows.net";

    public override Image TypeImage => Resources.Resources.azure;
    public override Image TypeUserImage => Resources.Resources.azure_user_16;

    /// <summary>
    /// No version check is done; the Azure SQL variant is returned whatever the connection or
    /// version.
    /// </summary>
    public override DatabaseType? CheckVersion(
        dynamic connection,
        DatabaseVersionUpdate version,
        Form owner = null)
    {
        return DatabaseType.HiveMetastoreAzureSQL;
    }

    public override DatabaseTypeEnum GetTypeForCommands()
    {
        return DatabaseTypeEnum.HiveMetastoreAzureSQL;
    }

    /// <summary>
    /// SynchronizeHiveMetastoreAzureSQL takes the place of the base class's synchronization model.
    /// </summary>
    protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
    {
        return new SynchronizeHiveMetastoreAzureSQL(synchronizeParameters);
    }

    public override ConnectionBase GetXmlConnectionModel()
    {
        return new HiveMetastoreAzureSQLConnection();
    }
}
/// <summary>
/// Inherits all MySQL Hive Metastore behaviour and changes only identity, icons and the
/// synchronization and connection models.
/// </summary>
internal class HiveMetastoreMariaDBSupport : HiveMetastoreMySQLSupport
{
    public override string GetFriendlyDisplayNameForImport(bool isLite)
    {
        return FriendlyDisplayName;
    }

    protected override DatabaseType DatabaseType => DatabaseType.HiveMetastoreMariaDB;
    /// <summary>
    /// Uses the shared host/IP placeholder constant from the base hierarchy instead of a fixed host
    /// name.
    /// </summary>
    public override string HostPlaceholder => STANDARD_HOST_IP_PLACEHOLDER;

    public override Image TypeImage => Resources.Resources.mariadb;
    public override Image TypeUserImage => Resources.Resources.mariadb_user_16;

    /// <summary>
    /// As with Azure SQL, the MariaDB variant is returned with no check of the connection.
    /// </summary>
    public override DatabaseType? CheckVersion(
        dynamic connection,
        DatabaseVersionUpdate version,
        Form owner = null)
    {
        return DatabaseType.HiveMetastoreMariaDB;
    }

    public override DatabaseTypeEnum GetTypeForCommands()
    {
        return DatabaseTypeEnum.HiveMetastoreMariaDB;
    }

    protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
    {
        return new SynchronizeHiveMetastoreMariaDB(synchronizeParameters);
    }

    public override ConnectionBase GetXmlConnectionModel()
    {
        return new HiveMetastoreMariaDBConnection();
    }
}
