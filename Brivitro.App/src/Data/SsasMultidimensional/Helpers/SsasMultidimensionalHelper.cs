/*
 * Builds a two-part "schema.table" name for a data source view table. The DataSet name is the
 * first part. The stored database table name is the second part when present, otherwise the
 * DataTable's own name.
 */
using System.Data;


namespace Brivitro.App.Data.SsasMultidimensional.Helpers;

public static class SsasMultidimensionalHelper
{
    public static string? GetTableName(DataTable dataSourceViewTable)
    {
        if (dataSourceViewTable == null)
        {
            return null;
        }
        string? schemaName = dataSourceViewTable.DataSet?.DataSetName;
        if (string.IsNullOrEmpty(schemaName))
        {
            return null;
        }
        // The "DbTableName" extended property wins over TableName. For example, DataSetName "dbo"
        // with DbTableName "Orders" gives "dbo.Orders", even if TableName differs.
        if (dataSourceViewTable?.ExtendedProperties != null && dataSourceViewTable.ExtendedProperties.ContainsKey("DbTableName") &&
            dataSourceViewTable.ExtendedProperties["DbTableName"] != null)
        {
            return $"{schemaName}.{dataSourceViewTable.ExtendedProperties["DbTableName"]}";
        }
        return schemaName + "." + dataSourceViewTable.TableName;
    }
}
