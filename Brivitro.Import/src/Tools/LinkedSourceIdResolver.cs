/*
 * Builds three lookup tables from linked source rows once, then answers id queries against them.
 * Rows with an external id go only into the external-id table. Rows without one feed the name
 * table and, when they have a default schema, the default-schema table. Each lookup returns null
 * for a blank key or a miss.
 */
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.Tools;

public class LinkedSourceIdResolver
{
    private readonly Dictionary<string, int> externalIdToId;
    private readonly Dictionary<string, int> nameToId;
    private readonly Dictionary<string, int> defaultSchemaNameToId;

    public LinkedSourceIdResolver(IEnumerable<Models.LinkedSourceRow> linkedSources)
    {
        // Duplicate keys keep the first row's Id. A null input leaves the field null, which the
        // next line replaces with an empty dictionary.
        externalIdToId = linkedSources?.Where(item => !string.IsNullOrEmpty(item.ExternalId)).GroupBy(item => item.ExternalId).ToDictionary(g => g.Key, g => g.First().Id);
        externalIdToId ??= new Dictionary<string, int>();
        
        // Null or empty names are grouped and then dropped, so unnamed rows never become keys.
        nameToId = linkedSources?.Where(item => string.IsNullOrEmpty(item.ExternalId)).GroupBy(item => item.Name).Where(g => !string.IsNullOrEmpty(g.Key)).ToDictionary(g => g.Key, g => g.First().Id);
        nameToId ??= new Dictionary<string, int>();

        defaultSchemaNameToId = linkedSources?.Where(item => string.IsNullOrEmpty(item.ExternalId) && !string.IsNullOrEmpty(item.DefaultSchema)).GroupBy(item => item.DefaultSchema).Where(g => !string.IsNullOrEmpty(g.Key)).ToDictionary(g => g.Key, g => g.First().Id);
        defaultSchemaNameToId ??= new Dictionary<string, int>();
    }

    public int? FindIdByExternalId(string externalId)
    {
        if (string.IsNullOrWhiteSpace(externalId))
            return null;
        
        if (!externalIdToId.TryGetValue(externalId, out var id))
            return null;
        
        return id;
    }

    public int? FindIdByName(string name)
    {
        if (string.IsNullOrWhiteSpace(name))
            return null;
        
        if (!nameToId.TryGetValue(name, out var id))
            return null;
        
        return id;
    }

    public int? FindByDefaultSchema(string schemaName)
    {
        if (string.IsNullOrWhiteSpace(schemaName))
            return null;
        
        if (!defaultSchemaNameToId.TryGetValue(schemaName, out var id))
            return null;
        
        return id;
    }
}
