/*
 * Contract for reading a JSON string into a sequence of Column models.
 */
using Brivitro.App.Helpers.AzureDataFactorySynapse.Models;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.AzureDataFactorySynapse.SchemaHelper;

public interface ISchemaHelper
{
    IEnumerable<Column> GetColumns(string json);
}
