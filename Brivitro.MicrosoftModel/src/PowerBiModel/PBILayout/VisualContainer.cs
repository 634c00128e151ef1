/*
 * Holds one visual's placement and the raw JSON text of its config, filters, query, query hash and
 * data transforms. Three of those strings are parsed on demand with Json.NET into the typed models
 * from the VisualModels namespaces. QueryObject, ConfigObject and DataTransformsObject each
 * deserialize their string on first read and store the result in a public backing field. Later
 * reads return that cached object, so changing the string has no effect until the field is set
 * back to null.
 */
using Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.Config;
using Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.DataTransforms;
using Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.QueryCommands;
using Newtonsoft.Json;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout
{
    internal class VisualContainer
    {
        public string Id { get; set; }
        public double X { get; set; }
        public double Y { get; set; }
        public double Z { get; set; }
        public double Widht { get; set; }
        /// <summary>
        /// The JSON key "width" is read through this private setter-only property into Widht.
        /// Having no getter, it is not written back when the object is serialized.
        /// </summary>
        [JsonProperty("width")]
        private double WidthJson { set { Widht = value; } }
        public double Height { get; set; }

        public string Config { get; set; }
        public string Filters { get; set; }
        public string Query { get; set; }
        public string QueryHash { get; set; }
        public string DataTransforms { get; set; }
        public QueryCommands queryObject;

        public QueryCommands QueryObject
        {
            get
            {
                // Parses only when nothing is cached and Query is non-empty, so a null or empty
                // Query yields null. Malformed JSON throws from the getter and leaves the field
                // null, so the next read tries again.
                if (queryObject == null && !string.IsNullOrEmpty(Query))
                {
                    queryObject = JsonConvert.DeserializeObject<QueryCommands>(Query);
                }
                return queryObject;
            }
            private set
            {
                queryObject = value;
            }
        }
        public Config configObject;
        public Config ConfigObject
        {
            get
            {
                if (configObject == null && !string.IsNullOrEmpty(Config))
                {
                    // Here Config in the type argument names the imported class, while Config in
                    // the call argument is this class's string property of the same name.
                    configObject = JsonConvert.DeserializeObject<Config>(Config);
                }
                return configObject;
            }
            private set
            {
                configObject = value;
            }
        }

        public DataTransforms dataTransformsObject;

        public DataTransforms DataTransformsObject
        {
            get
            {
                if (dataTransformsObject == null && !string.IsNullOrEmpty(DataTransforms))
                {
                    dataTransformsObject = JsonConvert.DeserializeObject<DataTransforms>(DataTransforms);
                }
                return dataTransformsObject;
            }
            private set
            {
                dataTransformsObject = value;
            }
        }
    }
}
