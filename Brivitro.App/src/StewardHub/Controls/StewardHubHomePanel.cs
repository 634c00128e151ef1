using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Controls.InfoPanels;
using Brivitro.App.StewardHub.Controls.OptionViews;

namespace Brivitro.App.StewardHub.Controls
{
    /// <summary>
    /// The Steward Hub's home page: one tile per area of the hub, each opening its part of the
    /// navigation tree.
    /// </summary>
    public class StewardHubHomePanel : BaseStewardHubOptionView
    {
        private readonly FlowLayoutPanel tilesPanel = new FlowLayoutPanel
        {
            Dock = DockStyle.Fill,
            AutoScroll = true,
            Name = "tilesPanel"
        };

        public StewardHubHomePanel(IStewardHubNavigationController stewardHubNavigationController)
        {
            Controls.Add(tilesPanel);
            tilesPanel.Controls.AddRange(new HomePanelTilesGenerator(stewardHubNavigationController).Generate());
        }

        public override Task SetParametersAsync(object focusedObject, CancellationTokenSource cancellationTokenSource)
        {
            return Task.CompletedTask;
        }
    }
}
