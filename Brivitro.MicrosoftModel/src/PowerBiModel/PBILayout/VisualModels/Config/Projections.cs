/*
 * Maps a visual's projections. Each role key, such as Category, Values or Y, holds a list of field
 * references in the order the JSON gives them. A role missing from the JSON stays null rather than
 * becoming an empty list, so each role must be checked before iterating.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.Config {
	public class Projections {
		[JsonProperty("Category")]
		public List<ProjectionQuery> Category { get; set; }

		[JsonProperty("Group")]
		public List<ProjectionQuery> Group { get; set; }

		[JsonProperty("Series")]
		public List<ProjectionQuery> Series { get; set; }

		[JsonProperty("Rows")]
		public List<ProjectionQuery> Rows { get; set; }

		[JsonProperty("Details")]
		public List<ProjectionQuery> Details { get; set; }

		[JsonProperty("X")]
		public List<ProjectionQuery> X { get; set; }

		[JsonProperty("Y")]
		public List<ProjectionQuery> Y { get; set; }

		[JsonProperty("Y2")]
		public List<ProjectionQuery> Y2 { get; set; }

		[JsonProperty("Size")]
		public List<ProjectionQuery> Size { get; set; }

		[JsonProperty("Tooltips")]
		public List<ProjectionQuery> Tooltips { get; set; }

		[JsonProperty("Values")]
		public List<ProjectionQuery> Values { get; set; }

		[JsonProperty("Columns")]
		public List<ProjectionQuery> Columns { get; set; }
	}
	/// <summary>
	/// One field bound to a role, named by its queryRef string.
	/// </summary>
	public class ProjectionQuery {
		[JsonProperty("queryRef")]
		public string QueryRef { get; set; }

		/// <summary>
		/// Null when the JSON has no active flag, which is distinct from false. A null value is
		/// also omitted on serialization.
		/// </summary>
		[JsonProperty("active", NullValueHandling = NullValueHandling.Ignore)]
		public bool? Active { get; set; }
	}
}
