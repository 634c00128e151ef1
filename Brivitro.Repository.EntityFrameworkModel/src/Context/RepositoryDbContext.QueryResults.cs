/*
 * Declares the repository context's query-result entity sets and the two routines that apply their
 * column mappings to the model builder. The desktop routine applies two configurations and the
 * portal routine applies the rest, in blocks for filters and feedback, lineage and linked assets,
 * and keywords. Each configuration is a static method that edits the same ModelBuilder, so these
 * routines only have effect while the model is being built. DbContext fills in the DbSet
 * properties when the context is constructed, and they give LINQ access to each mapped shape.
 */
using Brivitro.Repository.EntityFrameworkModel.Context.Configurations;
using Brivitro.Repository.EntityFrameworkModel.Context.Configurations.Similars;
using Brivitro.Repository.EntityFrameworkModel.Context.Configurations.Statistics;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Desktop;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.LinkedAssetsQueryMappings;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Portal;
using Brivitro.Repository.EntityFrameworkModel.Models.Query;
using Microsoft.EntityFrameworkCore;
using System.Runtime.CompilerServices;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Similars;
using Brivitro.Repository.EntityFrameworkModel.QueryMappings.Keywords.Statistics;

namespace Brivitro.Repository.EntityFrameworkModel.Context
{
    public partial class RepositoryDbContext : DbContext
    {
        /// <summary>
        /// Applies the desktop mappings only. Because the method is private, it takes effect only
        /// if another member of this class passes it the ModelBuilder during model creation.
        /// </summary>
        private void OnModelCreatingPartialDesktop(ModelBuilder modelBuilder)
        {
            AreaDomainLinkedObjectConfiguration.Configure(modelBuilder);
            ProgressConfiguration.Configure(modelBuilder);
        }

        /// <summary>
        /// Applies the portal mappings. A type with a DbSet below that no configuration touches
        /// falls back to Entity Framework conventions, which need a key property named Id or
        /// TypeNameId unless HasNoKey is set.
        /// </summary>
        private void OnModelCreatingPartialPortal(ModelBuilder modelBuilder)
        {
            DependencyQueryModelConfiguration.Configure(modelBuilder);
            SearchModelConfiguration.Configure(modelBuilder);
            IntResultConfiguration.Configure(modelBuilder);
            AssetTypeFilterConfiguration.Configure(modelBuilder);
            SubtypeFilterConfiguration.Configure(modelBuilder);
            DatabaseFilterConfiguration.Configure(modelBuilder);
            PlatformFilterConfiguration.Configure(modelBuilder);
            DataSourceTypeFilterConfiguration.Configure(modelBuilder);
            HostFilterConfiguration.Configure(modelBuilder);
            CustomFieldCountResultConfiguration.Configure(modelBuilder);
            ClassifiedDataConfiguration.Configure(modelBuilder);
            FeedbackWithLinkResultConfiguration.Configure(modelBuilder);
            FeedbackIDsResultConfiguration.Configure(modelBuilder);
            ObjectFeedbackIDsResultConfiguration.Configure(modelBuilder);
            FeedbackCommentResultConfiguration.Configure(modelBuilder);
            FeedbackLinkResultConfiguration.Configure(modelBuilder);
            FeedbackResultConfiguration.Configure(modelBuilder);

            // Calls in these blocks can be reordered only if no two configurations set the same
            // entity type, because when a setting is repeated the last call wins.
            BoolResultConfiguration.Configure(modelBuilder);
            TopValuesResultConfiguration.Configure(modelBuilder);
            ResolvedFeedbackResultConfiguration.Configure(modelBuilder);
            FeedbackPermissionResultConfiguration.Configure(modelBuilder);
            DataLineageDiagramDataResultConfiguration.Configure(modelBuilder);
            DataLineageDistinctConfiguration.Configure(modelBuilder);
            ColumnDataLineageResultConfiguration.Configure(modelBuilder);
            NotificationObjectLinkInfoConfiguration.Configure(modelBuilder);
            LinkedAssetConfiguration.Configure(modelBuilder);

            // Each keyword Configure call is independent and takes the same builder. A new keyword
            // shape therefore needs a call here, plus a DbSet below if LINQ access is wanted.
            KeywordColumnConfiguration.Configure(modelBuilder);
            KeywordTableConfiguration.Configure(modelBuilder);
            KeywordReportConfiguration.Configure(modelBuilder);
            KeywordReportFieldConfiguration.Configure(modelBuilder);
            KeywordSimpleConfiguration.Configure(modelBuilder);
            KeywordReloadInfoConfiguration.Configure(modelBuilder);
            KeywordStatisticsConfiguration.Configure(modelBuilder);
            KeywordTermDetailedConfiguration.Configure(modelBuilder);
            WorkflowHistoryNewlyPublishedConfiguration.Configure(modelBuilder);
        }

        /// <summary>
        /// Keyless types cannot be added or saved through their sets; they are only read through
        /// LINQ or SQL queries.
        /// </summary>
        public DbSet<ProgressObject> ProgressObjects { get; set; }
        public DbSet<ProgressWithIdAndTypeObject> ProgressWithIdAndTypeObjects { get; set; }
        public DbSet<AreaDomainLinkedObject> AreaDomainLinkedObjects { get; set; }
        /// <summary>
        /// Set names mix singular and plural forms and do not always match the type name, as with
        /// ResolvedFeedbacksResult. Callers reach the sets by these exact property names.
        /// </summary>
        public DbSet<ClassifiedData> ClassifiedData { get; set; }
        public DbSet<FeedbackWithLinkResult> FeedbackWithLinkResult { get; set; }
        public DbSet<ColumnDataLineageResult> ColumnDataLineageResult { get; set; }
        public DbSet<FeedbackResult> FeedbackResult { get; set; }
        public DbSet<CustomFieldCountResult> CustomFieldCountResult { get; set; }
        public DbSet<SearchModel> SearchModel { get; set; }
        public DbSet<PlatformFilter> PlatformFilter { get; set; }
        public DbSet<AssetTypeFilter> AssetTypeFilter { get; set; }
        public DbSet<SubtypeFilter> SubtypeFilter { get; set; }
        public DbSet<DataLineageDistinctModel> DataLineageDistinctModel { get; set; }
        public DbSet<ObjectFeedbackIDsResult> ObjectFeedbackIDsResult { get; set; }
        public DbSet<TopValuesResult> TopValuesResult { get; set; }
        public DbSet<DataLineageDiagramDataResult> DataLineageDiagramDataResult { get; set; }
        public DbSet<IntResult> IntResult { get; set; }
        public DbSet<DependencyQueryModel> DependencyQueryModel { get; set; }
        public DbSet<BoolResult> BoolResult { get; set; }
        public DbSet<ResolvedFeedbacksResult> ResolvedFeedbacksResult { get; set; }
        public DbSet<FeedbackCommentsResult> FeedbackCommentsResult { get; set; }
        public DbSet<FeedbackIDsResult> FeedbackIDsResult { get; set; }
        public DbSet<FeedbackLinkResult> FeedbackLinkResult { get; set; }
        public DbSet<DatabaseFilter> DatabaseFilter { get; set; }
        public DbSet<DataSourceTypeFilter> DataSourceTypeFilter { get; set; }
        public DbSet<HostFilter> HostFilter { get; set; }
        public DbSet<FeedbackPermissionResult> FeedbackPermissionResult { get; set; }
        public DbSet<NotificationObjectLinkInfo> NotificationObjectLinkInfo { get; set; }
        public DbSet<BaseLinkedAssetQueryModel> BaseLinkedAssetQueryModel { get; set; }
        public DbSet<KeywordColumn> KeywordColumns { get; set; }
        public DbSet<KeywordTable> KeywordTables { get; set; }
        public DbSet<KeywordReport> KeywordReports { get; set; }
        public DbSet<KeywordReportField> KeywordReportFields { get; set; }
        public DbSet<KeywordSimple> KeywordSimples { get; set; }
        public DbSet<KeywordReloadInfo> KeywordReloadInfos { get; set; }
        public DbSet<KeywordStatistics> KeywordStatistics { get; set; }
        public DbSet<KeywordTermDetailed> KeywordTermDetailed { get; set; }
        public DbSet<WorkflowHistoryNewlyPublished> WorkflowHistoryNewlyPublished { get; set; }
    }
}
