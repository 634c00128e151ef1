/*
 * Maps a connector's schema settings as two nested dictionaries: schema name to Schema, then table
 * name to Table, so a table is reached as Schemas[schema].Tables[table]. Each level carries its
 * destination name and an enabled flag.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivitro.Fivetran.Models;

public class ConnectorSchemas : IFivetranItem
{
	[JsonProperty("schemas")]
	public Dictionary<string, Schema> Schemas { get; set; }
}

public class Schema
{
	[JsonProperty("name_in_destination")]
	public string NameInDestination { get; set; }

	[JsonProperty("enabled")]
	public bool Enabled { get; set; }

	[JsonProperty("tables")]
	public Dictionary<string, Table> Tables { get; set; }
}

public class Table
{
	[JsonProperty("name_in_destination")]
	public string NameInDestination { get; set; }

	[JsonProperty("enabled")]
	public bool Enabled { get; set; }
}
