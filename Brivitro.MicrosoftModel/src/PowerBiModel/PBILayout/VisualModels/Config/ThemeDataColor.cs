/*
 * Reads a theme colour reference: a colour id string and a Percent held as a double.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.Config {
	public class ThemeDataColor {
		[JsonProperty("ColorId")]
		public string ColorId { get; set; }

		[JsonProperty("Percent")]
		public double Percent { get; set; }
	}
}
