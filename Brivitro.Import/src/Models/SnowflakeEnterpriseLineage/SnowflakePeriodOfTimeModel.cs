/*
 * Holds a period of time read from JSON by Newtonsoft: a whole number under "value" and a unit
 * under "unit_of_time".
 */
using Brivitro.Import.Helpers.SnowflakeEnterpriseLineage;
using Newtonsoft.Json;

namespace Brivitro.Import.Models.SnowflakeEnterpriseLineage
{
    public class SnowflakePeriodOfTimeModel
    {
        [JsonProperty("value")]
        public int Value { get; set; }
        [JsonProperty("unit_of_time")]
        public SnowflakePeriodOfTimeEnum.UnitOfTime UnitOfTime { get; set; }
    }
}
