/*
 * Reads SharePoint lists and their columns through Microsoft Graph and turns them into
 * synchronization objects and columns for the import pipeline. The Site property resolves the
 * target site, either from the connection or by matching the configured host against the site
 * collection. Lists then fetches that site's lists. Both values are cached in fields, so later
 * calls reuse them. GetObjects and GetColumns both walk Lists, while dependencies, relations,
 * triggers, unique constraints and parameters are reported as successful results with no data.
 */
using Brivitro.App.Classes.Synchronize;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.ConnectionHelpers;
using Brivitro.Import.Helpers.Sharepoint;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SynchronizationResults;
using Brivitro.Import.QueryCommands;
using Brivitro.Model.Data.Object;
using Brivitro.Model.Data.Tables.Columns;
using Brivitro.Shared.Enums;
using Brivitro.Shared.Enums.DailogEnums;
using Brivitro.SharepointConnector;
using Microsoft.Graph;
using Microsoft.Graph.Models;
using Microsoft.Graph.Sites.Item.Lists;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.App.Data.SharePointLists
{
    public class SynchronizeSharePointLists : SynchronizeDatabaseQuery, ISynchronizeDatabase
    {
        /// <summary>
        /// Built once in the constructor from the same parameters as the base class and exposed
        /// through the Commands override.
        /// </summary>
        private readonly SynchronizeSharePointListsQueryCommands commands;
        public override SynchronizeSharePointListsQueryCommands Commands => this.commands;
        /// <summary>
        /// Backing field for Site. While it is null, each read of Site repeats the lookup.
        /// </summary>
        private Site site;
        /// <summary>
        /// Starts as an empty list, so Lists treats it as not yet loaded and fetches on first
        /// access.
        /// </summary>
        private List<Microsoft.Graph.Models.List> lists = new();
        public SynchronizeSharePointLists(SynchronizeParameters synchronizeParameters)
            : base(synchronizeParameters)
        {
            this.commands = new SynchronizeSharePointListsQueryCommands(synchronizeParameters);
        }

        public Site Site
        {
            get
            {
                // Resolution only happens for a SharePoint connection. Any other connection type
                // leaves site null, and Lists then returns its cached value without calling Graph.
                if (site == null)
                {
                    if (SynchronizeParameters.Connection is SharePointConnectionObject connection)
                    {
                        if (connection.Site == null)
                        {
                            // The connection has no preset site, so the site collection is fetched
                            // and searched for the first site whose WebUrl matches the configured
                            // host.
                            var sites = SharePointListsHelper.GetSitesCollection(connection.GraphServiceClient);
                            site = sites?.Value?.FirstOrDefault(IsConfiguredSite);
                            // A missing match leaves site null, so the message box can appear
                            // again on a later read. If no exception handler is set, the message
                            // box is skipped silently.
                            if (site?.Id == null)
                                ExceptionHandler?.ShowMessageBox("Cannot import Sites list from SharePoint", "SharePoint import issue",
                                    MessageBoxButtonsEnum.MessageBoxButtons.Ok, MessageBoxIconEnum.MessageBoxIcon.Error);
                        }
                        else
                            site = connection.Site;
                    }
                }

                return site;
            }
            set { site = value; }
        }

        public List<Microsoft.Graph.Models.List> Lists
        {
            get
            {
                // Loads only while the cache holds no lists. A fetch that returns an empty
                // collection leaves the cache empty, so the next access calls Graph again.
                if (lists.IsNullOrEmpty())
                {
                    if (Site == null)
                        return lists;

                    var graphClient = SharePointListsHelper.GetSharePointClient(SynchronizeParameters);
                    // Blocks on the async Graph call through Result. Only the Value of this single
                    // response is kept, requested with drive, columns, items and content types
                    // expanded and at most 500 lists.
                    lists = graphClient
                        .Sites[Site.Id]
                        .Lists
                        .GetAsync(requestConfiguration =>
                        {
                            requestConfiguration.QueryParameters.Expand = new[] { "drive", "columns", "items", "contentTypes" };
                            // Selects the system facet together with all default properties.
                            requestConfiguration.QueryParameters.Select = new[] { "system", "*" };
                            requestConfiguration.QueryParameters.Top = 500;
                        }).Result.Value;
                }

                return lists;
            }
            set
            {
                lists = value;
            }
        }

        #region Interface ISynchronizeDatabase

        public override bool CountObjects(ImportQuery query)
        {
            // Reports success without counting anything.
            return true;
        }

        public override ObjectsSynchronizationResult GetObjects(ImportQuery query, in IEnumerable<ObjectSynchronizationObject> importedObjects = null)
        {
            List<ObjectSynchronizationObject> results = new();
            // Each list that passes the table filter on its display name becomes one object row.
            // Custom field data is fetched anew for every row.
            foreach (Microsoft.Graph.Models.List list in Lists)
            {
                if (SynchronizeParameters.IsObjectFilteredOut(list.DisplayName, FilterObjectTypeEnum.FilterObjectType.Table))
                    continue;
                var row = new ObjectSynchronizationForSharePointObject(list, GetCustomFieldsData());
                results.Add(row);
            }

            return new ObjectsSynchronizationResult(true, results);
        }

        /// <summary>
        /// Ignores both arguments and returns columns for every list in Lists, including lists that
        /// GetObjects filtered out.
        /// </summary>
        public override ColumnsSynchronizationResult GetColumns(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            List<ColumnSynchronizationObject> results = new();

            foreach (var list in Lists)
            {
                // Positions are 1-based and restart for each list, so a list with three columns
                // yields positions 1, 2 and 3.
                int columnPosition = 1;
                foreach (var column in list.Columns)
                {
                    // The first non-null facet in this order decides the type name. A column whose
                    // only facet is none of these nine gets an empty string.
                    string columnType = column switch
                    {
                        { Text: not null } => "Text",
                        { Number: not null } => "Number",
                        { PersonOrGroup: not null } => "Person",
                        { DateTime: not null } => "DateTime",
                        { Choice: not null } => "Choice",
                        { HyperlinkOrPicture: not null } => "HyperlinkOrPicture",
                        { Currency: not null } => "Currency",
                        { Geolocation: not null } => "Geolocation",
                        { Lookup: not null } => "Lookup",
                        _ => string.Empty
                    };

                    var row = new ColumnSynchronizationForSharePointObject(column, list, columnPosition, columnType,
                        GetCustomFieldsData(), SynchronizeParameters.ImportDatabaseRow.Name);
                    results.Add(row);
                    columnPosition++;
                }
            }

            return new ColumnsSynchronizationResult(true, results);
        }
        public override DependenciesSynchronizationResult GetDependencies(string query)
        {
            return new DependenciesSynchronizationResult(true);
        }

        public override RelationsSynchronizationResult GetRelations(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new RelationsSynchronizationResult(true);
        }

        public override TriggersSynchronizationResult GetTriggers(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new TriggersSynchronizationResult(true);
        }

        public override UniqueConstraintsSynchronizationResult GetUniqueConstraints(string query, in IEnumerable<ObjectRow> objectsToSynchronize)
        {
            return new UniqueConstraintsSynchronizationResult(true);
        }

        public override ParametersSynchronizationResult GetParameters(string query, in IEnumerable<ObjectRow> objectsToSynchronize, bool canReadParameters = true)
        {
            return new ParametersSynchronizationResult(true);
        }

        #endregion
        /// <summary>
        /// Exact, case-sensitive string comparison between the site's WebUrl and the configured
        /// host.
        /// </summary>
        private bool IsConfiguredSite(Site s) => s.WebUrl.Equals(SynchronizeParameters.Host);
    }
}
