/*
 * Maps a paged response where "data" holds an "items" list and a "next_cursor" string for the
 * following page.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivitro.Fivetran.Models;

public class BasePaginableModel<T> where T : IFivetranItem
{
	[JsonProperty("data")]
	public PaginatedData<T> Data { get; set; }
}

public class PaginatedData<T> where T : IFivetranItem
{
	[JsonProperty("items")]
	public List<T> Items { get; set; }

	/// <summary>
	/// Left null when the JSON omits the key or sends null.
	/// </summary>
	[JsonProperty("next_cursor")]
	public string NextCursor { get; set; }
}
