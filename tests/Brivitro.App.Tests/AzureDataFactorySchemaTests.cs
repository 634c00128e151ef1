using System.Linq;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models;
using Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.OrcSchema;
using Brivitro.Shared.Enums;
using Newtonsoft.Json.Linq;
using Xunit;
using Adf = Microsoft.Azure.Management.DataFactory.Models;

namespace Brivitro.App.Tests
{
    /// <summary>
    /// The data-factory import reads a dataset's columns from the schema the dataset carries.
    /// </summary>
    public class AzureDataFactorySchemaTests
    {
        private static string Columns(string schema) => string.Join(", ", new Dataset(new Adf.DatasetResource
        {
            Name = "events", Properties = new Adf.OrcDataset { Schema = JArray.Parse(schema) }
        }, null).Columns.Select(x => $"{x.Path}.{x.Name} {x.DataType}"));

        [Theory]
        [InlineData("[{\"name\":\"id\",\"type\":\"INT\"},{\"name\":\"tags\",\"type\":\"MAP\",\"key\":{\"type\":\"STRING\"}}]", ".id INT, .tags MAP, tags.key STRING")]
        [InlineData("[{\"name\":\"id\",\"type\":\"INT\"},{\"name\":\"tags\",\"type\":\"MAP\",\"value\":{\"type\":\"INT\"}}]", ".id INT, .tags MAP, tags.key , tags.value INT")]
        public void OrcMapWithoutItsValueOrKey_KeepsTheDatasetsColumns(string schema, string columns)
        {
            Assert.Equal(columns, Columns(schema));
        }

        [Fact]
        public void ObjectArrayType_IsAnArray()
        {
            Assert.Equal(SharedObjectSubtypeEnum.ObjectSubtype.Array, OrcSchemaHelper.GetObjectSubtype("object[]"));
            Assert.Equal(SharedObjectSubtypeEnum.ObjectSubtype.List, OrcSchemaHelper.GetObjectSubtype("int[]"));
        }
    }
}
