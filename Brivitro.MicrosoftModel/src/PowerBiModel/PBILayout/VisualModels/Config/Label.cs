/*
 * Maps a data-label formatting object from layout JSON. Its properties block has four settings,
 * and all of them deserialize through FontSize regardless of what each one means.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.Config {
	public class Label {
		[JsonProperty("properties")]
		public LabelProperties Properties { get; set; }
	}

	public class LabelProperties {
		[JsonProperty("show")]
		public FontSize Show { get; set; }

		[JsonProperty("showAll")]
		public FontSize ShowAll { get; set; }

		[JsonProperty("labelDisplayUnits")]
		public FontSize LabelDisplayUnits { get; set; }

		[JsonProperty("fontSize")]
		public FontSize FontSize { get; set; }
	}
}
