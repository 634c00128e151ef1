using System.Collections.Generic;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.AvroSchema.Models
{
    public class AvroColumnArrayType : AvroColumn
    {
        public List<string> Type { get; set; } = new List<string>();

        /// <summary>
        /// A union such as ["null","string"] is rendered as "[null,string]", with no spaces after
        /// commas.
        /// </summary>
        protected override string GetTypeInString() => $"[{string.Join(',', Type)}]";

        /// <summary>
        /// Same single row as the base; array-typed fields are never expanded into children.
        /// </summary>
        public override IEnumerable<Column> GetColumnRows(int position, int level, string path)
        {
            return new List<Column>
            {
                new Column( Name, GetTypeInString(), position, level, path, AvroSchemaHelper.GetObjectSubtype(GetTypeInString()))
            };
        }
    }
}
