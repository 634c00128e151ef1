using System.Collections.Generic;
using System.Linq;
using Brivitro.App.DataRepository.Models;
using Newtonsoft.Json;

namespace Brivitro.App.Tools.Export.Universal.Transformers.Json.Objects.Parts
{
    /// <summary>
    /// JSON form of an object's dependencies: what it uses and what uses it, each by the id of
    /// the object in the export.
    /// </summary>
    internal class Dependencies
    {
        [JsonProperty("uses")]
        public IEnumerable<string> Uses { get; }

        [JsonProperty("used_by")]
        public IEnumerable<string> UsedBy { get; }

        public Dependencies(IDependencies model)
        {
            Uses = model?.Uses?.Select(ToObjectId).Where(x => x != null).ToArray();
            UsedBy = model?.UsedBy?.Select(ToObjectId).Where(x => x != null).ToArray();
        }

        private static string ToObjectId(IDependency dependency)
        {
            return dependency is IBaseObject baseObject
                ? LinkGenerator.ToObjectId(baseObject.ObjectType, baseObject.Id)
                : null;
        }
    }
}
