/*
 * Builds the SQL text that each catalog step of a PostgreSQL synchronization runs, mostly against
 * pg_catalog, with counts, parameters and dependencies taken from information_schema. Each public
 * method yields its queries lazily. Object filters come from SynchronizeParameters.Filter, keyed
 * on the schema and name columns of each query and appended after a fixed WHERE, so each filter
 * brings its own leading connector. The tables, columns, keys and triggers queries share the
 * relkind and schema rules of NotSystemSchema. Because of this, a table counted by
 * CountTablesQuery is also one whose columns and keys are read. ColumnsQuery yields an empty
 * string when neither tables nor views are included, and ParametersQuery yields two queries whose
 * rows share one layout.
 */
using Brivitro.Import.ImportFilter;
using Brivitro.Import.Interfaces;
using Brivitro.Import.Tools;
using Brivitro.Shared.Enums;
using System;
using System.Collections.Generic;

namespace Brivitro.Import.QueryCommands
{
    /// <summary>
    /// Builds the catalog queries of a PostgreSQL database from information_schema and pg_catalog.
    /// Every object query skips the pg_catalog, information_schema, pg_toast and pg_temp schemas, so
    /// system objects are never imported. The columns are named as the Redshift queries name them,
    /// so the same synchronization objects read both.
    /// </summary>
    public class SynchronizePostgreSqlQueryCommands : SynchronizeDatabaseQueryCommands
    {
        /// <summary>
        /// Condition on a schema name column that leaves out the system schemas.
        /// </summary>
        private static string NotSystemSchema(string column) =>
            $"{column} not in ('pg_catalog', 'information_schema', 'pg_toast') and {column} not like 'pg_temp%' and {column} not like 'pg_toast_temp%'";

        public SynchronizePostgreSqlQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        public override IEnumerable<string> CountTablesQuery()
        {
            // Grouped by schema, so a schema with no tables produces no row rather than a zero
            // count.
            yield return $@"select 'table' as object_type,
    t.table_schema as schema_name,
    count(1) as count
from information_schema.tables t
where t.table_type in ('BASE TABLE', 'FOREIGN')
    and {NotSystemSchema("t.table_schema")}
group by t.table_schema";
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            // information_schema.tables does not list materialized views, so pg_matviews is added
            // with union all. Both sources are counted together per schema before the system
            // schemas are removed.
            yield return $@"select 'view' as object_type,
    v.schema_name,
    count(1) as count
from (select t.table_schema as schema_name
      from information_schema.tables t
      where t.table_type = 'VIEW'
      union all
      select m.schemaname as schema_name
      from pg_catalog.pg_matviews m) v
where {NotSystemSchema("v.schema_name")}
group by v.schema_name";
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            // Counts use routine_type from information_schema, while GetProceduresQuery and
            // GetFunctionsQuery select by prokind in pg_proc.
            yield return $@"select 'procedure' as object_type,
    r.routine_schema as schema_name,
    count(1) as count
from information_schema.routines r
where r.routine_type = 'PROCEDURE'
    and {NotSystemSchema("r.routine_schema")}
group by r.routine_schema";
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            yield return $@"select 'function' as object_type,
    r.routine_schema as schema_name,
    count(1) as count
from information_schema.routines r
where r.routine_type = 'FUNCTION'
    and {NotSystemSchema("r.routine_schema")}
group by r.routine_schema";
        }

        /// <summary>
        /// Base tables and foreign tables; foreign tables are reported with subtype FOREIGN_TABLE.
        /// </summary>
        public override IEnumerable<string> GetTablesQuery()
        {
            var objectFilter =
               SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Table, "n.nspname", "c.relname");
            // relkind 'r' is an ordinary table, 'p' a partitioned table and 'f' a foreign table.
            // Excluding relispartition means a partitioned table is listed once and its partitions
            // are not. Only 'f' gets subtype FOREIGN_TABLE, so a partitioned table is reported as
            // TABLE.
            yield return $@"select c.relname as name,
    n.nspname as schema,
    current_database() as database_name,
    'TABLE' as type,
    case c.relkind when 'f' then 'FOREIGN_TABLE' else 'TABLE' end as subtype,
    obj_description(c.oid, 'pg_class') as description,
    null as definition,
    null as create_date,
    null as modify_date,
    null as function_type,
    null as language,
    null as location
from pg_catalog.pg_class c
inner join pg_catalog.pg_namespace n on n.oid = c.relnamespace
where c.relkind in ('r', 'p', 'f')
    and not c.relispartition
    and {NotSystemSchema("n.nspname")}
" + objectFilter;
        }

        /// <summary>
        /// Views and materialized views, with their definitions as pg_get_viewdef gives them.
        /// </summary>
        public override IEnumerable<string> GetViewsQuery()
        {
            var objectFilter =
                SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.View, "n.nspname", "c.relname");
            // relkind 'v' is a plain view and 'm' a materialized view. The second argument of
            // pg_get_viewdef asks for pretty-printed text.
            yield return $@"select c.relname as name,
    n.nspname as schema,
    current_database() as database_name,
    'VIEW' as type,
    case c.relkind when 'm' then 'MATERIALIZED VIEW' else 'VIEW' end as subtype,
    obj_description(c.oid, 'pg_class') as description,
    pg_catalog.pg_get_viewdef(c.oid, true) as definition,
    null as create_date,
    null as modify_date,
    null as function_type,
    null as language,
    null as location
from pg_catalog.pg_class c
inner join pg_catalog.pg_namespace n on n.oid = c.relnamespace
where c.relkind in ('v', 'm')
    and {NotSystemSchema("n.nspname")}
" + objectFilter;
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            // prokind 'p' selects procedures and 'f' plain functions. Aggregates and window
            // functions match neither, so they are never imported.
            yield return GetRoutinesQuery("p", "PROCEDURE", FilterObjectTypeEnum.FilterObjectType.StoredProcedure);
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            yield return GetRoutinesQuery("f", "FUNCTION", FilterObjectTypeEnum.FilterObjectType.Function);
        }

        /// <summary>
        /// Routines of one kind (prokind 'p' or 'f') with their full CREATE text and language.
        /// Functions that belong to an extension are left out, as they are not the database's own.
        /// </summary>
        private string GetRoutinesQuery(string kind, string type, FilterObjectTypeEnum.FilterObjectType filterType)
        {
            // The filter uses the object type of the caller, so procedure rules and function rules
            // are applied separately even though the query text is shared.
            var objectFilter = SynchronizeParameters.Filter.GetFilterString("AND", null, filterType, "n.nspname", "p.proname");
            return $@"select p.proname as name,
    n.nspname as schema,
    current_database() as database_name,
    '{type}' as type,
    '{type}' as subtype,
    obj_description(p.oid, 'pg_proc') as description,
    pg_catalog.pg_get_functiondef(p.oid) as definition,
    null as create_date,
    null as modify_date,
    null as function_type,
    l.lanname as language,
    null as location
from pg_catalog.pg_proc p
inner join pg_catalog.pg_namespace n on n.oid = p.pronamespace
inner join pg_catalog.pg_language l on l.oid = p.prolang
where p.prokind = '{kind}'
    and not exists (select 1 from pg_catalog.pg_depend d where d.objid = p.oid and d.deptype = 'e')
    and {NotSystemSchema("n.nspname")}
" + objectFilter;
        }

        /// <summary>
        /// One row per column pair of each foreign key; the filter on the referencing table and the
        /// filter on the referenced table are combined as in the other sources.
        /// </summary>
        public override IEnumerable<string> RelationsQuery()
        {
            // Both filters match table rules against schema and table name. The first covers the
            // referencing table and has no connector; the second covers the referenced table and
            // starts with OR. CombineRelationsFilter joins them with AND after contype = 'f'.
            var firstStringFilter = SynchronizeParameters.Filter.GetFilterString(null, RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "fk_nsp.nspname", "fk_table.relname");
            var secondStringFilter = SynchronizeParameters.Filter.GetFilterString("OR", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "ref_nsp.nspname", "ref_table.relname");
            var filter = FilterRulesCollection.CombineRelationsFilter(firstStringFilter, secondStringFilter, "AND");
            // unnest over conkey and confkey walks both arrays in step, and WITH ORDINALITY
            // numbers the pairs from 1. For a key (a, b) referencing (x, y) this gives rows (a, x,
            // 1) and (b, y, 2). A confupdtype or confdeltype code outside the five listed leaves
            // the rule NULL.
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
    obj_description(fk_c.oid, 'pg_constraint') AS description,
    CASE fk_c.confupdtype
     WHEN 'a' THEN 'NO ACTION'
     WHEN 'r' THEN 'RESTRICT'
     WHEN 'c' THEN 'CASCADE'
     WHEN 'n' THEN 'SET NULL'
     WHEN 'd' THEN 'SET DEFAULT'
    END AS update_rule,
    CASE fk_c.confdeltype
     WHEN 'a' THEN 'NO ACTION'
     WHEN 'r' THEN 'RESTRICT'
     WHEN 'c' THEN 'CASCADE'
     WHEN 'n' THEN 'SET NULL'
     WHEN 'd' THEN 'SET DEFAULT'
    END AS delete_rule
FROM pg_catalog.pg_constraint AS fk_c
CROSS JOIN LATERAL unnest(fk_c.conkey, fk_c.confkey) WITH ORDINALITY AS cc(fk_attnum, ref_attnum, column_i)
INNER JOIN pg_catalog.pg_class AS fk_table ON fk_c.conrelid = fk_table.oid
INNER JOIN pg_catalog.pg_namespace AS fk_nsp ON fk_table.relnamespace = fk_nsp.oid
INNER JOIN pg_catalog.pg_class AS ref_table ON fk_c.confrelid = ref_table.oid
INNER JOIN pg_catalog.pg_namespace AS ref_nsp ON ref_table.relnamespace = ref_nsp.oid
INNER JOIN pg_catalog.pg_attribute AS fk_col ON fk_col.attrelid = fk_c.conrelid AND fk_col.attnum = cc.fk_attnum
INNER JOIN pg_catalog.pg_attribute AS ref_col ON ref_col.attrelid = fk_c.confrelid AND ref_col.attnum = cc.ref_attnum
WHERE fk_c.contype = 'f'
" + filter;
        }

        /// <summary>
        /// One column query covering tables, views or both, depending on the included types; each
        /// branch keeps its own object filter.
        /// </summary>
        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            var objectsConditionsList = new List<string>();
            // Tables cover relkind r, p and f as in GetTablesQuery, and views cover v and m as in
            // GetViewsQuery. Unlike GetTablesQuery, partitions are not excluded here. Each branch
            // is parenthesized so its filter stays bound to its kind when the branches are joined
            // with or.
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Table))
            {
                var tablesFilter =
                    SynchronizeParameters.Filter.GetFilterString("and", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "n.nspname", "c.relname");
                objectsConditionsList.Add($"(c.relkind in ('r', 'p', 'f') {tablesFilter})");
            }
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.View))
            {
                var viewsFilter =
                    SynchronizeParameters.Filter.GetFilterString("and", null, FilterObjectTypeEnum.FilterObjectType.View, "n.nspname", "c.relname");
                objectsConditionsList.Add($"(c.relkind in ('v', 'm') {viewsFilter})");
            }

            var objectsConditionsString = String.Join(" or ", objectsConditionsList);

            // With neither tables nor views included there is nothing to read.
            if (string.IsNullOrEmpty(objectsConditionsString))
            {
                yield return string.Empty;
                yield break;
            }

            // A generated column keeps its expression in pg_attrdef, as a default does, and
            // attgenerated tells the two apart. The expression therefore goes to computed_formula
            // for generated columns and to default_value for all others. Passing false for
            // getComputedFormula leaves computed_formula NULL.
            var computedFormula = getComputedFormula
                ? "case when a.attgenerated <> '' then pg_catalog.pg_get_expr(ad.adbin, ad.adrelid) end"
                : "null";

            // attnum > 0 drops system columns, and attisdropped drops removed ones. A column
            // counts as identity if it is an identity column or its default starts with nextval(.
            // For varchar and bpchar, atttypmod includes the 4-byte header, so varchar(50) stores
            // 54 and reports 50, while an unbounded varchar stores -1 and gets NULL.
            yield return $@"select current_database() as database_name,
      c.relname as table_name,
      n.nspname as table_schema,
      case when c.relkind in ('v', 'm') then 'VIEW' else 'TABLE' end as table_type,
      a.attname as name,
      a.attnum as position,
      pg_catalog.format_type(a.atttypid, a.atttypmod) as datatype,
      col_description(c.oid, a.attnum) as description,
      null as constraint_type,
      case when a.attnotnull then 0 else 1 end as nullable,
      case when a.attgenerated = '' then pg_catalog.pg_get_expr(ad.adbin, ad.adrelid) end as default_value,
      case when a.attgenerated <> '' then 1 else 0 end as is_computed,
      case when a.attidentity <> '' or pg_catalog.pg_get_expr(ad.adbin, ad.adrelid) like 'nextval(%' then 1 else 0 end as is_identity,
      {computedFormula} as computed_formula,
      case when a.atttypmod > 4 and t.typname in ('varchar', 'bpchar') then a.atttypmod - 4 end as data_length
 from pg_catalog.pg_attribute a
 inner join pg_catalog.pg_class c on c.oid = a.attrelid
 inner join pg_catalog.pg_namespace n on n.oid = c.relnamespace
 inner join pg_catalog.pg_type t on t.oid = a.atttypid
 left join pg_catalog.pg_attrdef ad on ad.adrelid = a.attrelid and ad.adnum = a.attnum
 where a.attnum > 0
  and not a.attisdropped
  and {NotSystemSchema("n.nspname")}
  and ({objectsConditionsString})
order by table_schema, table_name, position";
        }

        /// <summary>
        /// Primary keys and unique constraints, one row per column in key order.
        /// </summary>
        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            // UPPER turns contype 'p' or 'u' into 'P' or 'U'. Unnesting conkey WITH ORDINALITY
            // gives each key column its place from 1, in key order rather than table order.
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "pk_nsp.nspname", "pk_table.relname");
            yield return $@"SELECT
    current_database() AS database_name,
    pk_table.relname AS table_name,
    pk_nsp.nspname AS table_schema,
    pk_c.conname AS name,
    UPPER(pk_c.contype) AS type,
    pk_col.attname AS column_name,
    cc.column_i AS column_ordinal,
    obj_description(pk_c.oid, 'pg_constraint') AS description,
    0 AS disabled
FROM pg_catalog.pg_constraint AS pk_c
CROSS JOIN LATERAL unnest(pk_c.conkey) WITH ORDINALITY AS cc(attnum, column_i)
INNER JOIN pg_catalog.pg_class AS pk_table ON pk_c.conrelid = pk_table.oid
INNER JOIN pg_catalog.pg_namespace AS pk_nsp ON pk_table.relnamespace = pk_nsp.oid
INNER JOIN pg_catalog.pg_attribute AS pk_col ON pk_col.attrelid = pk_c.conrelid AND pk_col.attnum = cc.attnum
WHERE pk_c.contype IN ('p', 'u')
    AND {NotSystemSchema("pk_nsp.nspname")}
" + filter;
        }

        /// <summary>
        /// The user's triggers (internal ones, such as those behind foreign keys, are left out);
        /// the events and timing come from the bits of tgtype, the definition from
        /// pg_get_triggerdef.
        /// </summary>
        public override IEnumerable<string> TriggersQuery()
        {
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "n.nspname", "c.relname");
            // tgtype bits are tested one by one: 4 insert, 8 delete, 16 update, 2 before, 64
            // instead of. isafter needs both 2 and 64 clear, since 66 = 2 + 64. Only tgenabled 'D'
            // counts as disabled; every other state is enabled.
            yield return $@"select current_database() as database_name,
    c.relname as table_name,
    n.nspname as table_schema,
    tr.tgname as trigger_name,
    case when tr.tgtype & 16 <> 0 then 1 else 0 end as isupdate,
    case when tr.tgtype & 8 <> 0 then 1 else 0 end as isdelete,
    case when tr.tgtype & 4 <> 0 then 1 else 0 end as isinsert,
    case when tr.tgtype & 2 <> 0 then 1 else 0 end as isbefore,
    case when tr.tgtype & 66 = 0 then 1 else 0 end as isafter,
    case when tr.tgtype & 64 <> 0 then 1 else 0 end as isinsteadof,
    case tr.tgenabled when 'D' then 1 else 0 end as disabled,
    pg_catalog.pg_get_triggerdef(tr.oid, true) as definition,
    'TRIGGER' as type,
    obj_description(tr.oid, 'pg_trigger') as description
from pg_catalog.pg_trigger tr
inner join pg_catalog.pg_class c on c.oid = tr.tgrelid
inner join pg_catalog.pg_namespace n on n.oid = c.relnamespace
where not tr.tgisinternal
    and {NotSystemSchema("n.nspname")}
" + filter;
        }

        /// <summary>
        /// Yields two queries: the declared parameters of procedures and functions, and the return
        /// type of each function as a parameter named Returns, with position 0 and mode OUT.
        /// </summary>
        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            // The two filters differ only in schema column, because the parameter query takes its
            // schema from information_schema.parameters and the return-type query from
            // information_schema.routines. Both use function rules and RestrictionsForProcedures
            // for procedures and functions alike.
            var filter = SynchronizeParameters.Filter.GetFilterString("and", RestrictionsForProcedures, FilterObjectTypeEnum.FilterObjectType.Function,
                "p.specific_schema", "r.routine_name");

            var secondFilterString = SynchronizeParameters.Filter.GetFilterString("and", RestrictionsForProcedures, FilterObjectTypeEnum.FilterObjectType.Function,
                "r.specific_schema", "r.routine_name");

            // A parameter with no name is called '$' plus its position, such as $2 for an unnamed
            // second parameter. Rows are joined to their routine by specific_name, which stays
            // distinct across overloads.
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
    and r.specific_schema = p.specific_schema
where {NotSystemSchema("p.specific_schema")}
{filter}";

            // Only functions have a return row, and position 0 places it before the declared
            // parameters, which the first query numbers from 1.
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
where r.routine_type = 'FUNCTION'
    and {NotSystemSchema("r.specific_schema")}
{secondFilterString}";
        }

        /// <summary>
        /// View-to-object dependencies. The host is upper-cased and its quotes doubled, as the
        /// Redshift query does, because it is written into the result as the server of both ends.
        /// </summary>
        public override IEnumerable<string> DependenciesQuery()
        {
            // Doubling single quotes keeps the host a single SQL string literal when it is placed
            // in both server columns below.
            var host = SynchronizeParameters.Host.ToUpper().Replace("'", "''");

            // Each filter is built from one end's schema and name and a type expression for each
            // end. The first judges the view as the referencing object; the second swaps the
            // roles, with the same CASE as the select list giving the referenced table's type.
            // CombineDependenciesFilter joins the two.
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
            // view_table_usage gives one row per view and object it uses. The left join keeps a
            // row even when tables has no match, in which case referenced_type is NULL. Types
            // other than BASE TABLE and VIEW, such as FOREIGN, pass through unchanged.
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
 where {NotSystemSchema("d.view_schema")}
{filter}";
        }
    }
}
