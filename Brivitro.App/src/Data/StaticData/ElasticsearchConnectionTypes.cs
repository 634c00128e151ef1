/*
 * Binds the two Elasticsearch connection kinds, cloud id and URL, to a DevExpress LookUpEdit as
 * stored string and display label pairs from ElasticsearchConnectionType. A new table is made on
 * each call. The edit must be non-null, because its Properties are used right away.
 */
using DevExpress.XtraEditors;
using Brivitro.Shared.Enums;
using System.Data;

namespace Brivitro.App.Data.StaticData
{
    public static class ElasticsearchConnectionTypes
    {
        static DataTable CreateDatasource()
        {
            var dataSource = new DataTable();
            dataSource.Columns.Add("type", typeof(string));
            dataSource.Columns.Add("name", typeof(string));
            // The type column receives TypeToString and name receives TypeToStringForDisplay of
            // the same member.
            dataSource.Rows.Add(ElasticsearchConnectionType
                    .TypeToString(ElasticsearchConnectionType.ElasticsearchConnectionTypeEnum.CloudId),
                ElasticsearchConnectionType
                    .TypeToStringForDisplay(ElasticsearchConnectionType.ElasticsearchConnectionTypeEnum
                        .CloudId));
            dataSource.Rows.Add(
                ElasticsearchConnectionType.TypeToString(ElasticsearchConnectionType
                    .ElasticsearchConnectionTypeEnum.Url),
                ElasticsearchConnectionType.TypeToStringForDisplay(ElasticsearchConnectionType
                    .ElasticsearchConnectionTypeEnum.Url));
            return dataSource;
        }

        public static void SetDatasource(LookUpEdit lookUpEdit)
        {
            var datasource = CreateDatasource();
            lookUpEdit.Properties.DataSource = datasource;
            // The height matches the two rows, so no scrolling is needed.
            lookUpEdit.Properties.DropDownRows = datasource.Rows.Count;
        }
    }
}
