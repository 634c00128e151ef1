/*
 * Deserializes a condition that holds either a single Comparison or an And of two sides. Each side
 * wraps exactly one Comparison, so And cannot nest another And. Whichever property is null is left
 * out when serialized.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.Config {
	public class Condition {
		[JsonProperty("Comparison", NullValueHandling = NullValueHandling.Ignore)]
		public Comparison Comparison { get; set; }

		[JsonProperty("And", NullValueHandling = NullValueHandling.Ignore)]
		public And And { get; set; }
	}

	public class And {
		[JsonProperty("Left")]
		public Left Left { get; set; }

		[JsonProperty("Right")]
		public Left Right { get; set; }
	}

	public class Left {
		[JsonProperty("Comparison")]
		public Comparison Comparison { get; set; }
	}
}
