/*
 * Pairs a dataset table name with the name of the source it is read from.
 */
namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class DatasetTableSource
{
    public string DatasetTableName { get; set; }
    public string SourceName { get; set; }
    public DatasetTableSource(string datasetTableName, string sourceName)
    {
        this.DatasetTableName = datasetTableName;
        this.SourceName = sourceName;
    }
}
