/*
 * Extends database support with Azure Data Factory browsing: a table of Azure scopes for each
 * authentication type, plus async lookups of subscriptions, resource groups and databases that
 * each take Azure authentication settings and a splash screen manager.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;
using Brivitro.Shared.DatabasesSupport;
using Brivitro.Shared.Enums;
using Brivitro.Import.Models.AzureDataFactory;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces
{
    interface IAzureDataFactorySupport : IDatabaseSupport, IDatabaseSupportShared
    {
        Dictionary<AzureAuthenticationTypeEnum.AzureAuthenticationType, List<Brivitro.Import.Models.AzureScope>> Scopes { get; }

        /// <summary>
        /// Resource groups are listed for a single subscription id, such as one returned by
        /// GetSubscriptionsAsync.
        /// </summary>
        Task<List<string>> GetResourceGroupsAsync(string bearerToken, string subscriptionId, AzureAuthenticationSettings settings, SplashScreenManager splashScreenManager, Form owner = null);
        Task<SubscriptionsResults> GetSubscriptionsAsync(string bearerToken, AzureAuthenticationSettings settings, SplashScreenManager splashScreenManager, Form owner = null);
        /// <summary>
        /// This lookup takes a connection string rather than a subscription, and its bearer token
        /// is optional, whereas the other two lookups require one.
        /// </summary>
        Task<List<string>> GetDatabasesAsync(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, AzureAuthenticationSettings settings, string bearerToken = null, Form owner = null);
    }
}
