using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using Brivitro.App.AIEngines.Services;
using Brivitro.App.Classes;
using Brivitro.App.Configuration;
using Brivitro.App.Configuration.Helpers;
using Brivitro.App.DatabasesSupport;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.Forms;
using Brivitro.App.Forms.Domains.Tools;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Helpers.Glossary;
using Brivitro.App.Helpers.WebSharing;
using Brivitro.App.History;
using Brivitro.App.History.Services;
using Brivitro.App.Licences;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.ObjectTypesSupport.Interfaces;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Permissions;
using Brivitro.App.Tools;
using Brivitro.App.Tools.CommandLine;
using Brivitro.App.Tools.CommandLine.ImportCommand;
using Brivitro.App.UserControls;
using Brivitro.App.UserControls.MetadataEditorUserControlFeatures;
using Brivitro.App.UserControls.SummaryControls;
using Brivitro.App.UserControls.WindowControls;
using Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures;
using Brivitro.Data.DataAccess.LocalDatabase.Base;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces.Exceptions;
using Brivitro.LicenseShared.Licenses.Enums;
using Brivitro.Model.Data.Areas;
using Brivitro.Model.Data.Common.Interfaces;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.Documentations;
using Brivitro.Model.Data.Domain;
using Brivitro.Model.Data.Glossary;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Repository.EntityFrameworkModel.Models;
using Brivitro.Resources;
using Brivitro.Shared.Enums;
using Brivitro.Shared.ObjectTypesSupport;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using static Brivitro.Shared.Enums.SharedDatabaseClassEnum;
using static Brivitro.Shared.Enums.SharedDatabaseTypeEnum;

namespace Brivitro.App.Helpers.PopupMenuButtons
{
    using Resources = Brivitro.Resources.Resources;

    /// <summary>
    /// Provides a set of popup menu buttons for metadata management within the application.
    /// </summary>
    public class PopupMenuButtonsProvider : IPopupMenuButtonsProvider
    {
        /// <summary>
        /// Gets the main control for metadata editing within Brivitro.
        /// </summary>
        IMetadataEditorUserControl MetadataEditorUserControl => BrivitroDesktop.MainControl;
        /// <summary>
        /// Gets the main form of the Brivitro application.
        /// </summary>
        Form MainForm => BrivitroDesktop.MainForm;
        /// <summary>
        /// Constant representing the caption for the 'Remove from repository' action.
        /// </summary>
        public const string REMOVE_FROM_REPOSITORY_CAPTION = "Remove from repository";

        private readonly IObjectsAddingManager objectsAddingManager;
        private readonly IObjectsBulkAddingManager objectsBulkAddingManager;
        private readonly ITermAddingManager termAddingManager;
        private readonly ILinkingManager linkingManager;
        private readonly IObjectsDeletingManager objectsDeletingManager;
        private readonly IExceptionHandler exceptionHandler;
        private readonly INavigationController navigationController;
        private readonly INavigationDataLayerController navigationDataLayerController;
        private readonly IMenuProgressController menuProgressController;
        private readonly IObjectViewer objectViewer;
        private readonly IUnitOfWork unitOfWork;
        private readonly IGenerateAiDescriptionService generateAiDescriptionService;
        private readonly IPortalOpener openInWebOpenObject;
        private readonly IHistoryService historyService;
        private readonly IDataProfilingService dataProfilingService;

        /// <summary>
        /// All managers and services are supplied by the caller and only stored here. Each button
        /// handler uses them when it is clicked.
        /// </summary>
        public PopupMenuButtonsProvider(IExceptionHandler exceptionHandler, IObjectsAddingManager objectsAddingManager, IObjectsBulkAddingManager objectsBulkAddingManager, ITermAddingManager termAddingManager, ILinkingManager linkingManager, IObjectsDeletingManager objectsDeletingManager, INavigationController navigationController, INavigationDataLayerController navigationDataLayerController, IMenuProgressController menuProgressController, IObjectViewer objectViewer, IUnitOfWork unitOfWork, IGenerateAiDescriptionService generateAiDescriptionService, IHistoryService historyService, IPortalOpener openInWebOpenObject, IDataProfilingService dataProfilingService)
        {
            this.objectViewer = objectViewer;
            this.unitOfWork = unitOfWork;
            this.generateAiDescriptionService = generateAiDescriptionService;
            this.exceptionHandler = exceptionHandler;
            this.objectsAddingManager = objectsAddingManager;
            this.objectsBulkAddingManager = objectsBulkAddingManager;
            this.termAddingManager = termAddingManager;
            this.linkingManager = linkingManager;
            this.objectsDeletingManager = objectsDeletingManager;
            this.navigationController = navigationController;
            this.menuProgressController = menuProgressController;
            this.navigationDataLayerController = navigationDataLayerController;
            this.openInWebOpenObject = openInWebOpenObject;
            this.historyService = historyService;
            this.dataProfilingService = dataProfilingService;
        }

        /// <summary>
        /// Generates a popup menu for adding sources for repositories using the specified bar manager.
        /// </summary>
        /// <param name="barManager">The bar manager to which the popup menu items will be added. Must not be <see langword="null"/>.</param>
        /// <returns>A BarSubItem containing the menu items for adding sources to repositories.</returns>
        public BarSubItem GetAddSourceForRepositoryButton(BarManager barManager)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            BarSubItem addSourcePopupMenu = new BarSubItem(barManager, "Add source")
            {
                Glyph = Resources.server_add_16
            };
            // Full source menu, for the repository level. Item order is the menu order:
            // connection, manual sources, glossary, then business and data domains.
            addSourcePopupMenu.AddItem(GetAddDatabaseButton(barManager));
            addSourcePopupMenu.AddItem(GetAddManualDatabaseButton(barManager));
            addSourcePopupMenu.AddItem(GetAddManualReportingButton(barManager));
            addSourcePopupMenu.AddItem(GetAddGlossaryButton(barManager));
            addSourcePopupMenu.AddItem(GetAddDomainButton(barManager, DatabaseClass.BusinessDomain));
            addSourcePopupMenu.AddItem(GetAddDomainButton(barManager, DatabaseClass.DataDomain));
            
            return addSourcePopupMenu;
        }

        /// <summary>
        /// Creates a popup menu for adding a source using the specified BarManager.
        /// </summary>
        /// <param name="barManager">The BarManager instance to use for creating the popup menu. Cannot be null.</param>
        /// <returns>A BarSubItem representing the 'Add source' popup menu.</returns>
        public BarSubItem GetAddSourceButton(BarManager barManager)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            BarSubItem addSourcePopupMenu = new BarSubItem(barManager, "Add source")
            {
                Glyph = Resources.documentation_add_16
            };
            // Reduced source menu with only the database and reporting sources, without glossary
            // and domain entries.
            addSourcePopupMenu.AddItem(GetAddDatabaseButton(barManager));
            addSourcePopupMenu.AddItem(GetAddManualDatabaseButton(barManager));
            addSourcePopupMenu.AddItem(GetAddManualReportingButton(barManager));
            
            return addSourcePopupMenu;
        }

        private BarButtonItem GetAddManualDatabaseButton(BarManager barManager)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            BarButtonItem addDatabaseButton = new BarButtonItem(barManager, "Manual database")
            {
                Glyph = Resources.server_manual_add_16
            };
            addDatabaseButton.ItemClick += (s, e) =>
            {
                try
                {
                    MetadataEditorUserControl.AddManualDatabase();
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };
            return addDatabaseButton;
        }

        private BarButtonItem GetAddManualReportingButton(BarManager barManager)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            BarButtonItem addDatabaseButton = new BarButtonItem(barManager, "Manual reporting")
            {
                Glyph = Resources.reporting_updated_add_16
            };
            addDatabaseButton.ItemClick += (s, e) =>
            {
                try
                {
                    MetadataEditorUserControl.AddManualReporting();
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };
            return addDatabaseButton;
        }

        private BarButtonItem GetAddDatabaseButton(BarManager barManager)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            BarButtonItem addDatabaseButton = new BarButtonItem(barManager, "New connection")
            {
                Glyph = Resources.server_connect_add_16
            };
            addDatabaseButton.ItemClick += (s, e) =>
            {
                try
                {
                    MetadataEditorUserControl.AddDatabase();
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };
            return addDatabaseButton;
        }

        /// <summary>
        /// Retrieves a BarItem that allows adding new objects of the specified type, based on the provided tree node.
        /// </summary>
        /// <param name="barManager">The bar manager used to manage the UI elements for adding objects.</param>
        /// <param name="dbTreeNode">The tree node representing the current context, used to determine the type of objects that can be added.</param>
        /// <returns>A BarItem that represents the UI element for adding new objects.</returns>
        /// <exception cref="ArgumentNullException">Thrown when either barManager or dbTreeNode is null.</exception>
        public BarItem GetAddObjectButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));
            // Container nodes get a submenu of every addable type. Other nodes get a single button
            // for the type they contain.
            if (dbTreeNode.IsContainer)
            {
                return GetAddObjectsButtonsForContainers(barManager, dbTreeNode);
            }
            var objectTypeUISupport = ObjectTypeHelper.GetUISupport(dbTreeNode.ContainedObjectsObjectType);
            // Nodes in a link view, and types that cannot be added, get no button.
            if (dbTreeNode.IsInLinkableContainer || !objectTypeUISupport.CanAddNewObject)
                return null;
            var objectTypeString = SharedObjectTypeEnum.TypeToStringForSingle(dbTreeNode.ContainedObjectsObjectType);
            var addObjectButton = new BarButtonItem();
            addObjectButton.Caption = "Add " + (objectTypeUISupport.DatabaseAddObjectCaption ?? objectTypeString);
            addObjectButton.Glyph = objectTypeUISupport.AddNewObjectImage;
            addObjectButton.ItemClick += (s, e) =>
            {
                try
                {
                    objectsAddingManager.AddObject(barManager.Form.FindForm(), dbTreeNode);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex); 
                }
            };

            return addObjectButton;
        }

        /// <summary>
        /// Builds the "Add object" submenu for a container. Core types come first in tree order,
        /// non-core types go under "More", and types with bulk add go under "Bulk add objects". A
        /// type appears only if the container class may hold it, the database type is licensed, and
        /// Lookups are licensed when the type is Lookup.
        /// </summary>
        private BarSubItem GetAddObjectsButtonsForContainers(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));

            DatabaseClass? dbClass = dbTreeNode.ContainerClass;
            var bulkAddParentBarItem = new BarSubItem(barManager, "Bulk add objects")
            {
                Glyph = Resources.add_16
            };
            var hiddenItemsBarItem = new BarSubItem
            {
                Caption = "More",
                Glyph = Resources.add_16
            };
            var parentBarItem = new BarSubItem(barManager, "Add object")
            {
                Glyph = Resources.add_16
            };
            // "More" is added first so that later core items can be inserted before it, which
            // keeps it last in the menu.
            parentBarItem.AddItem(hiddenItemsBarItem);
            // Only addable core types that have a tree position are listed, ordered by that
            // position to match the navigation tree.
            foreach (var support in ObjectTypesStrategy.ObjectTypes
                .Where(x =>
                {
                    if (ObjectTypeHelper.GetUISupport(x.Key).CanAddNewObject)
                        if (x.Value.TreeOrderNumber != null)
                            return x.Value.IsCoreObject;
                    return false;
                })
                .OrderBy(x => x.Value.TreeOrderNumber))
            {
                if (SharedDatabaseClassEnum.MayContainObject(dbClass, support.Key) && TreePopupController.HasDatabaseTypeLicense(dbClass))
                {
                    if (support.Key != SharedObjectTypeEnum.ObjectType.Lookup || LookupsHelper.HasLicense)
                    {
                        var addContainerButton = GetAddBarButtonItemForType(support, dbTreeNode);
                        // Each core item is inserted before the last link, which is "More", so
                        // "More" always stays at the bottom.
                        if (parentBarItem.ItemLinks.Count > 0)
                            parentBarItem.InsertItem(parentBarItem.ItemLinks.LastOrDefault(), addContainerButton);
                        else
                            parentBarItem.AddItem(addContainerButton);
                    }
                }
            }
            // Non-core types go into "More" in alphabetical order of their display names.
            foreach (var support in ObjectTypesStrategy.ObjectTypes
                .Where(x =>
                {
                    if (ObjectTypeHelper.GetUISupport(x.Key).CanAddNewObject)
                        if (x.Value.TreeOrderNumber != null)
                            return !x.Value.IsCoreObject;
                    return false;
                })
                .OrderBy(x => SharedObjectTypeEnum.TypeToStringForSingle(x.Key)))
            {
                if (SharedDatabaseClassEnum.MayContainObject(dbClass, support.Key) && TreePopupController.HasDatabaseTypeLicense(dbClass))
                {
                    if (support.Key != SharedObjectTypeEnum.ObjectType.Lookup || LookupsHelper.HasLicense)
                    {
                        var addContainerButton = GetAddBarButtonItemForType(support, dbTreeNode);
                        hiddenItemsBarItem.AddItem(addContainerButton);
                    }
                }
            }
            // Bulk-add entries reuse GetBulkAddObjectsButton, which may return null when the node
            // is not under a suitable parent.
            foreach (var support in ObjectTypesStrategy.ObjectTypes
                .Where(x =>
                {
                    if (ObjectTypeHelper.GetUISupport(x.Key).CanAddNewObject)
                        if (x.Value.TreeOrderNumber != null)
                            return ObjectTypeHelper.GetUISupport(x.Key).HasBulkAddObjects;
                    return false;
                })
                .OrderBy(x => SharedObjectTypeEnum.TypeToStringForSingle(x.Key)))
            {
                if (SharedDatabaseClassEnum.MayContainObject(dbClass, support.Key) && TreePopupController.HasDatabaseTypeLicense(dbClass))
                {
                    if (support.Key != SharedObjectTypeEnum.ObjectType.Lookup || LookupsHelper.HasLicense)
                    {
                        var addBulkContainerButton = GetBulkAddObjectsButton(barManager, dbTreeNode, support.Key);
                        if (addBulkContainerButton != null)
                            bulkAddParentBarItem.AddItem(addBulkContainerButton);
                    }
                }
            }
            // The bulk-add submenu is attached only when it holds at least one entry.
            if (bulkAddParentBarItem.ItemLinks.Count > 0)
                parentBarItem.AddItem(bulkAddParentBarItem);

            // The submenu is hidden when none of its links can be visible.
            parentBarItem.Visibility = parentBarItem.ItemLinks.Where(x => x.CanVisible).Any() ? 
                BarItemVisibility.Always : 
                BarItemVisibility.Never;

            // Without a license for the database type the submenu is disabled with a hint, not
            // hidden.
            if (!TreePopupController.HasDatabaseTypeLicense(dbClass))
            {
                parentBarItem.Enabled = false;
                parentBarItem.Hint = "You do not have a license for this database type.";
            }
            return parentBarItem;
        }

        /// <summary>
        /// One add button per object type. The caption falls back from the UI caption to the type
        /// name and then to an empty string.
        /// </summary>
        private BarButtonItem GetAddBarButtonItemForType(KeyValuePair<SharedObjectTypeEnum.ObjectType, IObjectTypeSupportShared> support, DBTreeNode dbTreeNode)
        {
            var uiSupport = ObjectTypeHelper.GetUISupport(support.Key);
            var objectTypeString = SharedObjectTypeEnum.TypeToStringForSingle(support.Key);
            var caption = uiSupport.DatabaseAddObjectCaption ?? objectTypeString ?? "";
            var barItem = new BarButtonItem()
            {
                Caption = caption,
                Glyph = uiSupport.AddNewObjectImage
            };

            barItem.ItemClick += (s, e) =>
            {
                try
                {
                    objectsAddingManager.AddObject(MainForm, support.Value.ObjectType, dbTreeNode);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex); 
                }
            };
            return barItem;
        }

        /// <summary>
        /// Creates a data profiling button for the specified database tree node.
        /// </summary>
        /// <param name="barManager">The bar manager used to manage the button's visibility and interaction.</param>
        /// <param name="dbTreeNode">The database tree node for which the data profiling button is created.</param>
        /// <returns>A BarItem representing the data profiling button, or null if the node type is not applicable.</returns>
        public BarButtonItem GetDataProfilingButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));
            // A node with no container database type falls back to 0, so only a known Salesforce
            // container hides the button.
            DatabaseType dbType = dbTreeNode.ContainerDatabaseType ?? 0;

            if (dbType == DatabaseType.Salesforce)
                return null;

            BarButtonItem dataProfilingButton = new BarButtonItem(barManager, "Data Profiling")
            {
                Glyph = Resources.profile_database_16
            };
            dataProfilingButton.ItemClick += (s, e) =>
            {
                try
                {
                    MetadataEditorUserControl.ProfileMultipleTables(dbTreeNode);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };
            return dataProfilingButton;
        }

        /// <summary>
        /// Generates a data profiling button for the specified bulk copy grid user control.
        /// </summary>
        /// <param name="barManager">The bar manager used to create the button.</param>
        /// <param name="gridView">The bulk copy grid user control containing the selected objects.</param>
        /// <returns>A BarItem button for data profiling, or null if the selected objects cannot be profiled.</returns>
        public BarButtonItem GetDataProfilingButton(BarManager barManager, BulkCopyGridUserControl gridView)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(gridView, nameof(gridView));
            List<RegularObjectForSummaryView> selectedObjects = new List<RegularObjectForSummaryView>();
            foreach (int i in gridView.GetSelectedRows())
            {
                if (gridView.GetRow(i) is RegularObjectForSummaryView obj)
                    selectedObjects.Add(obj);
            }
            // All-or-nothing: if any selected object cannot be profiled, no button is shown. An
            // empty selection passes the check, and the button is returned.
            if (selectedObjects.Where(x => DataProfilingUtils.ObjectCanBeProfiled(x)).ToArray().Length != selectedObjects.Count)
                return null;

            BarButtonItem dataProfilingButton = new BarButtonItem(barManager, "Data Profiling")
            {
                Glyph = Resources.profile_database_16,
                LargeGlyph = Resources.profile_database_32
            };
            dataProfilingButton.ItemClick += (s, e) =>
            {
                try
                {
                    // The license is checked on click, not when the menu is built. Unlicensed
                    // users see the button and get the upgrade dialog.
                    if (!Functionalities.HasFunctionality(FunctionalityEnum.Functionality.DataProfiling))
                    {
                        using (var profilingForm = new UpgradeDataProfilingForm())
                            profilingForm.ShowDialog();
                        return;
                    }

                    CommonFunctionsDatabase.ProfileSelectedTables(gridView, MetadataEditorUserControl, navigationController, objectViewer, dataProfilingService);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };
            return dataProfilingButton;
        }

        /// <summary>
        /// Generates a button item for importing changes based on the specified tree node and optional manual database import flag.
        /// </summary>
        /// <param name="barManager">The bar manager used to create the button item.</param>
        /// <param name="dbTreeNode">The tree node representing the database object for which changes should be imported.</param>
        /// <param name="manualDatabaseImportChanges">A flag indicating whether to use manual database import changes. Defaults to false.</param>
        /// <returns>A BarItem that represents the button for importing changes, or null if the synchronization text is empty.</returns>
        /// <exception cref="ArgumentNullException">Thrown when barManager or dbTreeNode is null.</exception>
        public BarButtonItem GetImportChangesButton(BarManager barManager, DBTreeNode dbTreeNode, bool manualDatabaseImportChanges = false)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));

            // Manual databases always say "Import changes". Other types use their own synchronize
            // wording, and a type with no wording gets no button.
            string syncText = manualDatabaseImportChanges ? "Import changes" : SharedDatabaseTypeEnum.SynchronizeText(dbTreeNode.ContainerDatabaseType);
            if (string.IsNullOrEmpty(syncText))
                return null;

            BarButtonItem importChangesButton = new BarButtonItem(barManager, "Import changes")
            {
                Glyph = Resources.import_changes_16,
                Caption = syncText
            };
            importChangesButton.ItemClick += (s, e) =>
            {
                try
                {
                    MetadataEditorUserControl.SynchronizeSchema(dbTreeNode, manualDatabaseImportChanges);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };
            return importChangesButton;
        }

#nullable enable
        /// <summary>
        /// Generates a button to copy a database connection.
        /// </summary>
        /// <param name="barManager">The BarManager instance used to manage the toolbar buttons. Must not be null.</param>
        /// <param name="dbTreeNode">The DBTreeNode instance representing the database tree node. Must not be null.</param>
        /// <returns>A BarButtonItem instance that is a button to copy the database connection, or null if the dbTreeNode is not a database node or if the container is a manual database.</returns>
        public BarButtonItem? GetCopyConnectionStringButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));

            // Connections can be copied only from database nodes, and manual databases have no
            // connection to copy.
            if (dbTreeNode == null ||
                dbTreeNode.ObjectType != SharedObjectTypeEnum.ObjectType.Database ||
                SharedDatabaseTypeEnum.IsManualDatabase(dbTreeNode.ContainerDatabaseType))
                return null;

            BarButtonItem copyConnectionStringButton = new BarButtonItem(barManager, "Copy connection")
            {
                Glyph = Resources.copy_connection_16
            };
            copyConnectionStringButton.ItemClick += (s, e) =>
            {
                try
                {
                    // Passing true with the node opens the add-connection flow prefilled from the
                    // existing connection.
                    MetadataEditorUserControl.AddDatabase(true, dbTreeNode);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };
            return copyConnectionStringButton;
        }
#nullable disable

        /// <summary>
        /// Generates a button for exporting documentation based on the specified tree node.
        /// </summary>
        /// <param name="barManager">The bar manager used to create the button.</param>
        /// <param name="dbTreeNode">The tree node representing the database object for which documentation should be generated.</param>
        /// <returns>A BarItem button that can be added to a menu or toolbar for exporting documentation.</returns>
        public BarButtonItem GetGenerateDocumentationButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));
            BarButtonItem generateDocumentationButton = new BarButtonItem(barManager, "Export")
            {
                Glyph = Resources.export_16
            };
            generateDocumentationButton.ItemClick += (s, e) =>
            {
                try
                {
                    MetadataEditorUserControl.GenerateDocumentation(dbTreeNode);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex); 
                }
            };
            return generateDocumentationButton;
        }

        /// <summary>
        /// Generates a button to copy descriptions from the specified tree node.
        /// </summary>
        /// <param name="barManager">The bar manager that will host the button.</param>
        /// <param name="dBTreeNode">The tree node from which descriptions will be copied.</param>
        /// <returns>A BarItem representing the copy descriptions button.</returns>
        public BarButtonItem GetCopyDescriptionsButton(BarManager barManager, DBTreeNode dBTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            BarButtonItem copyDescriptionsButton = new BarButtonItem(barManager, "Copy descriptions")
            {
                Glyph = Resources.copy_documentation_16
            };
            copyDescriptionsButton.ItemClick += (s, e) =>
            {
                try
                {
                    MetadataEditorUserControl.CopyDescriptions(dBTreeNode);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };
            return copyDescriptionsButton;
        }

        /// <summary>
        /// Retrieves a sub item for displaying the schema of a database tree node.
        /// </summary>
        /// <param name="barManager">The bar manager that manages the UI elements of the tree node.</param>
        /// <param name="dbTreeNode">The database tree node for which the schema display button is to be created.</param>
        /// <returns>
        /// A BarSubItem representing the display schema options for the specified tree node, or null if the node is not valid.
        /// </returns>
        public BarSubItem GetDisplaySchemaButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));

            // The node is already checked for null above, so this return cannot be reached.
            if (dbTreeNode == null)
                return null;

            var popupMenu = new BarSubItem(barManager, "Display schema");

            var alwaysShowButton = new BarButtonItem(barManager, "Always");

            alwaysShowButton.ItemClick += (s, e) =>
            {
                try
                {
                    ChangeDisplayScheme(dbTreeNode, true);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };

            var neverShowButton = new BarButtonItem(barManager, "Never");

            neverShowButton.ItemClick += (s, e) =>
            {
                try
                {
                    ChangeDisplayScheme(dbTreeNode, false);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };

            var defaultShowButton = new BarButtonItem(barManager, "Default");

            defaultShowButton.ItemClick += (s, e) =>
            {
                try
                {
                    ChangeDisplayScheme(dbTreeNode, null);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };

            popupMenu.AddItem(alwaysShowButton);
            popupMenu.AddItem(neverShowButton);
            popupMenu.AddItem(defaultShowButton);

            return popupMenu;
        }

        /// <summary>
        /// Saves the schema display setting on the node's database connection: true shows the
        /// schema always, false never, and null falls back to the default.
        /// </summary>
        private void ChangeDisplayScheme(DBTreeNode dbTreeNode, bool? value)
        {
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));

            try
            {
                var dbConnection = this.unitOfWork.Database.Get(dbTreeNode.ContainerId);
                // A connection that no longer exists is ignored silently.
                if (dbConnection == null)
                    return;

                // The override is stored and saved before the tree is updated, so the tree never
                // shows a setting that failed to save.
                dbConnection.ShowSchemaOverride = value;
                this.unitOfWork.Database.Update(dbConnection);
                this.unitOfWork.Save();
                this.navigationController.UpdateDatabaseObject(dbTreeNode.ContainerId, value);
            }
            catch (Exception ex)
            {
                exceptionHandler.Handle(ex);
            }
        }

        /// <summary>
        /// Generates a button for creating a command line import file based on the specified database tree node.
        /// </summary>
        /// <param name="barManager">The bar manager to which the button will be added.</param>
        /// <param name="dbTreeNode">The database tree node that determines the context for the command line import file.</param>
        /// <returns>A <see cref="BarButtonItem"/> representing the button to create a command line import file, or <c>null</c> if conditions are not met.</returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="barManager"/> is <c>null</c>.</exception>
        public BarButtonItem? GetCreateCommandLineButton(BarManager barManager, DBTreeNode? dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));

            // A database type without support, or with support that cannot build an import
            // command, gives no button. The check is "!= true" so that null support also counts as
            // not allowed.
            if (dbTreeNode == null ||
                dbTreeNode.ObjectType != SharedObjectTypeEnum.ObjectType.Database ||
                SharedDatabaseTypeEnum.IsManualDatabase(dbTreeNode.ContainerDatabaseType) ||
                DatabaseSupportFactory.GetDatabaseSupport(dbTreeNode.ContainerDatabaseType)?.CanCreateImportCommand != true)
                return null;

            BarButtonItem newCommandLineButton = new BarButtonItem(barManager, "Save command line import file")
            {
                Glyph = Resources.save_16
            };
            newCommandLineButton.ItemClick += (s, e) =>
            {
                try
                {
                    ImportCommandBuilder.CreateImportCommandLineFile(dbTreeNode.ContainerId, unitOfWork, exceptionHandler, new DefaultDesktopFilePathProvider(MainForm), BrivitroDesktop.SplashScreenManager, MainForm);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex); 
                }
            };
            return newCommandLineButton;
        }

        /// <summary>
        /// Gets a BarButtonItem to add a new glossary.
        /// </summary>
        /// <param name="barManager"></param>
        /// <returns>A BarButtonItem that allows to add a new glossary.</returns>
        public BarButtonItem GetAddGlossaryButton(BarManager barManager)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            BarButtonItem addGlossaryButton = new BarButtonItem(barManager, "Add Glossary")
            {
                AllowHtmlText = DefaultBoolean.True,
                Glyph = Resources.glossary_add_16,
                LargeGlyph = Resources.glossary_add_32
            };
            addGlossaryButton.ItemClick += (s, e) =>
            {
                try
                {
                    MetadataEditorUserControl.AddGlossary();
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };
            return addGlossaryButton;
        }

        /// <summary>
        /// Generates a button item that allows bulk adding of objects to a specified node.
        /// </summary>
        /// <param name="barManager">The bar manager used to manage the button item.</param>
        /// <param name="dbTreeNode">The tree node to which objects will be added.</param>
        /// <param name="typeOfObjectsThatWillBeBulkAdded">The type of objects that will be bulk added. If not specified, the container's object type is used.</param>
        /// <returns>A BarButtonItem for bulk adding objects, or null if the conditions for adding are not met.</returns>
        public BarButtonItem GetBulkAddObjectsButton(BarManager barManager, DBTreeNode dbTreeNode, SharedObjectTypeEnum.ObjectType? typeOfObjectsThatWillBeBulkAdded = null)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));
            // A missing type falls back to the type the node contains, so a folder of tables
            // bulk-adds tables.
            return GetBulkAddObjectsButton(barManager, dbTreeNode, typeOfObjectsThatWillBeBulkAdded ?? dbTreeNode.ContainedObjectsObjectType);
        }

        private BarButtonItem GetBulkAddObjectsButton(BarManager barManager, DBTreeNode dbTreeNode, SharedObjectTypeEnum.ObjectType typeOfObjectsThatWillBeBulkAdded)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));

            IObjectTypeUISupport support = ObjectTypeHelper.GetUISupport(typeOfObjectsThatWillBeBulkAdded);
            bool willBeInSchema;
            // Decides whether the new objects would sit under a parent that can hold them. A
            // glossary node qualifies directly, terms need a glossary ancestor, and all other
            // types need a database ancestor.
            if (dbTreeNode.ObjectType == SharedObjectTypeEnum.ObjectType.Glossary)
                willBeInSchema = true;
            else if (typeOfObjectsThatWillBeBulkAdded == SharedObjectTypeEnum.ObjectType.Term)
                willBeInSchema = dbTreeNode.GetClosestParentNodeOfType(SharedObjectTypeEnum.ObjectType.Glossary) != null;
            else
                willBeInSchema = dbTreeNode.GetClosestParentNodeOfType(SharedObjectTypeEnum.ObjectType.Database) != null;

            // Bulk adding is not offered from link views in linkable containers, outside a
            // suitable parent, or for types without bulk add.
            if (dbTreeNode.IsInLinkableContainer || !willBeInSchema || !support.HasBulkAddObjects)
                return null;

            BarButtonItem bulkAddButton = new BarButtonItem(barManager, "Bulk add " + SharedObjectTypeEnum.TypeToStringForMenu(typeOfObjectsThatWillBeBulkAdded))
            {
                Glyph = support.BulkAddObjectsImage,
                LargeGlyph = support.BulkAddObjectsLargeImage
            };

            bulkAddButton.ItemClick += (s, e) =>
            {
                try
                {
                    objectsBulkAddingManager.BulkAddObjects(dbTreeNode, typeOfObjectsThatWillBeBulkAdded);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };

            return bulkAddButton;
        }

        /// <summary>
        /// Generates a button for adding an area based on the specified database tree node.
        /// </summary>
        /// <param name="barManager">The bar manager to which the button will be added.</param>
        /// <param name="dbTreeNode">The database tree node used to determine the type of area to be added.</param>
        /// <returns>A BarButtonItem representing the 'Add' button for the specified area.</returns>
        /// <exception cref="ArgumentNullException">Thrown when either barManager or dbTreeNode is null.</exception>
        public BarButtonItem GetAddAreaButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));
            // Domain classes map to their area class: a business domain gets business areas and a
            // data domain gets data areas. Any other class is used as it is, for example when the
            // node is already an area.
            DatabaseClass? databaseClass = (dbTreeNode.Class == DatabaseClass.BusinessDomain) ? DatabaseClass.BusinessArea :
                                           (dbTreeNode.Class == DatabaseClass.DataDomain) ? DatabaseClass.DataArea : dbTreeNode.Class;
            var areaButton = new BarButtonItem(barManager, "Add " + SharedDatabaseClassEnum.TypeToStringForDisplay(databaseClass))
            {
                Glyph = Resources.area_add_16
            };
            areaButton.ItemClick += (s, e) =>
            {
                try
                {
                    MetadataEditorUserControl.AddArea(dbTreeNode);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };
            return areaButton;
        }

        /// <summary>
        /// Generates a button to add a new domain based on the specified database class.
        /// </summary>
        /// <param name="barManager">The bar manager to which the button will be added.</param>
        /// <param name="databaseClass">The database class determining the type of domain to add.</param>
        /// <returns>A BarButtonItem representing the domain addition button.</returns>
        public BarButtonItem GetAddDomainButton(BarManager barManager, DatabaseClass? databaseClass)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            BarButtonItem barButtonItem = new BarButtonItem(barManager, "New Domain");
            barButtonItem.Caption = "New " + SharedDatabaseClassEnum.TypeToStringForDisplay(databaseClass);
            // Only data and business domains have their own icon. Other classes show a question
            // mark.
            barButtonItem.Glyph = databaseClass switch
            {
                DatabaseClass.DataDomain => Resources.data_domain_add_16,
                DatabaseClass.BusinessDomain => Resources.business_domain_add_16,
                _ => Resources.question_16
            };
            barButtonItem.Tag = SharedDatabaseClassEnum.TypeToStringForDisplay(databaseClass);
            // The button stays visible but disabled when business domains are unlicensed.
            if (databaseClass == DatabaseClass.BusinessDomain && !DomainsHelper.HasLicense)
            {
                barButtonItem.Enabled = false;
                barButtonItem.Hint = "You do not have a license for business domains.";
            }

            barButtonItem.ItemClick += (s, e) =>
            {
                try
                {
                    // Classes other than DataDomain and BusinessDomain do nothing on click.
                    switch (databaseClass)
                    {
                        case DatabaseClass.DataDomain:
                            MetadataEditorUserControl.AddDataDomain();
                            break;
                        case DatabaseClass.BusinessDomain:
                            MetadataEditorUserControl.AddBusinessDomain();
                            break;
                    }
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };
            return barButtonItem;
        }

        /// <summary>
        /// Generates a button that opens the specified tree node in the web portal.
        /// </summary>
        /// <param name="barManager">The bar manager that manages the button.</param>
        /// <param name="dbTreeNode">The database tree node to be opened in the web portal.</param>
        /// <param name="linkIsAvailable">A flag indicating whether the link is available for opening in the web.</param>
        /// <returns>A BarButtonItem that opens the tree node in the web portal.</returns>
        /// <exception cref="ArgumentNullException">Thrown when either barManager or dbTreeNode is null.</exception>
        public BarButtonItem GetOpenInWebButton(BarManager barManager, DBTreeNode dbTreeNode, bool linkIsAvailable = true)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));

            var openInWebButton = new BarButtonItem(barManager, "Open in Brivitro Portal (your instance)")
            {
                Glyph = Resources.open_in_web_16,
                LargeGlyph = Resources.open_in_web_32
            };

            // The button is enabled only when the object has a portal page and opening in the
            // portal is turned on. When there is no page, the hint says so instead of the usual
            // hover text.
            openInWebButton.Enabled = linkIsAvailable ? OpenInPortalProperties.OpenInPortalEnabled : false;
            openInWebButton.Hint = linkIsAvailable ? OpenInPortalProperties.OpenInPortalHoverHint : "This object is not represented in the Brivitro Portal";

            openInWebButton.ItemClick += (s, e) =>
            {
                try
                {
                    if (dbTreeNode == null)
                        return;

                    // A folder under a database or glossary has no id of its own, so it opens in
                    // the portal by name and type within its container. Folders under a procedure
                    // take the id path below instead.
                    if (dbTreeNode.IsFolder)
                    {
                        if ((dbTreeNode.ContainerObjectType == SharedObjectTypeEnum.ObjectType.Database ||
                            dbTreeNode.ContainerObjectType == SharedObjectTypeEnum.ObjectType.Glossary) &&
                            dbTreeNode?.ParentNode?.ObjectType != SharedObjectTypeEnum.ObjectType.Procedure)
                        {
                            openInWebOpenObject.OpenObjectInPortal(
                               dbTreeNode.Name,
                               dbTreeNode.ObjectType,
                               dbTreeNode.ContainerId,
                               dbTreeNode.ContainerClass);

                            return;
                        }
                    }

                    // Non-folder nodes open by id. The parent's type is passed along so nested
                    // objects can be placed under the right parent.
                    openInWebOpenObject.OpenObjectInPortal(
                            dbTreeNode.Id,
                            dbTreeNode.ObjectType,
                            dbTreeNode.ContainerId,
                            dbTreeNode.ContainerClass,
                            dbTreeNode?.ParentNode?.ObjectType);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };

            return openInWebButton;
        }

        /// <summary>
        /// Generates a button to open a specified object in a web browser, providing details about the object and its context.
        /// </summary>
        /// <param name="barManager">The bar manager that will host the button.</param>
        /// <param name="objectId">The unique identifier of the object to be opened in the web.</param>
        /// <param name="objectType">The type of the object being referenced.</param>
        /// <param name="parentId">The unique identifier of the parent object, if applicable.</param>
        /// <param name="parentClass">The class of the parent object, if applicable.</param>
        /// <param name="linkIsAvailable">Indicates whether the link to the object is available for opening in the web.</param>
        /// <returns>A BarItem representing the button to open the specified object in a web browser.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the barManager is null.</exception>
        public BarButtonItem GetOpenInWebButton(BarManager barManager, int? objectId, SharedObjectTypeEnum.ObjectType? objectType,
            int? parentId, SharedDatabaseClassEnum.DatabaseClass? parentClass, bool linkIsAvailable = true)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));

            var openInWebButton = new BarButtonItem(barManager, "Open in Brivitro Portal (your instance)")
            {
                Glyph = Resources.open_in_web_16,
                LargeGlyph = Resources.open_in_web_32
            };

            openInWebButton.Enabled = linkIsAvailable ? OpenInPortalProperties.OpenInPortalEnabled : false;
            openInWebButton.Hint = linkIsAvailable ? OpenInPortalProperties.OpenInPortalHoverHint : "This object is not represented in the Brivitro Portal";

            openInWebButton.ItemClick += (s, e) =>
            {
                try
                {
                    openInWebOpenObject.OpenObjectInPortal(
                           objectId,
                           objectType,
                           parentId,
                           parentClass);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };

            return openInWebButton;
        }

        /// <summary>
        /// Opens a specified object in the web by creating a button that, when clicked, triggers the opening process.
        /// </summary>
        /// <param name="barManager">The bar manager to which the button will be added.</param>
        /// <param name="gridObject">The regular object view for the summary that contains information about the object to be opened.</param>
        /// <param name="parentId">The optional ID of the parent object, if applicable.</param>
        /// <param name="parentClass">The optional class of the parent database, if applicable.</param>
        /// <param name="linkIsAvailable">Indicates whether the link to the object is available for opening in the web.</param>
        /// <returns>A BarButtonItem that represents the button to open the specified object in the web.</returns>
        /// <exception cref="ArgumentNullException">Thrown if the barManager parameter is null.</exception>
        public BarButtonItem GetOpenInWebButton(BarManager barManager, RegularObjectForSummaryView gridObject, int? parentId,
            DatabaseClass? parentClass, bool linkIsAvailable = true)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));

            var openInWebButton = new BarButtonItem(barManager, "Open in Brivitro Portal (your instance)")
            {
                Glyph = Resources.open_in_web_16,
                LargeGlyph = Resources.open_in_web_32
            };

            openInWebButton.Enabled = linkIsAvailable ? OpenInPortalProperties.OpenInPortalEnabled : false;
            openInWebButton.Hint = linkIsAvailable ? OpenInPortalProperties.OpenInPortalHoverHint : "This object is not represented in the Brivitro Portal";

            openInWebButton.ItemClick += (s, e) =>
            {
                try
                {
                    // Link parameters are derived from the grid row at click time. The parentId
                    // and parentClass arguments are not used in this path.
                    var parameters = LinkHelper.GetLinkParameters(gridObject);

                    openInWebOpenObject.OpenObjectInPortal(parameters);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };

            return openInWebButton;
        }

        /// <summary>
        /// Generates a button for the web interface that opens the AI Description pop-up.
        /// </summary>
        /// <param name="barManager">The bar manager to which the button will be added.</param>
        /// <param name="objectId">The unique identifier of the object to be used in the AI Description.</param>
        /// <param name="objectType">The type of the object, specified as an optional parameter.</param>
        /// <param name="parentId">The unique identifier of the parent object, if applicable, specified as an optional parameter.</param>
        /// <param name="parentClass">The class of the parent object in the database context, specified as an optional parameter.</param>
        /// <param name="linkIsAvailable">A boolean indicating whether the link to the AI Description is available. Defaults to true.</param>
        /// <returns>A BarItem button that opens the AI Description pop-up on the web.</returns>
        /// <exception cref="ArgumentNullException">Thrown when barManager is null.</exception>
        public BarButtonItem GetGenerateAIDescriptionInWebButton(BarManager barManager, int? objectId, SharedObjectTypeEnum.ObjectType? objectType,
            int? parentId, SharedDatabaseClassEnum.DatabaseClass? parentClass, bool linkIsAvailable = true)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));

            // The service supplies the button's look and default state. This method only disables
            // it when the object has no portal page.
            var openInWebButton = generateAiDescriptionService.GetGenerateAIDescriptionButton(barManager);

            if (!linkIsAvailable)
            {
                openInWebButton.Enabled = false;
                openInWebButton.Hint = "This object is not represented in the Brivitro Portal";
            }

            openInWebButton.ItemClick += (s, e) =>
            {
                try
                {
                    // aiDescriptionPopUp makes the portal open the AI description pop-up on
                    // arrival instead of the plain object page.
                    openInWebOpenObject.OpenObjectInPortal(
                           objectId,
                           objectType,
                           parentId,
                           parentClass,
                           showAiDescriptionModal: true);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };

            return openInWebButton;
        }

        /// <summary>
        /// Retrieves a bar item button to remove the linked object from a domain area based on the specified database tree node.
        /// </summary>
        /// <param name="barManager">The BarManager instance used to manage the toolbars.</param>
        /// <param name="dbTreeNode">The database tree node representing the object to be unlinked.</param>
        /// <returns>A BarItem button to unlink the specified object from its domain area, or null if not applicable.</returns>
        /// <exception cref="ArgumentNullException">Thrown if either barManager or dbTreeNode are null.</exception>
        public BarItem GetUnlinkObjectFromDomainArea(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));

            var uiObject = ObjectTypeHelper.GetSupport(dbTreeNode.ObjectType);
            // A type with no support entry counts as not domain-linkable, so a null support object
            // also leads to no button.
            if (!uiObject?.IsDomainLinkable ?? true)
                return null;

            // Unlinking only makes sense for a node shown inside a linkable container such as a
            // domain or area. Elsewhere no button is built.
            if (!dbTreeNode.IsInLinkableContainer)
                return null;

            // With nested areas included, the object may be linked to several areas under the
            // container. The menu then becomes a submenu with one unlink entry per link instead of
            // a single button.
            if (navigationController.IncludeNestedAreas)
            {
                return GetRemoveLinkBarButtonItemForNestedAreas(barManager, dbTreeNode);
            }

            // Outside nested-area mode, a link is offered only when the object is linked directly
            // to the current container node. The match requires both the same id and the same
            // object type, because ids alone can repeat across types.
            if (navigationDataLayerController.GetObjectsLinkedToLinkableContainer(navigationController.ContainerNode.ObjectType, navigationController.ContainerNode.Id)
                .Any(o => o.LinkedObjectId == dbTreeNode.Id && o.LinkedObjectTypeEnum == dbTreeNode.ObjectType))
            {
                // The caption names the container kind of the current container node: a domain
                // gives "Unlink from Domain", an area gives "Unlink from Area", and any other
                // container gives plain "Unlink".
                string caption = (navigationController.ContainerNode.ObjectType == SharedObjectTypeEnum.ObjectType.Domain) ? "Unlink from Domain" :
                                 (navigationController.ContainerNode.ObjectType == SharedObjectTypeEnum.ObjectType.Area) ? "Unlink from Area" : "Unlink";
                return GetRemoveLinkFromContainerBarButtonItem(barManager, dbTreeNode, navigationController.ContainerNode.Id, navigationController.ContainerNode.ObjectType, navigationController.ContainerNode.Title, caption, Brivitro.Resources.Resources.data_link_delete_16);
            }

            return null;
        }

        /// <summary>
        /// Builds the "Unlink from" submenu with one entry per container the object is linked to.
        /// Returns null when there is nothing to unlink, so callers never get an empty submenu.
        /// </summary>
        private BarSubItem GetRemoveLinkBarButtonItemForNestedAreas(BarManager barManager, DBTreeNode dbTreeNode)
        {
            var domainAreaItem = new BarSubItem(barManager, "Unlink from")
            {
                Glyph = Resources.data_link_delete_16
            };

            // Under a domain, both the domain itself and its areas can hold the link. Under an
            // area root, only areas below that root are listed.
            if (navigationController.ContainerNode.ObjectType == SharedObjectTypeEnum.ObjectType.Domain)
            {
                // The domain counts as linked only when a LinkedObject equal to this object, the
                // domain id and the "DOMAIN" kind is present. This depends on LinkedObject
                // comparing by value.
                var domainIsLinked = navigationDataLayerController.GetObjectsLinkedToLinkableContainer(navigationController.ContainerNode.ObjectType, navigationController.ContainerNode.Id)
                    .Contains(new LinkedObject(dbTreeNode.Id, dbTreeNode.ObjectType.TypeToString(), navigationController.ContainerNode.Id, "DOMAIN"));
                var areaIds = navigationDataLayerController.GetAreaIdsWhereObjectIsLinkedFilterByDomain(navigationController.ContainerNode.Id, dbTreeNode.Id, dbTreeNode.ObjectType);
                if (domainIsLinked)
                {
                    // If the domain is not in the menu-object cache, the entry gets an empty name
                    // and caption instead of failing.
                    var domainName = navigationDataLayerController.GetDomainMenuObjects().GetValueOrDefault(navigationController.ContainerNode.Id)?.Title;
                    var barItem = GetRemoveLinkFromContainerBarButtonItem(barManager, dbTreeNode, navigationController.ContainerNode.Id, SharedObjectTypeEnum.ObjectType.Domain, domainName ?? string.Empty, domainName ?? "", DomainsHelper.GetImageByType(navigationController.ContainerNode.ContainerClass));
                    domainAreaItem.AddItem(barItem);
                }

                foreach (var areaId in areaIds)
                {
                    string areaName;
                    // Areas missing from the menu-object cache still get an unlink entry, with an
                    // empty title.
                    if (navigationDataLayerController.GetAreaMenuObjects().TryGetValue(areaId, out AreaForMenuObject area))
                        areaName = area.Title;
                    else
                        areaName = string.Empty;
                    var barItem = GetRemoveLinkFromContainerBarButtonItem(barManager, dbTreeNode, areaId, SharedObjectTypeEnum.ObjectType.Area, areaName, areaName ?? "", Resources.area_16);
                    domainAreaItem.AddItem(barItem);
                }

                // Neither a direct domain link nor any area link exists, so null is returned
                // rather than an empty submenu.
                if (!domainIsLinked && !areaIds.Any())
                {
                    return null;
                }
            }
            else
            {
                var areaIds = navigationDataLayerController.GetAreaIdsWhereObjectIsLinkedFilterByRootArea(navigationController.ContainerNode.Id, dbTreeNode.Id, dbTreeNode.ObjectType);
                foreach (var areaId in areaIds)
                {
                    string areaName;
                    if (navigationDataLayerController.GetAreaMenuObjects().TryGetValue(areaId, out AreaForMenuObject area))
                        areaName = area.Title;
                    else
                        areaName = string.Empty;
                    var barItem = GetRemoveLinkFromContainerBarButtonItem(barManager, dbTreeNode, areaId, SharedObjectTypeEnum.ObjectType.Area, areaName, areaName ?? "", Resources.area_16);
                    domainAreaItem.AddItem(barItem);
                }
                // Null is returned when no area under this root holds the link, for the same
                // reason as in the domain branch.
                if (!areaIds.Any())
                {
                    return null;
                }
            }

            return domainAreaItem;
        }

        /// <summary>
        /// Builds one unlink button for a single container. containerName is what the deleting
        /// dialog shows, and barCaption is the text shown in the menu.
        /// </summary>
        private BarButtonItem GetRemoveLinkFromContainerBarButtonItem(BarManager barManager, DBTreeNode dbTreeNode, int containerId, SharedObjectTypeEnum.ObjectType containerObjectType, string containerName, string barCaption, Image glyph)
        {
            var removeLinkButton = new BarButtonItem(barManager, barCaption)
            {
                Glyph = glyph
            };
            removeLinkButton.ItemClick += (s, e) =>
            {
                // Records whether drawing was actually suspended, so the finally block resumes
                // only what this handler suspended. Resuming after a failed or skipped suspend
                // would unbalance the editor's suspend count.
                bool layoutResumeSuspended = false;
                try
                {
                    // Pending edits must be saved or discarded before editors close and the tree
                    // reloads. If the user cancels, nothing is unlinked.
                    if (!MetadataEditorUserControl.ContinueAfterPossibleChanges())
                        return;
                    navigationController.CloseEditors();
                    // The tree reloads and caches recalculate only when DeleteLink reports that
                    // the link was removed. A cancelled or failed delete leaves the UI untouched.
                    if (linkingManager.DeleteLink(containerId, containerObjectType, containerName, dbTreeNode.TreeDisplayName, dbTreeNode.Id, dbTreeNode.ObjectType, true))
                    {
                        // Drawing is suspended before the full reload so the tree does not repaint
                        // for each node it rebuilds.
                        layoutResumeSuspended = MetadataEditorUserControl.SuspendDrawing();
                        navigationController.ReloadDataFromDataLayer(true);

                        MetadataEditorUserControl.RefreshProgressIfShown();
                        // Both permission caches are recalculated without awaiting the tasks, so
                        // the menu click returns at once while permissions catch up in the
                        // background. Each call gets its own service instance.
                        new RecalculationPermissionsService(StaticData.ConcurrentUnitOfWorkFactory).RecalculateCacheForDomainsAndAreasAsync(CancellationToken.None);
                        new RecalculationPermissionsService(StaticData.ConcurrentUnitOfWorkFactory).RecalculateCacheForDatabasesAsync(CancellationToken.None);
                    }
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex); 
                }
                finally
                {
                    if (layoutResumeSuspended)
                    {
                        MetadataEditorUserControl.ResumeDrawing();
                    }
                }
            };
            return removeLinkButton;
        }

        /// <summary>
        /// Generates a button to remove the specified object from the repository.
        /// </summary>
        /// <param name="barManager">The bar manager that manages the button.</param>
        /// <param name="dbTreeNode">The database tree node representing the object to be removed from the repository.</param>
        /// <returns>A BarItem button that allows the removal of the specified object from the repository.</returns>
        /// <exception cref="ArgumentNullException">Thrown when either barManager or dbTreeNode is null.</exception>
        public BarButtonItem GetRemoveFromRepositoryButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));

            // Nodes inside a linkable container are only link views of the object and may not be
            // deleted from there. Linkable containers themselves, and nodes outside any container,
            // may be deleted when their type allows deletion from the tree.
            if ((!dbTreeNode.IsInLinkableContainer || dbTreeNode.IsLinkableContainer) && dbTreeNode != null && ObjectTypeHelper.GetUISupport(dbTreeNode.ObjectType).CanBeDeletedFromTree)
            {
                var removeObjectButton = new BarButtonItem(barManager,REMOVE_FROM_REPOSITORY_CAPTION)
                {
                    Glyph = Resources.delete_16
                };
                removeObjectButton.ItemClick += (s, e) =>
                {
                    try
                    {
                        // The deleting manager takes a list, so the single node is wrapped in a
                        // one-element list.
                        objectsDeletingManager.DeleteFromRepository(new List<DBTreeNode>(1) { dbTreeNode });
                    }
                    catch (Exception ex)
                    {
                        exceptionHandler.Handle(ex); 
                    }
                };
                return removeObjectButton;
            }
            return null;
        }

        /// <summary>
        /// Generates a button that allows the user to edit links for a specified database tree node.
        /// </summary>
        /// <param name="barManager">The bar manager that manages the button.</param>
        /// <param name="dbTreeNode">The database tree node for which the links are to be edited.</param>
        /// <returns>A BarItem button for editing links associated with the specified database tree node, or null if not applicable.</returns>
        /// <exception cref="ArgumentNullException">Thrown when barManager or dbTreeNode is null.</exception>
        public BarButtonItem GetEditLinksButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));
            // The caption follows the node type: terms link to data dictionary elements, lookups
            // to columns and terms, and areas and domains to their members. Other types say
            // "Glossary terms" only when they are term-linkable.
            var editLinksButtonText = dbTreeNode.ObjectType switch
            {
                SharedObjectTypeEnum.ObjectType.Term => "Edit links to Data Dictionary elements",
                SharedObjectTypeEnum.ObjectType.Lookup => "Edit linked Columns and Terms",
                SharedObjectTypeEnum.ObjectType.Area => "Edit links to Area",
                SharedObjectTypeEnum.ObjectType.Domain => "Edit links to Domain",
                _ => SharedObjectTypeEnum.IsTermLinkable(dbTreeNode.ObjectType) ? "Edit links to Glossary terms" : "Edit links"
            };

            var editLinksButton = new BarButtonItem(barManager, editLinksButtonText)
            {
                Glyph = Resources.data_link_add_16,
            };

            editLinksButton.ItemClick += (s, e) =>
            {
                try
                {
                    // Links shown under a linkable container are refreshed only when the dialog
                    // returns OK. For other nodes the dialog's own changes are left as they are.
                    if (MetadataEditorUserControl.DataLinksSupport.StartAddingDataLink(dbTreeNode, MainForm) == DialogResult.OK)
                        if (dbTreeNode.IsLinkableContainer)
                        {
                            navigationController.ReloadObjectLinks(dbTreeNode.Id, dbTreeNode.ObjectType);
                            objectViewer.RefreshLinkableContainerLinkedObjects();
                        }

                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex); 
                }
            };
            return editLinksButton;
        }

        /// <summary>
        /// Retrieves a bar button item for refreshing the specified database tree node.
        /// </summary>
        /// <param name="barManager">The bar manager that manages the button.</param>
        /// <param name="invokingNode">The database tree node that initiates the refresh action.</param>
        /// <returns>A BarButtonItem that allows for refreshing the database tree node.</returns>
        /// <exception cref="ArgumentNullException">Thrown when either barManager or invokingNode is null.</exception>
        public BarButtonItem GetRefreshItemButton(BarManager barManager, DBTreeNode invokingNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(invokingNode, nameof(invokingNode));
            var refreshItemButton = new BarButtonItem(barManager, "Refresh")
            {
                Glyph = Resources.refresh_16
            };
            refreshItemButton.ItemClick += (s, e) =>
            {
                try
                {
                    // The data layer reloads the node first, so the tree rebuild that follows
                    // reads fresh data. Reversing the two calls would redraw stale contents.
                    navigationDataLayerController.ReloadDataInNode(invokingNode, true);
                    navigationController.ReloadDataFromDataLayer(true);
                    // Progress that was visible before the refresh is shown again so its figures
                    // match the reloaded data.
                    if (menuProgressController.ProgressIsVisible)
                        menuProgressController.ShowProgress(false);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };
            return refreshItemButton;
        }

        /// <summary>
        /// Generates a popup menu for opening the context related to the specified database tree node.
        /// </summary>
        /// <param name="barManager">The bar manager that manages the toolbar and menu items.</param>
        /// <param name="dbTreeNode">The database tree node for which the context has to be opened.</param>
        /// <returns>A BarItem representing the popup menu button to open the context for the specified database tree node.</returns>
        /// <exception cref="ArgumentNullException">Thrown when barManager or dbTreeNode is null.</exception>
        public BarButtonItem GetGoToObjectContextButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));
            var openContextObjectPopupMenu = new BarButtonItem(barManager, "Go to " + SharedDatabaseClassEnum.TypeToStringForDisplay(dbTreeNode.Class).ToLower() + " context");
            openContextObjectPopupMenu.ImageOptions.Image = Resources.snipe_16;
            // OpenContainerNode needs a class, so this button is meant for nodes whose Class has a
            // value. The click is not wrapped in the exception handler.
            openContextObjectPopupMenu.ItemClick += (sender, e) => { navigationController.OpenContainerNode(dbTreeNode.Id, dbTreeNode.Class.Value); };
            return openContextObjectPopupMenu;
        }

        /// <summary>
        /// Generates a popup menu to navigate to the data source of the linked object.
        /// </summary>
        /// <param name="barManager">The bar manager to which the popup menu will be added.</param>
        /// <param name="dbTreeNode">The database tree node that represents the data source.</param>
        /// <returns>A popup menu (BarItem) that allows navigation to the data source, or null if the conditions are not met.</returns>
        public BarButtonItem GetGoToDataSourceButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));

            if (dbTreeNode is not MenuObjectDBTreeNode menuObjectDBTreeNode)
                return null;
            ObjectForMenuObject menuObject = menuObjectDBTreeNode.MenuObject;
            // Only linked-source menu objects that point at a positive source database id can be
            // navigated to. Zero, a negative value or a missing id gives no button.
            if (menuObject is not LinkedSourceObjectForMenuObject linkedSourceMenuObject ||
                !linkedSourceMenuObject.SourceDatabaseId.HasValue || linkedSourceMenuObject.SourceDatabaseId <= 0)
                return null;
            DatabaseType? databaseType = SharedDatabaseTypeEnum.StringToType(linkedSourceMenuObject.SourceDatabaseType);
            SharedObjectTypeEnum.ObjectType? objectType = SharedObjectTypeEnum.StringToType(linkedSourceMenuObject.SourceDatabaseClass);
            var dbClass = SharedDatabaseClassEnum.StringToType(linkedSourceMenuObject.SourceDatabaseClass, true);
            // A source class that does not parse leaves no container kind to open, so no button is
            // built.
            if (dbClass == null)
                return null;
            Bitmap icon = (Bitmap)IconsSupport.GetDatabaseIconByName16(databaseType, objectType);
            var dataSourceButton = new BarButtonItem(barManager, "Go to " + linkedSourceMenuObject.SourceDatabaseTitle);
            dataSourceButton.ImageOptions.Image = icon;
            dataSourceButton.ItemClick += (sender, e) =>
            {
                try
                {
                    navigationController.OpenContainerNode(linkedSourceMenuObject.SourceDatabaseId.Value, dbClass.Value);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };
            return dataSourceButton;
        }

        /// <summary>
        /// Generates a button to expand all nodes in the specified MenuTreeList control.
        /// </summary>
        /// <param name="barManager">The bar manager to which the button will be added.</param>
        /// <param name="invokingNode">The database tree node that triggers the expansion.</param>
        /// <param name="menuTreeList">The MenuTreeList control containing the nodes to be expanded.</param>
        /// <returns>A BarItem button that expands all nodes in the MenuTreeList control.</returns>
        /// <exception cref="ArgumentNullException">Thrown when barManager, invokingNode, or menuTreeList is null.</exception>
        public BarButtonItem GetExpandAllButton(BarManager barManager, DBTreeNode invokingNode, MenuTreeList menuTreeList)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(invokingNode, nameof(invokingNode));
            ArgumentNullException.ThrowIfNull(menuTreeList, nameof(menuTreeList));
            var expandAllButton = new BarButtonItem(barManager, "Expand all")
            {
                Glyph = Resources.expand_all_16
            };
            expandAllButton.ItemClick += (s, e) =>
            {
                // When the menu was opened on the focused node, only that node's subtree expands.
                // When it was opened elsewhere, the whole tree expands.
                if (invokingNode == menuTreeList.FocusedDBTreeNode)
                    menuTreeList.FocusedNode.ExpandAll();
                else
                    menuTreeList.ExpandAll();
            };
            return expandAllButton;
        }

        /// <summary>
        /// Generates a button to collapse all nodes in the specified MenuTreeList control.
        /// </summary>
        /// <param name="barManager">The bar manager to which the button will be added.</param>
        /// <param name="invokingNode">The database tree node that triggers the action.</param>
        /// <param name="menuTreeList">The MenuTreeList control containing the nodes to collapse.</param>
        /// <returns>A BarItem button that collapses all nodes in the MenuTreeList control.</returns>
        /// <exception cref="ArgumentNullException">Thrown when barManager, invokingNode, or menuTreeList is null.</exception>
        public BarButtonItem GetCollapseAllButton(BarManager barManager, DBTreeNode invokingNode, MenuTreeList menuTreeList)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(invokingNode, nameof(invokingNode));
            ArgumentNullException.ThrowIfNull(menuTreeList, nameof(menuTreeList));
            var collapseAllButton = new BarButtonItem(barManager, "Collapse all") 
            {
                Glyph = Resources.collapse_all_16
            };
            collapseAllButton.ItemClick += (s, e) =>
            {
                // This mirrors Expand all: the focused node's subtree collapses when it invoked
                // the menu, and otherwise the whole tree collapses.
                if (invokingNode == menuTreeList.FocusedDBTreeNode)
                    menuTreeList.FocusedNode.CollapseAll();
                else
                    menuTreeList.CollapseAll();
            };
            return collapseAllButton;
        }

        /// <summary>
        /// Generates a button to design a regular object based on the specified database tree node.
        /// </summary>
        /// <param name="barManager">The bar manager used to manage the button items.</param>
        /// <param name="dbTreeNode">The database tree node representing the object to be designed.</param>
        /// <returns>A BarItem button that allows the user to design a regular object, or <c>null</c> if the object cannot be designed.</returns>
        /// <exception cref="ArgumentNullException">Thrown when <paramref name="barManager"/> or <paramref name="dbTreeNode"/> is null.</exception>
        public BarItem GetDesignRegularObjectButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));
            IObjectTypeUISupport support = ObjectTypeHelper.GetUISupport(dbTreeNode.ObjectType);
            // A missing UI support entry is treated like a type that cannot be designed manually.
            if (support == null || !support.CanBeDesignedManually)
                return null;
            var text = "Design " + SharedObjectTypeEnum.TypeToStringForSingle(dbTreeNode.ObjectType);
            var designObjectButton = new BarButtonItem(barManager, text)
            {
                Glyph = support.DesignObjectImage,
                LargeGlyph = support.DesignObjectLargeImage,
                Enabled = TreePopupController.HasDatabaseTypeLicense(dbTreeNode)
            };

            // One editor per object family is attached. A designable type that is none of
            // table-like, procedure-like or report-like gets a button with no click handler.
            if (SharedObjectTypeEnum.IsTableLikeObject(dbTreeNode.ObjectType))
            {
                designObjectButton.ItemClick += (s, e) =>
                {
                    try
                    {
                        MetadataEditorUserControl.EditTable(dbTreeNode);
                    }
                    catch (Exception ex)
                    {
                        exceptionHandler.Handle(ex); 
                    }
                };
            }
            else if (SharedObjectTypeEnum.IsProcedureLikeObject(dbTreeNode.ObjectType))
            {
                designObjectButton.ItemClick += (s, e) =>
                {
                    try
                    {
                        MetadataEditorUserControl.EditProcedure(dbTreeNode);
                    }
                    catch (Exception ex)
                    {
                        exceptionHandler.Handle(ex); 
                    }
                };
            }
            else if (SharedObjectTypeEnum.IsReportLikeObject(dbTreeNode.ObjectType))
            {
                designObjectButton.ItemClick += (s, e) =>
                {
                    try
                    {
                        MetadataEditorUserControl.EditReport(dbTreeNode);
                    }
                    catch (Exception ex)
                    {
                        exceptionHandler.Handle(ex); 
                    }
                };
            }
            return designObjectButton;
        }

        /// <summary>
        /// Generates a button to view the history of the focused column in the specified bulk copy grid control.
        /// The button is enabled based on criteria that check the type of the focused object and its properties.
        /// </summary>
        /// <param name="barManager">The bar manager to which the button will be added.</param>
        /// <param name="gridView">The bulk copy grid user control that provides context for the focused object.</param>
        /// <param name="summaryUserControl">The summary user control that helps retrieve custom fields and their properties.</param>
        /// <returns>A BarItem representing the button to view history, or null if the conditions are not met.</returns>
        /// <exception cref="ArgumentNullException">Thrown when barManager or gridView is null.</exception>
        public BarButtonItem GetViewHistoryButton(BarManager barManager, BulkCopyGridUserControl gridView, ISummaryUserControl summaryUserControl)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(gridView, nameof(gridView));
            ArgumentNullException.ThrowIfNull(summaryUserControl, nameof(summaryUserControl));
            // Field and caption are compared in lower case. A focused column with no field name
            // leaves field null, which matches none of the allowed fields.
            string field = gridView.FocusedColumn?.FieldName?.ToLower();
            string caption = gridView.FocusedColumn?.Caption?.ToLower();
            // History is offered only for a focused row that implements IHistoryReadable, and only
            // on a description column, a title column, a custom field, or the tree-node column
            // whose caption is "title".
            if (!(gridView.GetFocusedRow() is IHistoryReadable focusedObject) || field != "description" && field != "title" && summaryUserControl.CustomFieldsSupport.GetField(field) == null && !(field == "objectnode" && caption.Equals("title")))
                return null;
            // The tree-node column displays the title, so its history is read under the "title"
            // field name.
            if (field == "objectnode" && caption.Equals("title"))
                field = "title";
            var viewHistoryButton = new BarButtonItem(barManager, "View history")
            {
                Glyph = Resources.history_navigation_16,
                LargeGlyph = Resources.history_navigation_32
            };
            viewHistoryButton.ItemClick += (s, e) =>
            {
                try
                {
                    // The focused row is read again at click time, because focus can move between
                    // building the menu and clicking it.
                    if (!(gridView.GetFocusedRow() is IHistoryReadable history))
                        return;
                    // .Value throws when the row's object type string does not map to a type. The
                    // catch below sends that to the exception handler.
                    SharedObjectTypeEnum.ObjectType objectType = SharedObjectTypeEnum.StringToType(history.ObjectType).Value;
                    string tableName = ObjectTypeHelper.GetSupport(objectType).TableName;
                    using (HistoryForm form = new HistoryForm(historyService))
                    {
                        form.CustomField = summaryUserControl.CustomFieldsSupport.GetField(field);
                        form.DatabaseType = SharedDatabaseTypeEnum.StringToType((history as DocumentationObject)?.Type);
                        // Icon choice: a term type icon when the row has one, a domain image
                        // chosen by class for domains, and no icon otherwise.
                        form.SetParameters(history.Id, field, history.Name, history.Schema, history.ShowSchema, history.ShowSchemaOverride, history.Title, tableName, history.ObjectType, history.Subtype, history.Source, history.TypeIconId.HasValue ? GlossaryClassSupport.GetTermIcon(history.TypeIconId, true) : objectType == SharedObjectTypeEnum.ObjectType.Domain ? DomainsHelper.GetImageByType((history as DomainObjectWithoutDescription)?.Class) : null);
                        form.ShowDialog(MetadataEditorUserControl.FindForm());
                    }
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex); 
                }
            };
            return viewHistoryButton;
        }

        /// <summary>
        /// Generates a bar item that allows adding a new linked glossary term based on the specified database tree node.
        /// </summary>
        /// <param name="barManager">The bar manager that manages the user interface elements.</param>
        /// <param name="dbTreeNode">The database tree node representing the glossary to which the new term will be linked.</param>
        /// <returns>
        /// A BarItem that represents the new linked glossary term. If the database tree node does not support term linkable items, 
        /// null is returned. The returned BarItem is enabled only if the licensing checks for glossaries are successful.
        /// </returns>
        /// <exception cref="ArgumentNullException">Thrown if barManager or dbTreeNode is null.</exception>
        public BarItem GetAddNewLinkedGlossaryTerm(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));

            // Only term-linkable node types can get a new linked term.
            if (dbTreeNode == null || !SharedObjectTypeEnum.IsTermLinkable(dbTreeNode.ObjectType))
                return null;

            // Without a glossary license a disabled button is returned, so users still see that
            // the feature exists.
            if (!GlossariesHelper.HasLicense)
                return new BarButtonItem(barManager, "Add new linked Glossary term")
                {
                    Enabled = false,
                    Glyph = Resources.term_add_16,
                    Hint = "You do not have a license for Glossaries.",
                };

            var glossaryNodes = navigationController.GetAllGlossaryNodes();
            BarItem item;
            // With more than one glossary the item becomes a submenu that asks which glossary to
            // use. With one or none it is a plain button.
            if (glossaryNodes.Count() > 1)
                item = new BarSubItem();
            else
                item = new BarButtonItem();
            item.Caption = "Add new linked Glossary term";
            if (glossaryNodes.Count() > 1)
                item.Caption += " in";
            item.Glyph = Resources.term_add_16;
            item.Manager = barManager;

            // Exactly one glossary: the click adds the term there directly. With no glossaries
            // neither branch runs, and the button has no click handler.
            if (glossaryNodes.Count() == 1)
                item.ItemClick += (s, e) =>
                {
                    try
                    {
                        // The single selected node is wrapped as the only object the new term will
                        // link to.
                        ObjectDefinition[] operation = new[] { new ObjectDefinition(dbTreeNode) };
                        termAddingManager.CheckGlossaryAndAddNewEntriesWithLinkedObjects(glossaryNodes.FirstOrDefault().ContainerId, operation, MainForm);
                    }
                    catch (Exception ex)
                    {
                        exceptionHandler.Handle(ex);
                    }
                };
            else if (glossaryNodes.Count() > 1)
            {
                // One submenu entry per glossary. Each lambda captures its own node x, so every
                // entry adds the term to its own glossary.
                var subNodes = glossaryNodes.Select(x =>
                {
                    var subItem = new BarButtonItem()
                    {
                        Caption = x.TreeDisplayNameUiEscaped,
                        Glyph = Resources.term_add_16,
                        Manager = barManager,
                    };
                    subItem.ItemClick += (s, e) =>
                    {
                        try
                        {
                            ObjectDefinition[] operation = new[] { new ObjectDefinition(dbTreeNode) };
                            termAddingManager.CheckGlossaryAndAddNewEntriesWithLinkedObjects(x.ContainerId, operation, MainForm);
                        }
                        catch (Exception ex)
                        {
                            exceptionHandler.Handle(ex);
                        }
                    };
                    return subItem;
                });
                (item as BarSubItem).AddItems(subNodes.ToArray());
            }
            return item;
        }

        /// <summary>
        /// Retrieves a button item that allows adding a new linked glossary term in the specified bar manager,
        /// associated with the given bulk copy grid user control and glossary.
        /// </summary>
        /// <param name="barManager">The bar manager where the button will be added.</param>
        /// <param name="gridView">The bulk copy grid user control that provides the data context.</param>
        /// <param name="glossaryId">The ID of the glossary to which the new term will be linked.</param>
        /// <param name="manyTerms">A boolean indicating whether multiple terms are being selected.</param>
        /// <returns>A BarButtonItem representing the button to add a new linked glossary term.</returns>
        /// <exception cref="ArgumentNullException">Thrown when barManager or gridView is null.</exception>
        public BarButtonItem GetAddNewLinkedTerm(BarManager barManager, BulkCopyGridUserControl gridView, int glossaryId, bool manyTerms)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(gridView, nameof(gridView));
            // The caption is plural when several terms will be created. That only changes the
            // text; the click always passes all selected rows.
            string textForNew = manyTerms ? "Add new linked Glossary terms" : "Add new linked Glossary term";
            BarButtonItem addNewLinkedGlossaryTerm = new BarButtonItem(barManager, textForNew)
            {
                Glyph = Resources.term_add_16,
                LargeGlyph = Resources.term_add_32
            };
            addNewLinkedGlossaryTerm.ItemClick += (s, e) =>
            {
                try
                {
                    // Selected rows are read at click time, so the term links to whatever rows are
                    // selected then.
                    termAddingManager.AddNewGlossaryTerm(glossaryId, gridView.GetSelectedRows().Select(x => gridView.GetRow(x)), MainForm);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };
            return addNewLinkedGlossaryTerm;
        }

        /// <summary>
        /// Generates a popup menu item that allows users to add a new linked term in specified glossary nodes.
        /// </summary>
        /// <param name="barManager">The bar manager that manages the UI elements.</param>
        /// <param name="gridView">The bulk copy grid user control where selected rows are displayed.</param>
        /// <param name="glossaryNodes">The collection of glossary nodes where the new term can be added.</param>
        /// <param name="manyTerms">A boolean indicating whether multiple terms are to be added or just one.</param>
        /// <returns>A BarSubItem that can be added to a menu, representing the option to add new linked glossary terms.</returns>
        public BarSubItem GetAddNewLinkedTermIn(BarManager barManager, BulkCopyGridUserControl gridView, IEnumerable<DBTreeNode> glossaryNodes, bool manyTerms)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(gridView, nameof(gridView));
            string text = manyTerms ? "Add new linked Glossary terms in" : "Add new linked Glossary term in";
            var parentBarItem = new BarSubItem(barManager, "Add new") { 
                Caption = text,
                Glyph = Resources.term_add_16,
                LargeGlyph = Resources.term_add_32
            };
            // GetSelectedRows runs now, so the set of row handles is fixed when the menu is built.
            // Select is deferred, though, so each handle is resolved to its row object only when
            // an entry is clicked.
            var selectedRows = gridView.GetSelectedRows().Select(x => gridView.GetRow(x));
            var childBarItems = glossaryNodes.Select(x =>
            {
                BarButtonItem childBarItem = new BarButtonItem()
                {
                    Glyph = Resources.term_add_16,
                    Caption = x.TreeDisplayNameUiEscaped,
                    Manager = barManager
                };
                childBarItem.ItemClick += (s, e) =>
                {
                    try
                    {
                        termAddingManager.AddNewGlossaryTerm(x.ContainerId, selectedRows, MainForm);
                    }
                    catch (Exception ex)
                    {
                        exceptionHandler.Handle(ex); 
                    }
                };
                return childBarItem;
            });
            parentBarItem.AddItems(childBarItems.ToArray());
            return parentBarItem;
        }

        /// <summary>
        /// Returns a button for profiling the object represented by the provided database tree node.
        /// </summary>
        /// <param name="barManager">The bar manager that manages the UI controls.</param>
        /// <param name="dbTreeNode">The database tree node representing the object to be profiled.</param>
        /// <returns>A BarButtonItem for profiling the object.</returns>
        /// <exception cref="ArgumentNullException">Thrown if barManager or dbTreeNode is null.</exception>
        public BarButtonItem GetProfileTableButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));
            string text = "Profile " + SharedObjectTypeEnum.TypeToStringForSingle(dbTreeNode.ObjectType);
            var profileTableButton = new BarButtonItem(barManager, text)
            {
                Glyph = Resources.profile_table_16,
                LargeGlyph = Resources.profile_table_32
            };
            profileTableButton.ItemClick += (s, e) =>
            {
                try
                {
                    // Same click-time license check as the grid profiling button: unlicensed users
                    // get the upgrade dialog instead of profiling.
                    if (!Functionalities.HasFunctionality(FunctionalityEnum.Functionality.DataProfiling))
                    {
                        using (var profilingForm = new UpgradeDataProfilingForm())
                            profilingForm.ShowDialog();
                        return;
                    }

                    MetadataEditorUserControl.ProfileSingleTable(dbTreeNode);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex); 
                }
            };
            return profileTableButton;
        }

        /// <summary>
        /// Creates a BarButtonItem for removing objects from the repository based on the selected rows in a grid view.
        /// </summary>
        /// <param name="barManager">The bar manager that manages the button.</param>
        /// <param name="gridView">The user control that provides the data grid with selected rows.</param>
        /// <param name="objectType">The type of the objects to be removed from the repository.</param>
        /// <returns>A BarButtonItem that triggers the removal action.</returns>
        /// <exception cref="ArgumentNullException">Thrown if barManager or gridView is null.</exception>
        public BarButtonItem GetRemoveFromRepositoryButton(BarManager barManager, BulkCopyGridUserControl gridView, SharedObjectTypeEnum.ObjectType objectType)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(gridView, nameof(gridView));
            var removeObjectButton = new BarButtonItem(barManager, REMOVE_FROM_REPOSITORY_CAPTION)
            {
                Glyph = Resources.delete_16
            };
            removeObjectButton.ItemClick += (s, e) =>
            {
                try
                {
                    // Rows without an id (not IId) are skipped.
                    IEnumerable<IId> selectedObjects = gridView.GetSelectedRows().Select(x => gridView.GetRow(x)).OfType<IId>();
                    // Selected ids are first looked up as container nodes, such as linked sources.
                    // Ids that are not found stay null in the list.
                    List<DBTreeNode> linkedSourceNodes = selectedObjects.Select(r =>
                    {
                        var node = navigationController.FindContainerNode(r.Id, objectType);
                        if (node == null)
                            return null;
                        return node.ToDBTreeNode();
                    }).ToList();
                    // Only when no id at all matched a container node is the lookup repeated as
                    // ordinary object nodes.
                    if (linkedSourceNodes.All(n => n == null))
                        linkedSourceNodes = selectedObjects.Select(r =>
                        {
                            var node = navigationController.FindObjectNode(r.Id, objectType);
                            if (node == null)
                                return null;
                            return node.ToDBTreeNode();
                        }).ToList();
                    // Deletion is requested only when the list has at least one entry. An empty
                    // selection does nothing.
                    if (linkedSourceNodes != null && linkedSourceNodes.Any())
                        objectsDeletingManager.DeleteFromRepository(linkedSourceNodes);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex); 
                }
            };
            return removeObjectButton;
        }

        /// <summary>
        /// Retrieves a button item for editing lookup values associated with a specified database tree node.
        /// </summary>
        /// <param name="barManager">The bar manager that manages the UI element.</param>
        /// <param name="dbTreeNode">The database tree node that represents the lookup data to be edited.</param>
        /// <returns>A BarButtonItem that can be used to trigger the editing of lookup values.</returns>
        /// <exception cref="ArgumentNullException">Thrown when either barManager or dbTreeNode is null.</exception>
        public BarButtonItem GetEditLookupValuesButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));

            var editLookupValuesButton = new BarButtonItem(barManager, "Edit Lookup values")
            {
                Glyph = Resources.lookup_design_16,
                LargeGlyph = Resources.lookup_design_32
            };
            editLookupValuesButton.ItemClick += (s, e) =>
            {
                try
                {
                    MetadataEditorUserControl.EditLookupValues(dbTreeNode);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex); 
                }
            };
            return editLookupValuesButton;
        }

        /// <summary>
        /// Retrieves a button that allows the user to preview a Lookup object.
        /// </summary>
        /// <param name="barManager">The bar manager associated with the button.</param>
        /// <param name="dbTreeNode">The database tree node that provides information about the Lookup object.</param>
        /// <returns>A BarButtonItem that allows previewing the Lookup object.</returns>
        /// <exception cref="ArgumentNullException">Thrown if barManager or dbTreeNode is null.</exception>
        public BarButtonItem GetPreviewLookupButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));
            var previewLookupValuesButton = new BarButtonItem(barManager, "Preview Lookup")
            {
                Glyph = Resources.lookup_preview_16,
                LargeGlyph = Resources.lookup_preview_32
            };
            previewLookupValuesButton.ItemClick += (s, e) =>
            {
                try
                {
                    MetadataEditorUserControl.PreviewLookup(dbTreeNode);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex); 
                }
            };
            return previewLookupValuesButton;
        }

        /// <summary>
        /// Retrieves a button that allows users to import lookup values based on the specified database tree node.
        /// </summary>
        /// <param name="barManager">The bar manager used to manage the button's interactions and appearance.</param>
        /// <param name="dbTreeNode">The database tree node from which lookup values will be imported.</param>
        /// <returns>A BarItem button configured to trigger the import lookup values functionality.</returns>
        /// <exception cref="ArgumentNullException">Thrown when either barManager or dbTreeNode is null.</exception>
        public BarButtonItem GetImportLookupValuesButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));
            var importLookupValuesButton = new BarButtonItem(barManager, "Import Lookup values")
            {
                Glyph = Resources.lookup_synchronize_16,
                LargeGlyph = Resources.lookup_synchronize_32
            };
            importLookupValuesButton.ItemClick += (s, e) =>
            {
                try
                {
                    MetadataEditorUserControl.ImportLookupValues(dbTreeNode);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex); 
                }
            };
            return importLookupValuesButton;
        }

        /// <summary>
        /// Retrieves a bar item button that allows the user to add a term of a specified type. 
        /// The button is generated based on the database tree node provided and the terms may come from a specific type. 
        /// </summary>
        /// <param name="barManager">The bar manager that will manage the UI elements.</param>
        /// <param name="dbTreeNode">The database tree node representing the context in which the term will be added.</param>
        /// <param name="termTypeId">The unique identifier of the term type, if provided, for which the button will be created.</param>
        /// <returns>A BarItem representing the functionality to add a term based on the provided parameters.</returns>
        /// <exception cref="ArgumentNullException">Thrown if barManager or dbTreeNode is null.</exception>
        public BarItem GetAddTermButton(BarManager barManager, DBTreeNode dbTreeNode, int? termTypeId = null)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));

            // New entries in a glossary are always terms, whatever type the node shows.
            SharedObjectTypeEnum.ObjectType termObjectType = SharedObjectTypeEnum.ObjectType.Term;
            var support = ObjectTypeHelper.GetUISupport(termObjectType);
            // Entries can be added only to a node inside a glossary, and not to a link view inside
            // a linkable container.
            if (dbTreeNode.IsInLinkableContainer || dbTreeNode.GetClosestParentNodeOfType(SharedObjectTypeEnum.ObjectType.Glossary) == null)
                return null;
            // This returns a disabled submenu rather than null, so the unlicensed feature stays
            // visible.
            if (!GlossariesHelper.HasLicense)
                return new BarSubItem(barManager, "Add Entry")
                {
                    Glyph = Resources.add_16,
                    Enabled = false,
                    Hint = "You do not have a license for Glossaries."
                };

            // A given term type gives a single button for that type. Without one, the number of
            // configured term types decides the shape of the item.
            if (termTypeId != null)
            {
                var termType = BrivitroDesktop.GlossarySupport.TermTypes.FirstOrDefault(x => x.TermTypeId == termTypeId);
                var barItem = new BarButtonItem(barManager, "Add " + TermTypeObject.GetTitleAsSuffixWord(termType.Title));
                // The click handler reads the term type back from Tag, so Tag must hold the
                // GlossaryTermTypes object.
                barItem.Tag = termType;
                barItem.Glyph = GlossaryClassSupport.GetAddTermIcon(termType.IconId, true);

                barItem.ItemClick += (s, e) =>
                {
                    try
                    {
                        objectsAddingManager.AddGlossaryEntryFromNode(MainForm, dbTreeNode, out _
                            , null, e.Item.Tag as GlossaryTermTypes);
                    }
                    catch (Exception ex)
                    {
                        exceptionHandler.Handle(ex); 
                    }
                };
                return barItem;
            }
            else
            {
                // Several term types give a submenu with one entry per type. One type gives a
                // direct button. No types gives null.
                if (BrivitroDesktop.GlossarySupport.TermTypes.Count > 1)
                {
                    var addTermPopupMenu = new BarSubItem(barManager, "Add Entry")
                    {
                        Glyph = Resources.add_16
                    };

                    // A single shared handler serves all type entries. It tells them apart by
                    // e.Item.Tag, which is expected to hold each entry's term type.
                    var termTypeItems = BrivitroDesktop.GlossarySupport.GetTermTypesBarButtonItems(barManager,
                        new ItemClickEventHandler((s, e) =>
                        {
                            try
                            {
                                objectsAddingManager.AddGlossaryEntryFromNode(MainForm, dbTreeNode, out _, null, e.Item.Tag as GlossaryTermTypes);
                            }
                            catch (Exception ex)
                            {
                                exceptionHandler.Handle(ex);
                            }
                        }), isSubMenu: true);

                    addTermPopupMenu.AddItems(termTypeItems);

                    return addTermPopupMenu;
                }
                else if (BrivitroDesktop.GlossarySupport.TermTypes.Count == 1)
                {
                    var termType = BrivitroDesktop.GlossarySupport.TermTypes[0];
                    var barItem = new BarButtonItem(barManager, "Add " + TermTypeObject.GetTitleAsSuffixWord(termType.Title));
                    barItem.Tag = termType;
                    barItem.Glyph = GlossaryClassSupport.GetAddTermIcon(termType.IconId, true);

                    barItem.ItemClick += (s, e) =>
                    {
                        try
                        {
                            objectsAddingManager.AddGlossaryEntryFromNode(MainForm, dbTreeNode, out _
                                , null, e.Item.Tag as GlossaryTermTypes);
                        }
                        catch (Exception ex)
                        {
                            exceptionHandler.Handle(ex);
                        }
                    };
                    return barItem;
                }
            }
            return null;
        }

        /// <summary>
        /// Generates a popup bar button item for editing term relationships based on the provided database tree node.
        /// </summary>
        /// <param name="barManager">The bar manager responsible for managing the UI elements.</param>
        /// <param name="dbTreeNode">The database tree node representing the relationship context for the term.</param>
        /// <returns>A bar button item that allows editing term relationships, or null if conditions are not met.</returns>
        public BarButtonItem GetEditTermRelationship(BarManager barManager, DBTreeNode dbTreeNode)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));
            // Relationships exist only between terms, and only when the Glossaries
            // functionality is present.
            if (dbTreeNode == null || !Functionalities.HasFunctionality(FunctionalityEnum.Functionality.Glossaries) ||
                dbTreeNode.ObjectType != SharedObjectTypeEnum.ObjectType.Term)
                return null;
            var addRelatedTermButton = new BarButtonItem(barManager, "Edit term relationships")
            {
                Glyph = Resources.term_add_related_term_16,
                LargeGlyph = Resources.term_add_related_term_32
            };
            addRelatedTermButton.ItemClick += (s, e) =>
            {
                try
                {
                    BrivitroDesktop.GlossarySupport.StartAddingTermRelatedTerm(dbTreeNode.Id, null, MainForm);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex); 
                }
            };
            return addRelatedTermButton;
        }

        /// <summary>
        /// Creates a popup menu item button that allows the user to rename a selected database tree node, if applicable.
        /// </summary>
        /// <param name="barManager">The bar manager used to manage the button item.</param>
        /// <param name="dbTreeNode">The database tree node that may be renamed.</param>
        /// <param name="menuTreeList">The menu tree list containing the nodes.</param>
        /// <returns>A BarButtonItem capable of renaming the tree node, or null if renaming is not allowed.</returns>
        /// <exception cref="ArgumentNullException">Thrown if barManager, dbTreeNode, or menuTreeList is null.</exception>
        public BarButtonItem GetRenameButton(BarManager barManager, DBTreeNode dbTreeNode, MenuTreeList menuTreeList)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));
            ArgumentNullException.ThrowIfNull(menuTreeList, nameof(menuTreeList));
            // The current container node cannot be renamed from its own menu. Types that disallow
            // renaming on the tree get no button.
            if (dbTreeNode == navigationController.ContainerNode || !ObjectTypeHelper.GetUISupport(dbTreeNode.ObjectType).CanBeRenamedOnTree)
                return null;
            var renameButton = new BarButtonItem(barManager, "Rename")
            {
                Glyph = Resources.edit_16,
                LargeGlyph = Resources.edit_32
            };
            renameButton.ItemClick += (s, e) =>
            {
                try
                {
                    // The rename rule is checked again at click time, because the node's type
                    // support is read when the click happens.
                    if (dbTreeNode == null || !ObjectTypeHelper.GetUISupport(dbTreeNode.ObjectType).CanBeRenamedOnTree)
                        return;
                    // Pending edits are resolved first. Cancelling keeps the tree out of edit
                    // mode.
                    if (!MetadataEditorUserControl.ContinueAfterPossibleChanges())
                        return;
                    // Renaming mode must be set before the editor opens so the tree treats the
                    // edit as a rename.
                    menuTreeList.StartRenaming();
                    menuTreeList.ShowEditor();
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex, "Error while renaming:");
                }
            };
            return renameButton;
        }

        /// <summary>
        /// Creates a BarButtonItem that allows the user to import descriptions for a specified database tree node.
        /// The button's label may change based on the object type of the node, and the functionality is conditioned on the database class.
        /// </summary>
        /// <param name="barManager">The bar manager that manages the button item.</param>
        /// <param name="dbTreeNode">The database tree node for which the description import can occur.</param>
        /// <param name="menuTreeList">The menu tree list that contains the database tree nodes.</param>
        /// <returns>A BarButtonItem that allows for importing descriptions, or null if the conditions are not met.</returns>
        /// <exception cref="ArgumentNullException">Thrown when barManager, dbTreeNode, or menuTreeList is null.</exception>
        public BarButtonItem GetImportDescriptionButton(BarManager barManager, DBTreeNode dbTreeNode, MenuTreeList menuTreeList)
        {
            ArgumentNullException.ThrowIfNull(barManager, nameof(barManager));
            ArgumentNullException.ThrowIfNull(dbTreeNode, nameof(dbTreeNode));
            ArgumentNullException.ThrowIfNull(menuTreeList, nameof(menuTreeList));
            // Loading descriptions is offered only for container classes that allow importing and
            // copying descriptions.
            if (dbTreeNode == null || !SharedDatabaseClassEnum.MayImportAndCopyDescriptions(dbTreeNode.ContainerClass))
                return null;
            // Glossaries use the word "definitions". Databases and all other types say
            // "descriptions".
            string text = dbTreeNode.ObjectType switch
            {
                SharedObjectTypeEnum.ObjectType.Database => "Load descriptions",
                SharedObjectTypeEnum.ObjectType.Glossary => "Load definitions",
                _ => "Load descriptions"
            };
            var importDescriptionButton = new BarButtonItem(barManager, text)
            {
                Glyph = Resources.import_descriptions_16
            };
            importDescriptionButton.ItemClick += (s, e) =>
            {
                try
                {
                    MetadataEditorUserControl.ImportDescription(dbTreeNode);
                }
                catch (Exception ex)
                {
                    exceptionHandler.Handle(ex);
                }
            };
            return importDescriptionButton;
        }

        /// <summary>
        /// Returns a button for duplicating the selected domain or area in the metadata editor.
        /// </summary>
        /// <param name="barManager">The popup managers.</param>
        /// <param name="dbTreeNode">The node of the database tree.</param>
        /// <returns>A popup button to duplicate the selected object.</returns>
        public BarButtonItem GetDuplicateObjectButton(BarManager barManager, DBTreeNode dbTreeNode)
        {
            // Only domains and areas, as linkable containers, are meant to be duplicated.
            if (dbTreeNode == null || !SharedObjectTypeEnum.IsLinkableContainer(dbTreeNode.ObjectType))
            {
                return null;
            }

            // Business domains and business areas need the domains license. Without it the button
            // is shown but disabled, with a hint.
            if (!DomainsHelper.HasLicense && (dbTreeNode.Class == DatabaseClass.BusinessDomain || dbTreeNode.Class == DatabaseClass.BusinessArea))
            {
                var duplicateButton = new BarButtonItem(barManager, "Duplicate")
                {
                    Enabled = false,
                    Hint = "You do not have a license for business domains."
                };
                duplicateButton.ImageOptions.Image = Resources.copy_16_alt;
                return duplicateButton;
            }

            // A failure while building the button gives null, so no Duplicate entry appears. The
            // click itself is not wrapped in the exception handler.
            try
            {
                var duplicateButton = new BarButtonItem(barManager, "Duplicate");
                duplicateButton.ImageOptions.Image = Resources.copy_16_alt;
                duplicateButton.ItemClick += (sender, e) => {
                    BrivitroDesktop.MainControl.DuplicateDomainArea(dbTreeNode);
                };
                return duplicateButton;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
