/*
 * Output shape for one catalog entity: identity and type, attributes kept as raw JSON, GUID lists
 * for related objects, inputs and outputs, and classifications.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

namespace Brivitro.ApacheAtlasCatalog.Models.OutputModels
{
  public class EntityModel
  {
    public string Guid { get; set; }
    public string TypeName { get; set; }
    public string ServiceType { get; set; }
    public JObject Attributes { get; set; }
    public List<string> RelatedObjectsGuids { get; set; }
    public List<string> Inputs { get; set; }
    public List<string> Outputs { get; set; }
    public List<EntityClassificationModel> Classifications { get; set; }
    /// <summary>
    /// Each business metadata entry is a separate JSON object under its own string key.
    /// </summary>
    public Dictionary<string,JObject> BusinessMetaData { get; set; }
  }
}
