/*
 * Query parameter sets for paged entity search and for the glossary list.
 */
using System.Collections.Specialized;

namespace Brivitro.ApacheAtlasCatalog.StaticData
{
    internal static class QueryParams
    {
        public const string EXCLUDE = "excludeDeletedEntities";
        public const string DEFAULT_EXCLUDE_VALUE = "false";
        public const string LIMIT = "limit";
        public const string OFFSET = "offset";
        public const string QUERY = "query";
        public const string SORT = "sort";
        public const int RECORD_PER_PAGE = 100;
        public const string ALLENTITIES = "*";

        /// <summary>
        /// Builds a new collection for each page of 100 records: iteration 0 gives offset 0, and
        /// iteration 3 gives offset 300. Every page uses the all-entities query with the exclude
        /// flag set to false.
        /// </summary>
        public static NameValueCollection GetQueryParams(int iteration) =>
            new()
            {
                { EXCLUDE, DEFAULT_EXCLUDE_VALUE },
                { LIMIT, RECORD_PER_PAGE.ToString() },
                { OFFSET, (RECORD_PER_PAGE * iteration).ToString() },
                { QUERY, ALLENTITIES }
            }
        ;
        /// <summary>
        /// A single static instance, so a change made by one caller is seen by every later use.
        /// </summary>
        public static NameValueCollection glossaryQueryParams = new()
        {
            { "limit", "-1" },
            { "offset", "0" },
            { "sort", "ASC" }
        };

    }
}
