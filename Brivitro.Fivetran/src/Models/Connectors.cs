/*
 * Maps one connector, with its setup state in a nested "status" object.
 */
using Newtonsoft.Json;
using System;

namespace Brivitro.Fivetran.Models;

public class Connectors : IFivetranItem
{
	[JsonProperty("id")]
	public string Id { get; set; }

	[JsonProperty("service")]
	public string Service { get; set; }

	[JsonProperty("schema")]
	public string Schema { get; set; }

	/// <summary>
	/// Paused and CreatedAt are non-nullable, so a missing key leaves false or DateTime.MinValue
	/// instead of failing.
	/// </summary>
	[JsonProperty("paused")]
	public bool Paused { get; set; }

	[JsonProperty("created_at")]
	public DateTime CreatedAt { get; set; }

	[JsonProperty("status")]
	public Status Status { get; set; }
}

public class Status
{
	[JsonProperty("setup_state")]
	public string SetupState { get; set; }
}
