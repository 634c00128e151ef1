/*
 * Specializes Oracle support for PeopleSoft. It turns off comment export, statistics, DDL
 * generation and linked sources, and supplies its own supported-versions text. Database listing,
 * which returns Oracle user names minus the built-in accounts, and record-owner listing, which
 * returns the distinct owner ids from PSRECDEFN, both run through ExecuteQuery; it opens a
 * connection, runs one query and collects the first column as strings. Each public listing method
 * catches any exception, reports it through the optional handler and returns null. Extended
 * properties are the base Oracle list with two record-level names added at the end.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Drawing;
using System.Windows.Forms;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Data;
using Brivitro.App.Data.OraclePeopleSoft;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.Data.Commands.Enums;
using Brivitro.Import.Enums;
using Brivitro.Import.Helpers.Oracle;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools.CommandLine.Xml.Connections;
using Brivitro.Import.Tools.SqlCommands;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Enums.DailogEnums;
using DevExpress.XtraSplashScreen;
using Oracle.ManagedDataAccess.Client;
using OracleExceptionHandler = Brivitro.Import.Helpers.Oracle.OracleExceptionHandler;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes;

internal class OraclePeopleSoftSupport : OracleSupport
{
    public override bool CanExportExtendedPropertiesOrComments => false;
    public override bool CanImportRowCountAndStatistics => false;
    public override PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.OraclePeopleSoft;
    public override Image TypeImage => Resources.Resources.oraclepeoplesoft_16;
    public override Image TypeUserImage => Resources.Resources.oraclepeoplesoft_user_16;
    public override bool CanGenerateDDLScript => false;
    public override bool IsImportingLinkedSources => false;
    protected override SharedDatabaseTypeEnum.DatabaseType DatabaseType => SharedDatabaseTypeEnum.DatabaseType.OraclePeopleSoft;
    /// <summary>
    /// Overrides the base class's supported-versions text with the PeopleSoft release range.
    /// </summary>
    protected override string GetSupportedVersionsText()
    {
        return "PeopleSoft 8.4 to 9.2";
    }

    /// <summary>
    /// The databases offered are Oracle user names from GetUserQuery. On failure the wait form is
    /// hidden, the error goes to the optional handler, and null is returned.
    /// </summary>
    public override List<string> GetDatabases(string connectionString, SplashScreenManager splashScreenManager, ConnectionTypeEnum.ConnectionType connectionType, IImportExceptionHandler exceptionHandler)
    {
        try
        {
            return ExecuteQuery(connectionString, GetUserQuery(), connectionType);
        }
        catch (Exception ex)
        {
            if (splashScreenManager != null)
                CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
            if (exceptionHandler != null)
                exceptionHandler.ShowMessageBox(OracleExceptionHandler.GetExceptionMessage(ex), "Error", MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Error);
        }
        return null;
    }

    /// <summary>
    /// The base Oracle properties come first and the two record properties follow. Duplicates are
    /// not removed, so a base entry named "Format" would appear twice.
    /// </summary>
    public override List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
    {
        List<string> result = new();
        result.AddRange(base.GetExtendedProperties(connection, host, schemas));
        result.AddRange(GetExtendedPropertiesForRecords());
        return result;
    }

    /// <summary>
    /// A new list on each call, so callers may change it freely.
    /// </summary>
    private List<string> GetExtendedPropertiesForRecords()
    {
        return new List<string> { "Format", "Image Format" };
    }
    protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(SynchronizeParameters synchronizeParameters)
    {
        return new SynchronizeOraclePeopleSoft(synchronizeParameters);
    }
    public override Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
    {
        return Brivitro.Data.Commands.Enums.DatabaseType.OraclePeopleSoft;
    }

    public override ConnectionBase GetXmlConnectionModel()
    {
        return new OraclePeopleSoftConnection();
    }

    /// <summary>
    /// Lists record owner ids. Unlike GetDatabases it has no splash screen to hide; errors go to
    /// the optional handler, and null is returned on failure.
    /// </summary>
    public List<string> GetRecordOwners(string connectionString, ConnectionTypeEnum.ConnectionType connectionType, IImportExceptionHandler exceptionHandler)
    {
        try
        {
            return ExecuteQuery(connectionString, GetOwnerQuery(), connectionType);
        }
        catch (Exception ex)
        {
            if (exceptionHandler != null)
                exceptionHandler.ShowMessageBox(OracleExceptionHandler.GetExceptionMessage(ex), "Error", MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Error);
        }
        return null;
    }

    /// <summary>
    /// Does not catch exceptions, so connection or query errors reach the caller, and both public
    /// callers turn them into a null result. Wallet-file connections get TnsAdmin set to the
    /// unpacked wallet folder. A null command or reader gives an empty list, and NULL values are
    /// skipped.
    /// </summary>
    private List<string> ExecuteQuery(string connectionString, string queryCommand, ConnectionTypeEnum.ConnectionType connectionType)
    {
        List<string> result = new List<string>();
        DbConnection connection;
        if (connectionType == ConnectionTypeEnum.ConnectionType.WalletFiles)
        {
            connection = new Oracle.ManagedDataAccess.Client.OracleConnection(connectionString) { TnsAdmin = OracleWalletHelper.UnpackedWalletPath };
        }
        else
        {
            connection = new Oracle.ManagedDataAccess.Client.OracleConnection(connectionString);
        }

        using (connection)
        {
            connection.Open();
            using (DbCommand command = CommandsWithTimeout.Oracle(queryCommand, connection))
            using (DbDataReader reader = command?.ExecuteReader())
                while (reader != null && reader.Read())
                {
                    if (reader[0] != null && !(reader[0] is DBNull))
                        result.Add(reader[0]?.ToString());
                }
        }
        return result;
    }
    /// <summary>
    /// Distinct owner ids from PSRECDEFN for the RECTYPE codes listed, sorted.
    /// </summary>
    private static string GetOwnerQuery()
    {
        return @"SELECT DISTINCT
    OBJECTOWNERID
FROM
    PSRECDEFN
WHERE RECTYPE IN (0,1,2,5,6)
ORDER BY OBJECTOWNERID";
    }

    /// <summary>
    /// All users except the listed built-in accounts and any name beginning with "C##", sorted by
    /// name. Names repeated in the NOT IN list do not change the result.
    /// </summary>
    private static string GetUserQuery()
    {
        return @"SELECT
    USERNAME AS name
FROM
    SYS.ALL_USERS
WHERE USERNAME NOT IN 
    ('SYSTEM', 'XDB', 'SYS', 'TSMSYS', 'MDSYS', 'EXFSYS', 'WMSYS', 'ORDSYS', 'OUTLN', 'DBSNMP'
    , 'CTXSYS', 'ANONYMOUS', 'APEX_050000', 'APEX_PUBLIC_USER', 'APPQOSSYS', 'AUDSYS', 'CTXSYS'
    , 'DBSFWUSER', 'DBSNMP', 'DIP', 'DVSYS', 'DVF', 'FLOWS_FILES', 'GGSYS', 'GSMADMIN_INTERNAL'
    , 'GSMCATUSER', 'GSMUSER', 'LBACSYS', 'MDDATA', 'ORDPLUGINS', 'ORDDATA', 'ORACLE_OCM'
    , 'REMOTE_SCHEDULER_AGENT', 'SI_INFORMTN_SCHEMA', 'SPATIAL_CSW_ADMIN_USR', 'SYSBACKUP'
    , 'SYSKM', 'SYSDG', 'SYSRAC', 'SYS$UMF', 'XS$NULL', 'MTSSYS', 'RQSYS')
    AND USERNAME NOT LIKE 'C##%'
ORDER BY USERNAME";
    }
}
