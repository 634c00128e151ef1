/*
 * Lists the two server variants told apart here: SQL Server and Azure SQL.
 */
namespace Brivitro.App.Data.General
{
    public enum SQLServerForkType
    {
        SQLServer,
        AzureSQL
    }
}
