/*
 * Reads the Atlas catalog over HTTP below the /api/atlas/v2/ path: entity GUIDs page by page, each
 * entity, the type model, and glossaries with their terms and the entities assigned to each term.
 * The public methods build their results from the private single-request fetches. Each fetch opens
 * its own client, sends one GET, and returns null or an empty value instead of throwing when the
 * status fails, the body does not deserialize or an exception occurs. GetEntityGuidListAsync drops
 * the system types that TypesHelper excludes, and GetEntityListAsync turns a GUID list such as
 * that one into full entities. All requests are awaited one after another.
 */
using Brivitro.ApacheAtlasCatalog.StaticData;
using Newtonsoft.Json;
using Brivitro.ApacheAtlasCatalog.Models.ResponseModels;
using Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization;
namespace Brivitro.ApacheAtlasCatalog.Helpers
{
    internal static class RequestHelper
    {
        /// <summary>
        /// Sends one request per GUID in turn, so results keep the input order. An entity whose
        /// request failed, or whose response has no Entity, is left out.
        /// </summary>
        public static async Task<List<EntityCollectionApiResponse>> GetEntityListAsync(AtlasConnection atlasConnection, List<GuidObject> guids)
        {
            List<EntityCollectionApiResponse> result = new();
            // A null list gives an empty result rather than an exception; an empty list gives the
            // same.
            if (guids == null)
            {
                return result;
            }

            foreach (var guid in guids)
            {
                var entity = await GetEntityAsync(guid.Guid, atlasConnection);
                if (entity != null && entity.Entity != null)
                {
                    result.Add(entity);
                }
            }
            return result;
        }

        /// <summary>
        /// Each glossary's Terms entries are used only for their Guid. They are replaced by full
        /// term definitions that carry the GUIDs of their assigned entities.
        /// </summary>
        public static async Task<List<GlossaryDefinition>> GetGlossaryListAsync(AtlasConnection atlasConnection)
        {
            var glossaries = await GetGlossaryAsync(atlasConnection);
            foreach (var glossary in glossaries)
            {
                // A glossary with no terms (the catalog leaves the list out) is skipped, and later
                // glossaries in the list are still expanded.
                if (glossary.Terms == null || !glossary.Terms.Any())
                {
                    continue;
                }

                // The old list is held aside because Terms is reset on the next line and then
                // refilled while the old list is walked.
                var termList = glossary.Terms;
                glossary.Terms = new List<TermDefinition>();

                foreach (var term in termList)
                {
                    // Each term takes two requests. A failed term lookup drops the term, so a
                    // glossary with 3 terms where one lookup fails ends with 2. A failed
                    // assigned-entity lookup leaves AssignedEntities as the term came back.
                    TermDefinition? termResult = await GetTermAsync(term.Guid, atlasConnection);
                    var assignedEntities = await GetTermAssignedEntitiesAsync(term.Guid, atlasConnection);
                    if (termResult != null)
                    {
                        if (assignedEntities != null)
                        {
                            termResult.AssignedEntities = assignedEntities;
                        }

                        glossary.Terms.Add(termResult);
                    }
                }
            }

            // Returns the same glossary objects, changed in place.
            return glossaries;
        }

        /// <summary>
        /// Pages through the entity search until a request fails or a page has no entity list. The
        /// page number starts at 0, rises by one per page and is handed to
        /// QueryParams.GetQueryParams.
        /// </summary>
        public static async Task<List<GuidObject>> GetEntityGuidListAsync(AtlasConnection atlasConnection)
        {
            List<GuidObject> guidList = new();

            var iterationNum = 0;
            // One client is reused for every page and is disposed when the method returns.
            using var client = atlasConnection.GetHttpClient("/api/atlas/v2/");
            while (true)
            {
                var url = atlasConnection.GetEndpointUri(Endpoints.Entities,
                    QueryParams.GetQueryParams(iterationNum)
                );
                var result = await client.GetAsync(url);
                // A failed page ends the loop but keeps the GUIDs already collected, so a failure
                // on page 3 returns the results of pages 0 to 2.
                if (!result.IsSuccessStatusCode)
                {
                    break;
                }

                var intermediateResult = JsonConvert.DeserializeObject<EntityGuidListApiResponse>(
                    await result.Content.ReadAsStringAsync()
                    );

                if (intermediateResult?.SearchResults?.Entities == null)
                {
                    break;
                }

                // Drops entries whose lowercased TypeName is in TypesHelper's excluded list, so
                // "__AtlasAuditEntry" is dropped as well.
                IEnumerable<GuidObject> entities = intermediateResult.SearchResults.Entities.Where(x => !TypesHelper.IsTypeInvalid(x.TypeName));

                guidList.AddRange(entities);
                iterationNum++;
            }

            return guidList;
        }

        /// <summary>
        /// Any exception, from the request or from deserializing, yields null, which
        /// GetEntityListAsync treats as an entity to skip.
        /// </summary>
        private static async Task<EntityCollectionApiResponse?> GetEntityAsync(string entityGuid, AtlasConnection atlasConnection)
        {
            try
            {
                using var client = atlasConnection.GetHttpClient("/api/atlas/v2/");
                // The entity GUID is put into the Endpoints.Entity format string, and the query
                // parameters are those for page 0.
                var url = atlasConnection.GetEndpointUri(
                    string.Format(Endpoints.Entity, entityGuid),
                    QueryParams.GetQueryParams(0)
                );
                var result = await client.GetAsync(url);
                if (result.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<EntityCollectionApiResponse>(
                        await result.Content.ReadAsStringAsync()
                    );
                }

                return null;
            }
            catch { return null; }
        }

        /// <summary>
        /// Never returns null. A failed status, a null deserialization or any exception each give a
        /// new empty TypeModel.
        /// </summary>
        public static async Task<TypeModel> GetTypeModelAsync(AtlasConnection atlasConnection)
        {
            try
            {
                using var client = atlasConnection.GetHttpClient("/api/atlas/v2/");
                var url = atlasConnection.GetEndpointUri(Endpoints.Types, QueryParams.GetQueryParams(0));
                var result = await client.GetAsync(url);
                if (result.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<TypeModel>(await result.Content.ReadAsStringAsync())
                                                                   ?? new TypeModel();
                }

                return new TypeModel();
            }
            catch { return new TypeModel(); }
        }

        /// <summary>
        /// Uses the same fallback with an empty list, which leaves GetGlossaryListAsync nothing to
        /// expand.
        /// </summary>
        private static async Task<List<GlossaryDefinition>> GetGlossaryAsync(AtlasConnection atlasConnection)
        {
            try
            {
                using var client = atlasConnection.GetHttpClient("/api/atlas/v2/");
                var url = atlasConnection.GetEndpointUri(Endpoints.Glossary, QueryParams.glossaryQueryParams);
                var result = await client.GetAsync(url);
                if (result.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<List<GlossaryDefinition>>(await result.Content.ReadAsStringAsync())
                                                                   ?? new List<GlossaryDefinition>();
                }

                return new List<GlossaryDefinition>();
            }
            catch { return new List<GlossaryDefinition>(); }
        }

        /// <summary>
        /// Sends no query parameters, unlike the other lookups. A null result makes
        /// GetGlossaryListAsync drop the term.
        /// </summary>
        private static async Task<TermDefinition?> GetTermAsync(string termGuid, AtlasConnection atlasConnection)
        {
            try
            {
                using var client = atlasConnection.GetHttpClient("/api/atlas/v2/");
                var url = atlasConnection.GetEndpointUri(
                    string.Format(Endpoints.Term, termGuid),
                    null
                );
                var result = await client.GetAsync(url);
                if (result.IsSuccessStatusCode)
                {
                    return JsonConvert.DeserializeObject<TermDefinition>(await result.Content.ReadAsStringAsync());
                }

                return null;
            }
            catch { return null; }
        }

        /// <summary>
        /// Returns only the Guid of each assigned entity.
        /// </summary>
        private static async Task<List<string>?> GetTermAssignedEntitiesAsync(string termGuid, AtlasConnection atlasConnection)
        {
            try
            {
                using var client = atlasConnection.GetHttpClient("/api/atlas/v2/");
                var url = atlasConnection.GetEndpointUri(
                    string.Format(Endpoints.TermAssignedEntities, termGuid),
                    QueryParams.glossaryQueryParams
                );
                var result = await client.GetAsync(url);
                if (result.IsSuccessStatusCode)
                {
                    var entityGuids = JsonConvert.DeserializeObject<List<GuidObject>>(await result.Content.ReadAsStringAsync());
                    if (entityGuids != null)
                    {
                        return entityGuids.Select(obj => obj.Guid).ToList();
                    }
                }
            }
            catch { }

            // Reached on a failed status, a null body or a caught exception; GetGlossaryListAsync
            // then leaves AssignedEntities untouched.
            return null;
        }
    }
}
