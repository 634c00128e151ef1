/*
 * Holds documentation web addresses as public compile-time string constants, one per source or
 * topic. Because they are const, their values are copied into calling code at compile time, so
 * changing one requires rebuilding any assembly that uses it.
 */
namespace Brivitro.Import.Tools;

public static class ImportLinks
{
    private const string GA_STRING = "?utm_source=App&utm_medium=App";

    public const string SSRS_DOCUMENTATION = "https://docs.example/docs/ssrs";

    public const string SNOWFLAKE_DOCUMENTATION = "https://docs.example/docs/snowflake-database";

    public const string CONFIGURE_SQL_SERVER_SSL_CERTIFICATE =
        "https://docs.example/docs/configuring-mssql-connection-encryption";

    public const string SAP_BUSINESSOBJECTS_BI_DOCUMENTATION =
        "https://docs.example/docs/sap-businessobjects";

    public const string POWER_BI_DOCUMENTATION =
        "https://docs.example/docs/power-bi";

    public const string POSTGRE_SQLSSL_ERRORS =
        "https://docs.example/docs/postgresql-ssl-errors";


    public const string ORACLE_CONNECTION_REQUIREMENTS_URL =
        "https://docs.example/docs/oracle-connection-requirements?utm_source=App&utm_medium=App#32-vs-64-bit?utm_source=App&utm_medium=App";
}
