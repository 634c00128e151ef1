/*
 * Dashboard summary card whose link opens a fixed navigation node. The node code is given to the
 * constructor and stored, so the same class can serve any summary whose link needs only a node
 * code and no parameters. The summary data goes to the shared base.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Enums;
using Brivitro.Helpers.Extensions;
using Brivitro.Model.Data.StewardHub.Models;
using static Brivitro.App.StewardHub.Enums.StewardHubNavigationNodeCodeEnum;

namespace Brivitro.App.StewardHub.Controls.InfoPanels
{
    public class DashboardItemPKFKSummary : DashboardItemSummaryBase
    {
        #region Fields
        private readonly IStewardHubNavigationController stewardHubNavigationController;
        /// <summary>
        /// The node opened on every click; it is fixed for the card's lifetime.
        /// </summary>
        private readonly NavigationNodeCode navigationNodeCode;
        #endregion

        #region Constructors
        public DashboardItemPKFKSummary(IStewardHubNavigationController stewardHubNavigationController, NavigationNodeCode navigationNodeCode, StewardHubSummaryData data) : base(data)
        {
            this.stewardHubNavigationController = stewardHubNavigationController;
            this.navigationNodeCode = navigationNodeCode;
            openDashboardLink.HyperlinkClick += openCFDashboardLink_HyperlinkClick;
        }
        #endregion

        /// <summary>
        /// Opens the stored node without parameters. Errors from navigation are caught and dropped,
        /// so nothing escapes this async void handler.
        /// </summary>
        async private void openCFDashboardLink_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            try
            {
                //open by clicking on dashboard
                await stewardHubNavigationController.OpenNodeAsync(navigationNodeCode);
            }
            catch { }
        }
    }
}
