/*
 * Keeps each tree node's check box in step with its element's Checked flag. The element list is
 * what counts: setting DataSource or RootCheckBoxVisible copies Checked values onto the nodes, and
 * a user check copies the node's state back and raises CheckedElementsChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;

namespace Brivitro.App.UserControls.ObjectsTree
{
    /// <summary>
    /// A tree of objects with check boxes: elements hang under the element whose IdForTree equals
    /// their ParentIdForTree, and checking a node sets its element's Checked.
    /// </summary>
    public class ObjectsTreeUserControl : XtraUserControl
    {
        private readonly TreeList treeList;
        private List<ObjectsTreeElement> dataSource = new List<ObjectsTreeElement>();
        private bool rootCheckBoxVisible = true;

        /// <summary>
        /// Raised after the user checked or unchecked an element.
        /// </summary>
        public event EventHandler CheckedElementsChanged;

        public ObjectsTreeUserControl()
        {
            treeList = new TreeList
            {
                Dock = DockStyle.Fill,
                KeyFieldName = nameof(ObjectsTreeElement.IdForTree),
                ParentFieldName = nameof(ObjectsTreeElement.ParentIdForTree)
            };
            treeList.Columns.AddVisible(nameof(ObjectsTreeElement.Title));
            treeList.OptionsView.ShowCheckBoxes = true;
            treeList.AfterCheckNode += TreeList_AfterCheckNode;
            Controls.Add(treeList);
        }

        /// <summary>
        /// Whether top-level elements can be checked too.
        /// </summary>
        public bool RootCheckBoxVisible
        {
            get => rootCheckBoxVisible;
            set
            {
                rootCheckBoxVisible = value;
                ApplyCheckedStates();
            }
        }

        public List<ObjectsTreeElement> DataSource
        {
            get => dataSource;
            set
            {
                // A null list becomes an empty one, so CheckedElements and ApplyCheckedStates
                // never read null.
                dataSource = value ?? new List<ObjectsTreeElement>();
                treeList.DataSource = dataSource;
                // Runs after the grid is bound, so the node list it walks is built from the new
                // elements rather than the old ones.
                ApplyCheckedStates();
                treeList.ExpandAll();
            }
        }

        /// <summary>
        /// Read afresh each time it is enumerated, and includes checked elements at every level.
        /// </summary>
        public IEnumerable<ObjectsTreeElement> CheckedElements => dataSource.Where(x => x.Checked);

        private void ApplyCheckedStates()
        {
            foreach (var node in treeList.GetNodeList())
            {
                if (treeList.GetDataRecordByNode(node) is ObjectsTreeElement element)
                {
                    // This clears the element's own flag, not just the box, so setting
                    // RootCheckBoxVisible back to true later leaves those top-level elements
                    // unchecked.
                    if (!rootCheckBoxVisible && node.Level == 0)
                    {
                        element.Checked = false;
                    }

                    node.Checked = element.Checked;
                }
            }
        }

        private void TreeList_AfterCheckNode(object sender, NodeEventArgs e)
        {
            if (treeList.GetDataRecordByNode(e.Node) is not ObjectsTreeElement element)
            {
                return;
            }

            // Top-level elements cannot be checked when their check boxes are hidden.
            if (!rootCheckBoxVisible && e.Node.Level == 0)
            {
                // The element keeps its previous Checked value and no change event is raised.
                e.Node.Checked = false;
                return;
            }

            element.Checked = e.Node.Checked;
            CheckedElementsChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
