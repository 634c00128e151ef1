/*
 * A connection row for an Azure Synapse Pipelines source that passes its constructor arguments
 * straight to the base row. It adds three lookups for choosing what to document: subscriptions,
 * resource groups within a subscription, and Synapse workspaces. Each lookup checks the row's
 * Type, gets the support object for that type from DatabaseSupportFactory, and forwards the call
 * with the caller's connection object and optional splash screen. For any other Type the lookups
 * return null rather than an empty list, so callers must handle null. The one exception is a
 * missing subscription in GetWorkspaces.
 */
using Azure.Core;
using Azure.ResourceManager.Resources;
using Azure.ResourceManager.Synapse;
using DevExpress.XtraSplashScreen;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.DatabasesSupport.DatabaseTypes.Interfaces;
using System.Collections.Generic;
using Brivitro.Import.Models;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Shared.Enums;
using static Brivitro.Shared.Enums.AuthenticationType;

namespace Brivitro.App.Classes.Synchronize.DatabaseRows
{
    public class AzureSynapsePipelinesDatabaseRow : DatabaseRow
    {
        public AzureSynapsePipelinesDatabaseRow(SharedDatabaseTypeEnum.DatabaseType? databaseType,
            string name,
            string title,
            string host,
            string user,
            string password,
            bool windowsAuthentication,
            int? id,
            string filter,
            string dbmsVersion,
            string port,
            AuthenticationTypeEnum? sqlAuthentication,
            string perspective)
            : base(
                  databaseType,
                  name,
                  title,
                  host,
                  user,
                  password,
                  windowsAuthentication,
                  id,
                  filter,
                  dbmsVersion,
                  port,
                  sqlAuthentication,
                  perspective)
        {
        }

        /// <summary>
        /// Returns null when Type is anything but AzureSynapsePipelines, including when Type itself
        /// is null.
        /// </summary>
        public List<SubscriptionResource> GetSubscriptions(object connection, SplashScreenManager splashScreenManager = null)
        {
            switch (Type)
            {
                case SharedDatabaseTypeEnum.DatabaseType.AzureSynapsePipelines:
                    // The as cast gives null if the support object for this type does not
                    // implement IAzureSynapsePipelinesSupport, and the call would then throw
                    // NullReferenceException.
                    return (DatabaseSupportFactory.GetDatabaseSupport(Type) as IAzureSynapsePipelinesSupport).GetSubscriptions(splashScreenManager, connection);
                default:
                    return null;
            }
        }

        /// <summary>
        /// subscriptionId is a plain string here, while GetWorkspaces takes a ResourceIdentifier.
        /// The support call takes the splash screen before the connection.
        /// </summary>
        public List<ResourceGroupResource> GetResourceGroups(string subscriptionId, object connection, SplashScreenManager splashScreenManager = null)
        {
            switch (Type)
            {
                case SharedDatabaseTypeEnum.DatabaseType.AzureSynapsePipelines:
                    return (DatabaseSupportFactory.GetDatabaseSupport(Type) as IAzureSynapsePipelinesSupport).GetResourceGroups(subscriptionId, splashScreenManager, connection);
                default:
                    return null;
            }
        }

        public List<SynapseWorkspaceResource> GetWorkspaces(ResourceIdentifier subscriptionId, object connection, SplashScreenManager splashScreenManager = null)
        {
            // This check runs before the Type switch, so a missing subscription yields an empty
            // list even for a row of another type, where the switch would have returned null.
            if (subscriptionId == null)
                return new List<SynapseWorkspaceResource>();
            switch (Type)
            {
                case SharedDatabaseTypeEnum.DatabaseType.AzureSynapsePipelines:
                    return (DatabaseSupportFactory.GetDatabaseSupport(Type) as IAzureSynapsePipelinesSupport).GetWorkspaces(subscriptionId, splashScreenManager, connection);
                default:
                    return null;
            }
        }
    }
}
