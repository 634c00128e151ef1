/*
 * Field whose type is given as a plain name such as "string".
 */
namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.AvroSchema.Models
{
    public class AvroColumnStringType : AvroColumn
    {
        public string Type { get; set; }

        protected override string GetTypeInString() => Type;
    }
}
