/*
 * Role of an Azure Data Factory or Synapse dataset: Source or Sink.
 */
namespace Brivitro.App.Helpers.AzureDataFactorySynapse
{
    public enum DatasetTypeEnum
    {
        Source,
        Sink
    }
}
