/*
 * Creates Azure clients for Purview work on first access and reuses them afterwards. The resource
 * manager client and the data map client share one interactive browser credential, so both sign in
 * through the same credential instance, which uses the system browser.
 */
using System;
using Azure.Identity;
using Azure.Analytics.Purview.DataMap;
using Azure.ResourceManager;

namespace Brivitro.Import.ConnectionHelpers
{
    public class PurviewConnectionObject
    {
        public string DevelopmentEndpointUrl { get; set; }

        private ArmClient armClient;
        private InteractiveBrowserCredential interactiveBrowserCredential;
        private DataMapClient dataMapClient;

        public ArmClient ArmClient
        {
            get
            {
                if (armClient == null)
                {
                    armClient = new ArmClient(InteractiveBrowserCredential);
                }
                return armClient;
            }
        }

        public InteractiveBrowserCredential InteractiveBrowserCredential
        {
            get
            {
                // Created on first access, whether that comes through ArmClient or
                // GetDataMapClient.
                return interactiveBrowserCredential ??= new InteractiveBrowserCredential(
                    new InteractiveBrowserCredentialOptions
                    {
                        BrowserCustomization = new BrowserCustomizationOptions
                        {
                            // default "use embedded webview" is made obsolote and does not work with MFA
                            UseEmbeddedWebView = false
                        }
                    });
            }
        }

        /// <summary>
        /// DevelopmentEndpointUrl must be set before the first call, since new Uri throws on a null
        /// or invalid value. Once the client exists, later changes to the URL are ignored.
        /// </summary>
        public DataMapClient GetDataMapClient()
        {
            if (dataMapClient == null)
            {
                dataMapClient = new DataMapClient(
                    new Uri(DevelopmentEndpointUrl),
                    InteractiveBrowserCredential);
            }
            return dataMapClient;
        }
    }
}
