/*
 * Size figures for one table in a group: row count and total space in megabytes.
 */
namespace Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Statistics;

public class KeywordStatistics
{
    public string TableName { get; set; }
    public string TableGroup { get; set; }
    public long Rows { get; set; }
    public decimal TotalSpaceMb { get; set; }
}
