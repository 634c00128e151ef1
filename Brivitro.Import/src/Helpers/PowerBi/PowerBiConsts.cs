using Brivitro.Import.Models;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Import.Helpers.PowerBi
{
    public static class PowerBiConsts
    {
        /// <summary>
        /// Tenant-wide read permission; it is added to the User scopes only while reports usage is
        /// imported (the activity events API needs it).
        /// </summary>
        public static readonly AzureScope tenantReadAllScopes = new AzureScope(
            "https://analysis.windows.net/powerbi/api/Tenant.Read.All",
            "https://analysis.usgovcloudapi.net/powerbi/api/Tenant.Read.All",
            "https://analysis.chinacloudapi.cn/powerbi/api/Tenant.Read.All",
            "https://analysis.cloudapi.de/powerbi/api/Tenant.Read.All");

        /// <summary>
        /// Power BI API scopes per authentication type. A user sign-in asks for delegated read
        /// permissions on workspaces, reports and datasets; an application uses the API's default
        /// scope.
        /// </summary>
        public static Dictionary<AzureAuthenticationTypeEnum.AzureAuthenticationType, List<AzureScope>> Scopes { get; } = new()
        {
            { AzureAuthenticationTypeEnum.AzureAuthenticationType.User, new List<AzureScope>
            {
                new AzureScope("https://analysis.windows.net/powerbi/api/Workspace.Read.All",
                    "https://analysis.usgovcloudapi.net/powerbi/api/Workspace.Read.All",
                    "https://analysis.chinacloudapi.cn/powerbi/api/Workspace.Read.All",
                    "https://analysis.cloudapi.de/powerbi/api/Workspace.Read.All"),
                new AzureScope("https://analysis.windows.net/powerbi/api/Report.Read.All",
                    "https://analysis.usgovcloudapi.net/powerbi/api/Report.Read.All",
                    "https://analysis.chinacloudapi.cn/powerbi/api/Report.Read.All",
                    "https://analysis.cloudapi.de/powerbi/api/Report.Read.All"),
                new AzureScope("https://analysis.windows.net/powerbi/api/Dataset.Read.All",
                    "https://analysis.usgovcloudapi.net/powerbi/api/Dataset.Read.All",
                    "https://analysis.chinacloudapi.cn/powerbi/api/Dataset.Read.All",
                    "https://analysis.cloudapi.de/powerbi/api/Dataset.Read.All")
            }},
            { AzureAuthenticationTypeEnum.AzureAuthenticationType.ServicePrincipal, new List<AzureScope>
            {
                new AzureScope("https://analysis.windows.net/powerbi/api/.default",
                    "https://analysis.usgovcloudapi.net/powerbi/api/.default",
                    "https://analysis.chinacloudapi.cn/powerbi/api/.default",
                    "https://analysis.cloudapi.de/powerbi/api/.default")
            }}
        };
    }
}
