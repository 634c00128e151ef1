/*
 * Holds a dataset's table name and optional schema.
 */
namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.AzureConnectionDetails
{
    public class AzureTableDetails
    {
        public string TableSchema { get; private set; }
        public string TableName { get; private set; }
        /// <summary>
        /// True only when the two-argument constructor is used, even if the schema passed to it is
        /// null.
        /// </summary>
        public bool SupportsSchema { get; private set; } = false;
        /// <summary>
        /// True when either the schema or the table name contains an expression, as judged by
        /// ExpressionsHelper.
        /// </summary>
        public bool ContainsExpressions => ExpressionsHelper.ContainsExpression(TableSchema) || ExpressionsHelper.ContainsExpression(TableName);
        public AzureTableDetails(string tableName)
        {
            TableName = tableName;
        }

        public AzureTableDetails(string tableSchema, string tableName)
        {
            TableSchema = tableSchema;
            TableName = tableName;
            SupportsSchema = true;
        }
    }
}
