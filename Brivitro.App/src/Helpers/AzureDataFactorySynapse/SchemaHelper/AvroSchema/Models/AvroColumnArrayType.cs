using System.Collections.Generic;
using System.Linq;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models;
using Newtonsoft.Json.Linq;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.AvroSchema.Models
{
    public class AvroColumnArrayType : AvroColumn
    {
        public List<JToken> Type { get; set; } = new List<JToken>();

        /// <summary>
        /// A union such as ["null","string"] is rendered as "[null,string]", with no spaces after
        /// commas. An inline schema member gives its type, so ["null",{"type":"record",...}] is
        /// "[null,record]".
        /// </summary>
        protected override string GetTypeInString() => $"[{string.Join(',', Type.Select(x => x is JObject ? x["type"] : x))}]";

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
