/*
 * Pairs a Condition with a ValueClass value, both read from the JSON keys of the same names.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.Config {
	public class Case {
		[JsonProperty("Condition")]
		public Condition Condition { get; set; }

		[JsonProperty("Value")]
		public ValueClass Value { get; set; }
	}
}
