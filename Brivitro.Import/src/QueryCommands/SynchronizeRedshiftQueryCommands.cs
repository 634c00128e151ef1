/*
 * Builds the SQL text that reads Redshift catalog metadata for import: counts, tables, views,
 * functions, relations, columns, unique constraints, parameters and view dependencies, plus COPY
 * history and external schema details. Each override yields its queries as a sequence, while
 * procedures, procedure counts and triggers yield one empty string instead of SQL. Most queries
 * drop the pg_catalog, pg_internal, information_schema and pg_temp schemas, then append a filter
 * string from SynchronizeParameters.Filter after their last condition. Values taken from
 * parameters have single quotes doubled before being embedded as literals.
 */
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Models;
using Brivitro.Import.Tools;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Import.QueryCommands
{
    public class SynchronizeRedshiftQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeRedshiftQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// Counts base and external tables per schema, and tags each row with the literal object
        /// type 'table', giving rows of the same shape as the view and function counts.
        /// </summary>
        public override IEnumerable<string> CountTablesQuery()
        {
            yield return @"select 'table' as object_type,
    t.table_schema as schema_name,
    count(1) as count
from svv_tables t
where t.table_type in ('BASE TABLE', 'EXTERNAL TABLE')
   and t.table_schema not in('pg_catalog', 'pg_internal', 'information_schema')
   and t.table_schema not like 'pg_temp%'
group by t.table_schema";
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            yield return @"select 'view' as object_type,
    v.table_schema as schema_name,
    count(1) as count
from svv_tables v
where v.table_type = 'VIEW'
    and v.table_schema not in('pg_catalog', 'pg_internal', 'information_schema')
    and v.table_schema not like 'pg_temp%'
group by v.table_schema";
        }

        /// <summary>
        /// Procedures are not read for Redshift, so the sequence holds one empty query text,
        /// matching GetProceduresQuery.
        /// </summary>
        public override IEnumerable<string> CountProceduresQuery()
        {
            yield return string.Empty;
        }

        /// <summary>
        /// Counts only routines of type FUNCTION per schema from information_schema.routines, with
        /// the same system schema exclusions as the table count.
        /// </summary>
        public override IEnumerable<string> CountFunctionsQuery()
        {
            yield return @"select 'function' as object_type,
    r.routine_schema as schema_name,
    count(1) as count
from information_schema.routines r
where r.routine_type = 'FUNCTION'
    and r.routine_schema not in('pg_catalog', 'pg_internal', 'information_schema')
    and r.routine_schema not like 'pg_temp%'
group by r.routine_schema";
        }


        public override IEnumerable<string> GetTablesQuery()
        {
            // The filter text is appended straight after the last WHERE condition, so it is
            // requested with "AND" as its connective, and the table schema and name columns are
            // the matched pair.
            var objectFilter =
               SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Table, "t.table_schema", "t.table_name");
            // The left join to svv_external_tables fills location only for external tables, and
            // base tables get a null location. The subtype maps 'BASE TABLE' to TABLE and
            // 'EXTERNAL TABLE' to EXTERNAL_TABLE.
            yield return @"select t.table_name as name,
    t.table_schema as schema,
    t.table_catalog as database_name,
    'TABLE' as type,
    case t.table_type when 'BASE TABLE' then 'TABLE'
        when 'EXTERNAL TABLE' then 'EXTERNAL_TABLE'
        else 'TABLE'
    end as subtype,
    t.remarks as description,
    null as definition,
    null as create_date,
    '01-01-2017' as modify_date, -- any date to mark object as 'forced reimport'
    null as function_type,
    null as language,
    e.location as location
from svv_tables t
left join svv_external_tables e ON e.schemaname = t.table_schema and e.tablename = t.table_name
where t.table_type in ('BASE TABLE', 'EXTERNAL TABLE')
    and t.table_schema not in('pg_catalog', 'pg_internal', 'information_schema')
    and t.table_schema not like 'pg_temp%'
" + objectFilter;
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            var objectFilter =
                SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.View, "t.table_schema", "t.table_name");
            // The subtype comes from the view's definition text: if it starts with CREATE
            // MATERIALIZED VIEW in any letter case, the row is a MATERIALIZED VIEW. A view with no
            // pg_views match gets a null definition, the LIKE test is not true, and the ELSE
            // branch gives VIEW.
            yield return @"select t.table_name as name,
    t.table_schema as schema,
    t.table_catalog as database_name,
    'VIEW' as type,
    case
	    WHEN UPPER(pv.definition) LIKE 'CREATE MATERIALIZED VIEW%' THEN 'MATERIALIZED VIEW'
	    ELSE 'VIEW' END
     as subtype,
    t.remarks as description,
    pv.definition as definition,
    null as create_date,
    '01-01-2017' as modify_date, -- any date to mark object as 'forced reimport'
    null as function_type,
    null as language,
    null as location
from svv_tables t
left outer join pg_catalog.pg_views pv 
    on t.table_name = pv.viewname and t.table_schema = pv.schemaname 
where t.table_type = 'VIEW'
    and t.table_schema not in('pg_catalog', 'pg_internal', 'information_schema')
    and t.table_schema not like 'pg_temp%'
" + objectFilter;
        }


        public override IEnumerable<string> GetProceduresQuery()
        {
            yield return string.Empty;
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            // Function names come from pg_proc.proname and schemas from pg_namespace.nspname, so
            // the filter is matched against those two columns.
            var objectFilter = SynchronizeParameters.Filter.GetFilterString("AND", null,
                FilterObjectTypeEnum.FilterObjectType.Function, "n.nspname", "p.proname");

            // Reads each pg_proc row outside the excluded schemas, taking the source text from
            // prosrc and the language name through pg_language. The description is a left join, so
            // functions without one still appear with a null description.
            yield return @"select p.proname as name,
    n.nspname as schema,
    current_database() as database_name,
    'FUNCTION' AS type,
    'FUNCTION' AS subtype,
    d.description as description,
    p.prosrc as definition,
    null as create_date,
    '01-01-2017' as modify_date, -- any date to mark object as 'forced reimport'
    null as function_type,
    l.lanname as language,
    null as location
from pg_proc p
inner join pg_namespace n
    on n.oid = p.pronamespace
inner join pg_language l
    on l.oid = p.prolang
left outer join pg_description d
    on d.objoid = p.oid
where n.nspname not in('pg_catalog', 'pg_internal', 'information_schema') 
    and n.nspname not like 'pg_temp%'
" + objectFilter;
        }

        public override IEnumerable<string> RelationsQuery()
        {
            // The foreign-key side is filtered on its own schema and table with no leading
            // connective, and the referenced side with "OR". CombineRelationsFilter then joins
            // both with "AND". The result is appended after the last join, since this query has no
            // WHERE clause of its own.
            var firstStringFilter = SynchronizeParameters.Filter.GetFilterString(null, RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "fk_nsp.nspname", "fk_table.relname");
            var secondStringFilter = SynchronizeParameters.Filter.GetFilterString("OR", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "ref_nsp.nspname", "ref_table.relname");
            var filter = FilterRulesCollection.CombineRelationsFilter(firstStringFilter, secondStringFilter, "AND");
            // Produces one row per column pair of each constraint. The cc subquery turns conkey
            // into positions 1..n: the array is written as text, split and measured, and
            // generate_series counts up to that length. For conkey {2,5}, n is 2, so column_i is 1
            // and 2. Then conkey[1]=2 with confkey[1] gives the first fk/ref column pair, and
            // conkey[2]=5 with confkey[2] gives the second. The inner join on confrelid keeps only
            // constraints that reference another table, and rule codes other than a, c and n give
            // a null rule.
            yield return @"SELECT
    fk_c.conname AS name,
    current_database() AS fk_table_database_name,
    fk_table.relname AS fk_table_name,
    fk_nsp.nspname AS fk_table_schema,
    fk_col.attname AS fk_column,
    current_database() AS ref_table_database_name,
    ref_table.relname AS ref_table_name,
    ref_nsp.nspname AS ref_table_schema,
    ref_col.attname AS ref_column,
    cc.column_i AS ordinal_position,
    NULL AS description,
    CASE
     WHEN confupdtype = 'a' THEN 'NO ACTION'
     WHEN confupdtype = 'c' THEN 'CASCADE'
     WHEN confupdtype = 'n' THEN 'SET NULL'
    END AS update_rule,
    CASE
     WHEN confdeltype = 'a' THEN 'NO ACTION'
     WHEN confdeltype = 'c' THEN 'CASCADE'
     WHEN confdeltype = 'n' THEN 'SET NULL'
    END AS delete_rule
FROM pg_catalog.pg_constraint AS fk_c
INNER JOIN pg_catalog.pg_class AS fk_table
 ON fk_c.conrelid = fk_table.oid
       AND fk_c.connamespace = fk_table.relnamespace
INNER JOIN pg_catalog.pg_namespace AS fk_nsp
 ON fk_table.relnamespace = fk_nsp.oid
INNER JOIN pg_catalog.pg_class AS ref_table
 ON fk_c.confrelid = ref_table.oid
INNER JOIN pg_catalog.pg_namespace AS ref_nsp
 ON ref_table.relnamespace = ref_nsp.oid
INNER JOIN (
    SELECT
        conname,
        conrelid,
        generate_series(1, get_array_length(SPLIT_TO_ARRAY(array_to_string(conkey, ','), ',')), 1) AS column_i
    FROM
        pg_catalog.pg_constraint) AS cc
    ON fk_c.conname = cc.conname
    AND fk_c.conrelid = cc.conrelid
INNER JOIN pg_catalog.pg_attribute AS fk_col
    ON fk_c.conrelid = fk_col.attrelid
    AND fk_c.conkey[cc.column_i] = fk_col.attnum
INNER JOIN pg_catalog.pg_attribute AS ref_col
    ON fk_c.confrelid = ref_col.attrelid
    AND fk_c.confkey[cc.column_i] = ref_col.attnum
" + filter;
        }

        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            // Collects one bracketed condition per included object type: tables are filtered with
            // RestrictionsForTables, and views without restrictions.
            var objectsConditionsList = new List<string>();
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Table))
            {
                var tablesFilter =
                    SynchronizeParameters.Filter.GetFilterString("and", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "c.table_schema", "c.table_name");
                objectsConditionsList.Add($"(t.table_type <> 'VIEW' {tablesFilter})");
            }
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.View))
            {
                var viewsFilter =
                    SynchronizeParameters.Filter.GetFilterString("and", null, FilterObjectTypeEnum.FilterObjectType.View, "c.table_schema", "c.table_name");
                objectsConditionsList.Add($"(t.table_type = 'VIEW' {viewsFilter})");
            }

            // With both types included, the result reads "(t.table_type <> 'VIEW' ...) or
            // (t.table_type = 'VIEW' ...)", with each filter text in place of the dots.
            var objectsConditionsString = String.Join(" or ", objectsConditionsList);

            // When neither tables nor views are included, one empty query text is yielded and the
            // method stops, so no SQL with an empty "and ()" condition is produced.
            if (string.IsNullOrEmpty(objectsConditionsString))
            {
                yield return string.Empty;
                yield break;
            }

            // Limits the catalog to the configured database name, with its single quotes doubled.
            // Identity columns are recognised by a default expression containing 'identity', and
            // the data length column is generated by QueryDataTypes for this connection type.
            yield return $@"select c.table_catalog as database_name,
      c.table_name as table_name,
      c.table_schema as table_schema,
      case t.table_type
           when 'VIEW' then 'VIEW'
           else 'TABLE'
      end as table_type,
      c.column_name as name,
      c.ordinal_position as position,
      c.data_type as datatype,
      c.remarks as description,
      null as constraint_type,	-- niepotrzebne?
      case c.is_nullable
           when 'YES' then 1
           else 0
      end as nullable,
      c.column_default as default_value,
      0 as is_computed,
      case when column_default like '%identity%' then 1
           else 0
      end as is_identity,
      null as computed_formula,
      {QueryDataTypes.GetQueryForDataLength(SynchronizeParameters.Type, null)}
 from svv_columns c
 inner join svv_tables t on c.table_name = t.table_name and c.table_schema = t.table_schema and c.table_catalog = t.table_catalog
 where c.table_schema not in ('pg_catalog', 'pg_internal', 'information_schema')
  and c.table_schema not like 'pg_temp%'
  and c.table_catalog = '{SynchronizeParameters.DatabaseName?.Replace("'", "''")}'
  and ({objectsConditionsString})
order by table_schema, table_name, position";
        }

        public override IEnumerable<string> TriggersQuery()
        {
            yield return string.Empty;
        }

        /// <summary>
        /// Reads primary keys and unique constraints, one row per column. The series of column
        /// positions is matched on both the constraint name and its table, so constraints with
        /// the same name in other schemas or tables do not add extra rows.
        /// </summary>
        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            // Constraint columns come from pk_nsp and pk_table, so the table filter is matched on
            // those aliases and appended after the contype condition.
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "pk_nsp.nspname", "pk_table.relname");
            yield return @"SELECT
    current_database() AS database_name,
    pk_table.relname AS table_name,
    pk_nsp.nspname AS table_schema,
    pk_c.conname AS name,
    UPPER(pk_c.contype) AS type,
    pk_col.attname AS column_name,
    cc.column_i AS column_ordinal,
    '' AS description, 
    0 AS disabled
FROM pg_catalog.pg_constraint AS pk_c
INNER JOIN pg_catalog.pg_class AS pk_table
    ON pk_c.conrelid = pk_table.oid
    AND pk_c.connamespace = pk_table.relnamespace
INNER JOIN pg_catalog.pg_namespace AS pk_nsp
    ON pk_table.relnamespace = pk_nsp.oid
INNER JOIN (
    SELECT
        conname,
        conrelid,
        generate_series(1, get_array_length(SPLIT_TO_ARRAY(array_to_string(conkey, ','), ',')), 1) AS column_i
    FROM
        pg_catalog.pg_constraint) AS cc
    ON pk_c.conname = cc.conname
    AND pk_c.conrelid = cc.conrelid
    INNER JOIN pg_catalog.pg_attribute AS pk_col
    ON pk_c.conrelid = pk_col.attrelid
    AND pk_c.conkey[cc.column_i] = pk_col.attnum
WHERE
pk_c.contype IN ('p', 'u')
" + filter;
        }

        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            // Two filters are needed because the parameter query reads the schema from the
            // parameters view (p), while the return-type query only has routines (r).
            var filter = SynchronizeParameters.Filter.GetFilterString("and", RestrictionsForProcedures, FilterObjectTypeEnum.FilterObjectType.Function,
                "p.specific_schema", "r.routine_name");

            var secondFilterString = SynchronizeParameters.Filter.GetFilterString("and", RestrictionsForProcedures, FilterObjectTypeEnum.FilterObjectType.Function,
                "r.specific_schema", "r.routine_name");

            // Unnamed parameters get a name built from their position, so the third unnamed
            // parameter becomes $3.
            yield return $@"select r.specific_catalog as database_name,
   r.routine_name as procedure_name,
   p.specific_schema as procedure_schema,
   case when p.parameter_name is not null then p.parameter_name
   else '$' || cast(p.ordinal_position as text)
   end as name,
   p.ordinal_position as position,
   p.parameter_mode,
   p.data_type as datatype,
   p.character_maximum_length as data_length,  
   null as description
from information_schema.parameters p
inner join information_schema.routines r
    on r.specific_name = p.specific_name
where p.specific_schema not in ('information_schema', 'pg_catalog', 'pg_internal')
    and p.specific_schema not like 'pg_temp_%'             
{filter}";

            // A second query yields one extra row per routine for its return type, named Returns
            // at position 0 with mode OUT, so return values are listed alongside the real
            // parameters.
            yield return $@"select r.specific_catalog as database_name,
   r.routine_name as procedure_name,
   r.specific_schema as procedure_schema,
   'Returns' as name,
   0 as position,
   'OUT' as parameter_mode,
   r.data_type as datatype,
   r.character_maximum_length as data_length, 
   null as description
from information_schema.routines r
where r.specific_schema not in ('information_schema', 'pg_catalog', 'pg_internal')
    and r.specific_schema not like 'pg_temp_%'             
{secondFilterString}";
        }

        public override IEnumerable<string> DependenciesQuery()
        {
            var database = SynchronizeParameters.DatabaseName.ToUpper();
            // The host name is uppercased and its single quotes doubled, because it is embedded as
            // a literal for both referencing_server and referenced_server.
            var host = SynchronizeParameters.Host.ToUpper().Replace("'", "''");

            // The view side is matched as type VIEW against the referenced type expression, and
            // the table side the other way round. CombineDependenciesFilter merges both into one
            // text, which is appended after the WHERE conditions.
            var filterForViews =
                SynchronizeParameters.Filter.GetFilterStringForDependencies("d.view_schema", "d.view_name",
                    "'VIEW'", @"(case t.table_type when 'BASE TABLE' then 'TABLE'
                    when 'VIEW' then 'VIEW'
					else t.table_type end)");

            var filterForTables =
                SynchronizeParameters.Filter.GetFilterStringForDependencies("d.table_schema", "d.table_name",
                    @"(case t.table_type when 'BASE TABLE' then 'TABLE'
                    when 'VIEW' then 'VIEW'
					else t.table_type end)", "'VIEW'");

            var filter = FilterRulesCollection.CombineDependenciesFilter(filterForViews, filterForTables);
            // Referenced types map BASE TABLE to TABLE and keep other table types as they are;
            // when the left join finds no table, the referenced type is null. The "where 1=1" lets
            // each following condition start with AND.
            yield return $@"select
     'VIEW' as referencing_type,  
     d.view_schema as referencing_schema_name,
     '{host}' as referencing_server,
     d.view_catalog as referencing_database_name,
     d.view_name as referencing_entity_name,
     '{host}' as referenced_server,
     d.table_catalog as referenced_database_name,
     d.table_schema as referenced_schema_name,
     case t.table_type when 'BASE TABLE' then 'TABLE'
         when 'VIEW' then 'VIEW'
         else t.table_type end
     as referenced_type, 
     d.table_name as referenced_entity_name,
     null as is_caller_dependent,
     null as is_ambiguous,
     null as dependency_type
 from information_schema.view_table_usage d
 left outer join information_schema.tables t
     on d.table_catalog = t.table_catalog
     and d.table_schema = t.table_schema
     and d.table_name = t.table_name
 where 1=1
     AND referencing_entity_name IS NOT NULL
     AND referenced_entity_name IS NOT NULL
{filter}";
        }

        /// <summary>
        /// Returns a single query text rather than a sequence. The query reads the text of
        /// successful COPY statements from SYS_QUERY_HISTORY, with the query id as external id, for
        /// the configured database, whose single quotes are doubled.
        /// </summary>
        public string CopyListQuery()
        {
            string database = SynchronizeParameters.DatabaseName?.Replace("'", "''");

            var copyQuery = @"SELECT
    query_text as script,
    query_id as external_id
    FROM
    SYS_QUERY_HISTORY
WHERE
    query_type = 'COPY' and
    status = 'success' and
    database_name = '" + database + "';";

            return copyQuery;
        }

        public IEnumerable<string> GetExternalSchemaSources(List<string> externalSchemasSources)
        {
            // A null list yields no query at all.
            if (externalSchemasSources == null)
                yield break;

            // Each name has its quotes doubled, and the names are joined by "','" to sit inside
            // the IN literal: names a and b'c give IN ('a','b''c').
            var schemaNames = String.Join("','", externalSchemasSources.Select(source => source?.Replace("'", "''")));

            // The eskind codes are mapped to connection type names, and any code not listed
            // becomes UnknowConnection.
            yield return $@"SELECT
    databasename,
    esoptions,
    case eskind
        when '1' then 'DataCatalog'
        when '2' then 'Hive'
        when '3' then 'Postgres'
        when '9' then 'Kinesis'
        else 'UnknowConnection'
    end as connection_type,
    schemaname
FROM 
    SVV_EXTERNAL_SCHEMAS
WHERE
    schemaname IN ('{schemaNames}');";
        }
    }
}
