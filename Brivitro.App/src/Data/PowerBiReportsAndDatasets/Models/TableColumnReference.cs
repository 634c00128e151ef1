/*
 * Settable pair of table and column names with two boolean flags.
 */
namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Models;

public class TableColumnReference
{
	public string TableName { get; set; }
	public string ColumnName { get; set; }
	public bool IsMeasure { get; set; }
	public bool IsFromSourceTable { get; set; }
}
