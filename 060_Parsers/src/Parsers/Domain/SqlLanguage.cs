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
        Unknown
    }
}
