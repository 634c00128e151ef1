/*
 * Fills a DevExpress LookUpEdit with the two Elasticsearch authentication kinds, username and
 * password or API key. Each row holds the enum's stored string and its display label, and every
 * call builds a new table. The edit must not be null, because its Properties are read at once.
 */
using DevExpress.XtraEditors;
using Brivitro.Shared.Enums;
using System.Data;

namespace Brivitro.App.Data.StaticData
{
    public static class ElasticsearchAuthenticationTypes
    {
        static DataTable CreateDatasource()
        {
            var dataSource = new DataTable();
            dataSource.Columns.Add("type", typeof(string));
            dataSource.Columns.Add("name", typeof(string));
            // Both cells come from the same enum member, so the stored value and the shown label
            // stay matched.
            dataSource.Rows.Add(ElasticsearchAuthenticationType
                    .TypeToString(ElasticsearchAuthenticationType.ElasticsearchAuthenticationTypeEnum.UsernameAndPassword),
                ElasticsearchAuthenticationType
                    .TypeToStringForDisplay(ElasticsearchAuthenticationType.ElasticsearchAuthenticationTypeEnum
                        .UsernameAndPassword));
            dataSource.Rows.Add(
                ElasticsearchAuthenticationType.TypeToString(ElasticsearchAuthenticationType
                    .ElasticsearchAuthenticationTypeEnum.ApiKey),
                ElasticsearchAuthenticationType.TypeToStringForDisplay(ElasticsearchAuthenticationType
                    .ElasticsearchAuthenticationTypeEnum.ApiKey));
            return dataSource;
        }

        public static void SetDatasource(LookUpEdit lookUpEdit)
        {
            var datasource = CreateDatasource();
            lookUpEdit.Properties.DataSource = datasource;
            // Two rows give a drop-down height of 2, so both kinds are visible.
            lookUpEdit.Properties.DropDownRows = datasource.Rows.Count;
        }
    }
}
