/*
 * Pairs an Azure authenticator with a subscription id so that both can be passed around as one
 * value.
 */
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;

namespace Brivitro.Import.Models.AzureDataFactory
{
	public class AzureDataFactoryAzureAuthWrapper
	{
		public AzureAuthenticator AzureAuthenticator { get; set; }
		public string SubscriptionId { get; set; }
	}
}
