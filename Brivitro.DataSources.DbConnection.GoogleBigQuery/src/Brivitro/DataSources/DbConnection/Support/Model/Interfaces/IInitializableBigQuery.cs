/*
 * Defines how an object fills its own state from one BigQuery result row.
 */
using Google.Cloud.BigQuery.V2;

namespace Brivitro.DataSources.DbConnection.Support.Model.Interfaces
{
    public interface IInitializableBigQuery
    {
        void Initialize(BigQueryRow bigQueryRow);
    }
}
