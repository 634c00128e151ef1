/*
 * Holds one module entry bound from JSON by the attribute names, with two derived values excluded
 * from serialisation.
 */
using Newtonsoft.Json;
using Brivitro.LicenseShared.Licenses.Enums;

namespace Brivitro.LicenseShared.Licenses.Models
{
	public class ModuleDataResult
	{
		[JsonProperty("module")]
		public string Module { get; set; }
		[JsonProperty("name")]
		public string Name { get; set; }
		[JsonProperty("sort")]
		public int Sort { get; set; }
		[JsonProperty("group")]
		public string Group { get; set; }
		[JsonProperty("group_name")]
		public string GroupName { get; set; }
		[JsonProperty("group_sort")]
		public int GroupSort { get; set; }
		[JsonProperty("count")]
		public int? Count { get; set; }
		[JsonIgnore]
		public FunctionalityEnum.Functionality FunctionalityValue { get{ return FunctionalityEnum.GetValue(Module); } }
		[JsonIgnore]
		public bool IsConnectorItem { get { return this.Group == "CONNECTOR"; } }
	}
}
