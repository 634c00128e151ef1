/*
 * Plain classes that Newtonsoft.Json fills from a dataflow definition, with Root as the top object
 * holding the mashup settings, annotations and entities, and each entity carrying its attributes
 * and refresh policy. The JsonProperty attributes map keys such as "$type" and the colon-prefixed
 * "pbi:" and "ppdf:" names, which cannot be C# identifiers; all other properties bind by name. The
 * types hold data only and have no behavior.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.PowerBiModel {
    public class PBIDataflowFromApi {

        public class Annotation {
            public string Name { get; set; }
            public string Value { get; set; }
        }

        public class Attribute {
            public string Name { get; set; }
            public string DataType { get; set; }
        }

        public class ConnectionOverride {
            public string Path { get; set; }
            public string Kind { get; set; }
            public string Provider { get; set; }
            /// <summary>
            /// Declared as object so that any JSON value, whether null, a string, a number or a
            /// nested object, binds without a type mismatch; callers must check the runtime type.
            /// </summary>
            public object AuthenticationKind { get; set; }
            public object EnvironmentName { get; set; }
            public object ApiName { get; set; }
            public string ConnectionName { get; set; }
            public object Audience { get; set; }
        }

        public class Entity {
            [JsonProperty("$type")]
            public string Type { get; set; }
            public string Name { get; set; }
            public string Description { get; set; }
            [JsonProperty("pbi:refreshPolicy")]
            public PbiRefreshPolicy PbirefreshPolicy { get; set; }
            public List<Attribute> Attributes { get; set; }

        }

        public class PbiMashup {
            public bool FastCombine { get; set; }
            public bool AllowNativeQueries { get; set; }
            public string Document { get; set; }
            public List<ConnectionOverride> ConnectionOverrides { get; set; }
        }

        public class PbiRefreshPolicy {
            [JsonProperty("$type")]
            public string Type { get; set; }
            public string Location { get; set; }
        }

        public class Root {
            public string Name { get; set; }
            public string Description { get; set; }
            public string Version { get; set; }
            public string Culture { get; set; }
            /// <summary>
            /// Non-nullable, so a missing key leaves DateTime.MinValue.
            /// </summary>
            public DateTime ModifiedTime { get; set; }
            [JsonProperty("ppdf:outputFileFormat")]
            public string PpdfoutputFileFormat { get; set; }
            [JsonProperty("pbi:mashup")]
            public PbiMashup Pbimashup { get; set; }
            public List<Annotation> Annotations { get; set; }
            public List<Entity> Entities { get; set; }

        }

    }
}
