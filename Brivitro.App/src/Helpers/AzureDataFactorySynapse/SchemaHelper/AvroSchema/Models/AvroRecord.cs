/*
 * Holds a record's fields, each read as an AvroColumn subclass.
 */
using System.Collections.Generic;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper.AvroSchema.Models
{
    public class AvroRecord
    {
        public List<AvroColumn> Fields { get; set; } = new List<AvroColumn>();
    }
}
