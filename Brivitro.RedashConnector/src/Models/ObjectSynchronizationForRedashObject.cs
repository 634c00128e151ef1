/*
 * Builds report-like synchronization objects from a Redash query, visualization or dashboard. Each
 * constructor first sets DatabaseName and ObjectsToLoadCustomFields. It then calls the matching
 * Initialize overload, which fills name, type and subtype, external id and URLs, and ends with the
 * parameterless base Initialize. ModifyDate is the local clock at construction, not a value from
 * Redash.
 */
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.RedashConnector.Models
{
    public class ObjectSynchronizationForRedashObject : ObjectSynchronizationReportLikeObject
    {
        public ObjectSynchronizationForRedashObject(Query query, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            this.DatabaseName = databaseName;
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.Initialize(query);
        }

        public ObjectSynchronizationForRedashObject(VisualizationObject vis, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            this.DatabaseName = databaseName;
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.Initialize(vis);
        }

        public ObjectSynchronizationForRedashObject(Dashboard dashboard, IEnumerable<SynchronizeCustomFieldData> objectsToLoadCustomFields, string databaseName)
        {
            this.DatabaseName = databaseName;
            this.ObjectsToLoadCustomFields = objectsToLoadCustomFields;
            this.Initialize(dashboard);
        }

        /// <summary>
        /// ExternalId is the numeric query id as text, e.g. 42 becomes "42". A null description
        /// becomes an empty string, and Definition holds the query text.
        /// </summary>
        private void Initialize(Query query)
        {
            this.Name = query.Name;
            this.Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Query);
            this.Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Query, SharedObjectSubtypeEnum.ObjectSubtype.QueryRedash);
            this.Schema = String.Empty;
            this.Description = query.Description ?? String.Empty;
            this.Definition = query.Script;
            this.ExternalId = query.Id.ToString();
            this.ModifyDate = DateTime.Now;
            this.Url = query.url;
            // EmbedUrl is Url plus "?fullscreen"; if url is null, the concatenation still yields
            // "?fullscreen".
            this.EmbedUrl = query.url + "?fullscreen";
            this.Initialize();
        }

        private void Initialize(VisualizationObject vis)
        {
            // Name joins the query and visualization names with a dot, e.g. "Sales" and "Chart"
            // give "Sales.Chart". ExternalId joins the two ids with a colon, e.g. query 42 and
            // visualization 7 give "42:7".
            this.Name = $"{vis.QueryName}.{vis.Name}";
            this.Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Visualization);
            this.Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Visualization, SharedObjectSubtypeEnum.ObjectSubtype.VisualizationRedash);
            this.Schema = String.Empty;
            this.Description = vis.Description ?? String.Empty;
            this.ExternalId = $"{vis.QueryId}:{vis.Id}";
            this.ModifyDate = DateTime.Now;
            this.Url = vis.url;
            this.EmbedUrl = vis.url + "?fullscreen";
            this.Initialize();
        }

        /// <summary>
        /// Dashboards are keyed by Slug rather than the numeric Id. Description is always empty and
        /// no Definition is set.
        /// </summary>
        private void Initialize(Dashboard dashboard)
        {
            this.Name = dashboard.Name;
            this.Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report);
            this.Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.Report, SharedObjectSubtypeEnum.ObjectSubtype.DashboardRedash);
            this.Schema = String.Empty;
            this.Description = string.Empty;
            this.ExternalId = dashboard.Slug;
            this.ModifyDate = DateTime.Now;
            this.Url = dashboard.url;
            this.EmbedUrl = dashboard.url + "?fullscreen";
            this.Initialize();
        }
    }
}
