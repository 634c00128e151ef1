/*
 * Maps a general formatting object whose properties block holds a responsive setting, read through
 * the FontSize type.
 */
using Newtonsoft.Json;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.Config {
	public class General {
		[JsonProperty("properties")]
		public GeneralProperties Properties { get; set; }
	}

	public class GeneralProperties {
		[JsonProperty("responsive")]
		public FontSize Responsive { get; set; }
	}
}
