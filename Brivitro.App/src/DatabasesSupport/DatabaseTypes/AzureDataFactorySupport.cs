/*
 * Answers the app's database-support contract for Azure Data Factory with fixed capability flags,
 * labels, images and constant version, time and type results, plus three async lookups against
 * Azure Resource Manager. Each lookup builds an AzureAuthenticator from the caller's settings and
 * the Scopes table, and requests a token only when the caller passes null, so one token can serve
 * several calls. Subscription ids feed GetResourceGroupsAsync, while GetDatabasesAsync reads
 * subscription and resource group from the connection JSON and lists factory names. Lookup
 * failures are shown in an error message box and returned as null instead of being thrown.
 */
using Brivitro.App.Classes;
using Brivitro.App.Data;
using Brivitro.App.Data.AzureDataFactory;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Base;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using Brivitro.App.Tools;
using Brivitro.App.UserControls;
using Brivitro.CustomMessageBox;
using Brivitro.Import.ConnectionHelpers.AzureAuthentication;
using Brivitro.Import.Helpers;
using Brivitro.Import.Helpers.AzureAuthentication;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.AzureDataFactory;
using Brivitro.Shared.Enums;
using DevExpress.XtraSplashScreen;
using Microsoft.Azure.Management.DataFactory;
using Microsoft.Rest;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;
using System.Windows.Forms;
using static Brivitro.Shared.Enums.AzureAuthenticationTypeEnum;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes
{
    class AzureDataFactorySupport : DatabaseSupportBase, IAzureDataFactorySupport
    {
        /// <summary>
        /// Maps each supported authentication type to one AzureScope holding four
        /// management-endpoint scopes: public, US government, China and Germany clouds, as the
        /// hosts show. DefaultAzureCredential gets user_impersonation scopes and
        /// NewTokenCredentialProvider gets .default scopes. Every AzureAuthenticator in this class
        /// receives this table; an authentication type missing from it has no scope entry here.
        /// </summary>
        public Dictionary<AzureAuthenticationType, List<AzureScope>> Scopes { get; } = new Dictionary<AzureAuthenticationType, List<AzureScope>>
        {
            {
                AzureAuthenticationType.DefaultAzureCredential, new List<AzureScope>
                {
                    new AzureScope("https://management.azure.com/user_impersonation", "https://management.usgovcloudapi.net/user_impersonation","https://management.chinacloudapi.cn/user_impersonation", "https://management.microsoftazure.de/user_impersonation")
                }
            },
            {
                AzureAuthenticationType.NewTokenCredentialProvider, new List<AzureScope>
                {
                    new AzureScope("https://management.azure.com/.default", "https://management.usgovcloudapi.net/.default","https://management.chinacloudapi.cn/.default", "https://management.microsoftazure.de/.default")
                }
            }
        };
        public bool CanCreateImportCommand => true;

        public bool CanExportExtendedPropertiesOrComments => false;

        public bool CanFilterBySchema => false;

        public bool CanGetDatabases => false;

        public bool CanImportToCustomFields => false;
        public bool CanImportRowCountAndStatistics => false;
        public bool CanImportReportsUsage => false;

        public string ChooseObjectPageDescriptionText => "Choose which objects' comments to export to the database.";

        public string ExportToDatabaseButtonDescription => "Export comments to database";

        public string EmptyScriptMessage => "The script is not available.";

        public bool HasExtendedPropertiesExport => false;

        public bool CanImportDependencies => false;

        public bool HasSslSettings => false;

        public string HostPlaceholder => null;

        public bool IsSchemaType => false;

        public PanelTypeEnum.PanelType PanelType => PanelTypeEnum.PanelType.AzureDataFactory;

        public bool ShouldForceFullReimport => true;

        public bool SupportsReadingExternalDependencies => false;

        public bool SupportsReadingDefinitionsFromSeparateQueries => false;

        public System.Drawing.Image TypeImage => Resources.Resources.azure_data_factory_16;

        public System.Drawing.Image TypeUserImage => Resources.Resources.azure_data_factory_user_16;

        public bool CanGenerateDDLScript => false;

        public bool IsImportingTriggers => false;

        public bool IsImportingRelations => false;

        public bool IsImportingUniqueConstraints => false;

        public bool IsImportingLinkedSources => true;

        public bool IsAssigningLinkedSourcesToObjects => true;
        protected override DatabaseType DatabaseType => DatabaseType.AzureDataFactory;

        /// <summary>
        /// Static, so a single value is shared by every instance rather than held per connection.
        /// </summary>
        public static string AccessToken { get; set; }

        /// <summary>
        /// Ignores the connection and version and always reports AzureDataFactory, so no real
        /// version check takes place.
        /// </summary>
        public DatabaseType? CheckVersion(object connection, DatabaseVersionUpdate version, Form owner = null)
        {
            return DatabaseType.AzureDataFactory;
        }

        /// <summary>
        /// Returns only the resource groups that contain at least one data factory, which costs one
        /// request for the group list plus one request per group. For example, group A with two
        /// factories, group B with none and group C answering 403 yield ["A"]. The request URLs use
        /// the management.azure.com host whatever cloud the scopes target.
        /// </summary>
        public async Task<List<string>> GetResourceGroupsAsync(string bearerToken, string subscriptionId, AzureAuthenticationSettings settings,
           DevExpress.XtraSplashScreen.SplashScreenManager splashScreenManager, Form owner = null)
        {
            var azure = new AzureAuthenticator(settings, Scopes);
            List<string> resourceGroupNames = new();
            try
            {
                // The finally block hides this wait form on every exit, including the successful
                // return inside the try.
                CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, true);
                // Only null triggers a token request; any other string, empty included, is sent as
                // the bearer token unchanged.
                if (bearerToken == null)
                {
                    bearerToken = await azure.GetTokenAsync();
                }
                using (var apiClient = new HttpClient())
                {
                    apiClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", bearerToken);
                    var url = new Uri("https://management.azure.com/subscriptions/" + subscriptionId + "/resourcegroups?api-version=2021-04-01");

                    var response = await apiClient.GetStringAsync(url);

                    // Malformed JSON or a failed status from GetStringAsync throws here or above
                    // and ends in the catch block, so no partial list is returned.
                    var results = JToken.Parse(response).ToObject<ResourceGroupsResults>();

                    foreach (var rg in results?.Value)
                    {
                        // A separate client per group, disposed at the end of each iteration.
                        using (var apiClient2 = new HttpClient())
                        {
                            apiClient2.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", bearerToken);
                            var url2 = new Uri($"https://management.azure.com/subscriptions/{subscriptionId}/resourcegroups/{rg.Name}/providers/Microsoft.DataFactory/factories?api-version=2018-06-01");
                            // Unlike GetStringAsync above, GetAsync does not throw on a
                            // non-success status code. Such a group is skipped.
                            var response2 = await apiClient2.GetAsync(url2);
                            if (!response2.IsSuccessStatusCode)
                            {
                                continue;
                            }
                            dynamic results2 = JsonConvert.DeserializeObject(await response2.Content.ReadAsStringAsync());
                            // The response's value array lists the group's factories; a count of
                            // zero leaves the group out.
                            if (results2?.value.Count > 0)
                            {
                                resourceGroupNames.Add(rg.Name);
                            }
                        }
                    }
                    return resourceGroupNames;
                }
            }
            catch (Exception ex)
            {
                // Hides the wait form before the modal message box appears; the finally block then
                // hides it a second time.
                CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                Tools.MessageBoxes.GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
            }
            finally
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
            }

            // Reached only after an exception, so null means failure while an empty list means no
            // group holds a factory.
            return null;
        }

        /// <summary>
        /// A single GET of the subscriptions list, deserialized into SubscriptionsResults; null
        /// after a shown error.
        /// </summary>
        public async Task<SubscriptionsResults> GetSubscriptionsAsync(string bearerToken, AzureAuthenticationSettings settings, SplashScreenManager splashScreenManager, Form owner = null)
        {
            var azure = new AzureAuthenticator(settings, Scopes);
            try
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, true);
                if (bearerToken == null)
                {
                    bearerToken = await azure.GetTokenAsync();
                }
                using (var apiClient = new HttpClient())
                {
                    apiClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", bearerToken);
                    var url = new Uri("https://management.azure.com/subscriptions?api-version=2020-01-01");

                    var response = await apiClient.GetStringAsync(url);
                    return JToken.Parse(response).ToObject<SubscriptionsResults>();
                }
            }
            catch (Exception ex)
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                Tools.MessageBoxes.GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
            }
            finally
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
            }

            return null;
        }

        /// <summary>
        /// Lists factory names in one resource group. The settings argument only drives
        /// authentication, because it is replaced below by settings parsed from connectionString.
        /// Unlike the other lookups it never shows the wait form, though it hides it on error.
        /// </summary>
        public async Task<List<string>> GetDatabasesAsync(string connectionString, SplashScreenManager splashScreenManager, string name, string warehouse, AzureAuthenticationSettings settings, string bearerToken = null, Form owner = null)
        {
            try
            {
                var azure = new AzureAuthenticator(settings, Scopes);
                if (bearerToken == null)
                {
                    bearerToken = await azure.GetTokenAsync();
                }
                var credentials = new TokenCredentials(bearerToken);
                // Runs after the token has been obtained, so the credentials come from the
                // caller's settings while subscription and resource group come from the connection
                // JSON.
                settings = AzureAuthenticationSettingsHelper.LoadFromJSON(connectionString, "");
                // A null Resource section leaves SubscriptionId and the resource group null, and
                // the resulting error is handled by the catch block.
                var dataFactoryClient = new Microsoft.Azure.Management.DataFactory.DataFactoryManagementClient(credentials)
                {
                    SubscriptionId = settings.Resource?.Subscription
                }.Factories;
                return dataFactoryClient.ListByResourceGroup(settings.Resource?.ResourceGroup).Select(el => el.Name).ToList();
            }
            catch (Exception ex)
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
                Tools.MessageBoxes.GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
            }

            return null;
        }

        public string GetDbmsVersion(object connection)
        {
            return "Azure Data Factory";
        }

        public List<string> GetExtendedProperties(object connection, string host = null, List<string> schemas = null)
        {
            // Returns the single fixed name "Path" whatever connection, host or schemas are
            // passed.
            return new List<string>() { "Path" };
        }

        public string GetFriendlyDisplayNameForImport(bool isLite)
        {
            return "Azure Data Factory";
        }

        public DateTime? GetServerTime(object connection)
        {
            // Uses the local machine's UTC clock; the connection is not consulted.
            return DateTime.UtcNow;
        }

        protected override SynchronizeDatabaseQuery GetSynchronizeModelFromSupport(Classes.Synchronize.SynchronizeParameters synchronizeParameters)
        {
            // Synchronization for this source is carried out by SynchronizeAzureDataFactory with
            // the given parameters.
            return new SynchronizeAzureDataFactory(synchronizeParameters);
        }

        public Brivitro.Data.Commands.Enums.DatabaseType GetTypeForCommands()
        {
            return Brivitro.Data.Commands.Enums.DatabaseType.AzureDataFactory;
        }

        public DatabaseVersionUpdate GetVersion(object connection)
        {
            // A fixed version 1.1.1, since no version is read from the connection.
            return new()
            {
                Build = 1,
                Update = 1,
                Version = 1
            };
        }

        public Brivitro.Import.Tools.CommandLine.Xml.Connections.ConnectionBase GetXmlConnectionModel()
        {
            return new Brivitro.Import.Tools.CommandLine.Xml.Connections.AzureDataFactoryConnection();
        }

        public bool PrepareElements(Classes.Synchronize.DatabaseRow databaseRow, ref IEnumerable<string> elements, DevExpress.XtraEditors.ButtonEdit elementsButtonEdit, DevExpress.XtraEditors.LabelControl elementsCountLabelControl, Brivitro.Import.Interfaces.Exceptions.IExceptionHandler exceptionHandler)
        {
            // Leaves elements untouched and always reports success.
            return true;
        }

        public void ProcessException(Exception ex, string name, string warehouse, Form owner = null)
        {
            // Shows only the exception message; name and warehouse play no part in it.
            Tools.MessageBoxes.GeneralMessageBoxesHandling.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error, owner: owner);
        }

        public bool ShouldSynchronizeComputedFormula(object connection)
        {
            return false;
        }

        /// <summary>
        /// Filtering covers pipelines and three dataset kinds: general, source and sink datasets.
        /// </summary>
        public FilterObjectTypeEnum.FilterObjectType[] GetFilterObjectTypes() => new[] { FilterObjectTypeEnum.FilterObjectType.ADFPipeline,
            FilterObjectTypeEnum.FilterObjectType.ADFDataset, FilterObjectTypeEnum.FilterObjectType.ADFSourceDataset,
            FilterObjectTypeEnum.FilterObjectType.ADFSinkDataset };

        public bool ShouldSynchronizeParameters(object connection) => true;

        public bool ValidateDatabase(string connectionString, string name, ref string message)
        {
            // Always accepts the connection and never sets message.
            return true;
        }
    }
}
