/*
 * Picks the connection-type string for a database by its type and reads exactly one of three
 * settings. The first listed group of types uses the authentication type, Informix uses the
 * connection type, and Salesforce, Dynamics CRM and Amazon Timestream use the parameter form of
 * the general connection type. The row overload forwards the row's four fields to the first
 * overload.
 */
using Brivitro.Import.Enums;
using Brivitro.Import.Interfaces.Synchronize;
using Brivitro.Shared.Enums;

namespace Brivitro.Import.Interfaces;

public static class ConnectionTypeService
{
    public static string GetConnectionType(SharedDatabaseTypeEnum.DatabaseType? databaseType,
        ConnectionTypeEnum.ConnectionType connectionType,
        AuthenticationType.AuthenticationTypeEnum authenticationType,
        GeneralConnectionTypeEnum.GeneralConnectionType generalConnectionType)
    {
        if (databaseType != null)
        {
            switch (databaseType)
            {
                case SharedDatabaseTypeEnum.DatabaseType.SqlServer:
                case SharedDatabaseTypeEnum.DatabaseType.Oracle:
                case SharedDatabaseTypeEnum.DatabaseType.MySql:
                case SharedDatabaseTypeEnum.DatabaseType.Db2:
                case SharedDatabaseTypeEnum.DatabaseType.SapHana:
                case SharedDatabaseTypeEnum.DatabaseType.Teradata:
                case SharedDatabaseTypeEnum.DatabaseType.DenodoVirtualDataPort:
                case SharedDatabaseTypeEnum.DatabaseType.SapAse:
                case SharedDatabaseTypeEnum.DatabaseType.SapBw:
                case SharedDatabaseTypeEnum.DatabaseType.Redshift:
                case SharedDatabaseTypeEnum.DatabaseType.AmazonAurora:
                case SharedDatabaseTypeEnum.DatabaseType.Athena:
                case SharedDatabaseTypeEnum.DatabaseType.GoogleBigQuery:
                    // For example, SqlServer returns only the authentication text, and the
                    // connection type and general connection type passed in are ignored.
                    return AuthenticationType.TypeToString(authenticationType);
                case SharedDatabaseTypeEnum.DatabaseType.Informix:
                    return ConnectionTypeEnum.TypeToString(connectionType);
                case SharedDatabaseTypeEnum.DatabaseType.Salesforce:
                case SharedDatabaseTypeEnum.DatabaseType.DynamicsCrm:
                case SharedDatabaseTypeEnum.DatabaseType.AmazonTimestream:
                    return GeneralConnectionTypeEnum.TypeToParamString(generalConnectionType);
            }
        }

        // Both a null type and any type not listed above end here.
        return string.Empty;
    }

    public static string GetConnectionType(IDatabaseRow databaseRow)
    {
        // A null row gives null, while a row whose type matches no case gives an empty string, so
        // callers can tell the two apart.
        if (databaseRow == null)
            return null;

        return GetConnectionType(databaseRow.Type, databaseRow.ConnectionType, databaseRow.SelectedAuthenticationType,
            databaseRow.GeneralConnectionType);
    }
}
