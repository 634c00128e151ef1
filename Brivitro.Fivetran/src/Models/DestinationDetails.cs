/*
 * Maps one destination. Config gathers connection settings for many destination kinds in one flat
 * class: a response fills only the keys it sends, and every other property stays null.
 */
using Newtonsoft.Json;

namespace Brivitro.Fivetran.Models;

public class DestinationDetails : IFivetranItem
{
	[JsonProperty("id")]
	public string Id { get; set; }

	[JsonProperty("service")]
	public string Service { get; set; }

	[JsonProperty("setup_status")]
	public string SetupStatus { get; set; }

	[JsonProperty("config")]
	public Config Config { get; set; }
}

/// <summary>
/// Every property here is optional, so any subset of keys deserializes without error.
/// </summary>
public class Config
{
	[JsonProperty("host")]
	public string Host { get; set; }

	/// <summary>
	/// Port is int?, so a missing or null "port" stays null instead of becoming 0, and callers can
	/// tell an absent port from a real value.
	/// </summary>
	[JsonProperty("port")]
	public int? Port { get; set; }

	[JsonProperty("database")]
	public string Database { get; set; }

	[JsonProperty("user")]
	public string User { get; set; }

	[JsonProperty("role")]
	public string Role { get; set; }

	[JsonProperty("external_id")]
	public string ExternalId { get; set; }

	[JsonProperty("tenant_id")]
	public string TenantId { get; set; }

	[JsonProperty("storage_account_name")]
	public string StorageAccountName { get; set; }

	[JsonProperty("lakehouse_name")]
	public string LakehouseName { get; set; }

	[JsonProperty("client_id")]
	public string ClientId { get; set; }

	[JsonProperty("workspace_name")]
	public string WorkspaceName { get; set; }

	[JsonProperty("prefix_path")]
	public string PrefixPath { get; set; }

	[JsonProperty("bucket")]
	public string Bucket { get; set; }

	[JsonProperty("catalog")]
	public string Catalog { get; set; }

	[JsonProperty("http_path")]
	public string HttpPath { get; set; }

	[JsonProperty("server_host_name")]
	public string ServerHostName { get; set; }

        [JsonProperty("project_id")]
        public string ProjectId { get; set; }

        [JsonProperty("dataset_id")]
        public string DatasetId { get; set; }

        [JsonProperty("resource_id")]
        public string ResourceId { get; set; }

        [JsonProperty("url")]
        public string Url { get; set; }
}
