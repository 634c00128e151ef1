/*
 * Turns an Azure subscription, resource group, Synapse workspace or Purview account, or a plain
 * pair of strings, into one identifier and display name, and ToString returns the display name. A
 * null resource or null data leaves both fields null.
 */
using Azure.ResourceManager.Purview;
using Azure.ResourceManager.Resources;
using Azure.ResourceManager.Synapse;

namespace Brivitro.App.Data.AzureSynapsePipelines.Models {
	public class Value {
		public string Identificator { get; set; }
		public string DisplayName { get; set; }
		public override string ToString() {
			return DisplayName;
		}
		public Value(SubscriptionResource resource) {
			this.Identificator = resource?.Data?.SubscriptionId;
			this.DisplayName = resource?.Data?.DisplayName;
		}
		public Value(ResourceGroupResource resource) {
			this.Identificator = resource?.Data?.Id;
			this.DisplayName = resource?.Data?.Name;
		}

		public Value(SynapseWorkspaceResource resource) {
			// Identificator is set only when the workspace has a "dev" connectivity endpoint;
			// otherwise it stays null while the name is still filled in.
			if(resource?.Data?.ConnectivityEndpoints?.ContainsKey("dev") == true) {
				this.Identificator = resource.Data.ConnectivityEndpoints["dev"];
			}
			this.DisplayName = resource?.Data?.Name;
		}

		public Value(string identificator, string displayName) {
			this.Identificator = identificator;
			this.DisplayName = displayName;
		}

		public Value(PurviewAccountResource resource) {
			this.Identificator = resource?.Data?.Endpoints?.Catalog;
			this.DisplayName = resource?.Data?.Name;
		}
	}
}
