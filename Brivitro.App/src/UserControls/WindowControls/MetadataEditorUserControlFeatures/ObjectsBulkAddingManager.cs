/*
 * Bulk-adds table-like objects or terms under a tree node through modal dialogs, then opens the
 * first new object in navigation. BulkAddObjects picks the path by object type. Each path first
 * asks the editor control to resolve pending changes and stops if that is declined. After the
 * dialog returns OK, the form itself performs the insert. This class then handles the wait form,
 * the navigation reload and node opening, and the progress refresh.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Brivitro.App.Data.MetadataServer;
using Brivitro.App.Forms;
using Brivitro.App.History.Services;
using Brivitro.App.MenuTree;
using Brivitro.App.MenuTree.Controllers;
using Brivitro.App.Tools;
using Brivitro.App.Workflows.Controllers;
using Brivitro.Shared.Enums;

namespace Brivitro.App.UserControls.WindowControls.MetadataEditorUserControlFeatures
{
    public class ObjectsBulkAddingManager : IObjectsBulkAddingManager
    {
        /// <summary>
        /// Read through the provider on every access, so whatever main control the provider holds
        /// at call time is used.
        /// </summary>
        private IMetadataEditorUserControl MetadataEditorUserControl => metadataEditorUserControlProvider.MainControl;

        private readonly IMetadataEditorUserControlProvider metadataEditorUserControlProvider;
        private readonly INavigationDataLayerController navigationDataLayerController;
        private readonly INavigationController navigationController;
        private readonly IMenuProgressController menuProgressController;
        private readonly IWorkflowsDataController workflowsDataController;
        private readonly IUnitOfWork unitOfWork;
        private readonly IHistoryInserterService historyInserterService;
        private readonly IHistoryService historyService;

        public ObjectsBulkAddingManager(IMetadataEditorUserControlProvider metadataEditorUserControlProvider,
            INavigationDataLayerController navigationDataLayerController,
            INavigationController navigationController,
            IMenuProgressController menuProgressController,
            IWorkflowsDataController workflowsDataController,
            IUnitOfWork unitOfWork,
            IHistoryInserterService historyInserterService,
            IHistoryService historyService)
        {
            this.metadataEditorUserControlProvider = metadataEditorUserControlProvider;
            this.navigationDataLayerController = navigationDataLayerController;
            this.navigationController = navigationController;
            this.menuProgressController = menuProgressController;
            this.workflowsDataController = workflowsDataController;
            this.unitOfWork = unitOfWork;
            this.historyInserterService = historyInserterService;
            this.historyService = historyService;
        }

        public void BulkAddObjects(DBTreeNode invokingNode, SharedObjectTypeEnum.ObjectType typeOfObjectsThatWillBeBulkAdded)
        {
            if (SharedObjectTypeEnum.IsTableLikeObject(typeOfObjectsThatWillBeBulkAdded))
                BulkAddTables(typeOfObjectsThatWillBeBulkAdded, invokingNode);
            // Types that are neither table-like nor Term do nothing.
            if (typeOfObjectsThatWillBeBulkAdded == SharedObjectTypeEnum.ObjectType.Term)
                BulkAddTerms(invokingNode);
        }

        public void BulkAddTables(SharedObjectTypeEnum.ObjectType? objectType, DBTreeNode invokingDBNode)
        {
            if (!MetadataEditorUserControl.ContinueAfterPossibleChanges())
                return;
            
            AddBulkTablesForm bulkTablesForm;
            // A null type falls back to the kind of object the invoking node contains; the later
            // objectType.Value calls rely on this.
            objectType ??= invokingDBNode.ContainedObjectsObjectType;
            bulkTablesForm = new AddBulkTablesForm(invokingDBNode.ContainerId, objectType.Value, navigationDataLayerController, historyInserterService, historyService);
            if (bulkTablesForm.ShowDialog() == DialogResult.OK)
            {
                // The wait form is shown only around the insert, not while the dialog is open.
                MetadataEditorUserControl.SetWaitFormVisibility(true);
                bulkTablesForm.Insert();
                MetadataEditorUserControl.SetWaitFormVisibility(false);
                // With no columns in the form, navigation and progress are left untouched.
                if (bulkTablesForm.Columns.Count == 0)
                    return;
                // Opens the first table that received an id; if none has one, FirstOrDefault
                // passes 0.
                navigationController.OpenObjectNode(invokingDBNode.ContainerId, invokingDBNode.ContainerClass, 
                    bulkTablesForm.Inserter.Tables.Where(x => x.TableId.HasValue).Select(x => x.TableId.Value).FirstOrDefault(), objectType.Value);
                
                foreach (var model in bulkTablesForm.Inserter.Tables)
                {
                    // Every table in the inserter is refreshed, and a table without an id is
                    // refreshed with -1.
                    MetadataEditorUserControl.RefreshObjectProgress(false, model.TableId.GetValueOrDefault(-1), objectType.Value);
                }
            }
        }

        public void BulkAddTerms(DBTreeNode invokingNode)
        {
            if (!MetadataEditorUserControl.ContinueAfterPossibleChanges())
                return;
            using (AddBulkTermsForm bulkTermsForm = new AddBulkTermsForm(invokingNode.ContainerId, unitOfWork, workflowsDataController, 
                       BrivitroDesktop.CustomFieldsSupport, historyInserterService))
            {
                if (bulkTermsForm.ShowDialog() != DialogResult.OK)
                    return;
                // The editor's parent form is passed as owner for anything the insert shows.
                bulkTermsForm.Insert(MetadataEditorUserControl.FindForm());
                // The whole tree is reloaded before opening a node so that the new terms are
                // present; the menu's current progress visibility and type are passed through.
                navigationController.ReloadWholeNavigation(true, menuProgressController.ProgressIsVisible,
                    menuProgressController.ProgressType, true, true, true);
                // Opens the first term flagged as inserted, or id 0 if none was.
                navigationController.OpenObjectNode(invokingNode.ContainerId, invokingNode.ContainerClass, 
                    bulkTermsForm.TermsList.Where(x => x.IsInserted).Select(x => x.InsertedId.Value).FirstOrDefault(), SharedObjectTypeEnum.ObjectType.Term);
            }
        }
    }
}
