/*
 * Produces the SQL text that reads a SAP ASE catalog, one string per query, for the
 * synchronization layer inherited from the database query commands. Count queries group sysobjects
 * by owner. Object, column, trigger, key and parameter queries apply the name filters from
 * SynchronizeParameters.Filter and the base class's restriction sets to the owner and name
 * expressions of their own aliases. Facts kept in numbered slots, such as foreign key pairs and
 * index key positions, are read by one branch per slot joined with union all, so each key column
 * comes out as its own row.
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
    /// Builds the catalog queries of a SAP ASE database from its system tables (sysobjects,
    /// syscolumns, syscomments, sysreferences, sysindexes). The source text of a view, procedure,
    /// function or trigger is stored in several syscomments rows, so those queries return one row
    /// per chunk, in chunk order, and the reader joins them. The owner of an object is its schema.
    /// </summary>
    public class SynchronizeSapAseQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeSapAseQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// Counts sysobjects rows per owner for the type codes in typesList. The list is spliced in
        /// as SQL, so callers pass already quoted codes such as 'U'. object_type is only a literal
        /// label for the reader.
        /// </summary>
        private static string CountQuery(string objectType, string typesList) => $@"select '{objectType}' as object_type,
    user_name(o.uid) as schema_name,
    count(1) as count
from sysobjects o
where o.type in ({typesList})
group by user_name(o.uid)";

        public override IEnumerable<string> CountTablesQuery()
        {
            yield return CountQuery("table", "'U'");
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            yield return CountQuery("view", "'V'");
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            yield return CountQuery("procedure", "'P'");
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            yield return CountQuery("function", "'SF'");
        }

        /// <summary>
        /// Objects of the given sysobjects types; with source text, one row per syscomments chunk
        /// in colid order.
        /// </summary>
        private string ObjectsQuery(string type, string typesList, FilterObjectTypeEnum.FilterObjectType filterType, bool withDefinition)
        {
            // The filter uses the AND connector and no restrictions, is written against the owner
            // and name of alias o, and is placed after the type condition.
            var objectFilter = SynchronizeParameters.Filter.GetFilterString("AND", null, filterType, "user_name(o.uid)", "o.name");
            // Without source text no syscomments join is made, so each object yields exactly one
            // row and definition is null. With it, an object whose text spans three chunks yields
            // three rows.
            var definitionJoin = withDefinition ? "left join syscomments c on c.id = o.id" : string.Empty;
            var definition = withDefinition ? "c.text" : "null";
            // colid2 is ordered before colid so chunks come out in storage order. Sorting by name
            // and owner first keeps each object's chunks adjacent.
            var order = withDefinition ? "order by o.name, user_name(o.uid), c.colid2, c.colid" : string.Empty;
            // Columns the system tables do not hold are returned as null, and crdate fills both
            // dates, so the reader gets the same column set as from other sources.
            return $@"select o.name as name,
    user_name(o.uid) as [schema],
    db_name() as database_name,
    '{type}' as type,
    '{type}' as subtype,
    null as description,
    {definition} as definition,
    o.crdate as create_date,
    o.crdate as modify_date,
    null as function_type,
    null as language,
    null as location
from sysobjects o
{definitionJoin}
where o.type in ({typesList})
" + objectFilter + Environment.NewLine + order;
        }

        public override IEnumerable<string> GetTablesQuery()
        {
            yield return ObjectsQuery("TABLE", "'U'", FilterObjectTypeEnum.FilterObjectType.Table, false);
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            yield return ObjectsQuery("VIEW", "'V'", FilterObjectTypeEnum.FilterObjectType.View, true);
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            yield return ObjectsQuery("PROCEDURE", "'P'", FilterObjectTypeEnum.FilterObjectType.StoredProcedure, true);
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            yield return ObjectsQuery("FUNCTION", "'SF'", FilterObjectTypeEnum.FilterObjectType.Function, true);
        }

        /// <summary>
        /// sysreferences keeps up to 16 column pairs of a foreign key in fokey1..16 and refkey1..16;
        /// each pair present becomes one row.
        /// </summary>
        public override IEnumerable<string> RelationsQuery()
        {
            // The referencing side's filter has no connector and the referenced side's begins with
            // OR. CombineRelationsFilter joins them with AND, and the combined text is appended
            // unchanged to all 16 branches.
            var firstStringFilter = SynchronizeParameters.Filter.GetFilterString(null, RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "user_name(fk_t.uid)", "fk_t.name");
            var secondStringFilter = SynchronizeParameters.Filter.GetFilterString("OR", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "user_name(ref_t.uid)", "ref_t.name");
            var filter = FilterRulesCollection.CombineRelationsFilter(firstStringFilter, secondStringFilter, "AND");
            var pairs = new List<string>();
            // Branch i reads fokey{i} and refkey{i}, and its where clause drops keys whose slot i
            // is empty. A two-column key therefore gives rows with ordinal positions 1 and 2 only.
            for (int i = 1; i <= 16; i++)
            {
                pairs.Add($@"select fk.name as name,
    db_name() as fk_table_database_name,
    fk_t.name as fk_table_name,
    user_name(fk_t.uid) as fk_table_schema,
    col_name(r.tableid, r.fokey{i}) as fk_column,
    db_name() as ref_table_database_name,
    ref_t.name as ref_table_name,
    user_name(ref_t.uid) as ref_table_schema,
    col_name(r.reftabid, r.refkey{i}) as ref_column,
    {i} as ordinal_position,
    null as description,
    null as update_rule,
    null as delete_rule
from sysreferences r
inner join sysobjects fk on fk.id = r.constrid
inner join sysobjects fk_t on fk_t.id = r.tableid
inner join sysobjects ref_t on ref_t.id = r.reftabid
where r.fokey{i} > 0
" + filter);
            }

            // All branches form a single statement, so the method always yields exactly one query.
            yield return string.Join(Environment.NewLine + "union all" + Environment.NewLine, pairs);
        }

        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            // Each included kind adds one parenthesized condition with its own filter. Tables
            // carry RestrictionsForTables, while views are filtered without restrictions.
            var objectsConditionsList = new List<string>();
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Table))
            {
                var tablesFilter = SynchronizeParameters.Filter.GetFilterString("and", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "user_name(o.uid)", "o.name");
                objectsConditionsList.Add($"(o.type = 'U' {tablesFilter})");
            }
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.View))
            {
                var viewsFilter = SynchronizeParameters.Filter.GetFilterString("and", null, FilterObjectTypeEnum.FilterObjectType.View, "user_name(o.uid)", "o.name");
                objectsConditionsList.Add($"(o.type = 'V' {viewsFilter})");
            }

            var objectsConditionsString = String.Join(" or ", objectsConditionsList);
            // With neither tables nor views included there is no condition, and a single empty
            // string is yielded instead of a query with an empty where clause.
            if (string.IsNullOrEmpty(objectsConditionsString))
            {
                yield return string.Empty;
                yield break;
            }

            // nullable and is_identity test bits 8 and 128 of status, and is_computed only checks
            // whether computedcol is set. getComputedFormula is not used here, so computed_formula
            // is always null.
            yield return $@"select db_name() as database_name,
    o.name as table_name,
    user_name(o.uid) as table_schema,
    case o.type when 'V' then 'VIEW' else 'TABLE' end as table_type,
    c.name as name,
    c.colid as position,
    t.name as datatype,
    convert(varchar(10), c.length) as data_length,
    null as description,
    null as constraint_type,
    case when (c.status & 8) = 8 then 1 else 0 end as nullable,
    null as default_value,
    case when (c.status & 128) = 128 then 1 else 0 end as is_identity,
    case when c.computedcol is not null then 1 else 0 end as is_computed,
    null as computed_formula
from syscolumns c
inner join sysobjects o on o.id = c.id
inner join systypes t on t.usertype = c.usertype
where ({objectsConditionsString})
order by user_name(o.uid), o.name, c.colid";
        }

        /// <summary>
        /// Triggers of tables with the events they fire on, one row per syscomments chunk in colid
        /// order.
        /// </summary>
        public override IEnumerable<string> TriggersQuery()
        {
            // The table filter is matched against the table that owns the trigger, not the
            // trigger's own name.
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "user_name(t.uid)", "t.name");
            // The owning table is joined through the deltrig column of the trigger's row. Each
            // event flag is 1 when the table's updtrig, deltrig or instrig equals this trigger's
            // id. Timing is fixed as after, and one row comes back per syscomments chunk.
            yield return @"select db_name() as database_name,
    t.name as table_name,
    user_name(t.uid) as table_schema,
    tr.name as trigger_name,
    case when t.updtrig = tr.id then 1 else 0 end as isupdate,
    case when t.deltrig = tr.id then 1 else 0 end as isdelete,
    case when t.instrig = tr.id then 1 else 0 end as isinsert,
    0 as isbefore,
    1 as isafter,
    0 as isinsteadof,
    0 as disabled,
    c.text as definition,
    'TRIGGER' as type,
    null as description
from sysobjects tr
inner join sysobjects t on t.id = tr.deltrig
left join syscomments c on c.id = tr.id
where tr.type = 'TR'
" + filter + @"
order by tr.name, c.colid2, c.colid";
        }

        /// <summary>
        /// Primary keys (status 2048) and unique indexes (status 2), one row per key column.
        /// </summary>
        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "user_name(t.uid)", "t.name");
            var keys = new List<string>();
            // Branch i asks index_col for key position i, and rows where it returns null are
            // removed. A three-column primary key thus yields rows with ordinals 1 to 3 and type
            // P.
            for (int i = 1; i <= 31; i++)
            {
                keys.Add($@"select db_name() as database_name,
    t.name as table_name,
    user_name(t.uid) as table_schema,
    i.name as name,
    case when (i.status & 2048) = 2048 then 'P' else 'U' end as type,
    index_col(t.name, i.indid, {i}, t.uid) as column_name,
    {i} as column_ordinal,
    null as description,
    0 as disabled
from sysindexes i
inner join sysobjects t on t.id = i.id
where t.type = 'U'
    and ((i.status & 2048) = 2048 or (i.status & 2) = 2)
    and index_col(t.name, i.indid, {i}, t.uid) is not null
" + filter);
            }

            yield return string.Join(Environment.NewLine + "union all" + Environment.NewLine, keys);
        }

        /// <summary>
        /// Parameters of procedures and functions; a function's return value is named Returns.
        /// </summary>
        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            // Procedures and functions share one filter, built for the Function kind with
            // RestrictionsForProcedures.
            var filter = SynchronizeParameters.Filter.GetFilterString("and", RestrictionsForProcedures, FilterObjectTypeEnum.FilterObjectType.Function, "user_name(o.uid)", "o.name");
            // A column row with a null or empty name becomes the Returns row and is marked OUT, as
            // is any row with bit 2 of status2 set. All other rows are IN.
            yield return $@"select db_name() as database_name,
    o.name as procedure_name,
    user_name(o.uid) as procedure_schema,
    case when c.name is null or c.name = '' then 'Returns' else c.name end as name,
    c.colid as position,
    case when c.name is null or c.name = '' or (c.status2 & 2) = 2 then 'OUT' else 'IN' end as parameter_mode,
    t.name as datatype,
    convert(varchar(10), c.length) as data_length,
    null as description
from syscolumns c
inner join sysobjects o on o.id = c.id
inner join systypes t on t.usertype = c.usertype
where o.type in ('P', 'SF')
{filter}
order by o.name, c.colid";
        }

        /// <summary>
        /// Dependencies between objects of the database from sysdepends; the host is upper-cased and
        /// its quotes doubled, as in the other sources, because it is written into the result as
        /// the server of both ends.
        /// </summary>
        public override IEnumerable<string> DependenciesQuery()
        {
            // Doubling single quotes keeps a host name that contains a quote inside the two string
            // literals written below.
            var host = SynchronizeParameters.Host?.ToUpper().Replace("'", "''");
            // {0} is replaced by a table alias, giving one type expression for the referencing
            // object ro and one for the referenced object do2. Codes outside the list give null.
            var typeOf = "(case {0}.type when 'U' then 'TABLE' when 'V' then 'VIEW' when 'P' then 'PROCEDURE' when 'SF' then 'FUNCTION' when 'TR' then 'TRIGGER' else null end)";
            var referencingType = string.Format(typeOf, "ro");
            var referencedType = string.Format(typeOf, "do2");
            // The two calls pass the type expressions in swapped order, each side's own type
            // first, before CombineDependenciesFilter merges them.
            var filterForReferencing = SynchronizeParameters.Filter.GetFilterStringForDependencies("user_name(ro.uid)", "ro.name", referencingType, referencedType);
            var filterForReferenced = SynchronizeParameters.Filter.GetFilterStringForDependencies("user_name(do2.uid)", "do2.name", referencedType, referencingType);
            var filter = FilterRulesCollection.CombineDependenciesFilter(filterForReferencing, filterForReferenced);
            // distinct collapses repeated sysdepends rows for the same pair of objects into one.
            // where 1 = 1 gives the appended filter a condition to follow.
            yield return $@"select distinct {referencingType} as referencing_type,
    user_name(ro.uid) as referencing_schema_name,
    '{host}' as referencing_server,
    db_name() as referencing_database_name,
    ro.name as referencing_entity_name,
    '{host}' as referenced_server,
    db_name() as referenced_database_name,
    user_name(do2.uid) as referenced_schema_name,
    do2.name as referenced_entity_name,
    {referencedType} as referenced_type,
    null as is_caller_dependent,
    null as is_ambiguous,
    null as dependency_type
from sysdepends d
inner join sysobjects ro on ro.id = d.id
inner join sysobjects do2 on do2.id = d.depid
where 1 = 1
{filter}";
        }
    }
}
