// Stand-in for the QlikSense.NetSDK package: the properties of a generic object, kept as their JSON.
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Qlik.Engine
{
    public class GenericObjectProperties
    {
        private readonly JObject structure;

        public GenericObjectProperties(JObject structure)
        {
            this.structure = structure ?? new JObject();
        }

        public string PrintStructure(Formatting formatting = Formatting.Indented) => structure.ToString(formatting);
    }
}
