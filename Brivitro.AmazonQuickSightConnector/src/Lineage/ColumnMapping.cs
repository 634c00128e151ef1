/*
 * Records one lineage link from a source column to the name it carries after renames. It also
 * stores the formula when the link feeds a calculated column.
 */
namespace Brivitro.AmazonQuickSightConnector.Lineage
{
    public class ColumnMapping
    {
        public string SourceColumnName { get; set; }
        public string TargetColumnName { get; set; }
        public string Formula { get; set; }
        public ColumnMapping(string sourceColumnName, string targetColumnName, string formula = "")
        {
            this.SourceColumnName = sourceColumnName;
            this.TargetColumnName = targetColumnName;
            this.Formula = formula;
        }
        /// <summary>
        /// This form starts with source and target equal and leaves Formula null.
        /// </summary>
        public ColumnMapping(string columnName)
        {
            this.SourceColumnName = columnName;
            this.TargetColumnName = columnName;
        }
    }
}
