/*
 * Holds one datasource TableObject together with four name strings supplied by the caller. Nothing
 * here derives, normalizes or checks these values; the constructor copies each argument to the
 * get-only property in the same position, and none can change afterwards.
 */
using Brivitro.Model.Data.Tables.Tables;

namespace Brivitro.App.Data.PowerBiReportsAndDatasets.Models;

public class DatasourceNormalizedTable
{
	public TableObject DatasourceTable { get; }
	public string DatasourceNormalizedName { get; }
	public string DatasourceNormalizedFullName { get; }
	public string DatasourceNormalizedDatabaseName { get; }
	public string DatasourceNormalizedDatabaseNameFullName { get; }

	public DatasourceNormalizedTable(TableObject datasourceTable, string datasourceNormalizedName, string datasourceNormalizedFullName, string datasourceNormalizedDatabaseName, string datasourceNormalizedDatabaseNameFullName)
	{
		DatasourceTable = datasourceTable;
		DatasourceNormalizedName = datasourceNormalizedName;
		DatasourceNormalizedFullName = datasourceNormalizedFullName;
		DatasourceNormalizedDatabaseName = datasourceNormalizedDatabaseName;
		DatasourceNormalizedDatabaseNameFullName = datasourceNormalizedDatabaseNameFullName;
	}
}
