/*
 * Maps a visual's prototype query: a version string, From sources, Select items and OrderBy items.
 * From and Select deserialize through the QueryCommands types. OrderBy uses the classes in this
 * file, where each entry nests down through Aggregation.Expression.Column to a Property and a
 * SourceRef.Source.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.Config {
	public class PrototypeQuery {
		[JsonProperty("Version")]
		public string Version { get; set; }

		[JsonProperty("From")]
		public List<QueryCommands.From> From { get; set; }

		[JsonProperty("Select")]
		public List<QueryCommands.Select> Select { get; set; }

		[JsonProperty("OrderBy")]
		public List<OrderBy> OrderBy { get; set; }
	}

	public class From {
		[JsonProperty("Name")]
		public string Name { get; set; }

		[JsonProperty("Entity")]
		public string Entity { get; set; }

		[JsonProperty("Type")]
		public string Type { get; set; }
	}

	/// <summary>
	/// Direction is kept as the raw number from the JSON; nothing here maps it to a name.
	/// </summary>
	public class OrderBy {
		[JsonProperty("Direction")]
		public long Direction { get; set; }

		[JsonProperty("Expression")]
		public OrderByExpression Expression { get; set; }
	}

	public class OrderByExpression {
		[JsonProperty("Aggregation")]
		public Aggregation Aggregation { get; set; }
	}

	/// <summary>
	/// Function is a raw numeric code applied to the nested column expression.
	/// </summary>
	public class Aggregation {
		[JsonProperty("Expression")]
		public AggregationExpression Expression { get; set; }

		[JsonProperty("Function")]
		public long Function { get; set; }
	}

	public class AggregationExpression {
		[JsonProperty("Column")]
		public Column Column { get; set; }
	}

	/// <summary>
	/// Column reference: Property names the column, and Expression.SourceRef.Source names the
	/// source it is read from.
	/// </summary>
	public class Column {
		[JsonProperty("Expression")]
		public ColumnExpression Expression { get; set; }

		[JsonProperty("Property")]
		public string Property { get; set; }
	}

	public class ColumnExpression {
		[JsonProperty("SourceRef")]
		public FluffySourceRef SourceRef { get; set; }
	}

	public class FluffySourceRef {
		[JsonProperty("Source")]
		public string Source { get; set; }
	}

	/// <summary>
	/// Column and Aggregation are both optional. A null one is omitted on serialization, and Name
	/// labels the select item.
	/// </summary>
	public class Select {
		[JsonProperty("Column", NullValueHandling = NullValueHandling.Ignore)]
		public Column Column { get; set; }

		[JsonProperty("Name")]
		public string Name { get; set; }

		[JsonProperty("Aggregation", NullValueHandling = NullValueHandling.Ignore)]
		public Aggregation Aggregation { get; set; }
	}
}
