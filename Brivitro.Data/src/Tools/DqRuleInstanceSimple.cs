/*
 * Plain property bag tying a rule instance id and rule name to the column, table and database they
 * refer to.
 */
namespace Brivitro.Data.Tools
{
    public class DqRuleInstanceSimple
    {
        public int RuleInstanceId { get; set; }
        public string RuleName { get; set; }
        public string ColumnName { get; set; }
        public string TableName { get; set; }
        public string DatabaseTitle { get; set; }
        public int DatabaseId { get; set; }
    }
}
