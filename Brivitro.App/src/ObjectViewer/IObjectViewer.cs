/*
 * Exposes what the object viewer has open, both as a DBTreeNode and as a DevExpress TreeListNode,
 * and whether the ERD is visible. The remaining methods are change callbacks for lookups, terms,
 * domains and linked objects; only AfterRenamingNode passes the node involved.
 */
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;

namespace Brivitro.App.ObjectViewer
{
    public interface IObjectViewer
    {
        MenuTree.DBTreeNode CurrentlyOpenedDBTreeNode { get; }
        TreeListNode CurrentlyOpenedTreeListNode { get; }
        bool IsERDVisible { get; }

        void ColumnLinkedToLookup();
        void IncludeNestedChanged();
        void TermsTypeChanged();
        void RefreshLinkableContainerLinkedObjects();
        void ObjectsLinkedToTerm();
        void ObjectsLinkToLookup();
        void AfterRenamingNode(MenuTree.DBTreeNode dbTreeNode);
        void DomainTypeChanged();
    }
}
