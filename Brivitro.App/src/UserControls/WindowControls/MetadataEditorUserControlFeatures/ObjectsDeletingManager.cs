/*
 * Deletes metadata objects in two ways: whole tree nodes from the repository, and rows from grids
 * in open editors. The repository path filters and confirms the selection, then deletes through
 * the deletion service and passes non-local objects to the ignoring service. After that it
 * refreshes linked-source nodes, the menu data layer, navigation history, links and the tree, all
 * behind a wait form. The grid path wires Delete-key and toolbar-button handlers that confirm,
 * then remove the selected rows or record their ids in a caller-owned list, and mark the editor as
 * edited. Setup must supply the object viewer before the grid handlers that update tab titles run.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using Brivitro.App.Classes;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Extensions;
using Brivitro.App.Forms;
using Brivitro.App.Helpers;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.Helpers.LinkedSources;
using Brivitro.App.History;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.NavigationControl;
using Brivitro.App.ObjectViewer;
using Brivitro.App.Tools;
using Brivitro.App.Tools.Exceptions;
using Brivitro.App.Tools.ObjectDeletion;
using Brivitro.App.UserControls.PanelControls;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.Common.Objects;
using Brivitro.Model.Data.LinkedSources;
using Brivitro.Model.Tools;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    public class ObjectsDeletingManager : IObjectsDeletingManager
    {
        private readonly INavigationController navigationController;
        private readonly INavigationDataLayerController navigationDataLayerController;
        private readonly IConfirmDeletingService confirmDeletingService;
        private readonly IObjectIgnoringService objectIgnoringService;
        private readonly IDatabaseObjectDeletingService databaseObjectDeletionService;
        
        /// <summary>
        /// Set only by Setup and null until then; DeleteFromGrid and DeleteObjectsFromGrid
        /// dereference it.
        /// </summary>
        private IObjectViewer objectViewer;
        private readonly IMetadataEditorUserControl metadataEditorUserControl;
        private readonly INavigationHistoryController navigationHistoryController;

        public ObjectsDeletingManager(INavigationController navigationController, INavigationDataLayerController navigationDataLayerController,
            IMetadataEditorUserControlProvider metadataEditorUserControlProvider,
            IConfirmDeletingService confirmDeletingService,
            IObjectIgnoringService objectIgnoringService, IDatabaseObjectDeletingService databaseObjectDeletionService,
            INavigationHistoryController navigationHistoryController)
        {
            this.navigationController = navigationController;
            this.navigationDataLayerController = navigationDataLayerController;
            this.confirmDeletingService = confirmDeletingService;
            this.objectIgnoringService = objectIgnoringService;
            this.databaseObjectDeletionService = databaseObjectDeletionService;
            // Captured once here, so a main control the provider exposes later is not seen by this
            // instance.
            metadataEditorUserControl = metadataEditorUserControlProvider.MainControl;
            this.navigationHistoryController = navigationHistoryController;
        }

        public void Setup(IObjectViewer objectViewer)
        {
            this.objectViewer = objectViewer;
        }

        #region Delete from repository

        public void DeleteFromRepository(List<DBTreeNode> dbTreeNodes)
        {
            if (dbTreeNodes == null)
                return;

            // Null entries are dropped; if nothing remains, the method returns without confirming
            // anything.
            dbTreeNodes = dbTreeNodes.Where(n => n != null).ToList();

            if (!dbTreeNodes.Any())
                return;

            // The first node's type decides for the whole list: if its UI support is missing or
            // does not allow deleting from the tree, nothing is deleted.
            if (ObjectTypeHelper.GetUISupport(dbTreeNodes[0].ObjectType)?.CanBeDeletedFromTree != true)
                return;

            if (!metadataEditorUserControl.ContinueAfterPossibleChanges())
                return;
            
            navigationController.CloseEditors();

            // Computed before confirmation so the dialog can be told that a selected domain or
            // area has children.
            bool hasDomainAreaChildren = CheckForDomainAreaChildren(dbTreeNodes);

            if (dbTreeNodes.Count == 1)
            {
                DBTreeNode node = dbTreeNodes[0];
                // Databases, user permissions and terms show their plain Name in the confirmation;
                // other types show the tree display name.
                string name = node.ObjectType == SharedObjectTypeEnum.ObjectType.Database ||
                              node.ObjectType == SharedObjectTypeEnum.ObjectType.UserPermission ||
                              node.ObjectType == SharedObjectTypeEnum.ObjectType.Term
                    ? node.Name
                    : node.TreeDisplayName;
                if (!confirmDeletingService.ConfirmDeleting(node.ObjectType, name, node.Source, hasDomainAreaChildren,
                        DeletionSource.Repository, BrivitroDesktop.MainForm))
                    return;
            }
            else
            {
                // For several nodes the confirmation gets only the count and the first node's
                // type.
                if (!confirmDeletingService.ConfirmDeleting(dbTreeNodes.Count, dbTreeNodes[0].ObjectType,
                        hasDomainAreaChildren, DeletionSource.Repository, BrivitroDesktop.MainForm))
                    return;
            }

            CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, true);

            // Built before the delete, so the linked sources of each database node are collected
            // from the unit of work before the deletion runs; AfterDelete then updates their tree
            // nodes.
            MenuTreeAfterDeleteUpdater menuTreeAfterDeleteUpdater = new MenuTreeAfterDeleteUpdater(navigationController, dbTreeNodes);
            DeleteObjectsFromDatabase(dbTreeNodes);
            menuTreeAfterDeleteUpdater.AfterDelete();
            
            //deleting ids from our list of objects
            var suspended = metadataEditorUserControl.SuspendDrawing();

            foreach (var node in dbTreeNodes)
            {
                // Each deleted node is also removed from the in-memory menu data layer, by id and
                // type.
                navigationDataLayerController.DeleteObjectFromMenuDataLayer(node.Id, node.ObjectType);
            }

            // The navigation history update runs on a thread-pool task that is not awaited, so the
            // rest of this method goes on without waiting for it.
            _ = Task.Run(() =>
            {
                navigationHistoryController.ObjectsDeleted(
                    dbTreeNodes.Select(x => new ObjectWithIdAndType(x.Id, x.ObjectType.TypeToString())));
            });
            navigationDataLayerController.ReloadAllLinks();
            // The tree is rebuilt from the data layer without restoring the focused or expanded
            // nodes.
            navigationController.ReloadDataFromDataLayer(rememberFocusedNode: false, rememberExpandedNode: false);
            // The search database list is refreshed only when the first node is a container.
            if (dbTreeNodes[0].IsContainer)
                SearchController.RefreshSearchDatabases();

            metadataEditorUserControl.RefreshProgressIfShown();

            CommonFunctionsDatabase.SetWaitFormVisibility(BrivitroDesktop.SplashScreenManager, false);

            // Drawing is resumed only if SuspendDrawing reported true; a false or null result
            // leaves it alone.
            if (suspended == true)
                metadataEditorUserControl.ResumeDrawing();

        }

        /// <summary>
        /// For domains and areas, the id list of a node with all its children has more than one
        /// entry when the node has at least one child. Example: a domain with ids [5] gives count 1
        /// and false, and [5, 8] gives true. Other types always give false.
        /// </summary>
        private bool CheckForDomainAreaChildren(List<DBTreeNode> dbTreeNodes)
        {
            switch (dbTreeNodes[0].ObjectType)
            {
                case SharedObjectTypeEnum.ObjectType.Domain: return dbTreeNodes.Any(n => navigationDataLayerController.GetDomainWithAllChildsIds(n.Id).Count > 1);
                case SharedObjectTypeEnum.ObjectType.Area: return dbTreeNodes.Any(n => navigationDataLayerController.GetAreaWithAllChildsIds(n.Id).Count > 1);
                default: return false;
            }
        }

        private void DeleteObjectsFromDatabase(List<DBTreeNode> dbTreeNodes)
        {
            // One result covers the whole batch: on failure no node is passed to the ignoring
            // service, and on success each non-local node is.
            var result = databaseObjectDeletionService.DeleteObjects(dbTreeNodes, BrivitroDesktop.MainForm);
            foreach (DBTreeNode node in dbTreeNodes)
            {
                if (result)
                {
                    if (node.Source != UserTypeEnum.UserType.Local)
                    {
                        //if deleted, there is option to ignore after deleting database object
                        //so it's checked here
                        objectIgnoringService.AddToIgnored(node, BrivitroDesktop.MainForm);
                    }
                }
            }
        }

        #endregion /Delete from repository

        #region Delete from grid
        public void AddEventsForDeleting(SharedObjectTypeEnum.ObjectType objectType, GridView gridView, 
            DevExpress.XtraBars.Docking2010.Views.BaseDocument baseDocument, IEdit edit, BarButtonItem deleteBarButtonItem, bool isObject, 
            BindingList<int> deletedRelationsConstraintsRows = null)
        {
            // Deleted-row colouring is added even when the grid has no GridControl; the key and
            // button handlers are not.
            CommonFunctionsPanels.AddEventForColoringDeletedRows(gridView, isObject);
            if (gridView.GridControl == null)
                return;

            gridView.GridControl.ProcessGridKey +=
                (object sender, KeyEventArgs e) =>
                {
                    // Delete is ignored while a cell is being edited, so the key then acts inside
                    // the editor, and also when another handler already handled it.
                    if (e.KeyCode == Keys.Delete && !gridView.IsEditing && !e.Handled)
                    {
                        // isObject chooses the path: object grids record ids in
                        // deletedRelationsConstraintsRows, while other grids only remove rows.
                        if (isObject)
                            DeleteObjectsFromGrid(objectType, gridView, baseDocument, edit, deletedRelationsConstraintsRows);
                        else
                            DeleteFromGrid(objectType, gridView, baseDocument, edit);
                    }
                };

            // The toolbar button runs the same paths without the editing check.
            deleteBarButtonItem.ItemClick +=
                (object sender, ItemClickEventArgs e) =>
                {
                    if (isObject)
                        DeleteObjectsFromGrid(objectType, gridView, baseDocument, edit, deletedRelationsConstraintsRows);
                    else
                        DeleteFromGrid(objectType, gridView, baseDocument, edit);
                };
        }   


        private void DeleteFromGrid(SharedObjectTypeEnum.ObjectType objectType,
            GridView gridView, DevExpress.XtraBars.Docking2010.Views.BaseDocument baseDocument, IEdit edit)
        {
            if (DeleteSelectedRows(gridView, objectType))
            {
                // On success the tab page and tree nodes are given the modified title, and the
                // edit state is flagged.
                CommonFunctionsPanels.SetTabPageAndNodesTitle(true, baseDocument, objectViewer.CurrentlyOpenedDBTreeNode.ParentContainerNode,
                objectViewer.CurrentlyOpenedDBTreeNode, navigationController, null);
                edit.SetEdited();
            }
        }

        private void DeleteObjectsFromGrid(SharedObjectTypeEnum.ObjectType objectType,
            GridView gridView, DevExpress.XtraBars.Docking2010.Views.BaseDocument baseDocument, IEdit edit, BindingList<int> deletedRows)
        {
            if (DeleteSelectedObjects(gridView, deletedRows, objectType))
            {
                CommonFunctionsPanels.SetTabPageAndNodesTitle(true, baseDocument, 
                    objectViewer.CurrentlyOpenedDBTreeNode.ParentContainerNode, objectViewer.CurrentlyOpenedDBTreeNode, 
                    navigationController, null);
                edit.SetEdited();
            }
        }

        /// <summary>
        /// Panel variant: marks the control's edit state and its parent tab as modified rather than
        /// updating the tree node titles.
        /// </summary>
        public void DeleteObjectsFromGrid(SharedObjectTypeEnum.ObjectType objectType, BasePanelChildWithGrid control, 
            BindingList<int> deletedRows, SplashScreenManager splashScreenManager)
        {
            if (DeleteSelectedObjects(control, deletedRows, objectType, splashScreenManager))
            {
                control.Edit.SetEdited();
                control.SetParentTabPageAsModified();
            }
        }



        private bool DeleteSelectedRows(GridView gridView,
            SharedObjectTypeEnum.ObjectType objectType)
        {
            bool deleted = false;

            try
            {
                // The row handles are taken before confirmation so the dialog can report what will
                // be deleted.
                int[] selectedRowHandles = gridView.GetDeletedRows(false);
                if (confirmDeletingService.ConfirmDeleting(selectedRowHandles, gridView, objectType))
                {
                    // by looping from Length - 1, the rows are deleted from the last one
                    for (int i = selectedRowHandles.Length - 1; i >= 0; i--)
                    {
                        // A row leaves the grid only when IsDeletedFromDB accepts the row object.
                        if (CommonFunctionsDatabase.IsDeletedFromDB(gridView.GetRow(selectedRowHandles[i])))
                            gridView.DeleteRow(selectedRowHandles[i]);
                        deleted = true;
                    }

                    // Returns true after any confirmed pass, even if no row was removed.
                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                // Exceptions are reported with the grid's form as owner, and the method returns
                // whether the loop had reached any row before failing.
                GeneralExceptionHandling.Handle(ex, gridView?.GridControl?.FindForm());
                return deleted;
            }
        }

        /// <summary>
        /// Does not remove rows from the grid itself: it collects the selected BasicRows, adds
        /// their ids to deletedRows and hands the rows to control.AfterRowsDeleted. The finally
        /// block hides the wait form on every exit, including cancel and exceptions.
        /// </summary>
        public bool DeleteSelectedObjects(BasePanelChildWithGrid control, BindingList<int> deletedRows, SharedObjectTypeEnum.ObjectType objectType, SplashScreenManager splashScreenManager)
        {
            bool deleted = false;
            var gridView = control?.GridView;

            try
            {
                List<BasicRow> deletedRowsList = new List<BasicRow>();
                BasicRow row;

                int[] selectedRowHandles = gridView.GetDeletedRows(true);
                if (confirmDeletingService.ConfirmDeleting(selectedRowHandles, gridView, objectType))
                {
                    // The wait form is shown only for more than 10 rows: 11 selected shows it, 10
                    // does not.
                    CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, selectedRowHandles.Length > 10);
                   
                    // by looping from Length - 1, the rows are deleted from the last one
                    for (int i = selectedRowHandles.Length - 1; i >= 0; i--)
                    {
                        row = gridView.GetRow(selectedRowHandles[i]) as BasicRow;
                        // Rows that are not BasicRow are skipped, and their ids are not recorded.
                        if (row != null)
                        {
                            deletedRows.Add(row.Id);
                            deletedRowsList.Add(row);
                            deleted = true;
                        }
                    }

                    control.AfterRowsDeleted(deletedRowsList);

                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, gridView?.GridControl?.FindForm());
                return deleted;
            }
            finally
            {
                CommonFunctionsDatabase.SetWaitFormVisibility(splashScreenManager, false);
            }
        }

        /// <summary>
        /// Grid variant: removes each BasicRow from the view directly, after adding its id to the
        /// caller's deletedRows list.
        /// </summary>
        private bool DeleteSelectedObjects(GridView gridView, BindingList<int> deletedRows, SharedObjectTypeEnum.ObjectType objectType)
        {
            bool deleted = false;

            try
            {
                BasicRow row;

                int[] selectedRowHandles = gridView.GetDeletedRows(true);
                if (confirmDeletingService.ConfirmDeleting(selectedRowHandles, gridView, objectType))
                {
                    // by looping from Length - 1, the rows are deleted from the last one
                    for (int i = selectedRowHandles.Length - 1; i >= 0; i--)
                    {
                        row = gridView.GetRow(selectedRowHandles[i]) as BasicRow;
                        if (row != null)
                        {
                            deletedRows.Add(row.Id);
                            gridView.DeleteRow(selectedRowHandles[i]);
                            deleted = true;
                        }
                    }

                    return true;
                }
                else
                    return false;
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, gridView?.GridControl?.FindForm());
                return deleted;
            }
        }
        #endregion /Delete from grid
        
        /// <summary>
        /// Collects linked sources for the database nodes at construction and refreshes their tree
        /// nodes in AfterDelete.
        /// </summary>
        private class MenuTreeAfterDeleteUpdater
        {
            private readonly INavigationController navigationController;
            private readonly List<LinkedSourceObjectForMenuObject> linkedSourcesConnectedToDB = new List<LinkedSourceObjectForMenuObject>();

            public MenuTreeAfterDeleteUpdater(INavigationController navigationController, List<DBTreeNode> dbTreeNodes)
            {
                this.navigationController = navigationController;
                foreach (var node in dbTreeNodes)
                {
                    if (node.ObjectType == SharedObjectTypeEnum.ObjectType.Database)
                    {
                        try
                        {
                            // A failure while loading one database's linked sources is swallowed,
                            // so it neither stops the deletion nor drops the sources already
                            // collected.
                            var linkedSources = StaticData.UnitOfWork.LinkedSources.GetLinkedSourcesForMenuBySourceDB(node.Id);
                            linkedSourcesConnectedToDB.AddRange(linkedSources);
                        }
                        catch { }
                    }
                }
            }

            public void AfterDelete()
            {
                if (linkedSourcesConnectedToDB == null)
                    return;

                foreach (var linkedSource in linkedSourcesConnectedToDB)
                {
                    try
                    {
                        // Each linked source is updated on its own, so a failure on one does not
                        // stop the rest.
                        LinkedSourcesHelper.UpdateLinkedSourceTreeNode(null, navigationController, linkedSource.Id, linkedSource.ObjectTypeEnum);
                    }
                    catch { }
                }
            }
        }
    }
}
