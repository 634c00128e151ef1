/*
 * Maps a formatting selector as a list of data entries. Each entry wraps a data-view wildcard
 * whose matching option is kept as a raw number.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Brivitro.MicrosoftModel.PowerBiModel.PBILayout.VisualModels.Config {
	public class Selector {
		[JsonProperty("data")]
		public List<Datum> Data { get; set; }
	}

	public class Datum {
		[JsonProperty("dataViewWildcard")]
		public DataViewWildcard DataViewWildcard { get; set; }
	}

	public class DataViewWildcard {
		[JsonProperty("matchingOption")]
		public long MatchingOption { get; set; }
	}
}
