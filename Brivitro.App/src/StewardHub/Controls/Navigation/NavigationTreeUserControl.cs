using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using Brivitro.App.Tools.Exceptions;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace Brivitro.App.StewardHub.Controls.Navigation
{
    /// <summary>
    /// The Steward Hub's navigation tree: categories and their options on the left, the view of
    /// the focused option on the right.
    /// </summary>
    public class NavigationTreeUserControl : XtraUserControl
    {
        private readonly TreeList navigationTreeList;
        private readonly Panel optionViewPanel;
        private CancellationTokenSource cancellationTokenSource;

        public NavigationTreeUserControl()
        {
            navigationTreeList = new TreeList { Dock = DockStyle.Left, Width = 280 };
            navigationTreeList.Columns.AddField(nameof(StewardHubNavigationNode.DisplayName)).Visible = true;
            navigationTreeList.FocusedNodeChanged += NavigationTreeList_FocusedNodeChanged;

            optionViewPanel = new Panel { Dock = DockStyle.Fill };

            Controls.Add(optionViewPanel);
            Controls.Add(navigationTreeList);
        }

        public void SetDataSource(StewardHubNavigationNodeCollection nodes)
        {
            navigationTreeList.DataSource = nodes;
            navigationTreeList.ExpandAll();
        }

        /// <summary>
        /// The tree node of the navigation node with the given menu id; null when there is none.
        /// </summary>
        public TreeListNode FindNode(int nodeId)
        {
            return navigationTreeList.GetNodeList()
                .FirstOrDefault(x => (navigationTreeList.GetDataRecordByNode(x) as StewardHubNavigationNode)?.MenuId == nodeId);
        }

        /// <summary>
        /// Focuses the node and shows its option view, handing it the parameter. A missing or
        /// disabled node opens nothing.
        /// </summary>
        public async Task LoadAndOpenNodeAsync(TreeListNode treeListNode, object parameter)
        {
            if (treeListNode == null)
            {
                return;
            }

            if (navigationTreeList.FocusedNode != treeListNode)
            {
                navigationTreeList.FocusedNodeChanged -= NavigationTreeList_FocusedNodeChanged;
                navigationTreeList.FocusedNode = treeListNode;
                navigationTreeList.FocusedNodeChanged += NavigationTreeList_FocusedNodeChanged;
            }

            if (navigationTreeList.GetDataRecordByNode(treeListNode) is not StewardHubNavigationNode navigationNode
                || !navigationNode.Enabled)
            {
                return;
            }

            var optionView = navigationNode.BoundedControl;
            optionViewPanel.Controls.Clear();
            optionView.Dock = DockStyle.Fill;
            optionViewPanel.Controls.Add(optionView);

            // Loading a new node cancels what the previous one was still loading.
            cancellationTokenSource?.Cancel();
            cancellationTokenSource = new CancellationTokenSource();
            await optionView.SetParametersAsync(parameter, cancellationTokenSource);
        }

        private async void NavigationTreeList_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            try
            {
                await LoadAndOpenNodeAsync(e.Node, null);
            }
            catch (Exception ex)
            {
                GeneralExceptionHandling.Handle(ex, "Error while opening Steward Hub option", FindForm());
            }
        }
    }
}
