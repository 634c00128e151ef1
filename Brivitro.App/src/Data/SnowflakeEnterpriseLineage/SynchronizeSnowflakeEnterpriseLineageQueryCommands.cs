/*
 * Supplies the import pipeline with the Snowflake SQL that produces query-level lineage records.
 * GetObjectsQuery is the entry point: it emits at most one ImportQuery, tagged with the
 * access-history filter type, whose text GetAccessHistoryQuery builds from the look-back period in
 * SynchronizeParameters.Param1. The returned rows carry the columns AccessHistoryObject reads,
 * with OBJECTS_MODIFIED rebuilt as a JSON array whose upper-case keys match the
 * AccessHistoryJsonModels property names. The counting and parameter queries are overridden to
 * return nothing, so this class contributes only the object query.
 */
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Models.SnowflakeEnterpriseLineage;
using Brivitro.Import.Helpers.SnowflakeEnterpriseLineage;
using static Brivitro.Shared.Enums.FilterObjectTypeEnum;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.Linq;
using Brivitro.App.Data.Snowflake;

namespace Brivitro.App.Data.SnowflakeEnterpriseLineage
{
    /// <summary>
    /// Reuses the Snowflake synchronization base, whose SynchronizeParameters and IncludedTypes
    /// drive the query choice below, and replaces the object query with a lineage-specific one.
    /// </summary>
    internal class SynchronizeSnowflakeEnterpriseLineageQueryCommands : SynchronizeSnowflakeQueryCommands
    {
        /// <summary>
        /// Passes the parameters to the base class; the class holds no state of its own.
        /// </summary>
        public SynchronizeSnowflakeEnterpriseLineageQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// Returns an empty list, so no counting query is issued for this source.
        /// </summary>
        public override List<ImportQuery> CountObjectsQuery()
        {
            return new List<ImportQuery> { };
        }

        /// <summary>
        /// Returns one ImportQuery when the access-history type is selected and an empty list
        /// otherwise; the SQL text is rebuilt on every call, so Param1 is read afresh each time.
        /// </summary>
        public override List<ImportQuery> GetObjectsQuery()
        {
            List<ImportQuery> query = new List<ImportQuery>();

            if (IncludedTypes.Contains(FilterObjectType.SnowflakeEnterpriseLineageAccessHistory))
            {
                // The returned rows are child statements with at least one modified object, plus
                // roots that either have lineage themselves or are the parent of such a child. A
                // root appears only under the id of its latest run. END_TIME comes back as text
                // formatted 'YYYY-MM-DD HH24:MI:SS'.
                query.Add(new ImportQuery(FilterObjectType.SnowflakeEnterpriseLineageAccessHistory, GetAccessHistoryQuery()));
            }

            return query;
        }

        /// <summary>
        /// Builds one statement of chained CTEs. Query history in the window is left-joined to
        /// access history, so a query with no access-history row gets a NULL ROOT_QUERY_ID and is
        /// treated as a root with an empty OBJECTS_MODIFIED. OBJECTS_MODIFIED is then flattened
        /// three levels deep (object, column, direct source). Rows with missing names are dropped,
        /// and so are the table-function sources INFER_SCHEMA and GETNEXTVAL_NEW. The remaining
        /// edges are regrouped into arrays keyed COLUMN_NAME, DIRECT_SOURCES, OBJECT_DOMAIN,
        /// OBJECT_NAME and COLUMNS, which are the shapes AccessHistoryObject deserializes.
        /// </summary>
        private string GetAccessHistoryQuery()
        {
            // Param1 holds the look-back period as JSON and is parsed on every call, so malformed
            // JSON makes building the query throw here.
            SnowflakePeriodOfTimeModel periodOfTime = JsonConvert.DeserializeObject<SnowflakePeriodOfTimeModel>(SynchronizeParameters.Param1);
            // The cut-off is written as a date-only literal, so any time-of-day part is dropped.
            // The END_TIME filter then opens the window at the start of that day.
            string dateParameter = SnowflakePeriodOfTimeEnum.GetDate(periodOfTime.Value, periodOfTime.UnitOfTime).ToString("yyyy-MM-dd");

            // Worked example: a root run three times with the same HASH, as ids A, B and C ending
            // in that order, maps every run to C because FIRST_VALUE takes the latest END_TIME.
            // The flattened edges of the three runs are deduplicated by SELECT DISTINCT and
            // aggregated once under C. Children of A or B are re-parented to C, and identical
            // children are then merged the same way per HASH and new parent. A child's target
            // object with no column edge is still kept, with COLUMNS NULL.
            return
$@"WITH
   ""QUERIES"" AS (
       SELECT
           ""QH"".""QUERY_ID""
         , ""QH"".""QUERY_TEXT""
         , ""QH"".""QUERY_TYPE""
         , ""QH"".""DATABASE_NAME""
         , ""QH"".""SCHEMA_NAME""
         , ""QH"".""QUERY_HASH"" || '-' || ""QH"".""QUERY_PARAMETERIZED_HASH""                      AS ""HASH""
         , ""QH"".""END_TIME""
         , IFF(""AH"".""OBJECTS_MODIFIED"" IS NULL, ARRAY_CONSTRUCT(), ""AH"".""OBJECTS_MODIFIED"") AS ""OBJECTS_MODIFIED""
         , ""AH"".""ROOT_QUERY_ID""
       FROM
           ""SNOWFLAKE"".""ACCOUNT_USAGE"".""QUERY_HISTORY"" ""QH""
           LEFT JOIN ""SNOWFLAKE"".""ACCOUNT_USAGE"".""ACCESS_HISTORY"" ""AH""
           ON ""QH"".""QUERY_ID"" = ""AH"".""QUERY_ID""
       WHERE
             1 = 1
         AND ""QH"".""IS_CLIENT_GENERATED_STATEMENT"" = FALSE
         AND ""QH"".""END_TIME"" >= '{dateParameter}'
       )
 , ""ROOTS"" AS (
   SELECT
       ""Q"".""QUERY_ID""
     , ""Q"".""OBJECTS_MODIFIED""
     , ""Q"".""HASH""
     , ""Q"".""END_TIME""
   FROM
       ""QUERIES"" ""Q""
   WHERE
       ""Q"".""ROOT_QUERY_ID"" IS NULL
   )
  -- we want to find lineage from all query runs, so if query was executed multiple times,
  -- we map their id to the last execution id (later OBJECTS_MODIFIED will be aggregated by this id)
  -- we can't aggregate OBJECTS_MODIFIED here because it's easy to exceed max LOB size
  -- see crash: 40338
 , ""ROOTS_MAP"" AS (
   SELECT
       FIRST_VALUE(""R"".""QUERY_ID"") OVER (
           PARTITION BY ""R"".""HASH""
           ORDER BY ""R"".""END_TIME"" DESC
           )      AS ""MAIN_QUERY_ID""
     , ""R"".""OBJECTS_MODIFIED""
     , ""R"".""QUERY_ID""
     , ""R"".""HASH"" AS ""MAIN_QUERY_HASH""
   FROM
       ""ROOTS"" ""R""
   )
  -- update ROOT_QUERY_ID of the leafs to the new main query id
 , ""LEAFS_WITH_NEW_PARENT"" AS (
   SELECT
       ""Q"".""QUERY_ID""
     , ""Q"".""OBJECTS_MODIFIED""
     , ""Q"".""HASH""
     , ""Q"".""END_TIME""
     , ""RM"".""MAIN_QUERY_ID""   AS ""ROOT_QUERY_ID""
     , ""RM"".""MAIN_QUERY_HASH"" AS ""ROOT_QUERY_HASH""
   FROM
       ""QUERIES"" ""Q""
       JOIN ""ROOTS_MAP"" ""RM""
       ON ""Q"".""ROOT_QUERY_ID"" = ""RM"".""QUERY_ID""
   )
  -- see ROOTS_MAP comment
 , ""LEAFS_MAP"" AS (
   SELECT
       FIRST_VALUE(""L"".""QUERY_ID"") OVER (
           PARTITION BY ""L"".""HASH"", ""L"".""ROOT_QUERY_ID""
           ORDER BY ""L"".""END_TIME"" DESC
           ) AS ""MAIN_QUERY_ID""
     , ""L"".""OBJECTS_MODIFIED""
     , ""L"".""QUERY_ID""
     , ""L"".""ROOT_QUERY_ID""
     , ""L"".""ROOT_QUERY_HASH""
   FROM
       ""LEAFS_WITH_NEW_PARENT"" ""L""
   )
 , ""REPRESENTATIVE_QUERIES"" AS (
   SELECT
       ""RM"".""MAIN_QUERY_ID""
     , ""RM"".""OBJECTS_MODIFIED""
     , NULL AS ""ROOT_QUERY_ID""
     , NULL AS ""ROOT_QUERY_HASH""
   FROM
       ""ROOTS_MAP"" ""RM""
   UNION ALL
   SELECT
       ""LM"".""MAIN_QUERY_ID""
     , ""LM"".""OBJECTS_MODIFIED""
     , ""LM"".""ROOT_QUERY_ID""
     , ""LM"".""ROOT_QUERY_HASH""
   FROM
       ""LEAFS_MAP"" ""LM""
   WHERE
       -- exclude 'leafs' without a root/parent query
       ""LM"".""ROOT_QUERY_ID"" IN (
           SELECT
               ""RM"".""MAIN_QUERY_ID""
           FROM
               ""ROOTS_MAP"" ""RM""
           )
   )
 , ""FLATTENED_OBJECTS"" AS (
   SELECT
       ""RQ"".""MAIN_QUERY_ID""
     , ""RQ"".""ROOT_QUERY_ID""
     , ""RQ"".""ROOT_QUERY_HASH""
     , ""FO"".""VALUE"":""objectDomain""::STRING AS ""OBJECT_DOMAIN""
     , ""FO"".""VALUE"":""objectName""::STRING   AS ""OBJECT_NAME""
     , ""FO"".""VALUE"":""columns""              AS ""COLUMNS""
   FROM
       ""REPRESENTATIVE_QUERIES"" ""RQ""
     , LATERAL FLATTEN(INPUT => ""RQ"".""OBJECTS_MODIFIED"", OUTER => FALSE) ""FO""
   WHERE
     ""FO"".""VALUE"" IS NOT NULL
   )
 , ""FLATTENED_COLUMNS"" AS (
   SELECT
       ""FO"".""MAIN_QUERY_ID""
     , ""FO"".""ROOT_QUERY_ID""
     , ""FO"".""ROOT_QUERY_HASH""
     , ""FO"".""OBJECT_DOMAIN""
     , ""FO"".""OBJECT_NAME""
     , ""FC"".""VALUE"":""columnName""::STRING AS ""COLUMN_NAME""
     , ""FC"".""VALUE"":""directSources""      AS ""DIRECT_SOURCES""
   FROM
       ""FLATTENED_OBJECTS"" ""FO""
     , LATERAL FLATTEN(INPUT => ""FO"".""COLUMNS"", OUTER => FALSE) ""FC""
   WHERE
     ""FC"".""VALUE"" IS NOT NULL
     AND ""FO"".""OBJECT_DOMAIN"" IS NOT NULL
     AND ""FO"".""OBJECT_NAME"" IS NOT NULL
   )
 , ""FLATTENED_DIRECT_SOURCES"" AS (
   SELECT DISTINCT
       ""FC"".""MAIN_QUERY_ID""
     , ""FC"".""ROOT_QUERY_ID""
     , ""FC"".""ROOT_QUERY_HASH""
     , ""FC"".""OBJECT_DOMAIN""
     , ""FC"".""OBJECT_NAME""
     , ""FC"".""COLUMN_NAME""
     , ""DS"".""VALUE"":""columnName""::STRING AS ""DIRECT_SOURCE_COLUMN_NAME""
     , ""DS"".""VALUE"":""objectDomain""::STRING AS ""DIRECT_SOURCE_OBJECT_DOMAIN""
     , ""DS"".""VALUE"":""objectName""::STRING AS ""DIRECT_SOURCE_OBJECT_NAME""
   FROM
       ""FLATTENED_COLUMNS"" ""FC""
     , LATERAL FLATTEN(INPUT => ""FC"".""DIRECT_SOURCES"", OUTER => FALSE) ""DS""
   WHERE
     ""DS"".""VALUE"" IS NOT NULL
     AND ""FC"".""COLUMN_NAME"" IS NOT NULL
   )
 , ""CONSTRUCTED_DIRECT_SOURCES"" AS (
   SELECT
       ""FDC"".""MAIN_QUERY_ID""
     , ""FDC"".""ROOT_QUERY_ID""
     , ""FDC"".""ROOT_QUERY_HASH""
     , ""FDC"".""OBJECT_DOMAIN""
     , ""FDC"".""OBJECT_NAME""
     , ""FDC"".""COLUMN_NAME""
     , ARRAY_AGG(
         OBJECT_CONSTRUCT(
             'COLUMN_NAME', ""FDC"".""DIRECT_SOURCE_COLUMN_NAME"",
             'OBJECT_DOMAIN', ""FDC"".""DIRECT_SOURCE_OBJECT_DOMAIN"",
             'OBJECT_NAME', ""FDC"".""DIRECT_SOURCE_OBJECT_NAME""
         )
       )     AS ""DIRECT_SOURCES""
   FROM
       ""FLATTENED_DIRECT_SOURCES"" ""FDC""
   WHERE
     ""FDC"".""DIRECT_SOURCE_COLUMN_NAME"" IS NOT NULL
     AND ""FDC"".""DIRECT_SOURCE_OBJECT_DOMAIN"" IS NOT NULL
     AND ""FDC"".""DIRECT_SOURCE_OBJECT_NAME"" IS NOT NULL
     -- skip system operations
     AND NOT (
         ""FDC"".""DIRECT_SOURCE_OBJECT_DOMAIN"" = 'Table function'
         AND ""FDC"".""DIRECT_SOURCE_OBJECT_NAME"" = 'INFER_SCHEMA')
     AND NOT (
         ""FDC"".""DIRECT_SOURCE_OBJECT_DOMAIN"" = 'Table function'
         AND ""FDC"".""DIRECT_SOURCE_OBJECT_NAME"" = 'GETNEXTVAL_NEW')
   GROUP BY ALL
   )
 , ""_CONSTRUCTED_COLUMNS"" AS (
   SELECT
       ""CDS"".""MAIN_QUERY_ID""
     , ""CDS"".""ROOT_QUERY_ID""
     , ""CDS"".""ROOT_QUERY_HASH""
     , ""CDS"".""OBJECT_DOMAIN""
     , ""CDS"".""OBJECT_NAME""
     , ARRAY_AGG(
         OBJECT_CONSTRUCT(
             'COLUMN_NAME', ""CDS"".""COLUMN_NAME"",
             'DIRECT_SOURCES', ""CDS"".""DIRECT_SOURCES""
         )
       ) AS ""COLUMNS""
   FROM
       ""CONSTRUCTED_DIRECT_SOURCES"" ""CDS""
   GROUP BY ALL
   )
 , ""CONSTRUCTED_COLUMNS"" AS (
   SELECT
       *
   FROM
      ""_CONSTRUCTED_COLUMNS""

   -- add rows that have outflow but no inflow and are not root queries
   -- e.g INSERT INTO tab VALUES (1, 2)
   -- if they are root queries (executed by hand), they are not interesting
   -- but if they are not root queries (e.g. part of stored procedure), they are interesting
   UNION ALL

   SELECT
       ""FO"".""MAIN_QUERY_ID""
     , ""FO"".""ROOT_QUERY_ID""
     , ""FO"".""ROOT_QUERY_HASH""
     , ""FO"".""OBJECT_DOMAIN""
     , ""FO"".""OBJECT_NAME""
     , NULL AS ""COLUMNS""
   FROM
       ""FLATTENED_OBJECTS"" ""FO""
   WHERE NOT EXISTS (
         SELECT
             1
         FROM
             ""_CONSTRUCTED_COLUMNS"" ""CC""
         WHERE ""CC"".""MAIN_QUERY_ID"" = ""FO"".""MAIN_QUERY_ID""
           AND ""CC"".""ROOT_QUERY_ID"" = ""FO"".""ROOT_QUERY_ID""
           AND ""CC"".""ROOT_QUERY_HASH"" = ""FO"".""ROOT_QUERY_HASH""
           -- skip already existing outflows: an object is skipped when the same query
           -- already has lineage rows for that exact object
           AND ""CC"".""OBJECT_DOMAIN"" = ""FO"".""OBJECT_DOMAIN""
           AND ""CC"".""OBJECT_NAME"" = ""FO"".""OBJECT_NAME""
     )
     AND ""FO"".""OBJECT_DOMAIN"" IS NOT NULL
     AND ""FO"".""OBJECT_NAME"" IS NOT NULL
     AND ""FO"".""ROOT_QUERY_ID"" IS NOT NULL
  )
 , ""CONSTRUCTED_OBJECTS"" AS (
   SELECT
       ""CC"".""MAIN_QUERY_ID""
     , ""CC"".""ROOT_QUERY_ID""
     , ""CC"".""ROOT_QUERY_HASH""
     , ARRAY_AGG(
         OBJECT_CONSTRUCT(
             'OBJECT_DOMAIN', ""CC"".""OBJECT_DOMAIN"",
             'OBJECT_NAME', ""CC"".""OBJECT_NAME"",
             'COLUMNS', ""CC"".""COLUMNS""
         )
       ) AS ""OBJECTS_MODIFIED""
   FROM
       ""CONSTRUCTED_COLUMNS"" ""CC""
   GROUP BY ALL
   )
 , ""FILTERED_LEAFS"" AS (
   SELECT
       ""Q"".""QUERY_ID""
     , ""Q"".""QUERY_TEXT""
     , ""Q"".""QUERY_TYPE""
     , ""Q"".""DATABASE_NAME""
     , ""Q"".""SCHEMA_NAME""
     , ""Q"".""HASH""
     , TO_CHAR(""Q"".""END_TIME"", 'YYYY-MM-DD HH24:MI:SS') AS ""END_TIME""
     , ""CO"".""OBJECTS_MODIFIED""
     , ""CO"".""ROOT_QUERY_ID""
     , ""CO"".""ROOT_QUERY_HASH""
   FROM
       ""CONSTRUCTED_OBJECTS"" ""CO""
       JOIN ""QUERIES"" ""Q""
       ON ""CO"".""MAIN_QUERY_ID"" = ""Q"".""QUERY_ID""
   WHERE
       ""CO"".""ROOT_QUERY_ID"" IS NOT NULL
   )
 , ""FILTERED_ROOTS"" AS (
   SELECT
       ""Q"".""QUERY_ID""
     , ""Q"".""QUERY_TEXT""
     , ""Q"".""QUERY_TYPE""
     , ""Q"".""DATABASE_NAME""
     , ""Q"".""SCHEMA_NAME""
     , ""Q"".""HASH""
     , TO_CHAR(""Q"".""END_TIME"", 'YYYY-MM-DD HH24:MI:SS') AS ""END_TIME""
     , IFF(
           ""CO"".""OBJECTS_MODIFIED"" IS NULL,
           ARRAY_CONSTRUCT(),
           ""CO"".""OBJECTS_MODIFIED""
       ) AS ""OBJECTS_MODIFIED""
     , NULL AS ""ROOT_QUERY_ID""
     , NULL AS ""ROOT_QUERY_HASH""
   FROM
      ""QUERIES"" ""Q""
   -- LEFT instead of INNER because CONSTRUCTED_OBJECTS contains only queries with lineage
   -- and we also want to include root queries without lineage if they have children with lineage
   -- e.g. root query is CALL stored_procedure() and stored_procedure modifies some objects
   LEFT JOIN
      ""CONSTRUCTED_OBJECTS"" ""CO""
      ON ""CO"".""MAIN_QUERY_ID"" = ""Q"".""QUERY_ID""
   WHERE
      -- include only roots
      ""Q"".""ROOT_QUERY_ID"" IS NULL
      -- include only when query has lineage or it's child has lineage
      AND (
          ""CO"".""OBJECTS_MODIFIED"" IS NOT NULL
          OR ""Q"".""QUERY_ID"" IN (
              SELECT
                  ""CO2"".""ROOT_QUERY_ID""
              FROM
                  ""CONSTRUCTED_OBJECTS"" ""CO2""
          )
      )
   )
 , ""FILTERED_QUERIES"" AS (
   SELECT
       *
   FROM
       ""FILTERED_LEAFS""
   UNION ALL
   SELECT
       *
   FROM
       ""FILTERED_ROOTS""
   )
SELECT
 ""QUERY_ID""
 , ""QUERY_TEXT""
 , ""QUERY_TYPE""
 , ""DATABASE_NAME""
 , ""SCHEMA_NAME""
 , ""HASH""
 , ""END_TIME""
 , ""OBJECTS_MODIFIED""
 , ""ROOT_QUERY_ID""
 , ""ROOT_QUERY_HASH""
FROM
   ""FILTERED_QUERIES"" ""FQ""";
        }
        /// <summary>
        /// No parameter query is offered for this source; canReadParameters is part of the override
        /// signature and does not change the empty result.
        /// </summary>
        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            return Enumerable.Empty<string>();
        }
    }
}
