/*
 * JSON shapes for Azure resource-group and subscription list responses. Each response wraps its
 * items in a "value" array, and each item keeps only the id, name, display name or state fields
 * mapped here.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace Brivitro.Import.Models.AzureDataFactory
{
	public class ResourceGroupsResults
	{
		[JsonProperty("value")]
		public List<ResourceGroup> Value { get; set; }
	}

	public class ResourceGroup
	{
		[JsonProperty("id")]
		public string Id { get; set; }

		[JsonProperty("name")]
		public string Name { get; set; }
	}

	public class SubscriptionsResults
	{
		[JsonProperty("value")]
		public List<Value> Value { get; set; }
	}

	public class Value
	{
		[JsonProperty("subscriptionId")]
		public string SubscriptionId { get; set; }

		[JsonProperty("displayName")]
		public string DisplayName { get; set; }

		[JsonProperty("state")]
		public string State { get; set; }

		/// <summary>
		/// Converting a subscription to a string gives its display name, or null when that name was
		/// not set.
		/// </summary>
		public override string ToString()
		{
			return DisplayName;
		}
	}
}
