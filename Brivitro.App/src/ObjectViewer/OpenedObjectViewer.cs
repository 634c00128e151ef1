using Brivitro.App.Forms;
using Brivitro.App.MenuTree;
using DevExpress.XtraTreeList.Nodes;

namespace Brivitro.App.ObjectViewer
{
    /// <summary>
    /// The object pane of the main control: the node it has open, and the reload of the shown
    /// object after related data changed elsewhere (links, term types, domain types, renames).
    /// </summary>
    public class OpenedObjectViewer : IObjectViewer
    {
        public DBTreeNode CurrentlyOpenedDBTreeNode { get; private set; }
        public TreeListNode CurrentlyOpenedTreeListNode { get; private set; }
        /// <summary>
        /// Follows the ERD group the open panel shows (MetadataEditorUserControl.SetERDGroupVisibility).
        /// </summary>
        public bool IsERDVisible { get; set; }

        /// <summary>
        /// Records the node the main control opened; a tree node gives its DBTreeNode as well.
        /// </summary>
        public void Open(DBTreeNode dbTreeNode, TreeListNode treeListNode = null)
        {
            CurrentlyOpenedTreeListNode = treeListNode;
            CurrentlyOpenedDBTreeNode = treeListNode?.ToDBTreeNode() ?? dbTreeNode;
        }

        public void Close()
        {
            CurrentlyOpenedTreeListNode = null;
            CurrentlyOpenedDBTreeNode = null;
            IsERDVisible = false;
        }

        public void ColumnLinkedToLookup() => ReloadOpenedObject();
        public void IncludeNestedChanged() => ReloadOpenedObject();
        public void TermsTypeChanged() => ReloadOpenedObject();
        public void RefreshLinkableContainerLinkedObjects() => ReloadOpenedObject();
        public void ObjectsLinkedToTerm() => ReloadOpenedObject();
        public void ObjectsLinkToLookup() => ReloadOpenedObject();
        public void DomainTypeChanged() => ReloadOpenedObject();

        /// <summary>
        /// A renamed open object gets its new name in the path above the pane.
        /// </summary>
        public void AfterRenamingNode(DBTreeNode dbTreeNode)
        {
            if (dbTreeNode?.IsRepresentingSameObject(CurrentlyOpenedDBTreeNode) == true)
            {
                BrivitroDesktop.MainForm?.SetBreadCrumb(dbTreeNode);
            }
        }

        private static void ReloadOpenedObject()
        {
            BrivitroDesktop.MainControl?.GetVisibleSummaryUserControl()?.RefreshData();
        }
    }
}
