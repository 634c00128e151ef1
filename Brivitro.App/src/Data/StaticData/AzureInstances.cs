/*
 * Binds the four MSAL AzureCloudInstance values, public, US government, Germany and China, to a
 * DevExpress LookUpEdit. CloudInstanceEnum.TypeToString goes in the type column and its display
 * text in name. A fresh table is made for every call, and a null edit is ignored.
 */
using DevExpress.XtraEditors;
using Brivitro.App.Enums;
using System.Data;
using Microsoft.Identity.Client;

namespace Brivitro.App.Data.StaticData
{
    public static class AzureInstances
    {
        private static DataTable CreateDataSource()
        {
            var dataSource = new DataTable();
            // The stored value lives in type and the visible text in name, the same layout as the
            // other Azure lists.
            dataSource.Columns.Add("type", typeof(string));
            dataSource.Columns.Add("name", typeof(string));
            dataSource.Rows.Add(CloudInstanceEnum.TypeToString(AzureCloudInstance.AzurePublic),
                CloudInstanceEnum.TypeToStringForDisplay(AzureCloudInstance.AzurePublic));
            dataSource.Rows.Add(CloudInstanceEnum.TypeToString(AzureCloudInstance.AzureUsGovernment),
                CloudInstanceEnum.TypeToStringForDisplay(AzureCloudInstance.AzureUsGovernment));
            dataSource.Rows.Add(CloudInstanceEnum.TypeToString(AzureCloudInstance.AzureGermany),
                CloudInstanceEnum.TypeToStringForDisplay(AzureCloudInstance.AzureGermany));
            dataSource.Rows.Add(CloudInstanceEnum.TypeToString(AzureCloudInstance.AzureChina),
                CloudInstanceEnum.TypeToStringForDisplay(AzureCloudInstance.AzureChina));
            return dataSource;
        }

        public static void SetDatasource(LookUpEdit lookUpEdit)
        {
            // A null edit leaves nothing changed and raises no exception.
            if (lookUpEdit == null)
                return;

            var datasource = CreateDataSource();

            lookUpEdit.Properties.DataSource = datasource;
            // Four rows, so all instances show in the drop-down without scrolling.
            lookUpEdit.Properties.DropDownRows = datasource.Rows.Count;
        }
    }
}
