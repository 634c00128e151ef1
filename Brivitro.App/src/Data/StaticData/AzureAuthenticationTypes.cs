/*
 * Offers the two Azure authentication kinds, password and certificate, in a DevExpress LookUpEdit.
 * Each kind is stored as the string from AzureAuthenticationTypeEnum.TypeToString, with its
 * display text beside it. A new table is built on every call, and a null edit is ignored.
 */
using DevExpress.XtraEditors;
using Brivitro.Shared.Enums;
using System.Data;

namespace Brivitro.App.Data.StaticData
{
    public static class AzureAuthenticationTypes
    {
        private static DataTable CreateDataSource()
        {
            var dataSource = new DataTable();
            dataSource.Columns.Add("type", typeof(string));
            dataSource.Columns.Add("name", typeof(string));
            // The type column holds the stored string and name holds the label, both taken from
            // the same enum value.
            dataSource.Rows.Add(AzureAuthenticationTypeEnum.TypeToString(AzureAuthenticationTypeEnum
                .AzureAuthenticationType.Password),
                AzureAuthenticationTypeEnum.TypeToStringForDisplay(AzureAuthenticationTypeEnum.AzureAuthenticationType
                    .Password));
            dataSource.Rows.Add(
                AzureAuthenticationTypeEnum.TypeToString(AzureAuthenticationTypeEnum.AzureAuthenticationType.Certificate),
                AzureAuthenticationTypeEnum.TypeToStringForDisplay(AzureAuthenticationTypeEnum.AzureAuthenticationType
                    .Certificate));
            return dataSource;
        }

        public static void SetDataSource(LookUpEdit lookUpEdit)
        {
            // Returning here means a null edit causes no exception.
            if (lookUpEdit == null)
                return;

            var dataSource = CreateDataSource();
            lookUpEdit.Properties.DataSource = dataSource;
            // Two rows, so DropDownRows becomes 2 and both choices show at once.
            lookUpEdit.Properties.DropDownRows = dataSource.Rows.Count;
        }
    }
}
