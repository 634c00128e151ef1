/*
 * Synchronous Azure Synapse browsing built on Azure Resource Manager types: subscriptions, then
 * the resource groups of a subscription, then the Synapse workspaces of a resource group.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using Azure.ResourceManager.Resources;
using Azure;
using Azure.Core;
using Azure.ResourceManager.Synapse;
using Brivitro.Shared.DatabasesSupport;

namespace Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces
{
    internal interface IAzureSynapsePipelinesSupport : IDatabaseSupport, IDatabaseSupportShared
    {
        List<SubscriptionResource> GetSubscriptions(SplashScreenManager splashScreenManager, object connection, Form owner = null);

        /// <summary>
        /// Resource groups are filtered by a subscription id string, while GetWorkspaces takes a
        /// full ResourceIdentifier for the resource group.
        /// </summary>
        List<ResourceGroupResource> GetResourceGroups(string subscriptionId, SplashScreenManager splashScreenManager, object connection, Form owner = null);

        List<SynapseWorkspaceResource> GetWorkspaces(ResourceIdentifier resourceGroupId, SplashScreenManager splashScreenManager, object connection, Form owner = null);
    }
}
