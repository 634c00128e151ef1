/*
 * Maps a table's columns, keyed by source column name, each with its destination name and its
 * enabled, hashed and primary-key flags.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivitro.Fivetran.Models;

public class TableColumns : IFivetranItem
{
	[JsonProperty("columns")]
	public Dictionary<string, Column> Columns { get; set; }
}

public class Column
{
	[JsonProperty("name_in_destination")]
	public string NameInDestination { get; set; }

	[JsonProperty("enabled")]
	public bool Enabled { get; set; }

	[JsonProperty("hashed")]
	public bool Hashed { get; set; }

	[JsonProperty("is_primary_key")]
	public bool IsPrimaryKey { get; set; }
}
