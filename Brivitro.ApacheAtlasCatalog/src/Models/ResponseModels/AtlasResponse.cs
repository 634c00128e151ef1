/*
 * Deserialization targets for search responses: EntitiesResponse wraps the search results, and
 * Entity holds one entity's identity, audit fields, JSON attributes, classifications and labels.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Brivitro.ApacheAtlasCatalog.Models.ResponseModels
{
  class EntitiesResponse
  {
    public QueryType SearchResults { get; set; }
  }

  class Entity
  {
    public string TypeName { get; set; }
    public JObject Attributes { get; set; }
    public string Guid { get; set; }
    public string CreatedBy { get; set; }
    public string UpdatedBy { get; set; }
    /// <summary>
    /// Create and update times stay raw long values, with no conversion to dates here.
    /// </summary>
    public long CreateTime { get; set; }
    public long UpdateTime { get; set; }
    public JObject RelationshipAttributes { get; set; }
    public List<Classification> Classifications { get; set; }
    public JObject CustomAttributes { get; set; }
    public Dictionary<string, JObject> BusinessAttributes { get; set; }
    public List<string> Labels { get; set; }
  }
}
