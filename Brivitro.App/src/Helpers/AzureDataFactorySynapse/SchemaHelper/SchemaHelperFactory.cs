/*
 * Chooses the column parser by the dataset's runtime type. JSON, ORC and Avro datasets each get a
 * new helper on every call, and any other dataset type gets null, which callers must check before
 * use.
 */
using Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.AvroSchema;
using Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.JsonSchema;
using Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.OrcSchema;
using Microsoft.Azure.Management.DataFactory.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper
{
    public static class SchemaHelperFactory
    {
        public static ISchemaHelper? GetSchemaHelper(Dataset dataset)
        {
            return dataset switch
            {
                JsonDataset  => new JsonSchemaHelper(),
                OrcDataset   => new OrcSchemaHelper(),
                AvroDataset  => new AvroSchemaHelper(),
                _ => null
            };
        }
    }
}
