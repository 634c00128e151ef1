/*
 * Configures the column bulk helper with a fixed tab-separated header of nine column attributes as
 * its template.
 */
namespace Brivitro.App.Tools
{
    public class BulkColumnsHelper : ColumnBulkHelper
    {
        public const string BULK_COLUMNS_HELPER_TEMPLATE = "Name\tData type\tSize\tNullable\tDefault value\tComputedFormula\tIdentity\tTitle\tDescription";

        public BulkColumnsHelper()
        {
            Template = BULK_COLUMNS_HELPER_TEMPLATE;
        }
    }
}
