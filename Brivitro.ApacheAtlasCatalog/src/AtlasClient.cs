/*
 * Wraps one Atlas server connection and exposes its type definitions, entities, classifications,
 * enums, glossary and service groupings as plain lists. The type model, the entity GUID list and
 * the full entity list are each fetched on first read by blocking on an async RequestHelper call,
 * then reused by later calls on the same instance. The type names in use come from the entity
 * cache, so the service and object-type listings fetch both GUIDs and entities. Entity types with
 * a blank service type are grouped under the label "Unnamed".
 */
using Brivitro.ApacheAtlasCatalog.Helpers;
using Brivitro.ApacheAtlasCatalog.Models.OutputModels;
using Brivitro.ApacheAtlasCatalog.Models.ResponseModels;
using Brivitro.ApacheAtlasCatalog.Models.TypeModels;
using Brivitro.ApacheAtlasCatalog.Models.TypeModels.ModelsForDeserialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading.Tasks;

namespace Brivitro.ApacheAtlasCatalog
{
    public class AtlasClient : IDisposable
    {
        /// <summary>
        /// Null until Entities is first read, then holds details for every GUID in ObjectGuids.
        /// </summary>
        private List<EntityCollectionApiResponse> entities;
        private List<GuidObject> objectGuids;
        private TypeModel typeModel;
        private List<string> types;

        private AtlasConnection ConnectionParameters { get; set; }
        /// <summary>
        /// Only builds the connection object; requests are made later, when a method or cached
        /// property needs data.
        /// </summary>
        public AtlasClient(string url, string port, string username, string password, bool isSSLTurnedOff = false)
        {
            ConnectionParameters = new AtlasConnection(url, port, username, password, isSSLTurnedOff);
        }
        public async Task<List<EntityTypeModel>> GetObjectEntityTypeModelAsync(string serviceType = null)
        {
            // Object types are those whose supertypes name neither Process nor ProcessExecution; a
            // null type model passes null on.
            var types = TypeModel
                ?.EntityDefinitions
                .Where(x => !x.SuperTypes.Contains("Process") && !x.SuperTypes.Contains("ProcessExecution"))
                .ToList();
            return await GetEntityTypeModelAsync(types, serviceType);
        }
        public async Task<List<EntityTypeModel>> GetProcessEntityTypeModelAsync(string serviceType = null)
        {
            // Only direct Process subtypes are kept, so ProcessExecution types appear in neither
            // this list nor the object list.
            var types = TypeModel
                ?.EntityDefinitions
                .Where(x => x.SuperTypes.Contains("Process"))
                .ToList();
            return await GetEntityTypeModelAsync(types, serviceType);
        }
        private async Task<List<EntityTypeModel>> GetEntityTypeModelAsync(List<EntityDefinition> enabledTypes, string serviceType = null)
        {
            var typeModel = TypesHelper.GetEntityTypeModel(enabledTypes, serviceType);

            // A type with a blank service type is relabelled "Unnamed" only when the requested
            // service is blank or "Unnamed": a request for "hive" leaves it blank, a request for
            // "" sets it. The objects are changed in place.
            if (serviceType != null)
            {
                typeModel = typeModel
                    .Select(type =>
                    {
                        if (string.IsNullOrWhiteSpace(type.ServiceType))
                        {
                            if (string.IsNullOrWhiteSpace(serviceType) || serviceType == "Unnamed")
                            {
                                type.ServiceType = "Unnamed";
                            }
                        }
                        return type;
                    })
                    .ToList();
            }

            return typeModel;
        }
        public async Task<List<Models.OutputModels.Entity>> GetEntityModelAsync(string serviceType = null)
        {
            // A null serviceType matches only types whose ServiceType is null, while "Unnamed"
            // also matches blank service types.
            var availableTypes = TypeModel
                ?.EntityDefinitions
                .Where(x => x.ServiceType == serviceType || (serviceType == "Unnamed" && string.IsNullOrWhiteSpace(x.ServiceType)))
                .Select(x => x.Name)
                .ToList();

            // With no type model every GUID is kept; otherwise GUIDs of listed types, plus those
            // with an empty type name whenever "Unnamed" is not itself a listed type name.
            var baseEntities = ObjectGuids
                .Where(x => availableTypes == null 
                    || availableTypes.Contains(x.TypeName) 
                    || (x.TypeName == string.Empty && !availableTypes.Contains("Unnamed"))
                )
                .ToList();
            // Fetches fresh details for the filtered GUIDs on each call instead of reading the
            // Entities cache.
            var entityResponse = await RequestHelper.GetEntityListAsync(ConnectionParameters, baseEntities);
            var entityApiResponse = entityResponse
                .Select(model => model.Entity)
                .ToList();
            return ModelsHelper.GetAtlasModel(entityApiResponse, TypeModel);
        }
        public List<ClassificationDefinition> GetClassification()
        {
            return TypeModel?.ClassificationDefinitions ?? new List<ClassificationDefinition>();
        }
        public List<StructureDefinition> GetBusinessMetaData()
        {
            return TypeModel?.BussinesMetadataDefinitions ?? new List<StructureDefinition>();
        }
        public List<EnumDefinition> GetEnums()
        {
            return TypeModel?.EnumDefinitions ?? new List<EnumDefinition>();
        }
        public List<GlossaryDefinition> GetGlossary()
        {
            // Blocks until the glossary request finishes; the result is not cached, and null
            // becomes an empty list.
            return Task.Run(() => RequestHelper.GetGlossaryListAsync(ConnectionParameters)).GetAwaiter().GetResult() ?? new List<GlossaryDefinition>();
        }
        public List<string> GetAtlasServiceList()
        {
            // Considers only types that occur among fetched entities, maps a blank service type to
            // "Unnamed" and removes duplicates.
            var returnValue = TypeModel
                ?.EntityDefinitions
                .Where(x => x != null && Types.Contains(x.Name))
                .Select(x => (!string.IsNullOrEmpty(x.ServiceType) ? x.ServiceType : "Unnamed"))
                .Distinct()
                .ToList();
            return returnValue ?? new List<string>();
        }
        public List<string> GetAtlasObjectTypeListForService(string service)
        {
            if (string.IsNullOrEmpty(service))
            {
                return new List<string>();
            }
            // The same "Unnamed" mapping lets a request for "Unnamed" match types with a blank
            // service type; process types are left out.
            var returnValue = TypeModel
                 ?.EntityDefinitions
                 .Where(x => x != null
                     && Types.Contains(x.Name)
                     && !x.SuperTypes.Contains("Process")
                     && !x.SuperTypes.Contains("ProcessExecution")
                     && (!string.IsNullOrEmpty(x.ServiceType) ? x.ServiceType : "Unnamed") == service)
                 .Select(x => x.Name)
                 .Distinct()
                 .ToList();
            return returnValue ?? new List<string>();
        }
        public List<string> GetObjectsForObjectType(string objectType)
        {
            if (string.IsNullOrEmpty(objectType))
            {
                return new List<string>();
            }
            // Yields the "name" attribute of each cached entity of exactly this type, keeping
            // duplicates.
            return Entities
                   .Where(x => x.Entity.TypeName == objectType)
                   .Select(x => TypesHelper.GetAttribute(x.Entity.Attributes, "name"))
                   .ToList();
        }
        public async Task<bool> TryConnection()
        {
            var response = await ConnectionParameters.GetBasicConnectionAsync();
            // Only status 200 counts as connected, so any other 2xx code returns false.
            if (response == null || response.StatusCode != HttpStatusCode.OK)
            {
                return false;
            }
            return response.IsSuccessStatusCode;
        }
        public virtual async Task<string> GetVersionAsync()
        {
            return await ConnectionParameters.GetAtlasVersionAsync();
        }
        /// <summary>
        /// The first read fetches GUIDs if needed and then all entity details, blocking the caller;
        /// a failed request surfaces through Result as an AggregateException.
        /// </summary>
        private List<EntityCollectionApiResponse> Entities
        {
            get
            {
                if (entities == null)
                {
                    entities = Task.Run(() => RequestHelper.GetEntityListAsync(ConnectionParameters, ObjectGuids)).Result;
                }
                return entities;
            }
        }
        private List<GuidObject> ObjectGuids
        {
            get
            {
                if (objectGuids == null)
                {
                    objectGuids = Task.Run(() => RequestHelper.GetEntityGuidListAsync(ConnectionParameters)).Result;
                }
                return objectGuids;
            }
        }
        /// <summary>
        /// If the request yields null, the field stays null and the next read tries again; the
        /// public getters then fall back to empty lists.
        /// </summary>
        private TypeModel TypeModel
        {
            get
            {
                if (typeModel == null)
                {
                    typeModel = Task.Run(() => RequestHelper.GetTypeModelAsync(ConnectionParameters)).Result;
                }
                return typeModel;
            }
        }
        private List<string> Types
        {
            get
            {
                // An empty cached list is rebuilt on every read, so an instance with no entities
                // reruns this query each time.
                if (types == null || !types.Any())
                {
                    List<string> typeModels = Entities
                        .Select(entity => entity.Entity.TypeName)
                        .Distinct()
                        .ToList();
                    types = typeModels;
                }
                return types;
            }
        }
        public void Dispose()
        {
            // Releases the connection; any cached data stays in the fields.
            ConnectionParameters.Dispose();
        }
    }
}
