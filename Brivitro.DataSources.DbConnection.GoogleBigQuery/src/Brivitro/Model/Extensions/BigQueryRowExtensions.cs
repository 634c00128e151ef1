using Brivitro.Helpers.Extensions;
using Google.Cloud.BigQuery.V2;

namespace Brivitro.Model.Extensions
{
    public static class BigQueryRowExtensions
    {
        /// <summary>
        /// Reads the named field of a BigQuery result row as T; a NULL gives default(T).
        /// </summary>
        public static T Field<T>(this BigQueryRow bigQueryRow, string fieldName)
        {
            return bigQueryRow[fieldName].ConvertValue<T>();
        }
    }
}
