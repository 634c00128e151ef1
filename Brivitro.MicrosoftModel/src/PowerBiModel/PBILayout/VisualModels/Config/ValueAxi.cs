/*
 * Maps value-axis formatting from layout JSON. Its properties block reads the gridline colour
 * through LabelColor, and the axis-title toggle and display units through FontSize.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.Config {
	public class ValueAxi {
		[JsonProperty("properties")]
		public ValueAxiProperties Properties { get; set; }
	}

	public class ValueAxiProperties {
		[JsonProperty("showAxisTitle")]
		public FontSize ShowAxisTitle { get; set; }

		[JsonProperty("gridlineColor")]
		public LabelColor GridlineColor { get; set; }

		[JsonProperty("labelDisplayUnits")]
		public FontSize LabelDisplayUnits { get; set; }
	}
}
