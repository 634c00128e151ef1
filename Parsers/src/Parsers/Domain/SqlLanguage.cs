namespace Parsers.Domain
{
    /// <summary>
    /// Unknown is the last member here, unlike ColumnType, where it is first and so is the default
    /// value.
    /// </summary>
    public enum SqlLanguage
    {
        TSql,
        PlSql,
        MySql,
        PostgreSql,
        Snowflake,
        /// <summary>
        /// Amazon Redshift; no interpreter reads it.
        /// </summary>
        Redshift,
        /// <summary>
        /// Power BI (Power Query M) mashup text; no interpreter reads it.
        /// </summary>
        PowerBiMashup,
        /// <summary>
        /// T-SQL as SSIS expressions hold it; no interpreter reads it.
        /// </summary>
        TSqlSsis,
        Unknown,

        // Other names the callers use for the same dialects.
        Default = TSql,
        Standard = TSql,
        TransactSql = TSql,
        MsSql = TSql,
        Mssql = TSql,
        SqlServer = TSql,
        Plsql = PlSql,
        Oracle = PlSql,
        Mysql = MySql,
        Postgre = PostgreSql,
        Undefined = Unknown,
        Other = Unknown
    }
}
