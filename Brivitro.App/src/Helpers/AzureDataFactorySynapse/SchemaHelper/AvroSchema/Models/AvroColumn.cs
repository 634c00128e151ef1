/*
 * Base Avro field that turns itself into flattened Column rows. The base version gives one row
 * whose type string is empty, and subclasses override the type string.
 */
using System.Collections.Generic;
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models;
using Brivitro.Shared.Enums;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.AvroSchema.Models
{
    public class AvroColumn
    {
        public string Name { get; set; }

        protected virtual string GetTypeInString() => string.Empty;

        public virtual IEnumerable<Column> GetColumnRows(int position, int level, string path)
        {
            return new List<Column>
            {
                new Column( Name, GetTypeInString(), position, level, path, AvroSchemaHelper.GetObjectSubtype(GetTypeInString()))
            };
        }
    }
}
