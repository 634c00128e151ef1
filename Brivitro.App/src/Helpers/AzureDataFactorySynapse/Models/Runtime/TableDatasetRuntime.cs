
/*
 * A table's object name is "schema.name", for example "dbo" and "t" give "dbo.t", or just the name
 * when the schema is null or empty.
 */
namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Models.Runtime
{
    public class TableDatasetRuntime : DatasetRuntime
    {
        public override sealed string ObjectName => !string.IsNullOrEmpty(Schema) ? (Schema + "." + Name) : (Name);

        public TableDatasetRuntime(DatasetTypeEnum datasetType, LinkedServiceRuntime linkedService, DatasetWithReference dataset, string schema, string name) : base(datasetType, linkedService, dataset, schema, name, false)
        {
        }
    }
}
