/*
 * Deserializes a comparison node. It has a numeric ComparisonKind, a left side that names a
 * measure by Property inside an Entity source, and a right side read as ValueClass. The nested
 * classes mirror the JSON path Left.Measure.Expression.SourceRef.Entity.
 */
using Newtonsoft.Json;
using System;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.Config {
	public class Comparison {
		/// <summary>
		/// The raw number from the JSON is kept as is; nothing here maps it to a named operator.
		/// </summary>
		[JsonProperty("ComparisonKind")]
		public long ComparisonKind { get; set; }

		[JsonProperty("Left")]
		public ComparisonLeft Left { get; set; }

		[JsonProperty("Right")]
		public ValueClass Right { get; set; }
	}

	public class ComparisonLeft {
		[JsonProperty("Measure")]
		public Measure Measure { get; set; }
	}

	public class Measure {
    	[JsonProperty("Expression")]
		public MeasureExpression Expression { get; set; }

		[JsonProperty("Property")]
		public string Property { get; set; }
	}

	public class MeasureExpression {
    	[JsonProperty("SourceRef")]
		public PurpleSourceRef SourceRef { get; set; }
	}

	public class PurpleSourceRef {
		[JsonProperty("Entity")]
		public string Entity { get; set; }
	}
}
