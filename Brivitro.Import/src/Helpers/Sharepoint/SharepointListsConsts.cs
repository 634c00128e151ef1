/*
 * Maps each Azure authentication type to the Graph scopes it requests.
 */
using Brivitro.Import.Models;
using Brivitro.Shared.Enums;
using System.Collections.Generic;

namespace Brivitro.Import.Helpers.Sharepoint
{
    public static class SharepointListsConsts
    {
        /// <summary>
        /// The dictionary and its lists are created once and shared by every caller. Browser
        /// sign-in asks for delegated user and site read scopes. App sign-in uses one AzureScope
        /// built from the .default scope of several Graph cloud hosts.
        /// </summary>
        public static Dictionary<AzureAuthenticationTypeEnum.AzureAuthenticationType, List<AzureScope>> Scopes { get; } = new()
        {
            { AzureAuthenticationTypeEnum.AzureAuthenticationType.BROWSER, new List<AzureScope>
            {
                new AzureScope("user.read"),
                new AzureScope("sites.read.all")
            }},
            { AzureAuthenticationTypeEnum.AzureAuthenticationType.APP, new List<AzureScope>
            {
                new AzureScope("https://graph.microsoft.com/.default", "https://graph.microsoft.us/.default", "https://graph.chinacloudapi.cn/.default", "https://graph.microsoft.de/.default")
            }}
        };
    }
}
