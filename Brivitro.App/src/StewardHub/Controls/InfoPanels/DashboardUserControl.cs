using Brivitro.App.StewardHub.Controls.OptionViews;
using Brivitro.App.StewardHub.Models.Nodes.BaseNodes;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Brivitro.App.StewardHub.Controls.InfoPanels
{
    /// <summary>
    /// The dashboard shown for a category node of the steward hub: the node's dashboard items,
    /// one under another, in the order the node gives them.
    /// </summary>
    public class DashboardUserControl : BaseStewardHubOptionView
    {
        private readonly FlowLayoutPanel itemsPanel;

        public DashboardUserControl()
        {
            itemsPanel = new FlowLayoutPanel
            {
                Dock = DockStyle.Fill,
                FlowDirection = FlowDirection.TopDown,
                WrapContents = false,
                AutoScroll = true,
                Name = "itemsPanel"
            };
            Controls.Add(itemsPanel);
        }

        /// <summary>
        /// Shows the dashboard items of the focused navigation node; anything else clears the
        /// dashboard.
        /// </summary>
        public override async Task SetParametersAsync(object focusedObject, CancellationTokenSource cancellationTokenSource)
        {
            itemsPanel.Controls.Clear();
            if (focusedObject is not StewardHubNavigationNode node)
            {
                return;
            }

            var items = await node.GetDashboardItemListForDisplayAsync(cancellationTokenSource);
            if (cancellationTokenSource?.IsCancellationRequested == true)
            {
                return;
            }

            itemsPanel.SuspendLayout();
            foreach (var item in items)
            {
                item.Height = item.DashboardItemHeight;
                item.Width = itemsPanel.ClientSize.Width - SystemInformation.VerticalScrollBarWidth;
                itemsPanel.Controls.Add(item);
            }
            itemsPanel.ResumeLayout(true);
        }
    }
}
