/*
 * Reads Salesforce object and field descriptions through the client's tooling queries and returns
 * them as dictionaries keyed by name. Object descriptions come from one paged loop that blocks on
 * each page. Field descriptions start one query per object name at once, await them together, and
 * block the synchronous caller until all finish. The two public methods share no state, so they
 * can be called in any order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brivitro.Import.Helpers.Salesforce;
using Brivitro.App.Data.Salesforce.Models;
using Salesforce.Common.Models.Json;

namespace Brivitro.App.Data.Salesforce.Helpers
{
    internal static class DescriptionHelper
    {
        private const string ENTITY_DEFINITION_QUERY = @"SELECT 
    QualifiedApiName, 
    Description 
FROM 
    EntityDefinition";
        private const uint ENTITY_DEFINITION_LIMIT = 2000;
        private const string FIELD_DEFINITION_QUERY = @"SELECT 
    QualifiedApiName, 
    Description 
FROM 
    FieldDefinition 
WHERE 
    EntityDefinition.QualifiedApiName = '{0}' ";

        public static Dictionary<string, string> GetDescriptions(BrivitroSalesforceClient client)
        {
            var descriptions = new Dictionary<string, string>();
            uint offset = 0;
            while (true)
            {
                var query = $"{ENTITY_DEFINITION_QUERY} LIMIT {ENTITY_DEFINITION_LIMIT} OFFSET {offset}";
                QueryResult<EntityAndFieldDefinition> result = client.QueryToolingAsync<EntityAndFieldDefinition>(query).ConfigureAwait(false).GetAwaiter().GetResult();
                foreach (var definition in result.Records)
                {
                    // The indexer lets a later record with the same name overwrite an earlier one
                    // instead of throwing.
                    descriptions[definition.Name] = definition.Description;
                }
                // A short page ends paging. For example, 4500 objects come as pages of 2000, 2000
                // and 500, and the 500 stops the loop. With exactly 4000, a third query returns 0
                // records and stops it.
                if (result.Records.Count < ENTITY_DEFINITION_LIMIT)
                {
                    break;
                }
                offset += ENTITY_DEFINITION_LIMIT;
            }
            return descriptions;
        }

        public static Dictionary<string, Dictionary<string, string>> GetFieldsDescription(BrivitroSalesforceClient client, IEnumerable<string> objectNames)
        {
            return GetFieldsDescriptionAsync(client, objectNames).ConfigureAwait(false).GetAwaiter().GetResult();
        }

        private static async Task<Dictionary<string, Dictionary<string, string>>> GetFieldsDescriptionAsync(BrivitroSalesforceClient client, IEnumerable<string> objectNames)
        {
            var fieldsDescriptions = new Dictionary<string, Task<Dictionary<string, string>>>();
            foreach (var objectName in objectNames)
            {
                // If a name appears twice, only the last task stays in the dictionary.
                fieldsDescriptions[objectName] = GetFieldsDescriptionAsync(client, objectName);
            }
            var results = await Task.WhenAll(fieldsDescriptions.Values).ConfigureAwait(false);
            // Dictionary Keys and Values enumerate in matching order, so Zip pairs each object
            // name with its own result.
            return fieldsDescriptions.Keys.Zip(results, (key, value) => (key, value)).ToDictionary(pair => pair.key, pair => pair.value);
        }

        private static async Task<Dictionary<string, string>> GetFieldsDescriptionAsync(BrivitroSalesforceClient client, string objectName)
        {
            var query = string.Format(FIELD_DEFINITION_QUERY, EscapeLiteral(objectName));
            var fieldResult = await client.QueryToolingAsync<EntityAndFieldDefinition>(query).ConfigureAwait(false);
            // ToDictionary throws if two records share a name.
            return fieldResult.Records.ToDictionary(fieldDefinition => fieldDefinition.Name, fieldDefinition => fieldDefinition.Description);
        }

        private static string EscapeLiteral(string value)
        {
            // Backslashes are doubled first, so the backslash added before each quote is not
            // doubled again: a'b becomes a\'b. A null value gives null.
            return value?.Replace("\\", "\\\\").Replace("'", "\\'");
        }
    }
}
