/*
 * Produces the SQL text that synchronization runs against a Db2 catalog, one override per kind of
 * object: per-schema counts, tables and views, procedures and functions, foreign keys, columns,
 * triggers, keys, parameters and view dependencies. Each method yields a single query whose column
 * aliases follow the shape the other sources use, so one reader can handle them all. User filters
 * come from SynchronizeParameters.Filter as SQL fragments appended after the where clause, built
 * on the same rtrim(...) schema expressions the select list returns. TablesQuery and RoutinesQuery
 * hold the text shared by their two kinds each.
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
    /// Builds the catalog queries of an IBM Db2 (LUW) database from the SYSCAT views. The system
    /// schemas (SYS*, SQLJ, NULLID) are never imported, and the database name is CURRENT SERVER.
    /// </summary>
    public class SynchronizeDb2QueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeDb2QueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// Condition on a schema column that leaves out Db2's own schemas.
        /// </summary>
        private static string NotSystemSchema(string column) =>
            $"{column} not like 'SYS%' and {column} not in ('SQLJ', 'NULLID')";

        public override IEnumerable<string> CountTablesQuery()
        {
            // Grouping by schema gives one row per schema with its table count. The four type
            // codes are the ones GetTablesQuery imports, so the counts and the imported rows
            // agree.
            yield return $@"select 'table' as object_type, rtrim(t.tabschema) as schema_name, count(1) as count
from syscat.tables t
where t.type in ('T', 'G', 'N', 'S') and {NotSystemSchema("t.tabschema")}
group by t.tabschema";
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            yield return $@"select 'view' as object_type, rtrim(t.tabschema) as schema_name, count(1) as count
from syscat.tables t
where t.type = 'V' and {NotSystemSchema("t.tabschema")}
group by t.tabschema";
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            yield return $@"select 'procedure' as object_type, rtrim(r.routineschema) as schema_name, count(1) as count
from syscat.routines r
where r.routinetype = 'P' and {NotSystemSchema("r.routineschema")}
group by r.routineschema";
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            // Routines of origin 'S' are dropped here as in RoutinesQuery and ParametersQuery, so
            // this count matches what is imported.
            yield return $@"select 'function' as object_type, rtrim(r.routineschema) as schema_name, count(1) as count
from syscat.routines r
where r.routinetype = 'F' and r.origin <> 'S' and {NotSystemSchema("r.routineschema")}
group by r.routineschema";
        }

        private string TablesQuery(string type, string typesList, FilterObjectTypeEnum.FilterObjectType filterType)
        {
            // The filter is given the same rtrim expression the query returns as schema, so the
            // filter and the result see the same schema value.
            var objectFilter = SynchronizeParameters.Filter.GetFilterString("AND", null, filterType, "rtrim(t.tabschema)", "t.tabname");
            // The left join gives tables a null definition and views their text. Codes S and N get
            // their own subtype, and every other code takes the type label, so a view row reads
            // VIEW as both type and subtype.
            return $@"select t.tabname as name,
    rtrim(t.tabschema) as schema,
    current server as database_name,
    '{type}' as type,
    case t.type when 'S' then 'MATERIALIZED QUERY TABLE' when 'N' then 'NICKNAME' else '{type}' end as subtype,
    t.remarks as description,
    v.text as definition,
    t.create_time as create_date,
    t.alter_time as modify_date,
    null as function_type,
    null as language,
    null as location
from syscat.tables t
left join syscat.views v on v.viewschema = t.tabschema and v.viewname = t.tabname
where t.type in ({typesList})
    and {NotSystemSchema("t.tabschema")}
" + objectFilter;
        }

        public override IEnumerable<string> GetTablesQuery()
        {
            // Tables and views share TablesQuery; only the label, the list of type codes and the
            // filter's object type differ.
            yield return TablesQuery("TABLE", "'T', 'G', 'N', 'S'", FilterObjectTypeEnum.FilterObjectType.Table);
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            yield return TablesQuery("VIEW", "'V'", FilterObjectTypeEnum.FilterObjectType.View);
        }

        private string RoutinesQuery(string type, string routineType, FilterObjectTypeEnum.FilterObjectType filterType)
        {
            var objectFilter = SynchronizeParameters.Filter.GetFilterString("AND", null, filterType, "rtrim(r.routineschema)", "r.routinename");
            // function_type is filled only for functiontype codes S, T, R and C; any other value,
            // procedures included, gives null. The routineType argument is a one-letter catalog
            // code, P or F, while type is the label written into the row.
            return $@"select r.routinename as name,
    rtrim(r.routineschema) as schema,
    current server as database_name,
    '{type}' as type,
    '{type}' as subtype,
    r.remarks as description,
    r.text as definition,
    r.create_time as create_date,
    r.alter_time as modify_date,
    case r.functiontype when 'S' then 'Scalar' when 'T' then 'Table' when 'R' then 'Row' when 'C' then 'Column' else null end as function_type,
    r.language as language,
    null as location
from syscat.routines r
where r.routinetype = '{routineType}'
    and r.origin <> 'S'
    and {NotSystemSchema("r.routineschema")}
" + objectFilter;
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            yield return RoutinesQuery("PROCEDURE", "P", FilterObjectTypeEnum.FilterObjectType.StoredProcedure);
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            yield return RoutinesQuery("FUNCTION", "F", FilterObjectTypeEnum.FilterObjectType.Function);
        }

        /// <summary>
        /// One row per column pair of each foreign key; the columns of both keys are matched by
        /// their position in the key.
        /// </summary>
        public override IEnumerable<string> RelationsQuery()
        {
            // The referencing end is filtered on its trimmed schema and table name and the
            // referenced end on the reftab columns of the same row. The first fragment gets no
            // connector and the second OR, and CombineRelationsFilter merges them behind AND.
            var firstStringFilter = SynchronizeParameters.Filter.GetFilterString(null, RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "rtrim(r.tabschema)", "r.tabname");
            var secondStringFilter = SynchronizeParameters.Filter.GetFilterString("OR", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "rtrim(r.reftabschema)", "r.reftabname");
            var filter = FilterRulesCollection.CombineRelationsFilter(firstStringFilter, secondStringFilter, "AND");
            // fk reads the key's columns on the referencing table and pk the referenced key's
            // columns, paired by colseq. A key on (A, B) that references (X, Y) gives two rows: A
            // with X at position 1 and B with Y at position 2. Only update rule 'R' is named
            // RESTRICT; every other code reads NO ACTION.
            yield return @"select r.constname as name,
    current server as fk_table_database_name,
    r.tabname as fk_table_name,
    rtrim(r.tabschema) as fk_table_schema,
    fk.colname as fk_column,
    current server as ref_table_database_name,
    r.reftabname as ref_table_name,
    rtrim(r.reftabschema) as ref_table_schema,
    pk.colname as ref_column,
    fk.colseq as ordinal_position,
    null as description,
    case r.updaterule when 'R' then 'RESTRICT' else 'NO ACTION' end as update_rule,
    case r.deleterule when 'C' then 'CASCADE' when 'N' then 'SET NULL' when 'R' then 'RESTRICT' else 'NO ACTION' end as delete_rule
from syscat.references r
inner join syscat.keycoluse fk on fk.constname = r.constname and fk.tabschema = r.tabschema and fk.tabname = r.tabname
inner join syscat.keycoluse pk on pk.constname = r.refkeyname and pk.tabschema = r.reftabschema and pk.tabname = r.reftabname and pk.colseq = fk.colseq
" + filter;
        }

        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            // Each included kind adds one bracketed condition, and the conditions are joined with
            // or, so with both kinds a column passes when it meets either one. Only the table
            // condition carries RestrictionsForTables.
            var objectsConditionsList = new List<string>();
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Table))
            {
                var tablesFilter = SynchronizeParameters.Filter.GetFilterString("and", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "rtrim(c.tabschema)", "c.tabname");
                objectsConditionsList.Add($"(t.type <> 'V' {tablesFilter})");
            }
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.View))
            {
                var viewsFilter = SynchronizeParameters.Filter.GetFilterString("and", null, FilterObjectTypeEnum.FilterObjectType.View, "rtrim(c.tabschema)", "c.tabname");
                objectsConditionsList.Add($"(t.type = 'V' {viewsFilter})");
            }

            var objectsConditionsString = String.Join(" or ", objectsConditionsList);
            // With neither tables nor views included, the sequence holds one empty string instead
            // of a query.
            if (string.IsNullOrEmpty(objectsConditionsString))
            {
                yield return string.Empty;
                yield break;
            }

            // With getComputedFormula false the computed_formula column is still present, as a
            // null literal, so the row keeps its shape.
            var computedFormula = getComputedFormula ? "cast(c.text as varchar(32000))" : "null";

            // colno counts from 0, so the first column gets position 1. A column generated always
            // that is also an identity counts as identity and not as computed: it gives
            // is_identity 1 and is_computed 0, while a generated-always expression column gives
            // is_computed 1. Rows come ordered by schema, table and column number.
            yield return $@"select current server as database_name,
    c.tabname as table_name,
    rtrim(c.tabschema) as table_schema,
    case t.type when 'V' then 'VIEW' else 'TABLE' end as table_type,
    c.colname as name,
    c.colno + 1 as position,
    c.typename as datatype,
    varchar(c.length) as data_length,
    c.remarks as description,
    null as constraint_type,
    case c.nulls when 'Y' then 1 else 0 end as nullable,
    c.default as default_value,
    case c.identity when 'Y' then 1 else 0 end as is_identity,
    case c.generated when 'A' then case c.identity when 'Y' then 0 else 1 end else 0 end as is_computed,
    {computedFormula} as computed_formula
from syscat.columns c
inner join syscat.tables t on t.tabschema = c.tabschema and t.tabname = c.tabname
where {NotSystemSchema("c.tabschema")}
    and ({objectsConditionsString})
order by c.tabschema, c.tabname, c.colno";
        }

        public override IEnumerable<string> TriggersQuery()
        {
            // trigevent and trigtime each hold one code, so on any row at most one of the three
            // event flags and at most one of the three timing flags is 1. disabled is 1 only when
            // enabled is 'N'.
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "rtrim(tr.tabschema)", "tr.tabname");
            yield return $@"select current server as database_name,
    tr.tabname as table_name,
    rtrim(tr.tabschema) as table_schema,
    tr.trigname as trigger_name,
    case when tr.trigevent = 'U' then 1 else 0 end as isupdate,
    case when tr.trigevent = 'D' then 1 else 0 end as isdelete,
    case when tr.trigevent = 'I' then 1 else 0 end as isinsert,
    case when tr.trigtime = 'B' then 1 else 0 end as isbefore,
    case when tr.trigtime = 'A' then 1 else 0 end as isafter,
    case when tr.trigtime = 'I' then 1 else 0 end as isinsteadof,
    case when tr.enabled = 'N' then 1 else 0 end as disabled,
    tr.text as definition,
    'TRIGGER' as type,
    tr.remarks as description
from syscat.triggers tr
where {NotSystemSchema("tr.tabschema")}
" + filter;
        }

        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            // Only primary keys ('P') and unique constraints ('U') are kept, and the code is
            // passed on unchanged as type, with one row per key column. disabled is 1 when the
            // constraint is not enforced.
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "rtrim(tc.tabschema)", "tc.tabname");
            yield return $@"select current server as database_name,
    tc.tabname as table_name,
    rtrim(tc.tabschema) as table_schema,
    tc.constname as name,
    tc.type as type,
    k.colname as column_name,
    k.colseq as column_ordinal,
    tc.remarks as description,
    case tc.enforced when 'N' then 1 else 0 end as disabled
from syscat.tabconst tc
inner join syscat.keycoluse k on k.constname = tc.constname and k.tabschema = tc.tabschema and k.tabname = tc.tabname
where tc.type in ('P', 'U')
    and {NotSystemSchema("tc.tabschema")}
" + filter;
        }

        /// <summary>
        /// Parameters of procedures and functions; a function's result is the row with ordinal 0,
        /// named Returns.
        /// </summary>
        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            // Procedure and function parameters alike are filtered as the Function object type
            // with RestrictionsForProcedures, on the trimmed schema and r.routinename.
            var filter = SynchronizeParameters.Filter.GetFilterString("and", RestrictionsForProcedures, FilterObjectTypeEnum.FilterObjectType.Function, "rtrim(p.routineschema)", "r.routinename");
            // Rows of type B, C or R become the result row, named Returns, at position 0 with mode
            // OUT. Otherwise P is IN, O is OUT and any other code INOUT. An unnamed parameter at
            // ordinal 2 is named $2. The join on specificname and schema ties each parameter row
            // to exactly one routine.
            yield return $@"select current server as database_name,
    r.routinename as procedure_name,
    rtrim(p.routineschema) as procedure_schema,
    case when p.rowtype in ('B', 'C', 'R') then 'Returns' else coalesce(p.parmname, '$' || varchar(p.ordinal)) end as name,
    case when p.rowtype in ('B', 'C', 'R') then 0 else p.ordinal end as position,
    case p.rowtype when 'O' then 'OUT' when 'B' then 'OUT' when 'C' then 'OUT' when 'R' then 'OUT' when 'P' then 'IN' else 'INOUT' end as parameter_mode,
    p.typename as datatype,
    varchar(p.length) as data_length,
    p.remarks as description
from syscat.routineparms p
inner join syscat.routines r on r.specificname = p.specificname and r.routineschema = p.routineschema
where r.origin <> 'S'
    and {NotSystemSchema("p.routineschema")}
{filter}";
        }

        /// <summary>
        /// Dependencies of views on other objects from SYSCAT.TABDEP; the host is upper-cased and its
        /// quotes doubled, as in the other sources, because it is written into the result as the
        /// server of both ends.
        /// </summary>
        public override IEnumerable<string> DependenciesQuery()
        {
            // With a null Host the null-conditional chain yields null, and the interpolation
            // writes an empty string. A host db'x becomes DB''X, which stays a single SQL literal.
            var host = SynchronizeParameters.Host?.ToUpper().Replace("'", "''");
            const string referencedType = "(case d.btype when 'T' then 'TABLE' when 'V' then 'VIEW' when 'F' then 'FUNCTION' else null end)";
            const string referencingType = "(case d.dtype when 'V' then 'VIEW' when 'S' then 'TABLE' else null end)";
            // Both filters use the same two type expressions with their roles swapped: the first
            // is built on the dependent object's schema and name, the second on the base object's.
            // CombineDependenciesFilter merges them into one fragment.
            var filterForReferencing = SynchronizeParameters.Filter.GetFilterStringForDependencies("rtrim(d.tabschema)", "d.tabname", referencingType, referencedType);
            var filterForReferenced = SynchronizeParameters.Filter.GetFilterStringForDependencies("rtrim(d.bschema)", "d.bname", referencedType, referencingType);
            var filter = FilterRulesCollection.CombineDependenciesFilter(filterForReferencing, filterForReferenced);
            // Only base objects of type T, V or F are kept, and those in system schemas are left
            // out. A dtype other than V or S gives a null referencing_type.
            yield return $@"select {referencingType} as referencing_type,
    rtrim(d.tabschema) as referencing_schema_name,
    '{host}' as referencing_server,
    current server as referencing_database_name,
    d.tabname as referencing_entity_name,
    '{host}' as referenced_server,
    current server as referenced_database_name,
    rtrim(d.bschema) as referenced_schema_name,
    d.bname as referenced_entity_name,
    {referencedType} as referenced_type,
    null as is_caller_dependent,
    null as is_ambiguous,
    null as dependency_type
from syscat.tabdep d
where d.btype in ('T', 'V', 'F')
    and {NotSystemSchema("d.bschema")}
{filter}";
        }
    }
}
