/*
 * Creates new repository objects from a navigation tree node. Each path resolves a container,
 * shows a modal design, paste or import dialog, links the result to the tree's top parent when
 * that parent is linkable, and then updates the navigation tree. The public entry points AddObject
 * and AddUserObject first check for pending changes and the repository version. They then dispatch
 * by object type, either to AddObjectForm choosers whose buttons call back into AddUserTable,
 * PasteDocument, ImportFromFile or AddUserProcedure, or straight to a designer. Lookups, linked
 * sources and glossary terms have their own paths. The term path ends in AddNewGlossaryEntry,
 * which inserts the term and then records history, following, the data-layer entry and workflow
 * status.
 */
using Brivitro.App.Community.Services;
using Brivitro.App.DataProfiling.Services;
using Brivitro.App.DataProfiling.Tools;
using Brivitro.App.Forms;
using Brivitro.App.Forms.Lookups;
using Brivitro.App.Helpers.Forms;
using Brivitro.App.History.Services;
using Brivitro.App.Import.DataLake.Model;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Workflows.Controllers;
using Brivitro.App.Workflows.Services;
using Brivitro.App.Glossaries.Terms;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Tables.Tables;
using Brivitro.Shared.Enums;
using System;
using System.Linq;
using System.Windows.Forms;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    /// <summary>
    /// Holds only its collaborators. Every method reads the invoking node afresh, so one instance
    /// can serve repeated add requests from any tree node.
    /// </summary>
    public class ObjectsAddingManager : IObjectsAddingManager
    {
        private readonly IHistoryInserterService historyInserterService;
        private readonly IHistoryService historyService;
        private readonly IFollowingService followingService;
        private readonly INavigationController navigationController;
        private readonly INavigationDataLayerController navigationDataLayerController;
        /// <summary>
        /// Used after each successful add to link the new object to the tree's top parent when that
        /// parent is a linkable container.
        /// </summary>
        private readonly ILinkingManager linkingManager;
        /// <summary>
        /// Its ProgressIsVisible flag decides whether the new object's progress in the tree is
        /// refreshed right after adding.
        /// </summary>
        private readonly IMenuProgressController menuProgressController;
        private readonly IWorkflowsDataController workflowsDataController;
        /// <summary>
        /// Used only by AddNewGlossaryEntry, to record the first workflow status of a new term.
        /// </summary>
        private readonly WorkflowStatusHistoryService workflowsService;
        private readonly Glossaries.Terms.ITermsInsertingService termsInsertingService;
        private readonly IDataProfilingService dataProfilingService;
        private readonly IDataProfilingManagerService dataProfilingManagerService;

        public ObjectsAddingManager(IHistoryInserterService historyInserterService, IHistoryService historyService,
            IFollowingService followingService,
            INavigationController navigationController,
            INavigationDataLayerController navigationDataLayerController
            , ILinkingManager linkingManager, IMenuProgressController menuProgressController, IWorkflowsDataController workflowsDataController, Glossaries.Terms.ITermsInsertingService termsInsertingService, IDataProfilingService dataProfilingService, IDataProfilingManagerService dataProfilingManagerService)
        {
            this.historyInserterService = historyInserterService;
            this.historyService = historyService;
            this.followingService = followingService;
            this.navigationController = navigationController;
            this.navigationDataLayerController = navigationDataLayerController;
            this.linkingManager = linkingManager;
            this.menuProgressController = menuProgressController;
            this.workflowsDataController = workflowsDataController;
            this.termsInsertingService = termsInsertingService;
            this.dataProfilingService = dataProfilingService;
            this.dataProfilingManagerService = dataProfilingManagerService;
            // This dependency is built here rather than injected, and is bound to the
            // application-wide StaticData.UnitOfWork.
            this.workflowsService = new WorkflowStatusHistoryService(StaticData.UnitOfWork);
        }

        /// <summary>
        /// Dispatches by family only. Table-like types go straight to the table designer,
        /// procedure-like types go to the procedure designer, and report-like types get a
        /// two-button chooser. A type in none of the three families does nothing once the checks
        /// pass.
        /// </summary>
        public void AddUserObject(Form ownerForm, SharedObjectTypeEnum.ObjectType objectType, DBTreeNode invokingNode)
        {
            // A false answer from the main control about pending changes cancels the whole add
            // before any dialog opens.
            if (!BrivitroDesktop.MainControl.ContinueAfterPossibleChanges())
                return;

            // A failed repository version check also cancels the add; no message is shown here.
            if (!Brivitro.App.Tools.Licenses.CheckRepositoryVersionAfterLogin())
                return;

            if (SharedObjectTypeEnum.IsTableLikeObject(objectType))
            {
                AddTableLikeObject(ownerForm, objectType, invokingNode);
            }
            else if (SharedObjectTypeEnum.IsProcedureLikeObject(objectType))
            {
                AddProcedureLikeObject(ownerForm, objectType, invokingNode);
            }
            else if (SharedObjectTypeEnum.IsReportLikeObject(objectType))
            {
                AddReportLikeObject(ownerForm, objectType, invokingNode);
            }
        }

        public void AddObject(Form ownerForm, DBTreeNode invokingNode)
        {
            // A folder contributes the type of the objects it holds, and any other node
            // contributes its own type. For example, a folder whose ContainedObjectsObjectType is
            // View resolves to View, and a table node resolves to Table.
            SharedObjectTypeEnum.ObjectType? objectType = invokingNode.IsFolder ? invokingNode.ContainedObjectsObjectType : invokingNode.ObjectType;
            if (objectType == null)
                return;
            AddObject(ownerForm, objectType.Value, invokingNode);
        }

        /// <summary>
        /// Table, View, Structure, SFQLQuery, Lookup and LinkedSource get their own chooser or
        /// designer. Any other type falls through to the same family dispatch as AddUserObject, so
        /// a table-like type outside these cases opens the table designer with no chooser.
        /// </summary>
        public void AddObject(Form ownerForm, SharedObjectTypeEnum.ObjectType objectType, DBTreeNode invokingNode)
        {
            if (!BrivitroDesktop.MainControl.ContinueAfterPossibleChanges())
                return;

            if (!Brivitro.App.Tools.Licenses.CheckRepositoryVersionAfterLogin())
                return;

            switch (objectType)
            {
                case SharedObjectTypeEnum.ObjectType.Table:
                    AddTableEntity(ownerForm, invokingNode, objectType);
                    break;
                case SharedObjectTypeEnum.ObjectType.View:
                    AddView(ownerForm, invokingNode);
                    break;
                case SharedObjectTypeEnum.ObjectType.Structure:
                    AddImportStructure(ownerForm, invokingNode);
                    break;
                // SFQLQuery gets the chooser without the import-from-file button.
                case SharedObjectTypeEnum.ObjectType.SFQLQuery:
                    AddTableEntityWithoutImportFromFile(ownerForm, invokingNode, SharedObjectTypeEnum.ObjectType.SFQLQuery);
                    break;
                case SharedObjectTypeEnum.ObjectType.Lookup:
                    AddLookup(ownerForm, invokingNode);
                    break;
                case SharedObjectTypeEnum.ObjectType.LinkedSource:
                    AddLinkedSource(ownerForm, invokingNode);
                    break;
                default:
                    // A type matching none of the three family checks leaves the switch without
                    // any dialog.
                    if (SharedObjectTypeEnum.IsTableLikeObject(objectType))
                    {
                        AddTableLikeObject(ownerForm, objectType, invokingNode);
                    }
                    else if (SharedObjectTypeEnum.IsProcedureLikeObject(objectType))
                    {
                        AddProcedureLikeObject(ownerForm, objectType, invokingNode);
                    }
                    else if (SharedObjectTypeEnum.IsReportLikeObject(objectType))
                    {
                        AddReportLikeObject(ownerForm, objectType, invokingNode);
                    }
                    break;
            }
        }

        /// <summary>
        /// Builds a three-button chooser with design-manually, paste and import-from-file buttons.
        /// Each button runs its action through ProcessAddObjectForm, with the chooser as the owner
        /// of the next dialog, so the chosen designer opens over it.
        /// </summary>
        private void AddTableEntity(Form parentForm, DBTreeNode invokingNode, SharedObjectTypeEnum.ObjectType objectType = SharedObjectTypeEnum.ObjectType.Table)
        {
            AddObjectForm form = new AddObjectForm() { Owner = parentForm };
            // For Table the title is "Add Table" and the paste and import labels speak of JSON
            // documents and NoSQL collections. Any other type gets "Add " plus
            // TypeToStringForSingle's text and generic labels.
            form.Initialize(objectType == SharedObjectTypeEnum.ObjectType.Table ? "Add Table" :
                "Add " + SharedObjectTypeEnum.TypeToStringForSingle(objectType),
                "Design Manually", () => form.ProcessAddObjectForm(() => AddUserTable(form, objectType, invokingNode)),
                IconsForButtonsFinder.ReturnImageForDesignButtonItem32(objectType),
                objectType == SharedObjectTypeEnum.ObjectType.Table ? "Paste JSON Document" + Environment.NewLine + "(NoSQL Collection)" : "Paste Document", () => form.ProcessAddObjectForm(() => PasteDocument(form, objectType, invokingNode)),
                Resources.Resources.paste_document_32,
                objectType == SharedObjectTypeEnum.ObjectType.Table ? "Import JSON File" + Environment.NewLine + "(NoSQL Collection)" :
                "Import from File", () => form.ProcessAddObjectForm(() => ImportFromFile(form, objectType, invokingNode)),
                Resources.Resources.import_from_file_32);
            form.ShowDialog();
        }

        /// <summary>
        /// Views offer two choices: manual design, or pasting a script. The paste button goes
        /// through PasteDocument, which routes View to PasteDocumentForViewAndSQLQuery.
        /// </summary>
        private void AddView(Form parentForm, DBTreeNode invokingNode)
        {
            AddObjectForm form = new AddObjectForm() { Owner = parentForm };
            form.Initialize("Add View", "Design Manually", 
                () => form.ProcessAddObjectForm(() => AddUserTable(form, SharedObjectTypeEnum.ObjectType.View, invokingNode)),
                Resources.Resources.design_view_32, "Paste Script", () => form.ProcessAddObjectForm(() => PasteDocument(form, SharedObjectTypeEnum.ObjectType.View, invokingNode)),
                Resources.Resources.paste_document_32);
            form.ShowDialog();
        }

        /// <summary>
        /// Same as AddTableEntity but without the import button; reached for SFQLQuery.
        /// </summary>
        private void AddTableEntityWithoutImportFromFile(Form parentForm, DBTreeNode invokingNode, SharedObjectTypeEnum.ObjectType objectType = SharedObjectTypeEnum.ObjectType.Table)
        {
            AddObjectForm form = new AddObjectForm() { Owner = parentForm };
            form.Initialize(objectType == SharedObjectTypeEnum.ObjectType.Table ? "Add Table" :
                "Add " + SharedObjectTypeEnum.TypeToStringForSingle(objectType),
                "Design Manually", () => form.ProcessAddObjectForm(() => AddUserTable(form, objectType, invokingNode)),
                IconsForButtonsFinder.ReturnImageForDesignButtonItem32(objectType),
                objectType == SharedObjectTypeEnum.ObjectType.Table ? "Paste JSON Document" + Environment.NewLine + "(NoSQL Collection)" : "Paste Document", () => form.ProcessAddObjectForm(() => PasteDocument(form, objectType, invokingNode)),
                Resources.Resources.paste_document_32);
            form.ShowDialog();
        }

        /// <summary>
        /// Structure chooser with all three buttons; the using block disposes it once the dialog
        /// closes.
        /// </summary>
        private void AddImportStructure(Form parentForm, DBTreeNode invokingNode)
        {
            using (AddObjectForm form = new AddObjectForm() { Owner = parentForm })
            {
                form.Initialize(
                    "Add/Import Structure/File",
                    "Design Manually",
                    () => form.ProcessAddObjectForm(() => AddUserTable(form, SharedObjectTypeEnum.ObjectType.Structure, invokingNode)),
                    Resources.Resources.design_structure_32,
                    "Paste Document",
                    () => form.ProcessAddObjectForm(() => PasteDocument(form, SharedObjectTypeEnum.ObjectType.Structure, invokingNode)),
                    Resources.Resources.paste_document_32,
                    "Import from File",
                    () => form.ProcessAddObjectForm(() => ImportFromFile(form, SharedObjectTypeEnum.ObjectType.Structure, invokingNode)),
                    Resources.Resources.import_from_file_32);
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Views and SFQL queries take the script-parsing path. Every other type opens the
        /// paste-document dialog, which can yield several objects. Returns false when the user
        /// cancels and true otherwise, even when no returned model carries an id.
        /// </summary>
        public bool PasteDocument(Form parentForm, SharedObjectTypeEnum.ObjectType objectType, DBTreeNode invokingNode, bool openNodeAfterAdding = true)
        {
            // Container id, class and title each fall back separately to the invoking node, so
            // without a Database ancestor all three come from the node itself.
            var closestParent = invokingNode.GetClosestParentNodeOfType(SharedObjectTypeEnum.ObjectType.Database);
            var containerId = closestParent?.Id ?? invokingNode.ContainerId;
            var containerClass = closestParent?.ContainerClass ?? invokingNode.ContainerClass;
            var containerTitle = closestParent?.ContainerTitle ?? invokingNode.ContainerTitle;

            // A non-positive id means no container was found; the ArgumentException propagates to
            // the caller, since this method has no catch.
            if (containerId <= 0)
                throw new ArgumentException("Could not locate a container for a new table");

            if (objectType == SharedObjectTypeEnum.ObjectType.View || objectType == SharedObjectTypeEnum.ObjectType.SFQLQuery)
            {
                return PasteDocumentForViewAndSQLQuery(invokingNode, objectType, containerId, containerTitle, containerClass, parentForm, openNodeAfterAdding);
            }
            else
            {
                // The dialog receives the invoking node's own container, the custom-fields support
                // and the history inserter. It returns its results through ObjectModels.
                using (ImportPasteDocumentForm form = new ImportPasteDocumentForm(parentForm, invokingNode.ContainerId, invokingNode.ContainerTitle, objectType, BrivitroDesktop.CustomFieldsSupport, navigationDataLayerController, historyInserterService))
                {
                    if (form.ShowDialog(parentForm) != DialogResult.OK) return false;

                    foreach (ObjectModel objectModel in form.ObjectModels)
                    {
                        // A model without an id is neither linked nor added to the tree.
                        if (objectModel.ObjectId.HasValue)
                        {
                            int objectId = objectModel.ObjectId.Value;
                            SharedObjectTypeEnum.ObjectType resultObjectType = objectModel.ObjectType;
                            string tableTypeString = objectModel.ObjectType.TypeToString();

                            DBTreeNode topParent = invokingNode.TopParentNode;
                            // When the top parent is linkable, the object is linked to it and the
                            // open target switches to that parent's id and class. A later open
                            // then goes to the linking container rather than the database.
                            if (topParent.IsLinkableContainer)
                            {
                                containerId = topParent.Id;
                                containerClass = topParent.ContainerClass;
                                this.linkingManager.LinkObject(topParent.Id, topParent.ObjectType, containerClass, objectId, resultObjectType);
                            }
                            navigationController.AddObjectNode(objectId, resultObjectType);
                        }
                    }

                    if (openNodeAfterAdding)
                    {
                        // More than one model opens the container's folder for the requested type
                        // instead of a single object. For example, pasting three tables opens the
                        // Table folder of containerId.
                        if (form.ObjectModels.Count() > 1)
                        {
                            navigationController.OpenContentFolderNode(containerId, containerClass, objectType, null);
                        }
                        else if (form.ObjectModels.Count() == 1 && form.ObjectModels.First().ObjectId.HasValue)
                        {
                            var objectModel = form.ObjectModels.First();
                            // A single model with no id opens nothing, as the loop above skipped
                            // it without failing.
                            navigationController.OpenObjectNode(containerId, containerClass, objectModel.ObjectId.Value, objectModel.ObjectType);
                        }
                    }

                    return true;
                }
            }
        }

        /// <summary>
        /// Looks up the container database's SQL dialect, lets the user paste a script, then opens
        /// the parsed model in the table designer in AddTable mode with ChangesOnly
        /// synchronization. On OK the new object is linked, added to the tree and, when requested,
        /// opened.
        /// </summary>
        private bool PasteDocumentForViewAndSQLQuery(DBTreeNode invokingNode, SharedObjectTypeEnum.ObjectType objectType, int containerId, string containerTitle, SharedDatabaseClassEnum.DatabaseClass containerClass, Form parentForm, bool openNodeAfterAdding = true)
        {
            string sqlDialect = null;
            // Only a Database-class container supplies a dialect. For any other class, or when the
            // id is missing from the menu data, sqlDialect stays null and is parsed as such.
            if (containerClass == SharedDatabaseClassEnum.DatabaseClass.Database)
            {
                var databaseMenuData = this.navigationDataLayerController.GetDatabaseMenuObjects();
                if (databaseMenuData.TryGetValue(containerId, out var databaseData))
                {
                    sqlDialect = databaseData.SqlDialect;
                }
            }
            var parsedSqlDialect = Brivitro.App.Helpers.LinkedSources.SqlDialectHelper.TryParseSqlDialect(sqlDialect);
            // The paste dialog gets the object type and the parsed dialect, and builds the model
            // returned by GetViewObjectModel.
            using (PasteViewScriptForm viewForm = new PasteViewScriptForm(objectType, parsedSqlDialect))
            {
                if (viewForm.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                var objectModel = viewForm.GetViewObjectModel();

                // The designer receives the paste dialog's own SqlDialect property rather than
                // parsedSqlDialect, and it uses the invoking node's ContainerClass.
                using (DesignTableForm form = new DesignTableForm(parentForm, containerId, containerTitle, objectModel, UserTypeEnum.UserType.AddTable, SynchronizeStateEnum.SynchronizeState.ChangesOnly, false, false, BrivitroDesktop.CustomFieldsSupport,
                    invokingNode.ContainerClass, viewForm.SqlDialect, historyInserterService, historyService))
                {
                    // Cancelling either the paste dialog or the designer returns false with
                    // nothing added.
                    if (form.ShowDialog(parentForm) != DialogResult.OK) return false;

                    int objectId = form.TableDesigner.ObjectId;
                    SharedObjectTypeEnum.ObjectType resultObjectType = form.TableDesigner.ObjectTypeValue;
                    string tableTypeString = resultObjectType.TypeToString();

                    DBTreeNode topParent = invokingNode.TopParentNode;
                    if (topParent.IsLinkableContainer)
                    {
                        containerId = topParent.Id;
                        containerClass = topParent.ContainerClass;
                        this.linkingManager.LinkObject(topParent.Id, topParent.ObjectType, containerClass, objectId, resultObjectType);
                    }
                    navigationController.AddObjectNode(objectId, resultObjectType);
                    if (openNodeAfterAdding)
                    {
                        navigationController.OpenObjectNode(containerId, containerClass, objectId, resultObjectType);
                    }

                    return true;
                }
            }
        }

        /// <summary>
        /// Uses only the invoking node's container, without the Database-ancestor lookup the other
        /// paths use, and throws ArgumentException when that id is not positive. After the dialog,
        /// more than one model opens the container folder for _objectType, exactly one opens that
        /// object, and none opens nothing.
        /// </summary>
        public bool ImportFromFile(Form parentForm, SharedObjectTypeEnum.ObjectType? objectType, DBTreeNode invokingNode, bool openNodeAfterAdding = true)
        {
            int containerId = invokingNode.ContainerId;
            SharedDatabaseClassEnum.DatabaseClass containerClass = invokingNode.ContainerClass;
            string containerTitle = invokingNode.ContainerTitle;

            if (containerId <= 0) throw new ArgumentException("Could not locate a container for a new table");

            // A null objectType falls back to the node's contained type. For example, a call from
            // a folder whose ContainedObjectsObjectType is Table imports tables.
            SharedObjectTypeEnum.ObjectType _objectType = objectType ?? invokingNode.ContainedObjectsObjectType;
            using (ImportFromFileForm form = new ImportFromFileForm(parentForm, containerId,
                containerTitle, _objectType, BrivitroDesktop.CustomFieldsSupport, navigationDataLayerController, navigationController, historyInserterService))
            {
                if (form.ShowDialog(parentForm) != DialogResult.OK) return false;

                // Only models with an id are linked to a linkable top parent; this loop adds no
                // tree nodes.
                foreach (ObjectModel objectModel in form.ObjectModels)
                {
                    if (objectModel.ObjectId.HasValue)
                    {
                        int objectId = objectModel.ObjectId.Value;
                        SharedObjectTypeEnum.ObjectType resultObjectType = objectModel.ObjectType;
                        string tableTypeString = objectModel.ObjectType.TypeToString();

                        DBTreeNode topParent = invokingNode.TopParentNode;
                        if (topParent.IsLinkableContainer)
                        {
                            containerId = topParent.Id;
                            containerClass = topParent.ContainerClass;
                            this.linkingManager.LinkObject(topParent.Id, topParent.ObjectType, containerClass, objectId, resultObjectType);
                        }
                    }
                }

                // The folder or object opens in invokingNode.ContainerId. containerClass, however,
                // may have been taken from a linkable top parent in the loop above.
                if (form.ObjectModels.Count() > 1)
                {
                    navigationController.OpenContentFolderNode(invokingNode.ContainerId, containerClass, _objectType, null);
                }
                else if (form.ObjectModels.Any())
                {
                    var objectModel = form.ObjectModels.First();
                    navigationController.OpenObjectNode(invokingNode.ContainerId, containerClass, objectModel.ObjectId, objectModel.ObjectType);
                }
                return true;
            }
        }

        /// <summary>
        /// Table-like types skip any chooser and open the table designer directly.
        /// </summary>
        private void AddTableLikeObject(Form parentForm, SharedObjectTypeEnum.ObjectType objectType, DBTreeNode invokingNode)
        {
            AddUserTable(parentForm, objectType, invokingNode);
        }

        /// <summary>
        /// The new chooser serves only as the parentForm handed to AddUserProcedure; the procedure
        /// designer itself is shown over the main window.
        /// </summary>
        private void AddProcedureLikeObject(Form parentForm, SharedObjectTypeEnum.ObjectType objectType, DBTreeNode invokingNode)
        {
            AddObjectForm form = new AddObjectForm() { Owner = parentForm };
            AddUserProcedure(form, objectType, invokingNode);
        }

        /// <summary>
        /// Report-like types choose between designing visualizations, which goes through the table
        /// designer, and designing parameters, which goes through the procedure designer.
        /// </summary>
        private void AddReportLikeObject(Form parentForm, SharedObjectTypeEnum.ObjectType objectType, DBTreeNode invokingNode)
        {
            AddObjectForm form = new AddObjectForm() { Owner = parentForm };
            form.Initialize("Add " + SharedObjectTypeEnum.TypeToStringForSingle(objectType), "Design visualizations", () => form.ProcessAddObjectForm(() => AddUserTable(form, objectType, invokingNode)),
          Resources.Resources.design_table_32, "Design parameters", () => form.ProcessAddObjectForm(() => AddUserProcedure(form, objectType, invokingNode)),
          Resources.Resources.parameter_in_add_32);
            form.ShowDialog();
        }

        /// <summary>
        /// Opens the table designer for the resolved container and, on OK, links, adds and
        /// optionally opens the new object. Any exception, including the missing-container
        /// ArgumentException, is reported through GeneralExceptionHandling against parentForm and
        /// yields false. Cancelling also returns false, so callers see only true or false.
        /// </summary>
        public bool AddUserTable(Form parentForm, SharedObjectTypeEnum.ObjectType objectType, DBTreeNode invokingNode, bool openNodeAfterAdding = true)
        {
            try
            {
                int containerId = -1;
                DBTreeNode closestParent = invokingNode.GetClosestParentNodeOfType(SharedObjectTypeEnum.ObjectType.Database);
                containerId = closestParent?.Id ?? invokingNode.ContainerId;
                // containerClass stays null when no Database ancestor exists, while containerId
                // and containerTitle fall back to the invoking node. OpenObjectNode then gets null
                // unless a linkable top parent supplies a class.
                SharedDatabaseClassEnum.DatabaseClass? containerClass = closestParent?.ContainerClass;
                string containerTitle = closestParent?.ContainerTitle ?? invokingNode.ContainerTitle;

                if (containerId <= 0)
                    throw new ArgumentException("Could not locate a container for a new table");

                // The designer gets the invoking node's ContainerClass, not the ancestor's,
                // together with both history services.
                using (DesignTableForm form = new DesignTableForm(parentForm, containerId, containerTitle, objectType,
                    BrivitroDesktop.CustomFieldsSupport, invokingNode.ContainerClass, historyInserterService, historyService))
                {
                    if (form.ShowDialog(parentForm) == DialogResult.OK)
                    {
                        int objectId = form.TableDesigner.ObjectId;
                        SharedObjectTypeEnum.ObjectType resultObjectType = form.TableDesigner.ObjectTypeValue;
                        string tableTypeString = resultObjectType.TypeToString();

                        DBTreeNode topParent = invokingNode.TopParentNode;
                        if (topParent.IsLinkableContainer)
                        {
                            containerId = topParent.Id;
                            containerClass = topParent.ContainerClass;
                            // .Value reads the class just taken from the top parent, so it does
                            // not depend on whether a Database ancestor was found.
                            this.linkingManager.LinkObject(topParent.Id, topParent.ObjectType, containerClass.Value, objectId, resultObjectType);
                        }

                        // The node add, the optional open and the progress refresh all run between
                        // BeginUpdate and EndUpdate.
                        navigationController.BeginUpdate();
                        navigationController.AddObjectNode(objectId, resultObjectType);
                        if (openNodeAfterAdding)
                        {
                            navigationController.OpenObjectNode(containerId, containerClass, objectId, resultObjectType);
                        }

                        // The refresh is skipped while the menu's progress display is hidden.
                        if (this.menuProgressController.ProgressIsVisible)
                        {
                            navigationController.RefreshObjectProgress(objectId, resultObjectType);
                        }
                        navigationController.EndUpdate();
                        return true;
                    }
                }
            }
            catch (Exception exception)
            {
                // The message uses the requested objectType in singular form, not the type the
                // designer reported.
                GeneralExceptionHandling.Handle(exception, "Error while adding a new " + SharedObjectTypeEnum.TypeToSingleObject(objectType) + ":", parentForm);
            }
            return false;
        }

        /// <summary>
        /// Follows AddUserTable with the procedure designer: the same container resolution and
        /// ArgumentException, the same linking, node add, optional open and progress refresh.
        /// Errors are reported and return false.
        /// </summary>
        public bool AddUserProcedure(Form parentForm, SharedObjectTypeEnum.ObjectType objectType, DBTreeNode invokingNode, bool openNodeAfterAdding = true)
        {
            try
            {
                int containerId = -1;
                DBTreeNode closestParent = invokingNode.GetClosestParentNodeOfType(SharedObjectTypeEnum.ObjectType.Database);
                containerId = closestParent?.Id ?? invokingNode.ContainerId;
                SharedDatabaseClassEnum.DatabaseClass? containerClass = closestParent?.ContainerClass;
                string containerTitle = closestParent?.ContainerTitle ?? invokingNode.ContainerTitle;

                if (containerId <= 0)
                    throw new ArgumentException("Could not locate a container for a new table");

                using (DesignProcedureForm form = new DesignProcedureForm(parentForm, containerId, containerTitle, objectType, BrivitroDesktop.CustomFieldsSupport, invokingNode.ContainerClass, historyInserterService))
                {
                    // The designer is owned by the main window. parentForm is used only in the
                    // designer's constructor and for error reporting.
                    if (form.ShowDialog(BrivitroDesktop.MainForm) != DialogResult.OK) return false;

                    int objectId = form.ProcedureDesigner.ObjectId;
                    SharedObjectTypeEnum.ObjectType resultObjectType = form.ProcedureDesigner.ObjectTypeValue;
                    string tableTypeString = resultObjectType.TypeToString();

                    DBTreeNode topParent = invokingNode.TopParentNode;
                    if (topParent.IsLinkableContainer)
                    {
                        containerId = topParent.Id;
                        containerClass = topParent.ContainerClass;
                        this.linkingManager.LinkObject(topParent.Id, topParent.ObjectType, containerClass.Value, objectId, resultObjectType);
                    }
                    navigationController.AddObjectNode(objectId, resultObjectType);
                    if (openNodeAfterAdding)
                    {
                        navigationController.OpenObjectNode(containerId, containerClass, objectId, resultObjectType);
                    }

                    if (this.menuProgressController.ProgressIsVisible)
                    {
                        navigationController.RefreshObjectProgress(objectId, resultObjectType);
                    }
                    return true;
                }
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, "Error while adding a new " + SharedObjectTypeEnum.TypeToSingleObject(objectType) + ":", parentForm);
            }
            return false;
        }

        /// <summary>
        /// Opens the linked source designer with only the container id and title. On OK the source
        /// is linked to a linkable top parent, added to the tree and always opened. Errors,
        /// including a missing container, are reported against parentForm, and the caller gets no
        /// result either way.
        /// </summary>
        private void AddLinkedSource(Form parentForm, DBTreeNode invokingNode)
        {
            try
            {
                int containerId = -1;
                DBTreeNode closestParent = invokingNode.GetClosestParentNodeOfType(SharedObjectTypeEnum.ObjectType.Database);
                containerId = closestParent?.Id ?? invokingNode.ContainerId;
                SharedDatabaseClassEnum.DatabaseClass? containerClass = closestParent?.ContainerClass;
                string containerTitle = closestParent?.ContainerTitle ?? invokingNode.ContainerTitle;

                if (containerId <= 0)
                    throw new ArgumentException("Could not locate a container for a new linked source");

                using (DesignLinkedSourceForm form = new DesignLinkedSourceForm(parentForm, containerId, containerTitle))
                {
                    // Cancelling returns before any linking or tree change.
                    if (form.ShowDialog(parentForm) != DialogResult.OK) return;

                    int linkedSourceId = form.LinkedSourceId;
                    SharedObjectTypeEnum.ObjectType resultObjectType = form.ObjectTypeValue;
                    string tableTypeString = resultObjectType.TypeToString();

                    DBTreeNode topParent = invokingNode.TopParentNode;
                    if (topParent.IsLinkableContainer)
                    {
                        containerId = topParent.Id;
                        containerClass = topParent.ContainerClass;
                        this.linkingManager.LinkObject(topParent.Id, topParent.ObjectType, containerClass.Value, linkedSourceId, resultObjectType);
                    }
                    navigationController.AddObjectNode(linkedSourceId, resultObjectType);
                    navigationController.OpenObjectNode(containerId, containerClass, linkedSourceId, resultObjectType);
                }
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, "Error while adding a new linked source:", parentForm);
            }
        }

        /// <summary>
        /// Uses the same container resolution and linking as the other designers. The lookup
        /// designer additionally gets the workflow controller and both data profiling services. The
        /// new lookup is always opened, and its progress is refreshed while progress is shown.
        /// </summary>
        private void AddLookup(Form parentForm, DBTreeNode invokingNode)
        {
            try
            {
                int containerId = -1;
                DBTreeNode closestParent = invokingNode.GetClosestParentNodeOfType(SharedObjectTypeEnum.ObjectType.Database);
                containerId = closestParent?.Id ?? invokingNode.ContainerId;
                SharedDatabaseClassEnum.DatabaseClass? containerClass = closestParent?.ContainerClass;
                string containerTitle = closestParent?.ContainerTitle ?? invokingNode.ContainerTitle;

                if (containerId <= 0)
                    throw new ArgumentException("Could not locate a container for a new lookup");

                using (DesignLookupForm form = new DesignLookupForm(parentForm, containerId, containerTitle, BrivitroDesktop.CustomFieldsSupport, this.workflowsDataController, historyInserterService, dataProfilingService, this.dataProfilingManagerService))
                {
                    // The designer reports both the new lookup's id and its object type; both feed
                    // the linking and tree calls below.
                    if (form.ShowDialog(parentForm) != DialogResult.OK) return;

                    int lookupId = form.LookupDesigner.LookupId;
                    SharedObjectTypeEnum.ObjectType resultObjectType = form.LookupDesigner.ObjectTypeValue;
                    string tableTypeString = resultObjectType.TypeToString();

                    DBTreeNode topParent = invokingNode.TopParentNode;
                    if (topParent.IsLinkableContainer)
                    {
                        containerId = topParent.Id;
                        containerClass = topParent.ContainerClass;
                        this.linkingManager.LinkObject(topParent.Id, topParent.ObjectType, containerClass.Value, lookupId, resultObjectType);
                    }
                    navigationController.AddObjectNode(lookupId, resultObjectType);
                    navigationController.OpenObjectNode(containerId, containerClass, lookupId, resultObjectType);
                    if (this.menuProgressController.ProgressIsVisible)
                    {
                        navigationController.RefreshObjectProgress(lookupId, resultObjectType);
                    }
                }
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, "Error while adding a new lookup:", parentForm);
            }
        }

        /// <summary>
        /// Creates a lookup for one column row instead of a tree node. On success it writes the
        /// lookup onto the row, returns the id through newLookupId and returns true. newLookupId
        /// stays null and false is returned when the dialog is cancelled, when it reports no new
        /// id, or when an exception is handled.
        /// </summary>
        public bool AddLookup(Form parentForm, Classes.Synchronize.ColumnRow invokingRow, bool parentObjectCanBeProfiled, DBTreeNode tableNode, out int? newLookupId)
        {
            newLookupId = null;

            try
            {
                using (CreateLookupForColumnForm form = new CreateLookupForColumnForm(workflowsDataController, this.dataProfilingService, this.dataProfilingManagerService))
                {
                    bool tableIsValidForLookupCreation = DataProfiling.Tools.DataProfilingUtils.ObjectCanBeProfiled(invokingRow);
                    var tableData = new TableSimpleData(tableNode);
                    // Only the row id and the profiling manager configure the dialog before it is
                    // shown.
                    form.SetParameters(invokingRow.Id, this.dataProfilingManagerService);
                    
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        // An OK result without a new lookup id counts as no lookup created and
                        // ends in false.
                        if (form.NewLookupId != null)
                        {
                            newLookupId = form.NewLookupId.Value;
                            int lookupId = newLookupId.Value;
                            string tableTypeString = SharedObjectTypeEnum.ObjectType.Lookup.TypeToString();

                            DBTreeNode topParent = tableNode.TopParentNode;
                            if (topParent.IsLinkableContainer)
                            {
                                // Linking uses the table node's own container class rather than
                                // the top parent's class used by the other add paths.
                                this.linkingManager.LinkObject(topParent.Id, topParent.ObjectType, tableNode.ContainerClass, lookupId, SharedObjectTypeEnum.ObjectType.Lookup);
                            }
                            navigationController.AddObjectNode(newLookupId.Value, SharedObjectTypeEnum.ObjectType.Lookup);
                            // The lookup node is added and the open container reloaded; the new
                            // lookup is not opened.
                            navigationController.ReloadOpenedContainerContent();

                            // Setting the database, id and name first gives the parameterless
                            // GetLinkedLookupSampleValues and SetLookupNode the new lookup to work
                            // from.
                            invokingRow.LookupDatabaseId = tableNode.ContainerId;
                            invokingRow.LookupId = form.NewLookupId;
                            invokingRow.LookupName = form.NewLookupName;
                            invokingRow.GetLinkedLookupSampleValues();
                            invokingRow.SetLookupNode();
                            if (this.menuProgressController.ProgressIsVisible)
                            {
                                navigationController.RefreshObjectProgress(lookupId, SharedObjectTypeEnum.ObjectType.Lookup);
                            }
                            return true;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                GeneralExceptionHandling.Handle(exception, "Error while adding a new lookup:", parentForm);
            }
            return false;
        }
        
        /// <summary>
        /// Accepts Glossary, Workflow, term-type folder or Term nodes. Under a term, the new entry
        /// becomes its child. Any other node type leaves glossaryId at -1 and throws.
        /// </summary>
        public bool AddGlossaryEntryFromNode(Form parentForm, DBTreeNode invokingNode, out int? newEntryId,
            string initialTermTitle = null, Brivitro.Repository.EntityFrameworkModel.Models.GlossaryTermTypes initialType = null,
            string descriptionHtml = null, string descriptionPlain = null, bool openNodeAfterAdding = true)
        {
            int? parentEntryId = null;
            int glossaryId = -1;
            switch (invokingNode.ObjectType)
            {
                // Glossary, term-type and workflow nodes all use the node's ContainerId as the
                // glossary and create an entry with no parent.
                case SharedObjectTypeEnum.ObjectType.Glossary:
                case SharedObjectTypeEnum.ObjectType.GlossaryTermType:
                case SharedObjectTypeEnum.ObjectType.Workflow:
                    glossaryId = invokingNode.ContainerId;
                    break;
                // For a Term node, its Id becomes the parent and its ContainerId the glossary. For
                // example, term 42 in glossary 7 gives parentEntryId 42 and glossaryId 7.
                case SharedObjectTypeEnum.ObjectType.Term:
                    parentEntryId = invokingNode.Id;
                    glossaryId = invokingNode.ContainerId;
                    break;
            }

            if (glossaryId <= 0)
                throw new ArgumentException("Could not locate a container for a new glossary entity");

            // The open target defaults to the glossary with the BusinessGlossary class, and moves
            // to the top parent only when that parent is linkable.
            var objectId = glossaryId; 
            var objectClass = SharedDatabaseClassEnum.DatabaseClass.BusinessGlossary;
            // Cancelling the term dialog returns false before any linking or tree change; on
            // success newEntryId carries the inserted id.
            if (!PrepareDataAndAddGlossaryEntry(parentForm, glossaryId, out newEntryId, parentEntryId, initialTermTitle, initialType, descriptionHtml, descriptionPlain))
                return false;

            DBTreeNode topParent = invokingNode.TopParentNode;
            if (topParent.IsLinkableContainer)
            {
                objectId = topParent.Id;
                objectClass = topParent.ContainerClass;
                this.linkingManager.LinkObject(topParent.Id, topParent.ObjectType, objectClass, newEntryId.Value, SharedObjectTypeEnum.ObjectType.Term);
            }
            // When the term is not opened, the container is reloaded and the term's node is found
            // and focused. The null-conditional call lets a node that is not found pass silently.
            if (openNodeAfterAdding)
            {
                navigationController.OpenObjectNode(objectId, objectClass, newEntryId.Value, SharedObjectTypeEnum.ObjectType.Term);
            }
            else
            {
                navigationController.ReloadOpenedContainerContent();
                var objectNode = this.navigationController.FindObjectNode(newEntryId.Value, SharedObjectTypeEnum.ObjectType.Term);
                objectNode?.Focus();
            }
            // The progress refresh runs on both branches, but only while progress is shown.
            if (this.menuProgressController.ProgressIsVisible)
            {
                navigationController.RefreshObjectProgress(newEntryId.Value, SharedObjectTypeEnum.ObjectType.Term);
            }
            return true;
        }

        /// <summary>
        /// Shows the term dialog seeded with the optional title and type, then inserts an entry
        /// with the title and type id the user confirmed. The descriptions pass through unchanged,
        /// and a null parentTermId creates an entry without a parent. Cancelling returns false and
        /// leaves newEntryId null.
        /// </summary>
        public bool PrepareDataAndAddGlossaryEntry(Form parentForm, int glossaryId, out int? newEntryId, int? parentTermId = null, string initialTermTitle = null, Brivitro.Repository.EntityFrameworkModel.Models.GlossaryTermTypes initialType = null,
            string descriptionHtml = null, string descriptionPlain = null)
        {
            newEntryId = null;
            using (AddTermForm form = new AddTermForm(this.navigationDataLayerController, initialType, initialTermTitle))
            {
                if (form.ShowDialog(parentForm) != DialogResult.OK) return false;

                string entryTitle = form.GetTermTitle();
                var entryTypeId = form.GetTermTypeId();

                newEntryId = AddNewGlossaryEntry(glossaryId, parentTermId, entryTitle, entryTypeId, descriptionHtml, descriptionPlain);
                return true;
            }
        }

        /// <summary>
        /// Inserts a term without any dialog, then runs the follow-up steps in order: history row,
        /// following, session tracking, data-layer registration and workflow history. Every step
        /// after the insert reads newEntryId.Value, so each one relies on InsertTerm returning an
        /// id.
        /// </summary>
        public int? AddNewGlossaryEntry(int glossaryId, int? parentEntryId, string entryTitle, int? entryTypeId, string descriptionHtml, string descriptionPlain, int? workflowStatusId = null)
        {
            // Passing workflowStatusId 3 uses 3 for both the insert and the workflow history.
            // Passing null asks the workflows controller for the default status for Term.
            var statusId = workflowStatusId ?? this.workflowsDataController.GetDefaultStatusForTypeOrClass(SharedObjectTypeEnum.ObjectType.Term).WorkflowStatusId;
            var newEntryId = termsInsertingService.InsertTerm(glossaryId, parentEntryId, entryTitle, entryTypeId, descriptionHtml, descriptionPlain, statusId);

            this.historyInserterService.InsertHistoryRow(glossaryId, newEntryId.Value, entryTitle, descriptionHtml, descriptionPlain, SharedObjectTypeEnum.ObjectType.Term);
            this.followingService.StartFollowingObject(SharedObjectTypeEnum.ObjectType.Term, newEntryId.Value, SharedDatabaseClassEnum.DatabaseClass.Database);
            Brivitro.Tracking.Helpers.Tracking.WorkWithBrivitroTrackingHelper.TrackFirstInSessionTermAdd();
            this.navigationDataLayerController.GetOrAddObjectToDataLayer(newEntryId.Value, SharedObjectTypeEnum.ObjectType.Term);
            // The workflow history entry gets the same statusId given to InsertTerm, so the first
            // history record matches the term's starting status.
            this.workflowsService.InsertWorkflowHistoryEntry(newEntryId.Value, SharedObjectTypeEnum.ObjectType.Term, statusId);
            return newEntryId;
        }
    }
}
