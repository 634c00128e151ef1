/*
 * Shows one dashboard tile, built in code, with a title, two labelled percentage bars and a
 * button. Setup must run before the button is used: it fills the texts and bars from the progress
 * data and stores the navigation node code, which the button's click handler passes to the
 * navigation controller to open that node.
 */
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Enums;
using Brivitro.Model.Data.StewardHub.Models;
using System.Windows.Forms;

namespace Brivitro.App.StewardHub.Controls.InfoPanels
{
    /// <summary>
    /// A dashboard tile with two progress bars and a button that opens the steward hub node the
    /// tile is about.
    /// </summary>
    public class DashboardItemProgressControl : DashboardItemBase
    {
        private readonly IStewardHubNavigationController stewardHubNavigationController;
        private readonly Label titleLabel;
        private readonly Label firstLabel;
        private readonly ProgressBar firstProgressBar;
        private readonly Label secondLabel;
        private readonly ProgressBar secondProgressBar;
        private readonly Button openButton;
        /// <summary>
        /// Read by the click handler at the moment of the click, so a later Setup changes which
        /// node the button opens.
        /// </summary>
        private StewardHubNavigationNodeCodeEnum.NavigationNodeCode navigationNodeCode;

        public override int DashboardItemHeight { get; } = 120;

        public DashboardItemProgressControl(IStewardHubNavigationController stewardHubNavigationController)
        {
            this.stewardHubNavigationController = stewardHubNavigationController;
            titleLabel = new Label { Dock = DockStyle.Top, Height = 22, Name = "titleLabel" };
            firstLabel = new Label { Dock = DockStyle.Top, Height = 18, Name = "firstLabel" };
            firstProgressBar = new ProgressBar { Dock = DockStyle.Top, Height = 16, Name = "firstProgressBar" };
            secondLabel = new Label { Dock = DockStyle.Top, Height = 18, Name = "secondLabel" };
            secondProgressBar = new ProgressBar { Dock = DockStyle.Top, Height = 16, Name = "secondProgressBar" };
            openButton = new Button { Dock = DockStyle.Bottom, Height = 26, Name = "openButton" };
            // Top-docked controls added later are placed higher, so adding them in reverse order
            // puts the title at the top and the second bar lowest.
            Controls.Add(secondProgressBar);
            Controls.Add(secondLabel);
            Controls.Add(firstProgressBar);
            Controls.Add(firstLabel);
            Controls.Add(titleLabel);
            Controls.Add(openButton);
            // The handler awaits the navigation, so opening the node does not block the UI thread.
            openButton.Click += async (s, e) => await this.stewardHubNavigationController.OpenNodeAsync(navigationNodeCode);
        }

        public void Setup(StewardHubProgressData progressData, StewardHubNavigationNodeCodeEnum.NavigationNodeCode navigationNodeCode)
        {
            this.navigationNodeCode = navigationNodeCode;
            titleLabel.Text = progressData.Title;
            // Each label reads "label: text", for example "Documented: 12 of 40".
            firstLabel.Text = $"{progressData.FirstProgressLabel}: {progressData.FirstProgressText}";
            // A ProgressBar throws when given a value outside its Minimum to Maximum range, which
            // is 0 to 100 by default, so the value is clamped first.
            firstProgressBar.Value = Clamp(progressData.FirstProgress);
            secondLabel.Text = $"{progressData.SecondProgressLabel}: {progressData.SecondProgressText}";
            secondProgressBar.Value = Clamp(progressData.SecondProgress);
            openButton.Text = progressData.ButtonText;
        }

        /// <summary>A percentage from an empty count is not a number; the bar then shows 0.</summary>
        private static int Clamp(int value)
        {
            // Example: -5 shows as 0, 140 shows as 100, and 37 stays 37.
            return value < 0 ? 0 : value > 100 ? 100 : value;
        }
    }
}
