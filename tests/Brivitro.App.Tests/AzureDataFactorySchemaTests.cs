/*
 * Checks that the columns a data-factory dataset yields from its embedded ORC or Avro schema hold
 * up when map, struct or union entries are partial or nested, and how object type names map to
 * subtypes. Both Columns helpers wrap a dataset in a dataset resource named events, build the
 * app's Dataset model from it and flatten its Columns into one comma-separated string of path.name
 * type. Each test then compares a single string.
 */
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
        /// <summary>
        /// Parses the JSON array text as an ORC dataset's schema and passes it to the general
        /// overload, so ORC cases can be written as plain schema strings.
        /// </summary>
        private static string Columns(string schema) => Columns(new Adf.OrcDataset { Schema = JArray.Parse(schema) });

        /// <summary>
        /// Top-level columns have an empty path and print with a leading dot, as in ".id INT".
        /// Nested ones print their parent's name as the path, as in "tags.key STRING". The model is
        /// built with null as its second argument.
        /// </summary>
        private static string Columns(Adf.Dataset dataset) => string.Join(", ", new Dataset(new Adf.DatasetResource
        {
            Name = "events", Properties = dataset
        }, null).Columns.Select(x => $"{x.Path}.{x.Name} {x.DataType}"));

        /// <summary>
        /// A MAP without its key still gets both its key and value columns, the key with an empty
        /// type; that empty type is the space before the comma in "tags.key , tags.value INT". A
        /// MAP without its value lists only its key column.
        /// </summary>
        [Theory]
        [InlineData("[{\"name\":\"id\",\"type\":\"INT\"},{\"name\":\"tags\",\"type\":\"MAP\",\"key\":{\"type\":\"STRING\"}}]", ".id INT, .tags MAP, tags.key STRING")]
        [InlineData("[{\"name\":\"id\",\"type\":\"INT\"},{\"name\":\"tags\",\"type\":\"MAP\",\"value\":{\"type\":\"INT\"}}]", ".id INT, .tags MAP, tags.key , tags.value INT")]
        public void OrcMapWithoutItsValueOrKey_KeepsTheDatasetsColumns(string schema, string columns)
        {
            Assert.Equal(columns, Columns(schema));
        }

        /// <summary>
        /// The null zip property is dropped, while city beside it is still listed under address.
        /// </summary>
        [Fact]
        public void OrcStructWithANullProperty_KeepsTheDatasetsColumns()
        {
            Assert.Equal(".id INT, .address STRUCT, address.city STRING",
                Columns("[{\"name\":\"id\",\"type\":\"INT\"},{\"name\":\"address\",\"type\":\"STRUCT\",\"properties\":{\"city\":{\"type\":\"STRING\"},\"zip\":null}}]"));
        }

        /// <summary>
        /// The nullable union field is listed once, its type printed as the union's members in
        /// brackets, and the inline record's city field is not expanded into a column.
        /// </summary>
        [Fact]
        public void AvroNullableUnionOfAnInlineRecord_KeepsTheDatasetsColumns()
        {
            Assert.Equal(".id long, .address [null,record]", Columns(new Adf.AvroDataset
            {
                Schema = JObject.Parse("{\"type\":\"record\",\"name\":\"event\",\"fields\":[{\"name\":\"id\",\"type\":\"long\"},"
                    + "{\"name\":\"address\",\"type\":[\"null\",{\"type\":\"record\",\"name\":\"address\",\"fields\":[{\"name\":\"city\",\"type\":\"string\"}]}]}]}")
            }));
        }

        /// <summary>
        /// A name ending in [] gives Array when its element is object and List when it is int.
        /// </summary>
        [Fact]
        public void ObjectArrayType_IsAnArray()
        {
            Assert.Equal(SharedObjectSubtypeEnum.ObjectSubtype.Array, OrcSchemaHelper.GetObjectSubtype("object[]"));
            Assert.Equal(SharedObjectSubtypeEnum.ObjectSubtype.List, OrcSchemaHelper.GetObjectSubtype("int[]"));
        }
    }
}
