/*
 * Builds the whole steward hub navigation tree and records where each addressable node sits.
 * Generate creates one dashboard control and one index generator, then runs one builder per
 * top-level section in tree order. Each builder creates leaf option nodes first and wraps them in
 * category nodes. It records node MenuIds with the navigation controller under fixed codes, or
 * under a code plus custom field id for per-field nodes. The injected services are passed through
 * to node constructors, and no state survives between calls to Generate.
 */
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Controls.InfoPanels;
using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Enums;
using Brivitro.App.StewardHub.Services;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.App.Workflows.Controllers;
using Brivitro.Shared.Enums;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.StewardHub.Helpers;

namespace Brivitro.App.StewardHub.Models.Nodes.BaseNodes
{
    public class StewardHubTreeDataSourceGenerator
    {
        private readonly IStewardHubNavigationController stewardHubNavigationController;
        private readonly IUnitOfWork unitOfWork;
        private readonly IMetadataEditorUserControl metadataEditorUserControl;
        private readonly INavigationController navigationController;
        private readonly INavigationDataLayerController navigationDataLayerController;
        private readonly IWorkflowsDataController workflowsDataController;
        private readonly IStewardHubService stewardHubService;
        private readonly IMenuProgressController menuProgressController;
        private readonly IObjectsAddingManager objectsAddingManager;
        private readonly ISynchronizationController synchronizationController;
        private readonly ICancellationController cancellationController;
        private readonly ICustomFieldsController customFieldsController;
        private readonly IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory;
        private readonly IHistoryInserterService historyInserterService;
        private readonly IDataProfilingService dataProfilingService;
        private readonly IDataProfilingManagerService dataProfilingManagerService;

        /// <summary>
        /// Each dependency is stored as given, with no null checks; only
        /// stewardHubNavigationController and customFieldsController are called directly by this
        /// class, and the rest are handed to node constructors.
        /// </summary>
        public StewardHubTreeDataSourceGenerator(
            IStewardHubNavigationController stewardHubNavigationController,
            IUnitOfWork unitOfWork,
            IMetadataEditorUserControl metadataEditorUserControl,
            INavigationController navigationController,
            INavigationDataLayerController navigationDataLayerController,
            IWorkflowsDataController workflowsDataController,
            IStewardHubService stewardHubService,
            IMenuProgressController menuProgressController,
            IObjectsAddingManager objectsAddingManager,
            ISynchronizationController synchronizationController,
            ICancellationController cancellationController,
            ICustomFieldsController customFieldsController,
            IConcurrentUnitOfWorkFactory concurrentUnitOfWorkFactory,
            IHistoryInserterService historyInserterService,
            IDataProfilingService dataProfilingService,
            IDataProfilingManagerService dataProfilingManagerService
            )
        {
            this.stewardHubNavigationController = stewardHubNavigationController;
            this.unitOfWork = unitOfWork;
            this.metadataEditorUserControl = metadataEditorUserControl;
            this.navigationController = navigationController;
            this.navigationDataLayerController = navigationDataLayerController;
            this.workflowsDataController = workflowsDataController;
            this.stewardHubService = stewardHubService;
            this.menuProgressController = menuProgressController;
            this.objectsAddingManager = objectsAddingManager;
            this.synchronizationController = synchronizationController;
            this.cancellationController = cancellationController;
            this.customFieldsController = customFieldsController;
            this.concurrentUnitOfWorkFactory = concurrentUnitOfWorkFactory;
            this.historyInserterService = historyInserterService;
            this.dataProfilingService = dataProfilingService;
            this.dataProfilingManagerService = dataProfilingManagerService;
        }

        /// <summary>
        /// Each call builds a fresh tree of new node instances and records every mapping again with
        /// the navigation controller.
        /// </summary>
        public StewardHubNavigationNodeCollection Generate()
        {
            // One dashboard control is shared by every category node built in this call, nested
            // ones included; the home node does not receive it.
            DashboardUserControl dashboardControl = new DashboardUserControl();
            // A new generator per call, so its counter restarts; this same instance is passed to
            // every node built during the call.
            INodeIndexGenerator indexGenerator = new NodeIndexGenerator();

            // The collection initializer calls Add once per entry, so the builders run in the
            // listed order and each finishes its registrations before the next starts.
            return new StewardHubNavigationNodeCollection
            {
                GenerateHome(indexGenerator),
                GenerateBusinessDomains(dashboardControl, indexGenerator),
                GenerateDataDomains(dashboardControl, indexGenerator),
                GenerateUserCFs(dashboardControl, indexGenerator),
                GeneratePK_FK(dashboardControl, indexGenerator),
                GenerateGlossary(dashboardControl, indexGenerator),
                GenerateReferenceData(dashboardControl, indexGenerator),
                GenerateDataClassification(dashboardControl, indexGenerator),
                GenerateDataLineage(dashboardControl, indexGenerator),
                GenerateDataProfiling(dashboardControl, indexGenerator)
            };
        }

        /// <summary>
        /// The only top-level entry built without the dashboard control; its MenuId is recorded
        /// under the Home code.
        /// </summary>
        private StewardHubCategoryNode GenerateHome(INodeIndexGenerator indexGenerator)
        {
            var homeNode = new HomeOptionNode(indexGenerator, stewardHubNavigationController);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.Home,
                homeNode.MenuId);

            return homeNode;
        }

        /// <summary>
        /// Creates and registers the option node first, then wraps it in the Business Domains
        /// category, whose MenuId is recorded under the folder code.
        /// </summary>
        private StewardHubCategoryNode GenerateBusinessDomains(DashboardUserControl dashboardControl, INodeIndexGenerator indexGenerator)
        {
            // The database class argument is what distinguishes this node from its counterpart in
            // GenerateDataDomains.
            var businessDomainsNode = new NotLinkedToDomainsAreasOptionNode(indexGenerator, unitOfWork, concurrentUnitOfWorkFactory, navigationDataLayerController,
                    navigationController, stewardHubNavigationController, synchronizationController, cancellationController, SharedDatabaseClassEnum.DatabaseClass.BusinessDomain);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.BusinessDomainsLinkObjects,
                businessDomainsNode.MenuId);

            // The category reuses the caller's dashboard control and holds just the one option
            // node.
            var businessDomainsSubcategoryNode = new StewardHubCategoryNode(indexGenerator, "Business Domains",
                Resources.Resources.business_domain_16, new StewardHubNavigationNodeCollection
                {
                    businessDomainsNode
                }, dashboardControl);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.BusinessDomainsFolder,
                businessDomainsSubcategoryNode.MenuId);

            return businessDomainsSubcategoryNode;
        }
        /// <summary>
        /// Same steps as GenerateBusinessDomains, but with the DataDomain class, the data-domain
        /// codes, the Data Domains name and its own icon.
        /// </summary>
        private StewardHubCategoryNode GenerateDataDomains(DashboardUserControl dashboardControl, INodeIndexGenerator indexGenerator)
        {
            var dataDomainsNode = new NotLinkedToDomainsAreasOptionNode(indexGenerator, unitOfWork, concurrentUnitOfWorkFactory, navigationDataLayerController,
                    navigationController, stewardHubNavigationController, synchronizationController, cancellationController, SharedDatabaseClassEnum.DatabaseClass.DataDomain);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.DataDomainsLinkObjects,
                dataDomainsNode.MenuId);

            var dataDomainsSubcategoryNode = new StewardHubCategoryNode(indexGenerator, "Data Domains",
                Resources.Resources.data_domain_16, new StewardHubNavigationNodeCollection
                {
                    dataDomainsNode
                }, dashboardControl);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.DataDomainsFolder,
                dataDomainsSubcategoryNode.MenuId);

            return dataDomainsSubcategoryNode;
        }
        /// <summary>
        /// Adds one child to Data Roles per custom field returned by customFieldsController, in
        /// that order. With no custom fields, Data Roles is still added but has no children.
        /// </summary>
        private StewardHubCategoryNode GenerateUserCFs(DashboardUserControl dashboardControl, INodeIndexGenerator indexGenerator)
        {
            var dataRolesSubcategories = new StewardHubNavigationNodeCollection();
            // One control instance is shared by the assign option of every custom field rather
            // than built per field.
            var notAssignedToCFControl = new NotAssignedToCFControl(unitOfWork, customFieldsController, synchronizationController, cancellationController);

            foreach (var customField in customFieldsController.GetCustomFields())
            {
                // This disabled Verify suggestions placeholder gets no mapping, so only browsing
                // the tree reaches it.
                var foreignKeysNode = new DisabledStewardHubOptionNode(indexGenerator, "Verify suggestions");
                var removeDuplicatesNode = new NotAssignedToCFOptionNode(indexGenerator, unitOfWork, navigationDataLayerController,
                    stewardHubNavigationController, customFieldsController, notAssignedToCFControl, customField);

                var dataRolesCoolectionNode = new CustomFieldCategoryNode(indexGenerator, customField.Title,
                    new StewardHubNavigationNodeCollection { foreignKeysNode, removeDuplicatesNode }, stewardHubNavigationController, unitOfWork, customField, dashboardControl);
                dataRolesSubcategories.Add(dataRolesCoolectionNode);

                // Per-field nodes use the dynamic mapping keyed by code plus field id as a string:
                // for a field with id 7 the option is keyed UserCFAssignToObjects and "7", and its
                // category UserCF and "7".
                stewardHubNavigationController.AddDynamicNodeIndexMapping(StewardHubNavigationNodeCodeEnum.NavigationNodeCode.UserCFAssignToObjects, customField.CustomFieldId.ToString(), removeDuplicatesNode.MenuId);
                stewardHubNavigationController.AddDynamicNodeIndexMapping(StewardHubNavigationNodeCodeEnum.NavigationNodeCode.UserCF, customField.CustomFieldId.ToString(), dataRolesCoolectionNode.MenuId);
            }

            // Receives the collection filled in the loop above and is recorded under the DataRoles
            // code.
            var dataRolesSubcategoryNode = new StewardHubCategoryNode(indexGenerator, "Data Roles", Resources.Resources.data_roles_16, dataRolesSubcategories, dashboardControl);
            stewardHubNavigationController.AddNodeIndexMapping(StewardHubNavigationNodeCodeEnum.NavigationNodeCode.DataRoles, dataRolesSubcategoryNode.MenuId);
            return dataRolesSubcategoryNode;
        }

        /// <summary>
        /// Builds the Data Model section: Primary keys with two working options, and Foreign keys
        /// with two disabled placeholders. The primary-key options, the Primary keys category and
        /// the Data Model root are registered; the Foreign keys category and its options are not.
        /// </summary>
        private StewardHubCategoryNode GeneratePK_FK(DashboardUserControl dashboardControl, INodeIndexGenerator indexGenerator)
        {
            var pkSuggestionsNode = new PKSuggestionsStewardHubOptionNode(indexGenerator, unitOfWork, synchronizationController, stewardHubService, cancellationController);
            var setPkToTablesNode = new TablesWithoutPrimaryKeysStewardHubOptionNode(indexGenerator, unitOfWork, stewardHubNavigationController, navigationDataLayerController,
                synchronizationController, cancellationController);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.PKSuggestions,
                pkSuggestionsNode.MenuId);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.PKSetForTables,
                setPkToTablesNode.MenuId);

            // Primary keys uses its own category type, which also receives the navigation
            // controller and unit of work.
            var primaryKeySubcategoryNode = new PrimaryKeysCategoryNode(indexGenerator, "Primary keys",
                new StewardHubNavigationNodeCollection { pkSuggestionsNode, setPkToTablesNode }, stewardHubNavigationController, unitOfWork, dashboardControl);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.PrimaryKeys,
                primaryKeySubcategoryNode.MenuId);

            // These two placeholders have no mapping, and their category is built without an icon.
            var potentialFK = new DisabledStewardHubOptionNode(indexGenerator, "Verify potential foreign keys");
            var pfkColumns = new DisabledStewardHubOptionNode(indexGenerator, "Verify potential foreign keys columns");
            var foreignKeySubcategoryNode = new StewardHubCategoryNode(indexGenerator, "Foreign keys",
                new StewardHubNavigationNodeCollection { potentialFK, pfkColumns }, dashboardControl);

            var erdSubcategoryNode = new StewardHubCategoryNode(indexGenerator, "Data Model",
                Resources.Resources.suggested_erd_16, new StewardHubNavigationNodeCollection
                {
                    primaryKeySubcategoryNode,
                    foreignKeySubcategoryNode
                }, dashboardControl);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.DataModel,
                erdSubcategoryNode.MenuId);

            return erdSubcategoryNode;
        }

        /// <summary>
        /// Only the term suggestions option and the Glossary root are mapped. The Terms and Term
        /// solmeTra subcategories, along with their disabled options, can be reached only by
        /// browsing the tree.
        /// </summary>
        private StewardHubCategoryNode GenerateGlossary(DashboardUserControl dashboardControl, INodeIndexGenerator indexGenerator)
        {
            // The only node in this class that receives objectsAddingManager.
            var suggestionsNode = new TermsSuggestionsOptionNode(indexGenerator, unitOfWork, stewardHubService, navigationController,
                navigationDataLayerController, stewardHubNavigationController, workflowsDataController, menuProgressController, objectsAddingManager, concurrentUnitOfWorkFactory, historyInserterService, dataProfilingManagerService);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.TermSuggesstions,
                suggestionsNode.MenuId);

            var termsSubcategoryNode = new StewardHubCategoryNode(indexGenerator, "Terms",
                new StewardHubNavigationNodeCollection
                {
                    suggestionsNode
                }, dashboardControl);

            var termDataLinksSubcategoryNode = new StewardHubCategoryNode(indexGenerator, "Term solmeTra",
                new StewardHubNavigationNodeCollection
                {
                    new DisabledStewardHubOptionNode(indexGenerator, "Verify column link suggestions"),
                    new DisabledStewardHubOptionNode(indexGenerator, "Verify report link suggestions"),
                    new DisabledStewardHubOptionNode(indexGenerator, "Review terms without linked reports"),
                    new DisabledStewardHubOptionNode(indexGenerator, "Review terms without linked data"),
                }, dashboardControl);

            // Only the Glossary root carries an icon; Terms and its sibling use the icon-less
            // constructor.
            var glossarySubcategoryNode = new StewardHubCategoryNode(indexGenerator, "Glossary",
                Resources.Resources.glossary_16, new StewardHubNavigationNodeCollection { termsSubcategoryNode, termDataLinksSubcategoryNode }, dashboardControl);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.Glossary,
                glossarySubcategoryNode.MenuId);

            return glossarySubcategoryNode;
        }

        /// <summary>
        /// Builds Reference Data from three subcategories in order: Lookups, Lookup links and
        /// Lookup Values. The lookup, lookup column and lookup term suggestion nodes are
        /// registered, as is the root. The three subcategories and the four lookup value options
        /// are not.
        /// </summary>
        private StewardHubCategoryNode GenerateReferenceData(DashboardUserControl dashboardControl, INodeIndexGenerator indexGenerator)
        {
            var lookoupsSuggestionsNode = new LookupsSuggestionsOptionNode(indexGenerator, unitOfWork, stewardHubService, navigationController,
                workflowsDataController, menuProgressController, stewardHubNavigationController, concurrentUnitOfWorkFactory, historyInserterService, dataProfilingManagerService);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.LookupSuggestions,
                lookoupsSuggestionsNode.MenuId);

            // Holds only the suggestions node registered above; the category itself has no code.
            var lookupSubcategoryNode = new StewardHubCategoryNode(indexGenerator, "Lookups",
                new StewardHubNavigationNodeCollection
                {
                    lookoupsSuggestionsNode
                }, dashboardControl);

            // The column and term link nodes take the same five arguments and differ only in type.
            var lookupColumnSuggestionsNode = new LookupColumnLinksSuggestionsOptionNode(indexGenerator, unitOfWork, stewardHubService, stewardHubNavigationController,
                concurrentUnitOfWorkFactory);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.LookupColumnSuggestions,
                lookupColumnSuggestionsNode.MenuId);

            var lookupTermSuggestionsNode = new LookupTermLinksSuggestionsOptionNode(indexGenerator, unitOfWork, stewardHubService, stewardHubNavigationController,
                concurrentUnitOfWorkFactory);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.LookupTermSuggestions,
                lookupTermSuggestionsNode.MenuId);

            var lookupLinksSubcategoryNode = new StewardHubCategoryNode(indexGenerator, "Lookup links",
                new StewardHubNavigationNodeCollection
                {
                    lookupColumnSuggestionsNode,
                    lookupTermSuggestionsNode
                }, dashboardControl);

            // The four lookup value options are created inline and all take unitOfWork; three also
            // take dataProfilingService, and only the no-values option receives
            // metadataEditorUserControl.
            var lookupValuesSubcategoryNode = new StewardHubCategoryNode(indexGenerator, "Lookup Values",
                new StewardHubNavigationNodeCollection
                {
                    new LookupValuesNoValuesOptionNode(indexGenerator, unitOfWork, metadataEditorUserControl, workflowsDataController, historyInserterService, dataProfilingService, dataProfilingManagerService),
                    new LookupValuesForReviewOptionNode(indexGenerator, unitOfWork),
                    new LookupValuesImportOptionNode(indexGenerator, dataProfilingService, unitOfWork),
                    new LookupValuesRefreshOptionNode(indexGenerator, dataProfilingService, unitOfWork)
                }, dashboardControl);

            // Only the Reference Data root gets an icon; its three children use the icon-less
            // overload.
            var referenceDataSubcategoryNode = new StewardHubCategoryNode(indexGenerator, "Reference Data",
                Resources.Resources.lookup_16, new StewardHubNavigationNodeCollection
                {
                    lookupSubcategoryNode,
                    lookupLinksSubcategoryNode,
                    lookupValuesSubcategoryNode,
                }, dashboardControl);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.ReferenceData,
                referenceDataSubcategoryNode.MenuId);

            return referenceDataSubcategoryNode;
        }

        /// <summary>
        /// Data Classification, Data Lineage and Data Profiling are registered categories with
        /// empty child collections, so the virtual tree shows them with no children.
        /// </summary>
        private StewardHubCategoryNode GenerateDataClassification(DashboardUserControl dashboardControl, INodeIndexGenerator indexGenerator)
        {
            var dataClassificationSubcategoryNode = new StewardHubCategoryNode(indexGenerator, "Data Classification",
                Resources.Resources.classification_16, new StewardHubNavigationNodeCollection { }, dashboardControl);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.DataClassification,
                dataClassificationSubcategoryNode.MenuId);

            return dataClassificationSubcategoryNode;
        }

        private StewardHubCategoryNode GenerateDataLineage(DashboardUserControl dashboardControl, INodeIndexGenerator indexGenerator)
        {
            var dataLineageSubcategoryNode = new StewardHubCategoryNode(indexGenerator, "Data Lineage",
                Resources.Resources.process_16, new StewardHubNavigationNodeCollection { }, dashboardControl);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.DataLineage,
                dataLineageSubcategoryNode.MenuId);

            return dataLineageSubcategoryNode;
        }

        /// <summary>
        /// The last top-level section, so Generate adds it at the end of the tree.
        /// </summary>
        private StewardHubCategoryNode GenerateDataProfiling(DashboardUserControl dashboardControl, INodeIndexGenerator indexGenerator)
        {
            var reconcilationSubcategoryNode = new StewardHubCategoryNode(indexGenerator, "Data Profiling",
                Resources.Resources.profile_database_16, new StewardHubNavigationNodeCollection { }, dashboardControl);
            stewardHubNavigationController.AddNodeIndexMapping(
                StewardHubNavigationNodeCodeEnum.NavigationNodeCode.DataProfiling,
                reconcilationSubcategoryNode.MenuId);
            return reconcilationSubcategoryNode;
        }
    }
}
