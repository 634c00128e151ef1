/*
 * Fills a DevExpress LookUpEdit with the four MSAL AadAuthorityAudience values. Each row pairs a
 * stored string from AudienceEnum.TypeToString with a label from TypeToStringForDisplay.
 * SetDatasource builds a fresh table on each call, so separate edits never share one table, and it
 * does nothing when given null.
 */
using DevExpress.XtraEditors;
using Brivitro.App.Enums;
using System.Data;
using Microsoft.Identity.Client;

namespace Brivitro.App.Data.StaticData
{
    public static class AzureAudiences
    {
        private static DataTable CreateDataSource()
        {
            var dataSource = new DataTable();
            dataSource.Columns.Add("type", typeof(string));
            dataSource.Columns.Add("name", typeof(string));
            // Both cells come from the same enum value, so the stored string and the label always
            // stay paired.
            dataSource.Rows.Add(AudienceEnum.TypeToString(AadAuthorityAudience.AzureAdAndPersonalMicrosoftAccount),
                AudienceEnum.TypeToStringForDisplay(AadAuthorityAudience.AzureAdAndPersonalMicrosoftAccount));
            dataSource.Rows.Add(AudienceEnum.TypeToString(AadAuthorityAudience.AzureAdMultipleOrgs),
                AudienceEnum.TypeToStringForDisplay(AadAuthorityAudience.AzureAdMultipleOrgs));
            dataSource.Rows.Add(AudienceEnum.TypeToString(AadAuthorityAudience.AzureAdMyOrg),
                AudienceEnum.TypeToStringForDisplay(AadAuthorityAudience.AzureAdMyOrg));
            dataSource.Rows.Add(AudienceEnum.TypeToString(AadAuthorityAudience.PersonalMicrosoftAccount),
                AudienceEnum.TypeToStringForDisplay(AadAuthorityAudience.PersonalMicrosoftAccount));
            return dataSource;
        }

        public static void SetDatasource(LookUpEdit lookUpEdit)
        {
            // A null edit leaves nothing changed and raises no exception.
            if (lookUpEdit == null)
                return;

            var datasource = CreateDataSource();

            lookUpEdit.Properties.DataSource = datasource;
            // With four rows the drop-down shows every audience without scrolling.
            lookUpEdit.Properties.DropDownRows = datasource.Rows.Count;
        }
    }
}
