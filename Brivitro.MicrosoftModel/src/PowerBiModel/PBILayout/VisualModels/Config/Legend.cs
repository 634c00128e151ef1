/*
 * Maps a legend formatting object from layout JSON. Its properties block reads the label colour
 * through LabelColor and the remaining settings, including position and title text, through
 * FontSize.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.Config {
	public class Legend {
		[JsonProperty("properties")]
		public LegendProperties Properties { get; set; }
	}

	public class LegendProperties {
		[JsonProperty("fontSize")]
		public FontSize FontSize { get; set; }

		[JsonProperty("labelColor")]
		public LabelColor LabelColor { get; set; }

		[JsonProperty("position")]
		public FontSize Position { get; set; }

		[JsonProperty("titleText")]
		public FontSize TitleText { get; set; }
	}
}
