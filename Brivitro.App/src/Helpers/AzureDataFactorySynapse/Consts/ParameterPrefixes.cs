/*
 * Prefixes of Data Factory expression references to pipeline, dataset, linked service and global
 * parameters, for example "@pipeline().parameters.name".
 */
namespace Brivitro.App.Helpers.AzureDataFactorySynapse.Consts
{
    public class ParameterPrefixes
    {
        public const string PIPELINE = "@pipeline().parameters.";
        public const string DATASET = "@dataset().";
        public const string LINKED_SERVICE = "@linkedService().";
        public const string GLOBAL_PARAMETER = "@pipeline().globalParameters.";
    }
}
