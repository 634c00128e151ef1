/*
 * Lists three Azure authority kinds, Azure cloud, B2C and ADFS, as string and label pairs from
 * AuthorityEnum for a DevExpress LookUpEdit. Each SetDatasource call creates its own table, and a
 * null edit returns unchanged.
 */
using DevExpress.XtraEditors;
using Brivitro.App.Enums;
using Brivitro.Import.Enums;
using System.Data;

namespace Brivitro.App.Data.StaticData
{
    public static class AzureAuthorities
    {
        private static DataTable CreateDataSource()
        {
            var dataSource = new DataTable();
            dataSource.Columns.Add("type", typeof(string));
            dataSource.Columns.Add("name", typeof(string));
            // Each row converts the same Authority value twice, once to the stored string and once
            // to its display text.
            dataSource.Rows.Add(AuthorityEnum.TypeToString(Authority.AzureCloud),
                AuthorityEnum.TypeToStringForDisplay(Authority.AzureCloud));
            dataSource.Rows.Add(AuthorityEnum.TypeToString(Authority.B2C),
                AuthorityEnum.TypeToStringForDisplay(Authority.B2C));
            dataSource.Rows.Add(AuthorityEnum.TypeToString(Authority.ADFS),
                AuthorityEnum.TypeToStringForDisplay(Authority.ADFS));
            return dataSource;
        }

        public static void SetDatasource(LookUpEdit lookUpEdit)
        {
            if (lookUpEdit == null)
                return;

            var datasource = CreateDataSource();
            lookUpEdit.Properties.DataSource = datasource;
            // With three rows the drop-down height is set to 3.
            lookUpEdit.Properties.DropDownRows = datasource.Rows.Count;
        }
    }
}
