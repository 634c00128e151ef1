/*
 * Turns a QuickSight analysis or dashboard into a report-like synchronization object. Each
 * constructor stores the database name and then calls a private Initialize overload. That overload
 * copies the Id, name and timestamps and calls the base Initialize last. Both overloads share the
 * QuickSightReport subtype, while the Type tells analyses and dashboards apart.
 */
using Brivitro.AmazonQuickSightConnector.Models;
using Brivitro.Model.Data.Object;
using Brivitro.Shared.Enums;

namespace Brivitro.AmazonQuickSightConnector.Models
{
    public class ObjectSynchronizationForAmazonQuickSightReportObject : ObjectSynchronizationReportLikeObject
    {
        public ObjectSynchronizationForAmazonQuickSightReportObject(QuickSightAnalysis analysis, string databaseName)
        {
            this.DatabaseName = databaseName;
            Initialize(analysis);
        }
        public ObjectSynchronizationForAmazonQuickSightReportObject(QuickSightDashboard dashboard, string databaseName)
        {
            this.DatabaseName = databaseName;
            Initialize(dashboard);
        }
        private void Initialize(QuickSightAnalysis analysis)
        {
            this.ExternalId = analysis.Id;
            // The name is copied as given, with no fallback to the Id, so it may be null or blank.
            this.Name = analysis.Name;
            this.CreateDate = analysis.CreatedTime;
            this.ModifyDate = analysis.LastUpdatedTime;
            // An analysis gets its own object type here, not the generic Report type that the data
            // set wrapper uses.
            this.Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.QuickSightAnalysis);
            this.Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.QuickSightAnalysis, SharedObjectSubtypeEnum.ObjectSubtype.QuickSightReport);
            base.Initialize();
        }
        private void Initialize(QuickSightDashboard dashboard)
        {
            this.ExternalId = dashboard.Id;
            this.Name = dashboard.Name;
            this.CreateDate = dashboard.CreatedTime;
            this.ModifyDate = dashboard.LastUpdatedTime;
            this.Type = SharedObjectTypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.QuickSightDashboard);
            this.Subtype = SharedObjectSubtypeEnum.TypeToString(SharedObjectTypeEnum.ObjectType.QuickSightDashboard, SharedObjectSubtypeEnum.ObjectSubtype.QuickSightReport);
            base.Initialize();
        }
    }
}
