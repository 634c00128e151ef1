/*
 * Produces the SQL text that reads a SQL Server catalog for the synchronization layer, each method
 * yielding one statement over sys.objects, sys.schemas and related catalog views. Name filters
 * come from SynchronizeParameters.Filter, written against each query's own schema and name
 * aliases, together with the base class's restriction sets. Descriptions are joined through the
 * shared Description helper. The two dependency queries share one text builder that differs only
 * in whether references outside this database are kept. ObjectsQuery can be overridden and
 * Description reused by derived classes.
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
    /// Builds the catalog queries of a SQL Server database from its sys catalog views. Objects
    /// shipped by Microsoft (is_ms_shipped) are never imported, and descriptions are the
    /// MS_Description extended properties. The columns are named as the synchronization objects
    /// read them.
    /// </summary>
    public class SynchronizeSqlServerQueryCommands : SynchronizeDatabaseQueryCommands
    {
        /// <summary>
        /// Description of an object (minor id 0) or of one of its columns or parameters.
        /// </summary>
        protected const string DESCRIPTION_APPLY = @"outer apply (select top 1 cast(ep.value as nvarchar(max)) as value
    from sys.extended_properties ep
    where ep.class = 1 and ep.major_id = {0} and ep.minor_id = {1} and ep.name = 'MS_Description') d";

        public SynchronizeSqlServerQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        /// <summary>
        /// Fills the two placeholders of DESCRIPTION_APPLY with SQL expressions, not values; for
        /// example, Description("c.object_id", "c.column_id") matches a column's property. Because
        /// it is an outer apply, rows without a description are kept with d.value null, and top 1
        /// keeps at most one property row per object.
        /// </summary>
        protected static string Description(string majorId, string minorId) => string.Format(DESCRIPTION_APPLY, majorId, minorId);

        /// <summary>
        /// Counts non-shipped objects per schema whose type is in typesList. The list is spliced in
        /// as SQL, so procedures pass 'P', 'PC' and functions pass the five function codes.
        /// </summary>
        private static string CountQuery(string objectType, string typesList) => $@"select '{objectType}' as object_type,
    s.name as schema_name,
    count(1) as count
from sys.objects o
inner join sys.schemas s on s.schema_id = o.schema_id
where o.type in ({typesList})
    and o.is_ms_shipped = 0
group by s.name";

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
            yield return CountQuery("procedure", "'P', 'PC'");
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            yield return CountQuery("function", "'FN', 'IF', 'TF', 'FS', 'FT'");
        }

        /// <summary>
        /// Objects of the given sys.objects types as the synchronization reads them.
        /// </summary>
        protected virtual string ObjectsQuery(string type, string subtype, string typesList, FilterObjectTypeEnum.FilterObjectType filterType, bool withDefinition)
        {
            // The filter uses the AND connector and no restrictions, against s.name and o.name.
            var objectFilter = SynchronizeParameters.Filter.GetFilterString("AND", null, filterType, "s.name", "o.name");
            // object_definition returns the whole source text as one value, so each object gives
            // exactly one row.
            var definition = withDefinition ? "object_definition(o.object_id)" : "null";
            // type is quoted here but subtype is inserted as written, so callers pass either a
            // quoted literal such as 'TABLE' or a case expression over o.type. function_type and
            // language come from the type code: FS gives Scalar-valued and CLR, and IF gives
            // Inline table-valued and SQL.
            return $@"select o.name as name,
    s.name as [schema],
    db_name() as database_name,
    '{type}' as type,
    {subtype} as subtype,
    d.value as description,
    {definition} as definition,
    o.create_date as create_date,
    o.modify_date as modify_date,
    case o.type when 'FN' then 'Scalar-valued' when 'FS' then 'Scalar-valued'
        when 'IF' then 'Inline table-valued' when 'TF' then 'Table-valued' when 'FT' then 'Table-valued'
        else null end as function_type,
    case when o.type in ('PC', 'FS', 'FT') then 'CLR' when o.type in ('P', 'FN', 'IF', 'TF') then 'SQL' else null end as language,
    null as location
from sys.objects o
inner join sys.schemas s on s.schema_id = o.schema_id
{Description("o.object_id", "0")}
where o.type in ({typesList})
    and o.is_ms_shipped = 0
" + objectFilter;
        }

        public override IEnumerable<string> GetTablesQuery()
        {
            yield return ObjectsQuery("TABLE", "'TABLE'", "'U'", FilterObjectTypeEnum.FilterObjectType.Table, false);
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            yield return ObjectsQuery("VIEW", "'VIEW'", "'V'", FilterObjectTypeEnum.FilterObjectType.View, true);
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            // A CLR procedure, type PC, gets subtype CLR_PROCEDURE, and both codes are also
            // counted as procedures.
            yield return ObjectsQuery("PROCEDURE", "case o.type when 'PC' then 'CLR_PROCEDURE' else 'PROCEDURE' end", "'P', 'PC'",
                FilterObjectTypeEnum.FilterObjectType.StoredProcedure, true);
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            yield return ObjectsQuery("FUNCTION", "case when o.type in ('FS', 'FT') then 'CLR_FUNCTION' else 'FUNCTION' end", "'FN', 'IF', 'TF', 'FS', 'FT'",
                FilterObjectTypeEnum.FilterObjectType.Function, true);
        }

        /// <summary>
        /// One row per column pair of each foreign key; the referencing and referenced table
        /// filters are combined as in the other sources.
        /// </summary>
        public override IEnumerable<string> RelationsQuery()
        {
            // Referencing side without a connector and referenced side with OR, merged with AND by
            // CombineRelationsFilter; both use RestrictionsForTables on table names.
            var firstStringFilter = SynchronizeParameters.Filter.GetFilterString(null, RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "fk_s.name", "fk_t.name");
            var secondStringFilter = SynchronizeParameters.Filter.GetFilterString("OR", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "ref_s.name", "ref_t.name");
            var filter = FilterRulesCollection.CombineRelationsFilter(firstStringFilter, secondStringFilter, "AND");
            // sys.foreign_key_columns gives one row per column pair, numbered by
            // constraint_column_id. Underscores in the referential action descriptions become
            // spaces, so NO_ACTION becomes NO ACTION and SET_NULL becomes SET NULL.
            yield return $@"select fk.name as name,
    db_name() as fk_table_database_name,
    fk_t.name as fk_table_name,
    fk_s.name as fk_table_schema,
    fk_c.name as fk_column,
    db_name() as ref_table_database_name,
    ref_t.name as ref_table_name,
    ref_s.name as ref_table_schema,
    ref_c.name as ref_column,
    fkc.constraint_column_id as ordinal_position,
    d.value as description,
    replace(fk.update_referential_action_desc, '_', ' ') as update_rule,
    replace(fk.delete_referential_action_desc, '_', ' ') as delete_rule
from sys.foreign_keys fk
inner join sys.foreign_key_columns fkc on fkc.constraint_object_id = fk.object_id
inner join sys.tables fk_t on fk_t.object_id = fk.parent_object_id
inner join sys.schemas fk_s on fk_s.schema_id = fk_t.schema_id
inner join sys.columns fk_c on fk_c.object_id = fkc.parent_object_id and fk_c.column_id = fkc.parent_column_id
inner join sys.tables ref_t on ref_t.object_id = fk.referenced_object_id
inner join sys.schemas ref_s on ref_s.schema_id = ref_t.schema_id
inner join sys.columns ref_c on ref_c.object_id = fkc.referenced_object_id and ref_c.column_id = fkc.referenced_column_id
{Description("fk.object_id", "0")}
" + filter;
        }

        /// <summary>
        /// One column query covering tables, views or both, depending on the included types; each
        /// branch keeps its own object filter.
        /// </summary>
        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            // Tables carry RestrictionsForTables and views only their filter. The conditions are
            // joined with or, as in (o.type = 'U' and …) or (o.type = 'V' and …).
            var objectsConditionsList = new List<string>();
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.Table))
            {
                var tablesFilter = SynchronizeParameters.Filter.GetFilterString("and", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "s.name", "o.name");
                objectsConditionsList.Add($"(o.type = 'U' {tablesFilter})");
            }
            if (IncludedTypes.Contains(FilterObjectTypeEnum.FilterObjectType.View))
            {
                var viewsFilter = SynchronizeParameters.Filter.GetFilterString("and", null, FilterObjectTypeEnum.FilterObjectType.View, "s.name", "o.name");
                objectsConditionsList.Add($"(o.type = 'V' {viewsFilter})");
            }

            var objectsConditionsString = String.Join(" or ", objectsConditionsList);
            // When no kind is included, a single empty string is yielded and no SQL.
            if (string.IsNullOrEmpty(objectsConditionsString))
            {
                yield return string.Empty;
                yield break;
            }

            // When the formula is not wanted the column is still returned, as null, so the
            // reader's column set stays the same.
            var computedFormula = getComputedFormula ? "cc.definition" : "null";

            // User-defined types keep their own name. Length types get their size in parentheses,
            // with nvarchar and nchar halved because max_length counts bytes: max_length 100 gives
            // nvarchar(50), and -1 gives max. decimal and numeric get precision and scale;
            // datetime2, time and datetimeoffset get scale. data_length halves the same way, and
            // its > 0 test sends -1 on to the max branch. The left join leaves the formula null
            // for ordinary columns.
            yield return $@"select db_name() as database_name,
    o.name as table_name,
    s.name as table_schema,
    case o.type when 'V' then 'VIEW' else 'TABLE' end as table_type,
    c.name as name,
    c.column_id as position,
    case when ty.is_user_defined = 1 then ty.name
        when ty.name in ('varchar', 'char', 'varbinary', 'binary') then ty.name + '(' + case c.max_length when -1 then 'max' else cast(c.max_length as varchar(10)) end + ')'
        when ty.name in ('nvarchar', 'nchar') then ty.name + '(' + case c.max_length when -1 then 'max' else cast(c.max_length / 2 as varchar(10)) end + ')'
        when ty.name in ('decimal', 'numeric') then ty.name + '(' + cast(c.precision as varchar(10)) + ',' + cast(c.scale as varchar(10)) + ')'
        when ty.name in ('datetime2', 'time', 'datetimeoffset') then ty.name + '(' + cast(c.scale as varchar(10)) + ')'
        else ty.name end as datatype,
    case when ty.name in ('nvarchar', 'nchar') and c.max_length > 0 then cast(c.max_length / 2 as varchar(10))
        when c.max_length = -1 then 'max'
        else cast(c.max_length as varchar(10)) end as data_length,
    d.value as description,
    null as constraint_type,
    c.is_nullable as nullable,
    object_definition(c.default_object_id) as default_value,
    c.is_identity as is_identity,
    c.is_computed as is_computed,
    {computedFormula} as computed_formula
from sys.columns c
inner join sys.objects o on o.object_id = c.object_id
inner join sys.schemas s on s.schema_id = o.schema_id
inner join sys.types ty on ty.user_type_id = c.user_type_id
left join sys.computed_columns cc on cc.object_id = c.object_id and cc.column_id = c.column_id
{Description("c.object_id", "c.column_id")}
where o.is_ms_shipped = 0
    and ({objectsConditionsString})
order by s.name, o.name, c.column_id";
        }

        /// <summary>
        /// DML triggers of tables and views with their events, timing and definition.
        /// </summary>
        public override IEnumerable<string> TriggersQuery()
        {
            // The filter is matched against the parent object's schema and name with
            // RestrictionsForTables, so triggers on views also pass through this table filter.
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "s.name", "o.name");
            // parent_class = 1 keeps triggers on objects and leaves out database-level triggers.
            // Event and after flags come from objectproperty, and isbefore is always 0.
            yield return $@"select db_name() as database_name,
    o.name as table_name,
    s.name as table_schema,
    tr.name as trigger_name,
    objectproperty(tr.object_id, 'ExecIsUpdateTrigger') as isupdate,
    objectproperty(tr.object_id, 'ExecIsDeleteTrigger') as isdelete,
    objectproperty(tr.object_id, 'ExecIsInsertTrigger') as isinsert,
    0 as isbefore,
    objectproperty(tr.object_id, 'ExecIsAfterTrigger') as isafter,
    tr.is_instead_of_trigger as isinsteadof,
    tr.is_disabled as disabled,
    object_definition(tr.object_id) as definition,
    'TRIGGER' as type,
    d.value as description
from sys.triggers tr
inner join sys.objects o on o.object_id = tr.parent_id
inner join sys.schemas s on s.schema_id = o.schema_id
{Description("tr.object_id", "0")}
where tr.parent_class = 1
    and tr.is_ms_shipped = 0
" + filter;
        }

        /// <summary>
        /// Primary keys and unique constraints or unique indexes, one row per key column in key
        /// order.
        /// </summary>
        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "s.name", "t.name");
            // key_ordinal > 0 leaves out included columns, so only key columns become rows. A
            // primary key also matches is_unique, but since the conditions are or-ed on the index
            // row, each index still gives one row per key column.
            yield return @"select db_name() as database_name,
    t.name as table_name,
    s.name as table_schema,
    i.name as name,
    case when i.is_primary_key = 1 then 'P' else 'U' end as type,
    c.name as column_name,
    ic.key_ordinal as column_ordinal,
    null as description,
    i.is_disabled as disabled
from sys.indexes i
inner join sys.tables t on t.object_id = i.object_id
inner join sys.schemas s on s.schema_id = t.schema_id
inner join sys.index_columns ic on ic.object_id = i.object_id and ic.index_id = i.index_id and ic.key_ordinal > 0
inner join sys.columns c on c.object_id = ic.object_id and c.column_id = ic.column_id
where (i.is_primary_key = 1 or i.is_unique_constraint = 1 or i.is_unique = 1)
    and t.is_ms_shipped = 0
" + filter;
        }

        /// <summary>
        /// Parameters of procedures and functions; a function's return value is the row with
        /// parameter id 0, named Returns.
        /// </summary>
        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            // Procedures and functions share one filter, built for the Function kind with
            // RestrictionsForProcedures.
            var filter = SynchronizeParameters.Filter.GetFilterString("and", RestrictionsForProcedures, FilterObjectTypeEnum.FilterObjectType.Function, "s.name", "o.name");
            // parameter_id 0 is the return value and is reported as Returns with mode OUT, like
            // output parameters. The description apply has its class replaced by 2, the
            // extended-property class of parameters, and uses the parameter id as minor id.
            yield return $@"select db_name() as database_name,
    o.name as procedure_name,
    s.name as procedure_schema,
    case when p.parameter_id = 0 then 'Returns' else p.name end as name,
    p.parameter_id as position,
    case when p.parameter_id = 0 or p.is_output = 1 then 'OUT' else 'IN' end as parameter_mode,
    ty.name as datatype,
    case when ty.name in ('nvarchar', 'nchar') and p.max_length > 0 then cast(p.max_length / 2 as varchar(10))
        when p.max_length = -1 then 'max'
        else cast(p.max_length as varchar(10)) end as data_length,
    d.value as description
from sys.parameters p
inner join sys.objects o on o.object_id = p.object_id
inner join sys.schemas s on s.schema_id = o.schema_id
inner join sys.types ty on ty.user_type_id = p.user_type_id
{Description("p.object_id", "p.parameter_id").Replace("ep.class = 1", "ep.class = 2")}
where o.is_ms_shipped = 0
    and o.type in ('P', 'PC', 'FN', 'IF', 'TF', 'FS', 'FT')
{filter}";
        }

        /// <summary>
        /// Dependencies inside this database between objects that are not shipped by Microsoft.
        /// </summary>
        public override IEnumerable<string> DependenciesQuery()
        {
            // Passing false limits the result to references inside this database on this server.
            yield return DependenciesQueryText(false);
        }

        /// <summary>
        /// Like DependenciesQuery, but also reads references to other databases and linked servers;
        /// the server of a local reference is the server's own name.
        /// </summary>
        public string GetExternalDependenciesQuery()
        {
            return DependenciesQueryText(true);
        }

        /// <summary>
        /// Both filters are written against the select-list expressions. The referenced side uses
        /// the coalesced schema, so references without a resolved object can still be matched.
        /// </summary>
        private string DependenciesQueryText(bool withExternal)
        {
            var filterForReferencing = SynchronizeParameters.Filter.GetFilterStringForDependencies("rs.name", "ro.name", ReferencingTypeExpression, ReferencedTypeExpression);
            var filterForReferenced = SynchronizeParameters.Filter.GetFilterStringForDependencies("coalesce(sed.referenced_schema_name, ds.name)", "sed.referenced_entity_name", ReferencedTypeExpression, ReferencingTypeExpression);
            var filter = FilterRulesCollection.CombineDependenciesFilter(filterForReferencing, filterForReferenced);
            // With external references excluded, a row is kept only when it names no linked server
            // and either no database or the current one.
            var externalCondition = withExternal
                ? string.Empty
                : "and sed.referenced_server_name is null and (sed.referenced_database_name is null or sed.referenced_database_name = db_name())";
            // The referenced object uses left joins because referenced_id can be null for an
            // unresolved reference. dob and ds are then null, so the referenced type is null, and
            // schema, database and server fall back through coalesce to the names in
            // sys.sql_expression_dependencies, db_name() and @@servername. Server names are
            // upper-cased, and the two flags are cast to one-character text.
            return $@"select {ReferencingTypeExpression} as referencing_type,
    rs.name as referencing_schema_name,
    upper(@@servername) as referencing_server,
    db_name() as referencing_database_name,
    ro.name as referencing_entity_name,
    upper(coalesce(sed.referenced_server_name, @@servername)) as referenced_server,
    coalesce(sed.referenced_database_name, db_name()) as referenced_database_name,
    coalesce(sed.referenced_schema_name, ds.name) as referenced_schema_name,
    sed.referenced_entity_name as referenced_entity_name,
    {ReferencedTypeExpression} as referenced_type,
    cast(sed.is_caller_dependent as varchar(1)) as is_caller_dependent,
    cast(sed.is_ambiguous as varchar(1)) as is_ambiguous,
    sed.referenced_class_desc as dependency_type
from sys.sql_expression_dependencies sed
inner join sys.objects ro on ro.object_id = sed.referencing_id
inner join sys.schemas rs on rs.schema_id = ro.schema_id
left join sys.objects dob on dob.object_id = sed.referenced_id
left join sys.schemas ds on ds.schema_id = dob.schema_id
where ro.is_ms_shipped = 0
    and sed.referenced_entity_name is not null
    {externalCondition}
{filter}";
        }

        /// <summary>
        /// Maps the referencing object's type code to a kind; SQL and CLR procedure and function
        /// codes map to PROCEDURE and FUNCTION, and any other code gives null.
        /// </summary>
        private const string ReferencingTypeExpression = @"(case ro.type when 'U' then 'TABLE' when 'V' then 'VIEW'
        when 'P' then 'PROCEDURE' when 'PC' then 'PROCEDURE' when 'TR' then 'TRIGGER'
        when 'FN' then 'FUNCTION' when 'IF' then 'FUNCTION' when 'TF' then 'FUNCTION' when 'FS' then 'FUNCTION' when 'FT' then 'FUNCTION'
        else null end)";

        /// <summary>
        /// The same mapping for the referenced object, adding SN as SYNONYM and dropping TRIGGER.
        /// It reads dob, so an unresolved reference gives null.
        /// </summary>
        private const string ReferencedTypeExpression = @"(case dob.type when 'U' then 'TABLE' when 'V' then 'VIEW'
        when 'P' then 'PROCEDURE' when 'PC' then 'PROCEDURE' when 'SN' then 'SYNONYM'
        when 'FN' then 'FUNCTION' when 'IF' then 'FUNCTION' when 'TF' then 'FUNCTION' when 'FS' then 'FUNCTION' when 'FT' then 'FUNCTION'
        else null end)";
    }
}
