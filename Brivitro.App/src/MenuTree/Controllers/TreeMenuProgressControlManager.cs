/*
 * Supplies the editors for, and controls the painting of, the "progress" column in menu tree
 * lists. The constructor builds eight progress-bar editors from the current skin: a finished-look
 * and a loading-look variant for each of four node categories (database-like, area, folder, other
 * object). One of the three AddEvents methods attaches a pair of handlers to a tree. The cell-edit
 * handler picks one of the eight editors from the node's object type and progress value. The draw
 * handler paints a background strip, or suppresses the cell, depending on the node and on the
 * progress settings read from the shared IMenuProgressController at paint time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Extensions;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Brivitro.App.Enums;
using Brivitro.App.Helpers.Enums;
using Brivitro.App.MenuTree.Controls;
using Brivitro.App.Tools.UI;
using Brivitro.DataProcessing.Synchronize.Classes;
using Brivitro.Shared.Enums;

namespace Brivitro.App.MenuTree.Controllers
{
    /// <summary>
    /// Each instance owns its eight editors, so trees wired through the same instance share the
    /// same editor objects.
    /// </summary>
    public class TreeMenuProgressControlManager
    {
        /// <summary>
        /// The first four fields are the finished-look editors, used when progress is not strictly
        /// between 0 and 100.
        /// </summary>
        private readonly RepositoryItemProgressBar progressDatabaseRepositoryItem;
        private readonly RepositoryItemProgressBar progressAreaRepositoryItem;
        private readonly RepositoryItemProgressBar progressFolderRepositoryItem;
        private readonly RepositoryItemProgressBar progressSimpleObjectRepositoryItem;
        /// <summary>
        /// The last four fields are the loading-look editors, used while progress is strictly
        /// between 0 and 100.
        /// </summary>
        private readonly RepositoryItemProgressBar progressLoadingDatabaseRepositoryItem;
        private readonly RepositoryItemProgressBar progressLoadingAreaRepositoryItem;
        private readonly RepositoryItemProgressBar progressLoadingFolderRepositoryItem;
        private readonly RepositoryItemProgressBar progressLoadingSimpleObjectRepositoryItem;
        /// <summary>
        /// This is read on every draw, so changes to its visibility, progress type or custom field
        /// flags affect the next repaint without re-wiring any handler.
        /// </summary>
        private readonly IMenuProgressController menuProgressController;
        /// <summary>
        /// This padding is shared by every bar and is also applied to the background rectangle in
        /// CustomDrawNodeCellProgress, so the filled strip lines up exactly with the bar drawn over
        /// it.
        /// </summary>
        static Padding progressPadding = new Padding(0, 2, 4, 2);

        /// <summary>
        /// Skin colors are read once here, so a skin change after construction does not recolor
        /// these editors.
        /// </summary>
        public TreeMenuProgressControlManager(IMenuProgressController menuProgressController)
        {
            progressDatabaseRepositoryItem = PrepareRepositoryItemProgressBar("progressDatabaseRepositoryItem",
                SkinsManager.CurrentSkin.ProgressContainerCompleteBarColor);
            progressAreaRepositoryItem = PrepareRepositoryItemProgressBar("progressAreaRepositoryItem",
                SkinsManager.CurrentSkin.ProgressAreaCompleteBarColor);
            progressFolderRepositoryItem = PrepareRepositoryItemProgressBar("progressFolderRepositoryItem",
                SkinsManager.CurrentSkin.ProgressFolderCompleteBarColor);
            progressSimpleObjectRepositoryItem = PrepareRepositoryItemProgressBar("progressSimpleObjectRepositoryItem",
                SkinsManager.CurrentSkin.ProgressObjectCompleteBarColor);

            progressLoadingDatabaseRepositoryItem = PrepareRepositoryItemProgressBar(
                "progressLoadingDatabaseRepositoryItem", SkinsManager.CurrentSkin.ProgressContainerLoadingBarColor);
            progressLoadingAreaRepositoryItem =
                PrepareRepositoryItemProgressBar("progressLoadingAreaRepositoryItem",
                    SkinsManager.CurrentSkin.ProgressAreaLoadingBarColor);
            progressLoadingFolderRepositoryItem = PrepareRepositoryItemProgressBar("progressLoadingFolderRepositoryItem",
                SkinsManager.CurrentSkin.ProgressFolderLoadingBarColor);
            progressLoadingSimpleObjectRepositoryItem =
                PrepareRepositoryItemProgressBar("progressLoadingSimpleObjectRepositoryItem",
                    SkinsManager.CurrentSkin.ProgressObjectLoadingBarColor);

            this.menuProgressController = menuProgressController;
        }

        /// <summary>
        /// Builds a flat, broken-style bar that shows its title text, insets it by progressPadding
        /// and fills it with one solid color.
        /// </summary>
        private static RepositoryItemProgressBar PrepareRepositoryItemProgressBar(string name, Color color)
        {
            RepositoryItemProgressBar repositoryItemProgressBar = new RepositoryItemProgressBar()
            {
                Name = name,
                LookAndFeel = { Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat, UseDefaultLookAndFeel = false },
                ProgressPadding = progressPadding,
                ProgressViewStyle = DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken,
                ShowTitle = true
            };
            // Setting StartColor and EndColor to the same value gives a solid fill with no
            // gradient.
            repositoryItemProgressBar.StartColor = repositoryItemProgressBar.EndColor = color;
            return repositoryItemProgressBar;
        }

        /// <summary>
        /// Returns a new array on each call, holding the same eight editor instances in a fixed
        /// order: the four finished editors, then the four loading editors.
        /// </summary>
        public RepositoryItem[] GetAllRepositoryProgressBars()
        {
            RepositoryItem[] items =
            [
                progressDatabaseRepositoryItem,
                progressAreaRepositoryItem,
                progressFolderRepositoryItem,
                progressSimpleObjectRepositoryItem,
                progressLoadingDatabaseRepositoryItem,
                progressLoadingAreaRepositoryItem,
                progressLoadingFolderRepositoryItem,
                progressLoadingSimpleObjectRepositoryItem
            ];
            return items;
        }

        /// <summary>
        /// Every call subscribes another pair of handlers to the tree, and nothing in this class
        /// unsubscribes them. This variant maps every object type to an editor.
        /// </summary>
        public void AddEvents(MenuTreeList treeList)
        {
            treeList.CustomNodeCellEdit += (s, e) => AssignProperProgressEdit(e);
            treeList.CustomDrawNodeCell += (s, e) => CustomDrawNodeCellProgress(s as MenuTreeList, e);
        }

        private void AssignProperProgressEdit(GetCustomNodeCellEditEventArgs e)
        {
            // Cells outside the "progress" column keep their default editor. A null column also
            // returns here, because the null-conditional comparison gives null, which is not equal
            // to "progress".
            if (e.Column?.FieldName != "progress")
            {
                return;
            }
            
            // The direct cast requires every data record in the tree to be a DBTreeNode.
            DBTreeNode dbNode = (DBTreeNode)e.Node.TreeList.GetDataRecordByNode(e.Node);
            // The check is strict on both ends. For example, 0 selects the finished editor, 37
            // selects the loading editor and 100 selects the finished editor again. A
            // ProgressValue without a value also fails the comparison and gets the finished
            // editor.
            var shouldShowLoading = dbNode.ProgressValue > 0 && dbNode.ProgressValue < 100;
            switch (dbNode.ObjectType)
            {
                // Database, Glossary and Repository share the container colors.
                case SharedObjectTypeEnum.ObjectType.Database:
                case SharedObjectTypeEnum.ObjectType.Glossary:
                case SharedObjectTypeEnum.ObjectType.Repository:
                    e.RepositoryItem = shouldShowLoading
                        ? progressLoadingDatabaseRepositoryItem
                        : progressDatabaseRepositoryItem;
                    break;
                case SharedObjectTypeEnum.ObjectType.Area:
                    e.RepositoryItem =
                        shouldShowLoading ? progressLoadingAreaRepositoryItem : progressAreaRepositoryItem;
                    break;
                case SharedObjectTypeEnum.ObjectType.FolderTreeFolder:
                case SharedObjectTypeEnum.ObjectType.FolderTagFolder:
                case SharedObjectTypeEnum.ObjectType.FolderFolder:
                case SharedObjectTypeEnum.ObjectType.FolderTermFolder:
                    e.RepositoryItem = shouldShowLoading
                        ? progressLoadingFolderRepositoryItem
                        : progressFolderRepositoryItem;
                    break;
                // Any type not listed above, including Area when not matched earlier, falls to the
                // simple-object pair.
                default:
                    e.RepositoryItem = shouldShowLoading
                        ? progressLoadingSimpleObjectRepositoryItem
                        : progressSimpleObjectRepositoryItem;
                    break;
            }
        }
        
        /// <summary>
        /// Wires the containers variant of the editor choice together with the same draw handler
        /// that the other two AddEvents methods use.
        /// </summary>
        public void AddEventsForContainersTree(MenuTreeList treeList)
        {
            treeList.CustomNodeCellEdit += (s, e) => AssignProperProgressEditForContainers(e);
            treeList.CustomDrawNodeCell += (s, e) => CustomDrawNodeCellProgress(s as MenuTreeList, e);
        }
        /// <summary>
        /// Wires the content variant of the editor choice, which only tells folders apart from
        /// other objects.
        /// </summary>
        public void AddEventsForContentTree(MenuTreeList treeList)
        {
            treeList.CustomNodeCellEdit += (s, e) => AssignProperProgressEditForContent(e);
            treeList.CustomDrawNodeCell += (s, e) => CustomDrawNodeCellProgress(s as MenuTreeList, e);
        }

        /// <summary>
        /// This has no default branch. Node types other than database-like, area and folder nodes
        /// leave e.RepositoryItem unchanged.
        /// </summary>
        private void AssignProperProgressEditForContainers(GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column?.FieldName != "progress")
            {
                return;
            }

            DBTreeNode dbNode = (DBTreeNode)e.Node.TreeList.GetDataRecordByNode(e.Node);
            var shouldShowLoading = dbNode.ProgressValue > 0 && dbNode.ProgressValue < 100;
            switch (dbNode.ObjectType)
            {
                case SharedObjectTypeEnum.ObjectType.Database:
                case SharedObjectTypeEnum.ObjectType.Glossary:
                case SharedObjectTypeEnum.ObjectType.Repository:
                    e.RepositoryItem = shouldShowLoading
                        ? progressLoadingDatabaseRepositoryItem
                        : progressDatabaseRepositoryItem;
                    break;
                case SharedObjectTypeEnum.ObjectType.Area:
                    e.RepositoryItem = shouldShowLoading ? progressLoadingAreaRepositoryItem : progressAreaRepositoryItem;
                    break;
                case SharedObjectTypeEnum.ObjectType.FolderTreeFolder:
                case SharedObjectTypeEnum.ObjectType.FolderTagFolder:
                case SharedObjectTypeEnum.ObjectType.FolderFolder:
                case SharedObjectTypeEnum.ObjectType.FolderTermFolder:
                    e.RepositoryItem = shouldShowLoading
                        ? progressLoadingFolderRepositoryItem
                        : progressFolderRepositoryItem;
                    break;
            }
        }
        /// <summary>
        /// Folder types get the folder pair. Everything else, including databases and areas, gets
        /// the simple-object pair.
        /// </summary>
        private void AssignProperProgressEditForContent(GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column?.FieldName != "progress")
            {
                return;
            }

            DBTreeNode dbNode = (DBTreeNode)e.Node.TreeList.GetDataRecordByNode(e.Node);
            var shouldShowLoading = dbNode.ProgressValue > 0 && dbNode.ProgressValue < 100;
            switch (dbNode.ObjectType)
            {
                case SharedObjectTypeEnum.ObjectType.FolderTreeFolder:
                case SharedObjectTypeEnum.ObjectType.FolderTagFolder:
                case SharedObjectTypeEnum.ObjectType.FolderFolder:
                case SharedObjectTypeEnum.ObjectType.FolderTermFolder:
                    e.RepositoryItem = shouldShowLoading
                        ? progressLoadingFolderRepositoryItem
                        : progressFolderRepositoryItem;
                    break;
                default:
                    e.RepositoryItem = shouldShowLoading
                        ? progressLoadingSimpleObjectRepositoryItem
                        : progressSimpleObjectRepositoryItem;
                    break;
            }
        }
        
        /// <summary>
        /// Setting e.Handled to true stops the tree's default drawing, so the cell is left empty,
        /// or shows only the background strip when one was filled earlier. Returning without
        /// setting it lets the assigned progress editor draw normally.
        /// </summary>
        private void CustomDrawNodeCellProgress(MenuTreeList menuTreeList, CustomDrawNodeCellEventArgs e)
        {
            // When progress is hidden, no cell is touched here and default drawing proceeds.
            if (!menuProgressController.ProgressIsVisible)
                return;

            if (e.Column?.FieldName == "progress")
            {
                // Unlike the edit handlers, this uses a safe cast, so records that are not
                // DBTreeNode are skipped quietly.
                DBTreeNode dbNode = menuTreeList.GetDataRecordByNode(e.Node) as DBTreeNode;
                if (dbNode == null)
                    return;
                
                // The background strip is filled for values from 0 up to, but not including, 100.
                // For example, 0 and 99.5 get a strip and 100 does not. The fill happens before
                // any suppression below, so a suppressed cell can still show this strip.
                if (e.CellValue != null && Convert.ToDouble(e.CellValue) >= 0 && Convert.ToDouble(e.CellValue) < 100)
                    e.Cache.FillRectangle(SkinsManager.CurrentSkin.ProgressBarBackgroundColor, e.Bounds.ApplyPadding(progressPadding));
                
                // A null value only suppresses drawing for failed synchronization or welcome
                // documentation nodes. Other null-valued cells go on to the checks below.
                if (e.CellValue == null)
                {
                    if (dbNode == null || dbNode.SynchronizeState == SynchronizeStateEnum.SynchronizeState.Failed || dbNode.IsWelcomeDocumentation)
                    {
                        e.Handled = true;
                    }
                }
                    
                // These three checks apply to every progress type, and each of them ends the
                // handler early.
                if (NodeIsEmptyFolder(dbNode) || NodeIsEmptyContainer(dbNode) || NodeIsLinkedSourceOrFolder(dbNode))
                {
                    // never draw node progress if folder is empty or container with no objects
                    e.Handled = true;
                    return;
                }

                // In table-and-column mode, cells are suppressed for glossaries, terms, lookups
                // and their folders, and for regular objects, or folders of them, whose type has
                // no table-and-column progress.
                if (menuProgressController.ProgressType.Type == ProgressTypeEnum.TablesAndColumns)
                {
                    if (NodeIsGlossaryOrTermOrFolder(dbNode) || NodeIsRegularObjectWithoutTableAndColumnProgress(dbNode) || NodeIsFolderContainingRegularObjectsWithoutTableAndColumnProgress(dbNode)
                    || NodeIsLookupOrFolder(dbNode))
                    {
                        e.Handled = true;
                        return;
                    }
                }
                
                // In custom-field mode, a node with no progress value, or one whose relevant
                // visibility flags are all off, is suppressed. Other progress types reach none of
                // these branches and draw normally.
                if (menuProgressController.ProgressType.Type == ProgressTypeEnum.SelectedCustomField)
                {
                    if (!dbNode.ProgressValue.HasValue || NodeIsTableLikeWithDisabledCFVisibility((dbNode))
                    || NodeIsProcedureLikeWithDisabledCFVisibility((dbNode))
                    || NodeIsReportLikeWithDisabledCFVisibility((dbNode))
                    || NodeIsLookupWithDisabledCFVisibility((dbNode)))
                    {
                        e.Handled = true;
                    }
                    
                }
            }
        }

        /// <summary>
        /// A folder counts here only when its contained type is Term.
        /// </summary>
        private bool NodeIsGlossaryOrTermOrFolder(DBTreeNode dbNode)
        {
            return dbNode.ObjectType == SharedObjectTypeEnum.ObjectType.Term ||
                   dbNode.ObjectType == SharedObjectTypeEnum.ObjectType.Glossary ||
                   (dbNode.IsFolder && dbNode.ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.Term);
        }
        
        /// <summary>
        /// The explicit comparison with true also covers a nullable IsRegularObject, where a null
        /// value reads as not regular.
        /// </summary>
        private bool NodeIsRegularObjectWithoutTableAndColumnProgress(DBTreeNode dbNode)
        {
            return ObjectTypeHelper.GetSupport(dbNode.ObjectType).IsRegularObject == true
                && !ObjectTypeHelper.GetUISupport(dbNode.ObjectType).HasTablesAndColumnsProgress;
        }

        /// <summary>
        /// Returns false for non-folders and for folders of non-regular types. Otherwise it returns
        /// whether the contained type lacks table-and-column progress.
        /// </summary>
        private bool NodeIsFolderContainingRegularObjectsWithoutTableAndColumnProgress(DBTreeNode dbNode)
        {
            if (dbNode.IsFolder)
                if (ObjectTypeHelper.GetSupport(dbNode.ContainedObjectsObjectType).IsRegularObject == true)
                    return !ObjectTypeHelper.GetUISupport(dbNode.ContainedObjectsObjectType)
                        .HasTablesAndColumnsProgress;

            return false;
        }

        private bool NodeIsLookupOrFolder(DBTreeNode dbNode)
        {
            return dbNode.ObjectType == SharedObjectTypeEnum.ObjectType.Lookup ||
                   (dbNode.IsFolder && dbNode.ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.Lookup);
        }
        
        /// <summary>
        /// A folder is empty when it has no child nodes, or when its progress object holds zero
        /// total points even though it has children. The property pattern also yields false for a
        /// null node.
        /// </summary>
        private bool NodeIsEmptyFolder(DBTreeNode dbNode)
        {
            return dbNode is { IsFolder: true } && (dbNode.Nodes.Count == 0 || dbNode.ProgressObject.TotalPoints == 0);
        }
        
        /// <summary>
        /// A container is treated as empty purely by its point total, whatever its child count.
        /// </summary>
        private bool NodeIsEmptyContainer(DBTreeNode dbNode)
        {
            return dbNode is { IsContainer: true } && dbNode.ProgressObject.TotalPoints == 0;
        }

        private bool NodeIsLinkedSourceOrFolder(DBTreeNode dbNode)
        {
            return dbNode.ObjectType == SharedObjectTypeEnum.ObjectType.LinkedSource ||
                   (dbNode.IsFolder && dbNode.ContainedObjectsObjectType == SharedObjectTypeEnum.ObjectType.LinkedSource);
        }
        
        /// <summary>
        /// For a folder, the contained object type decides, so a folder of tables is judged like a
        /// table.
        /// </summary>
        private bool NodeIsTableLikeWithDisabledCFVisibility(DBTreeNode dbNode)
        {
            var objectType = (dbNode.IsFolder ? dbNode.ContainedObjectsObjectType : dbNode.ObjectType);
            var objectTypeSupport = ObjectTypeHelper.GetSupport(objectType);
            // Trigger, key and relation flags only count when the type supports that feature. For
            // example, a table type without triggers, with column and table visibility off, and
            // with key and relation visibility off, returns true even if TriggerVisibility is on.
            if (SharedObjectTypeEnum.IsTableLikeObject((objectType)))
            {
                // return true if nothing is checked
                return !menuProgressController.ProgressType.CustomField.ColumnVisibility
                       && !menuProgressController.ProgressType.CustomField.TableVisibility
                       && (!objectTypeSupport.HasTriggers || !menuProgressController.ProgressType.CustomField.TriggerVisibility)
                       && (!objectTypeSupport.HasUniqueKeys || !menuProgressController.ProgressType.CustomField.KeyVisibility)
                       && (!objectTypeSupport.HasRelations || !menuProgressController.ProgressType.CustomField.RelationVisibility);
            }

            return false;
        }
        
        /// <summary>
        /// This checks the node's own type only, so a folder of procedures never matches here.
        /// </summary>
        private bool NodeIsProcedureLikeWithDisabledCFVisibility(DBTreeNode dbNode)
        {
            return SharedObjectTypeEnum.IsProcedureLikeObject((dbNode.ObjectType)) && (!menuProgressController.ProgressType.CustomField.ProcedureVisibility
                   && !menuProgressController.ProgressType.CustomField.ParameterVisibility);
        }
        
        /// <summary>
        /// Column visibility counts for report-like objects as well, so turning on column
        /// visibility alone keeps reports drawn.
        /// </summary>
        private bool NodeIsReportLikeWithDisabledCFVisibility(DBTreeNode dbNode)
        {
            return SharedObjectTypeEnum.IsReportLikeObject((dbNode.ObjectType)) && (!menuProgressController.ProgressType.CustomField.ReportVisibility
                && !menuProgressController.ProgressType.CustomField.ColumnVisibility
                && !menuProgressController.ProgressType.CustomField.ParameterVisibility);
        }
        
        /// <summary>
        /// This matches only nodes whose own type is Lookup, and only when both lookup flags are
        /// off.
        /// </summary>
        private bool NodeIsLookupWithDisabledCFVisibility(DBTreeNode dbNode)
        {
            return dbNode.ObjectType == SharedObjectTypeEnum.ObjectType.Lookup &&
                   (!menuProgressController.ProgressType.CustomField.LookupVisibility
                    && !menuProgressController.ProgressType.CustomField.LookupValueVisibility);
        }
    }
}
