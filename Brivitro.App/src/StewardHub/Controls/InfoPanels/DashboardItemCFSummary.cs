/*
 * Dashboard summary card for one custom field. It passes the summary data to the shared summary
 * base. When the base's dashboard link is clicked, it asks the navigation controller to open the
 * user custom field node, keyed by this field's id as a string.
 */
using System;
using DevExpress.Utils;
using Brivitro.App.StewardHub.Controllers;
using Brivitro.App.StewardHub.Enums;
using Brivitro.Model.Data.CustomFields;
using Brivitro.Model.Data.StewardHub.Models;

namespace Brivitro.App.StewardHub.Controls.InfoPanels
{
    public class DashboardItemCFSummary : DashboardItemSummaryBase
    {
        #region Fields

        private readonly IStewardHubNavigationController stewardHubNavigationController;
        private readonly CustomFieldObject customField;

        #endregion

        #region Constructors
        public DashboardItemCFSummary(IStewardHubNavigationController stewardHubNavigationController, CustomFieldObject customField, StewardHubSummaryData stewardHubSummaryData) : base(stewardHubSummaryData)
        {
            this.stewardHubNavigationController = stewardHubNavigationController;
            this.customField = customField;
            openDashboardLink.HyperlinkClick += openCFDashboardLink_HyperlinkClick;
        }
        #endregion

        /// <summary>
        /// This async void handler runs on the UI thread. Any failure from the navigation call is
        /// caught and dropped, so it cannot surface as an unhandled exception on the UI context.
        /// </summary>
        private async void openCFDashboardLink_HyperlinkClick(object sender, HyperlinkClickEventArgs e)
        {
            try
            {
                //open by clicking on dashboard
                await stewardHubNavigationController.OpenNodeAsync(StewardHubNavigationNodeCodeEnum.NavigationNodeCode.UserCF, customField.CustomFieldId.ToString());
            }
            catch { }
        }
    }
}
