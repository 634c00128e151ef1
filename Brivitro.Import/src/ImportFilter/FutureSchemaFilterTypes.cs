/*
 * Holds the object types for future-schema filtering; Json.NET writes and reads each list item as
 * its enum name, not its number.
 */
using Brivitro.Shared.Enums;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Collections.Generic;

namespace Brivitro.Import.ImportFilter
{
    public class FutureSchemaFilterTypes
    {
        [JsonProperty(ItemConverterType = typeof(StringEnumConverter))]
        public List<FilterObjectTypeEnum.FilterObjectType> FutureSchemaTypes { get; set; }
    }
}
