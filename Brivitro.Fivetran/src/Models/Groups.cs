/*
 * Maps one group read from JSON.
 */
using System;
using Newtonsoft.Json;

namespace Brivitro.Fivetran.Models;

public class Groups : IFivetranItem
{
	[JsonProperty("id")]
	public string Id { get; set; }

	[JsonProperty("name")]
	public string Name { get; set; }

	[JsonProperty("created_at")]
	public DateTime CreatedAt { get; set; }

	/// <summary>
	/// Formats the name followed by the id in parentheses, e.g. Name "Sales" and Id "g1" give
	/// "Sales (g1)".
	/// </summary>
	public override string ToString()
	{
		return $"{Name} ({Id})";
	}
}
