/*
 * Produces the SQL text that synchronization runs against a MySQL or MariaDB catalog, one override
 * per kind of object, each yielding one query. Every query reads information_schema limited to
 * database(), and the schema doubles as the database name in the result, because MySQL treats the
 * two as the same thing. User filters come from SynchronizeParameters.Filter as fragments appended
 * after the where clause. GetRoutinesQuery holds the text shared by procedures and functions, and
 * ColumnsQuery takes its data length expression from QueryDataTypes for the source type.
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
    /// Builds the catalog queries of a MySQL (or MariaDB) database from information_schema. Every
    /// query is limited to the database of the connection (database()), and the columns are named
    /// as the other sources' queries name them, so the same synchronization objects read them.
    /// </summary>
    public class SynchronizeMySqlQueryCommands : SynchronizeDatabaseQueryCommands
    {
        public SynchronizeMySqlQueryCommands(ISynchronizeParameters synchronizeParameters) : base(synchronizeParameters)
        {
        }

        public override IEnumerable<string> CountTablesQuery()
        {
            // Unlike the Db2 counts, these are not grouped by schema: each query returns one row
            // with no schema_name column, since only the current database is read.
            yield return @"select 'table' as object_type,
    count(1) as count
from information_schema.tables t
where t.table_type = 'BASE TABLE'
    and t.table_schema = database()";
        }

        public override IEnumerable<string> CountViewsQuery()
        {
            yield return @"select 'view' as object_type,
    count(1) as count
from information_schema.tables t
where t.table_type = 'VIEW'
    and t.table_schema = database()";
        }

        public override IEnumerable<string> CountProceduresQuery()
        {
            yield return @"select 'procedure' as object_type,
    count(1) as count
from information_schema.routines r
where r.routine_type = 'PROCEDURE'
    and r.routine_schema = database()";
        }

        public override IEnumerable<string> CountFunctionsQuery()
        {
            yield return @"select 'function' as object_type,
    count(1) as count
from information_schema.routines r
where r.routine_type = 'FUNCTION'
    and r.routine_schema = database()";
        }

        public override IEnumerable<string> GetTablesQuery()
        {
            var objectFilter =
               SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.Table, "t.table_schema", "t.table_name");
            // `schema` is quoted with backticks because SCHEMA is a reserved word in MySQL.
            // update_time can be null, and then modify_date falls back to create_time.
            yield return @"select t.table_name as name,
    t.table_schema as `schema`,
    t.table_schema as database_name,
    'TABLE' as type,
    'TABLE' as subtype,
    t.table_comment as description,
    null as definition,
    t.create_time as create_date,
    coalesce(t.update_time, t.create_time) as modify_date,
    null as function_type,
    null as language,
    null as location
from information_schema.tables t
where t.table_type = 'BASE TABLE'
    and t.table_schema = database()
" + objectFilter;
        }

        public override IEnumerable<string> GetViewsQuery()
        {
            var objectFilter =
                SynchronizeParameters.Filter.GetFilterString("AND", null, FilterObjectTypeEnum.FilterObjectType.View, "v.table_schema", "v.table_name");
            // This catalog view gives no dates and no comment, so those columns are null literals
            // that keep the row shape.
            yield return @"select v.table_name as name,
    v.table_schema as `schema`,
    v.table_schema as database_name,
    'VIEW' as type,
    'VIEW' as subtype,
    null as description,
    v.view_definition as definition,
    null as create_date,
    null as modify_date,
    null as function_type,
    null as language,
    null as location
from information_schema.views v
where v.table_schema = database()
" + objectFilter;
        }

        public override IEnumerable<string> GetProceduresQuery()
        {
            yield return GetRoutinesQuery("PROCEDURE", FilterObjectTypeEnum.FilterObjectType.StoredProcedure);
        }

        public override IEnumerable<string> GetFunctionsQuery()
        {
            yield return GetRoutinesQuery("FUNCTION", FilterObjectTypeEnum.FilterObjectType.Function);
        }

        /// <summary>
        /// Routines of one type with their body; the catalog keeps only the body, not the CREATE
        /// statement.
        /// </summary>
        private string GetRoutinesQuery(string type, FilterObjectTypeEnum.FilterObjectType filterType)
        {
            var objectFilter = SynchronizeParameters.Filter.GetFilterString("AND", null, filterType, "r.routine_schema", "r.routine_name");
            // The type argument is both the row label and the routine_type filter, so it must be
            // spelled as the catalog stores it, PROCEDURE or FUNCTION. language is always 'SQL',
            // and function_type is null for both kinds.
            return $@"select r.routine_name as name,
    r.routine_schema as `schema`,
    r.routine_schema as database_name,
    '{type}' as type,
    '{type}' as subtype,
    r.routine_comment as description,
    r.routine_definition as definition,
    r.created as create_date,
    r.last_altered as modify_date,
    null as function_type,
    'SQL' as language,
    null as location
from information_schema.routines r
where r.routine_type = '{type}'
    and r.routine_schema = database()
" + objectFilter;
        }

        /// <summary>
        /// One row per column pair of each foreign key; the referencing and referenced table
        /// filters are combined as in the other sources.
        /// </summary>
        public override IEnumerable<string> RelationsQuery()
        {
            // The referencing end is filtered on k.table_schema and k.table_name and the
            // referenced end on the referenced_ columns of the same row, before
            // CombineRelationsFilter merges them with AND.
            var firstStringFilter = SynchronizeParameters.Filter.GetFilterString(null, RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "k.table_schema", "k.table_name");
            var secondStringFilter = SynchronizeParameters.Filter.GetFilterString("OR", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "k.referenced_table_schema", "k.referenced_table_name");
            var filter = FilterRulesCollection.CombineRelationsFilter(firstStringFilter, secondStringFilter, "AND");
            // key_column_usage rows that name a referenced table are the foreign key columns, and
            // joining referential_constraints on schema, name and table adds the update and delete
            // rules to each one. A key on (a, b) gives two rows, with ordinal_position 1 and 2.
            yield return @"select k.constraint_name as name,
    k.table_schema as fk_table_database_name,
    k.table_name as fk_table_name,
    k.table_schema as fk_table_schema,
    k.column_name as fk_column,
    k.referenced_table_schema as ref_table_database_name,
    k.referenced_table_name as ref_table_name,
    k.referenced_table_schema as ref_table_schema,
    k.referenced_column_name as ref_column,
    k.ordinal_position as ordinal_position,
    null as description,
    rc.update_rule as update_rule,
    rc.delete_rule as delete_rule
from information_schema.key_column_usage k
inner join information_schema.referential_constraints rc
    on rc.constraint_schema = k.constraint_schema
    and rc.constraint_name = k.constraint_name
    and rc.table_name = k.table_name
where k.referenced_table_name is not null
    and k.table_schema = database()
" + filter;
        }

        /// <summary>
        /// One column query covering tables, views or both, depending on the included types.
        /// MariaDB gives a nullable column without a default the text NULL as its default; that is
        /// read as no default.
        /// </summary>
        public override IEnumerable<string> ColumnsQuery(bool getComputedFormula = true)
        {
            var objectsConditionsList = new List<string>();
            // Each included kind adds one bracketed condition, and the conditions are joined with
            // or. Only the table condition carries RestrictionsForTables.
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

            var objectsConditionsString = String.Join(" or ", objectsConditionsList);
            // With neither tables nor views included, the sequence holds one empty string instead
            // of a query.
            if (string.IsNullOrEmpty(objectsConditionsString))
            {
                yield return string.Empty;
                yield break;
            }

            // The generation expression is read only for columns whose extra marks them as
            // generated. With getComputedFormula false the column is a null literal, so the row
            // keeps its shape.
            var computedFormula = getComputedFormula ? "case when c.extra like '%GENERATED%' then c.generation_expression end" : "null";

            // A default is dropped only when its text is NULL and version() names MariaDB, so on
            // MySQL a default of the text NULL is kept. extra decides both flags: GENERATED marks
            // a computed column and auto_increment marks an identity. The last column comes from
            // QueryDataTypes for the source type, with c. as the alias prefix.
            yield return $@"select c.table_schema as database_name,
      c.table_name as table_name,
      c.table_schema as table_schema,
      case t.table_type when 'VIEW' then 'VIEW' else 'TABLE' end as table_type,
      c.column_name as name,
      c.ordinal_position as position,
      c.column_type as datatype,
      c.column_comment as description,
      null as constraint_type,
      case c.is_nullable when 'YES' then 1 else 0 end as nullable,
      case when c.column_default = 'NULL' and version() like '%MariaDB%' then null else c.column_default end as default_value,
      case when c.extra like '%GENERATED%' then 1 else 0 end as is_computed,
      case when c.extra like '%auto_increment%' then 1 else 0 end as is_identity,
      {computedFormula} as computed_formula,
      {QueryDataTypes.GetQueryForDataLength(SynchronizeParameters.Type, "c.")}
 from information_schema.columns c
 inner join information_schema.tables t on t.table_schema = c.table_schema and t.table_name = c.table_name
 where c.table_schema = database()
  and ({objectsConditionsString})
order by c.table_schema, c.table_name, c.ordinal_position";
        }

        /// <summary>
        /// Primary keys and unique constraints, one row per column in key order.
        /// </summary>
        public override IEnumerable<string> UniqueConstraintsQuery()
        {
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "tc.table_schema", "tc.table_name");
            // Constraint types are reduced to the P and U codes the Db2 query returns, and
            // description and disabled are constants, an empty string and 0. The join also matches
            // on table name because every MySQL primary key is named PRIMARY, so schema and name
            // alone would pair a key with other tables' key columns.
            yield return @"select tc.table_schema as database_name,
    tc.table_name as table_name,
    tc.table_schema as table_schema,
    tc.constraint_name as name,
    case tc.constraint_type when 'PRIMARY KEY' then 'P' else 'U' end as type,
    k.column_name as column_name,
    k.ordinal_position as column_ordinal,
    '' as description,
    0 as disabled
from information_schema.table_constraints tc
inner join information_schema.key_column_usage k
    on k.constraint_schema = tc.constraint_schema
    and k.constraint_name = tc.constraint_name
    and k.table_name = tc.table_name
where tc.constraint_type in ('PRIMARY KEY', 'UNIQUE')
    and tc.table_schema = database()
" + filter;
        }

        /// <summary>
        /// The declared parameters of procedures and functions; a function's return value is the
        /// catalog's row with position 0, named Returns here.
        /// </summary>
        public override IEnumerable<string> ParametersQuery(bool canReadParameters = true)
        {
            // Procedure and function parameters alike are filtered as the Function object type
            // with RestrictionsForProcedures, on p.specific_schema and p.specific_name.
            var filter = SynchronizeParameters.Filter.GetFilterString("and", RestrictionsForProcedures, FilterObjectTypeEnum.FilterObjectType.Function,
                "p.specific_schema", "p.specific_name");

            // The catalog gives the return row no name and no mode, so both are set here.
            // procedure_name is the specific name, and data_length is character_maximum_length,
            // which is null for types without a character length.
            yield return $@"select p.specific_schema as database_name,
   p.specific_name as procedure_name,
   p.specific_schema as procedure_schema,
   case when p.ordinal_position = 0 then 'Returns' else p.parameter_name end as name,
   p.ordinal_position as position,
   case when p.ordinal_position = 0 then 'OUT' else p.parameter_mode end as parameter_mode,
   p.dtd_identifier as datatype,
   p.character_maximum_length as data_length,
   null as description
from information_schema.parameters p
where p.specific_schema = database()
{filter}";
        }

        /// <summary>
        /// Triggers of the tables, with their action statement as definition.
        /// </summary>
        public override IEnumerable<string> TriggersQuery()
        {
            var filter = SynchronizeParameters.Filter.GetFilterString("AND", RestrictionsForTables, FilterObjectTypeEnum.FilterObjectType.Table, "tr.event_object_schema", "tr.event_object_table");
            // event_manipulation and action_timing each hold one value, so at most one event flag
            // and one timing flag is 1 on a row. isinsteadof and disabled are always 0 here.
            yield return @"select tr.event_object_schema as database_name,
    tr.event_object_table as table_name,
    tr.event_object_schema as table_schema,
    tr.trigger_name as trigger_name,
    case tr.event_manipulation when 'UPDATE' then 1 else 0 end as isupdate,
    case tr.event_manipulation when 'DELETE' then 1 else 0 end as isdelete,
    case tr.event_manipulation when 'INSERT' then 1 else 0 end as isinsert,
    case tr.action_timing when 'BEFORE' then 1 else 0 end as isbefore,
    case tr.action_timing when 'AFTER' then 1 else 0 end as isafter,
    0 as isinsteadof,
    0 as disabled,
    tr.action_statement as definition,
    'TRIGGER' as type,
    null as description
from information_schema.triggers tr
where tr.event_object_schema = database()
" + filter;
        }

        /// <summary>
        /// View-to-object dependencies. The catalog has no usage table on every server, so a view
        /// depends on each table or view whose qualified name (`schema`.`name`, as the server
        /// writes it in the stored definition) its definition holds. The host is upper-cased and
        /// its quotes doubled, as the PostgreSQL query does, because it is written into the result
        /// as the server of both ends.
        /// </summary>
        public override IEnumerable<string> DependenciesQuery()
        {
            // A host db'x becomes DB''X, so it stays one SQL literal when it is written into both
            // server columns.
            var host = SynchronizeParameters.Host.ToUpper().Replace("'", "''");
            var referencedType = "(case t.table_type when 'VIEW' then 'VIEW' else 'TABLE' end)";
            // Both filters use the same pair of type expressions with their roles swapped. Views
            // are always the referencing side, and the referenced side's type comes from
            // table_type.
            var filterForViews = SynchronizeParameters.Filter.GetFilterStringForDependencies("v.table_schema", "v.table_name", "'VIEW'", referencedType);
            var filterForTables = SynchronizeParameters.Filter.GetFilterStringForDependencies("t.table_schema", "t.table_name", referencedType, "'VIEW'");
            var filter = FilterRulesCollection.CombineDependenciesFilter(filterForViews, filterForTables);
            // locate matches the whole backtick-quoted pair, so a view whose definition holds
            // `sales`.`orders` depends on orders in sales but not on a table named order, because
            // the closing backtick must follow the name. t is not limited to database(), so tables
            // in other schemas can be found as referenced objects.
            yield return $@"select 'VIEW' as referencing_type,
    v.table_schema as referencing_schema_name,
    '{host}' as referencing_server,
    v.table_schema as referencing_database_name,
    v.table_name as referencing_entity_name,
    '{host}' as referenced_server,
    t.table_schema as referenced_database_name,
    t.table_schema as referenced_schema_name,
    {referencedType} as referenced_type,
    t.table_name as referenced_entity_name,
    null as is_caller_dependent,
    null as is_ambiguous,
    null as dependency_type
from information_schema.views v
inner join information_schema.tables t
    on locate(concat('`', t.table_schema, '`.`', t.table_name, '`'), v.view_definition) > 0
where v.table_schema = database()
{filter}";
        }
    }
}
