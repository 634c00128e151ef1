/*
 * Builds the parser's domain model from ANTLR T-SQL parse-tree contexts: queries with their result
 * columns, selects, joins, CTEs, derived tables and union branches, plus keys and default values
 * taken from table and column constraints. GetStatement is the entry point for a SELECT. It
 * gathers CTEs through GetCTEData, which calls GetStatement again for each CTE body. It then
 * collects derived tables, tables and columns, links the columns to them, and folds in union
 * branches from GetUnionsData. The recursive paths pass through
 * CallStackHelper.ThrowIfAboveCallStackCap. The constraint helpers stand alone and each reads a
 * single context.
 */
using Antlr4.Runtime;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Extensions;
using Parsers.Helpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Parsers.Extensions.TSql;

internal static class TSqlParserExtensions
{
    /// <summary>
    /// Returns null for a null context and Query.Empty when no query specification is found. It
    /// returns a SelectInto wrapping the query when the main SELECT has INTO, and the Query itself
    /// otherwise. CTEs passed by the caller are added to those of withContext, and tableList is
    /// appended to the tables read from the FROM clause.
    /// </summary>
    internal static IStatement? GetStatement(
        this TSqlParser.Select_statementContext context,
        TSqlParser.With_expressionContext? withContext = null,
        Dictionary<string, Query>? CTEs = null,
        List<Table>? tableList = null)
    {
        if (context == null)
        {
            return null;
        }

        // GetStatement is re-entered for CTE bodies and derived-table subqueries, so nesting depth
        // is checked before any work is done.
        CallStackHelper.ThrowIfAboveCallStackCap(context);

        // The first query specification under the query expression is the main SELECT; union
        // branches are read separately through sql_union below.
        var mainSelect = context.query_expression()?.GetFirstDescendant<TSqlParser.Query_specificationContext>();

        if (mainSelect == null)
        {
            return Query.Empty;
        }

        var mainTableSource = mainSelect?.table_sources();
        // CTEs from this statement's WITH clause are gathered first, and the caller's CTEs go into
        // the same dictionary, so nested parts can resolve both.
        var CTEsInContext = GetCTEData(withContext);
        CTEsInContext.AddRangeIfNotNull(CTEs);
        var derivedQueries = context.GetDerivedTables(CTEsInContext);
        var tables = mainTableSource?.GetTables();
        tables.AddRangeIfNotNull(tableList);
        // Columns are resolved against the CTEs and tables; GetColumns returns null when reading
        // any select-list element throws.
        var resultColumns = context.GetColumns(CTEsInContext, tables);
        var resultColumnList = resultColumns.IntoResultColumns();
        // Only the CTEs that the tables or columns refer to are kept for linking to columns.
        var usedCTEs = CTEsInContext?.GetOnlyUsedCTEs(tables, resultColumns)?.ToList();
        var assignedColumns = resultColumns.AssignDerivedTables(derivedQueries);
        assignedColumns.AssignCTE(usedCTEs);
        // Tables naming a CTE are dropped only after GetOnlyUsedCTEs has seen the full list. Only
        // the remaining real tables are then assigned to the columns.
        tables = tables.GetTablesWithoutCTEs(CTEsInContext);
        assignedColumns.AssignTables(tables);
        // Each union branch yields one set-operator string and one Query, returned as parallel
        // lists.
        var unonsData = context.query_expression().sql_union().GetUnionsData(CTEsInContext);
        var unions = unonsData.Selects;
        var unionStatementsOperations = unonsData.Operations;

        if (unions != null && unions.Any())
        {
            foreach (var item in unions)
            {
                // The result column list gains the columns of every select in each union branch.
                resultColumnList.AssignUnionColumns(item.Selects);
            }
        }

        var text = context.GetFullText();

        // The main select comes first, followed by the first select of each union branch; 5 is
        // only the starting capacity.
        var selects = new List<Select>(5)
        {
            context.GetMainSelect(resultColumns, tables, DerivedTable.ToList(derivedQueries))
        };

        if (unions != null)
        {
            foreach (var item in unions)
            {
                selects.AddIfNotNull(item.Selects.FirstOrDefault());
            }
        }

        var query = new Query(resultColumnList, unionStatementsOperations?.ToArray(), selects, CTEsInContext, text,
            context.GetPosition());

        // The INTO target is read from the main query specification and wraps the whole query,
        // unions included.
        return mainSelect.INTO() != null
            ? new SelectInto(FullTableName.GetTable(mainSelect.into), query, query.Position, text)
            : query;
    }

    /// <summary>
    /// Builds the Select for the main query specification. Joins come from joined table sources
    /// found by GetEveryChildExcept, with join parts and union branches given as excluded types.
    /// Each join's sources are then matched against the given tables and derived tables.
    /// </summary>
    private static Select GetMainSelect(
        this TSqlParser.Select_statementContext ctx,
        IEnumerable<Column> columns,
        IEnumerable<Table> tables,
        IEnumerable<DerivedTable> derivedTables)
    {
        var main = ctx.GetFirstDescendant<TSqlParser.Query_specificationContext>();
        var joins = ctx.GetEveryChildExcept<TSqlParser.Table_source_item_joinedContext, TSqlParser.Join_partContext,
                TSqlParser.Sql_unionContext>()
            .GetJoins()
            .ToList();
        joins.AssignTablesToSources(tables.ToList(), derivedTables.ToList());
        var mainSelect = Select.New(columns, tables, joins, main.GetFullText(), main.GetPosition());
        return mainSelect;
    }

    /// <summary>
    /// True only when the wrapped table constraint is a DEFAULT value constraint.
    /// </summary>
    internal static bool IsDefaultValueConstraint(this TSqlParser.Column_def_table_constraintContext context)
    {
        return context.table_constraint()?.table_constraint_default_value() != null;
    }

    /// <summary>
    /// Returns null when the view has no column list or the list is empty. Names keep their full
    /// text and are not passed through RemoveWrapping.
    /// </summary>
    internal static List<string>? GetColumnNames(this TSqlParser.Create_or_alter_viewContext context)
    {
        var colListContext = context.column_name_list();

        if (colListContext == null || colListContext.id_().Length == 0)
        {
            return null;
        }

        var columns = new List<string>();

        foreach (var item in colListContext.id_())
        {
            columns.Add(item.GetFullText());
        }

        return columns;
    }

    /// <summary>
    /// Lazily flattens the join parts of each joined table source; a part whose GetJoin gives null
    /// is skipped, and a null input yields nothing.
    /// </summary>
    private static IEnumerable<Join> GetJoins(this IEnumerable<TSqlParser.Table_source_item_joinedContext>? contexts)
    {
        if (contexts == null)
        {
            yield break;
        }

        foreach (var joined in contexts)
        {
            foreach (var join in joined.join_part())
            {
                if (join.GetJoin() is { } j)
                {
                    yield return j;
                }
            }
        }
    }

    /// <summary>
    /// Unnamed columns get a 1-based positional name. For example, in SELECT a, 1 + 2 the second
    /// column becomes column_2. Any exception while reading an element discards all columns and
    /// returns null.
    /// </summary>
    private static List<Column>? GetColumns(
        this TSqlParser.Select_statementContext context,
        Dictionary<string, Query>? cteData = null,
        List<Table>? tables = null)
    {
        var columns = new List<Column>();

        try
        {
            var selectList = context.GetFirstDescendant<TSqlParser.Select_listContext>();
            
            if (selectList == null)
            {
                return columns;
            }

            var selectListElems = selectList.select_list_elem();
            var columnId = 0;

            foreach (var elem in selectListElems)
            {
                // The counter advances for every element, named or not, so a generated name always
                // matches the column's position.
                columnId++;
                var column = elem.GetColumn(cteData, tables);

                if (string.IsNullOrEmpty(column.Name))
                {
                    column.Name = $"column_{columnId}";
                }

                columns.Add(column);
            }

            return columns;
        }
        catch (Exception)
        {
            return null;
        }
    }

    /// <summary>
    /// Builds an unnamed expression column whose sources are the columns referenced inside the
    /// CASE. A column that shares name and source object identifier with one already listed is
    /// added only once. A null result from GetEveryChild gives an empty Column.
    /// </summary>
    internal static Column GetColumn(this TSqlParser.Case_expressionContext context)
    {
        var fullColumnNames = context.GetEveryChild<TSqlParser.Full_column_nameContext>();

        if (fullColumnNames == null)
        {
            return new Column();
        }

        var source = new List<Column>(fullColumnNames.Count);

        foreach (var fullColumnName in fullColumnNames)
        {
            var column = fullColumnName.GetColumn();

            if (!source.ContainsColumn(column.Name, column.Source.ObjectIdentifier))
            {
                source.Add(column);
            }
        }

        return Column.NewExpression(string.Empty, context.GetFullText(), context.GetPosition(), source);
    }

    /// <summary>
    /// A null FROM clause gives an empty list; otherwise one GetTable result is taken per table
    /// source item.
    /// </summary>
    internal static List<Table> GetTables(this TSqlParser.Table_sourcesContext? context)
    {
        if (context == null)
        {
            return new List<Table>();
        }

        var sources = context.GetEveryChildExcept<TSqlParser.Table_source_itemContext,
                TSqlParser.Table_source_itemContext>()
            ?? Array.Empty<TSqlParser.Table_source_itemContext>();

        var tables = new List<Table>(sources.Count);
        tables.AddRangeIfNotNull(sources.Select(c => c.GetTable()));

        return tables;
    }

    /// <summary>
    /// A LOCAL_ID source is a table variable, named without wrapping and with its optional alias.
    /// Otherwise the first full table name outside a derived table is used. Null is returned when
    /// there is no such name or the item holds a MERGE statement.
    /// </summary>
    private static Table? GetTable(this TSqlParser.Table_source_itemContext context)
    {
        if (context.loc_id != null)
        {
            var variableName = context.LOCAL_ID().GetText().RemoveWrapping();

            return Table.NewVariable(variableName, context.as_table_alias()?.table_alias()?.id_()?.GetFullText()?.RemoveWrapping());
        }

        var tableIdContext = context.GetFirstDescendantExcept<TSqlParser.Full_table_nameContext,
            TSqlParser.Derived_tableContext>();

        if (tableIdContext == null || context.merge_statement() != null)
        {
            return null;
        }

        return FullTableName.GetTable(tableIdContext, context.as_table_alias());
    }

    /// <summary>
    /// Returns null unless the constraint has the PRIMARY keyword; column names are unwrapped.
    /// </summary>
    internal static List<PrimaryKey>? GetPrimaryKeys(this TSqlParser.Table_constraintContext context)
    {
        if (context.PRIMARY() == null)
        {
            return null;
        }

        // One PrimaryKey holds all columns, so a composite key on (a, b) yields one key with two
        // columns.
        PrimaryKey key = new();

        foreach (var column in context.column_name_list_with_order().id_())
        {
            key.Columns.Add(column.GetText().RemoveWrapping());
        }

        return new List<PrimaryKey> { key };
    }

    /// <summary>
    /// Returns null unless FOREIGN is present. The fk list holds the local columns and pk the
    /// referenced ones. The referenced table's schema stays null when not written, and the name
    /// comes from the optional constraint identifier.
    /// </summary>
    internal static ForeignKey? GetForeignKey(this TSqlParser.Table_constraintContext context)
    {
        if (context.FOREIGN() == null)
        {
            return null;
        }

        ForeignKey key = new ForeignKey
        {
            Name = context.constraint?.GetText()?.RemoveWrapping()
        };

        foreach (var column in context.fk._col)
        {
            key.Columns.Add(column.GetText().RemoveWrapping());
        }

        foreach (var column in context.pk._col)
        {
            key.ForeignColumns.Add(column.GetText().RemoveWrapping());
        }

        key.ForeignTable = context.fk_table.table.GetText().RemoveWrapping();
        key.ForeignTableSchema = context.fk_table.schema?.GetText()?.RemoveWrapping();

        return key;
    }

    /// <summary>
    /// Uses only the first column constraint holding FOREIGN. It fills the referenced table and
    /// columns and leaves the local columns and name unset. Null means the column has no foreign
    /// constraint.
    /// </summary>
    internal static ForeignKey? GetForeignConstraint(this TSqlParser.Column_definitionContext context)
    {
        var constraints = context.column_constraint();

        foreach (var constraint in constraints)
        {
            // The column constraint counts as a foreign key when it holds the FOREIGN keyword token,
            // in any letter case, as HasForeignConstraint checks.
            if (constraint.HasChildOfTokenType(TSqlParser.FOREIGN))
            {
                var foreignKey = new ForeignKey();
                foreignKey.ForeignTable = constraint.table_name().GetText().RemoveWrapping();
                var foreignColumns = new List<string>();

                foreach (var column in constraint.pk.id_())
                {
                    foreignColumns.Add(column.GetText().RemoveWrapping());
                }

                foreignKey.ForeignColumns = foreignColumns;

                return foreignKey;
            }
        }

        return null;
    }

    /// <summary>
    /// Returns null unless UNIQUE is present. Each listed column becomes its own UniqueKey, all
    /// sharing the constraint name, so UNIQUE (a, b) yields two single-column keys.
    /// </summary>
    internal static List<UniqueKey>? GetUniqeKeys(this TSqlParser.Table_constraintContext context)
    {
        if (context.UNIQUE() == null)
        {
            return null;
        }

        var uniqueKeys = new List<UniqueKey>();
        // The constraint name is taken from the first identifier of the constraint.
        var name = context.id_()?.FirstOrDefault()?.GetText()?.RemoveWrapping();

        foreach (var column in context.column_name_list_with_order().id_())
        {
            UniqueKey key = new()
            {
                Name = name
            };

            key.Columns.Add(column.GetText().RemoveWrapping());
            uniqueKeys.Add(key);
        }

        return uniqueKeys;
    }

    /// <summary>
    /// The constraint name is the last identifier of the constraint. A (null, null) pair is
    /// returned when the constraint is not a default value or when either the name or the value is
    /// empty.
    /// </summary>
    internal static (string? ConstraintName, string? DefaultValue) GetDefaultColumnValueFromConstraint(
        this TSqlParser.Column_def_table_constraintContext context)
    {
        if (!IsDefaultValueConstraint(context))
        {
            return (null, null);
        }

        var defaultValue = context.table_constraint().table_constraint_default_value().GetFullText();
        var constraintName = context.table_constraint().id_()?.LastOrDefault()?.GetText()?.RemoveWrapping();

        if (string.IsNullOrEmpty(constraintName) || string.IsNullOrEmpty(defaultValue))
        {
            return (null, null);
        }

        return (constraintName, defaultValue);
    }

    /// <summary>
    /// A missing WITH clause gives an empty dictionary. Lookups ignore case. CTEs are parsed in
    /// order, each seeing those defined before it. A CTE with no name or whose body is not a Query
    /// is skipped, and a repeated name is changed by ChangeNameIfAlreadyExists. The filled
    /// dictionary is returned through GetReversed.
    /// </summary>
    internal static Dictionary<string, Query> GetCTEData(this TSqlParser.With_expressionContext? withContext)
    {
        if (withContext == null)
        {
            return new();
        }

        var cteDictionary = new Dictionary<string, Query>(
            (withContext._ctes ?? Array.Empty<TSqlParser.Common_table_expressionContext>()).Count,
            StringComparer.OrdinalIgnoreCase);

        foreach (var cteContext in withContext._ctes)
        {
            var name = cteContext.expression_name?.GetFullText()?.RemoveWrapping();

            if (name == null)
            {
                continue;
            }

            // Passing the dictionary built so far lets this CTE body resolve references to earlier
            // CTEs.
            if (cteContext.select_statement()?.GetStatement(null, cteDictionary) is not Query query)
            {
                continue;
            }

            // Declared column aliases rename the body's columns before the query is stored.
            cteContext.AssignColumnsAliases(query.ResultColumns);
            query.AssignCtesDefinedEarlier(cteDictionary);
            cteDictionary.ChangeNameIfAlreadyExists(ref name);
            cteDictionary.Add(name, query);
        }

        return cteDictionary.GetReversed();
    }

    private static void AssignColumnsAliases(this TSqlParser.Common_table_expressionContext context,
        IList<Column> columns)
    {
        var columnNames = context.columns?._col ?? Array.Empty<TSqlParser.Id_Context>();

        // Aliases apply only when counts match. WITH c(x, y) AS (SELECT a, b ...) renames a and b
        // to x and y, while WITH c(x) AS (SELECT a, b ...) keeps a and b.
        if (columnNames.Count != columns.Count)
        {
            return;
        }

        for (int i = 0; i < columns.Count; i++)
        {
            columns[i].Name = columnNames[i].GetText().RemoveWrapping();
        }
    }

    /// <summary>
    /// Returns the set operator as written, such as UNION ALL, EXCEPT or INTERSECT.
    /// </summary>
    private static string? GetSetOperation(this TSqlParser.Sql_unionContext context)
    {
        return context.set_operator().GetFullText();
    }

    /// <summary>
    /// Returns (null, null) when there are no branches. Otherwise it returns the operators and
    /// queries of the branches in source order. A null operator or query from a branch is not
    /// added.
    /// </summary>
    private static (List<string>? Operations, List<Query>? Selects) GetUnionsData(
        this TSqlParser.Sql_unionContext[]? contexts,
        Dictionary<string, Query>? ctes = null)
    {
        if (contexts == null || contexts.Length == 0)
        {
            return (null, null);
        }

        CallStackHelper.ThrowIfAboveCallStackCap(contexts.FirstOrDefault());

        var selects = new List<Query>(contexts.Length);
        var operations = new List<string>(contexts.Length);

        foreach (var context in contexts)
        {
            var (operation, select) = context.GetUnionQuery(ctes);

            selects.AddIfNotNull(select);
            operations.AddIfNotNull(operation);
        }

        return (operations, selects);
    }

    /// <summary>
    /// A branch in brackets holds its own query expression and is read from that expression's query
    /// specification. A branch with no query specification or no select list yields (null, null).
    /// Columns are named as in GetColumns but are read without CTE or table context.
    /// </summary>
    private static (string? Operation, Query? Selects) GetUnionQuery(
        this TSqlParser.Sql_unionContext context,
        Dictionary<string, Query>? ctes = null)
    {
        if (context == null)
        {
            return (null, null);
        }

        bool unionInBrackets = context.query_expression() != null;

        var querySpec = unionInBrackets
            ? context.query_expression().query_specification()
            : context.query_specification();

        if (querySpec == null)
        {
            return (null, null);
        }

        var text = context.GetFullText();
        var tables = querySpec.table_sources().GetTables();
        var selectListElems = querySpec.select_list().select_list_elem();

        if (selectListElems == null)
        {
            return (null, null);
        }

        var columns = new List<Column>(selectListElems.Length);
        var columnId = 0;

        foreach (var elem in selectListElems)
        {
            columnId++;
            var column = elem.GetColumn();

            if (string.IsNullOrEmpty(column.Name))
            {
                column.Name = $"column_{columnId}";
            }

            columns.Add(column);
        }

        var derivedQueries = querySpec.GetDerivedTables();
        // CTE links and CTE-named table removal use the CTEs passed down from the enclosing
        // statement.
        var usedCTEs = ctes.GetOnlyUsedCTEs(tables, columns).ToList();
        var assignedColumns = columns.AssignDerivedTables(derivedQueries).AssignCTE(usedCTEs);
        tables = tables.GetTablesWithoutCTEs(ctes);
        assignedColumns.AssignTables(tables);
        var joins = context.GetEveryChildExcept<TSqlParser.Table_source_item_joinedContext,
                TSqlParser.Join_partContext>()
            .GetJoins()
            .ToList();

        joins.AssignTablesToSources(tables, DerivedTable.ToList(derivedQueries));

        var select = Select.New(columns, tables, joins, text, context.GetPosition());

        // A bracketed branch may itself contain unions. These are parsed recursively without CTEs,
        // and their selects follow this branch's select in one Query.
        if (unionInBrackets)
        {
            var (operations, others) = context.query_expression().sql_union().GetUnionsData();

            if (others == null)
            {
                var other = new Query(columns, Array.Empty<string>(), new List<Select> { select }, null, text,
                    context.GetPosition());

                return (context.GetSetOperation(), other);
            }

            var selects = new List<Select>(others.Count + 1) { select };
            others.ForEach(uq => selects.AddRange(uq.Selects));

            var resultColumns = columns.IntoResultColumns();

            foreach (var queery in others)
            {
                // Nested result columns are added by index to the sources of this branch's result
                // columns. In (SELECT a FROM t UNION SELECT b FROM u), column a gains b as a
                // source. Each nested branch must have no more columns than this one.
                for (int i = 0; i < queery.ResultColumns.Count; i++)
                {
                    resultColumns[i].Source.Columns.Add(queery.ResultColumns[i]);
                }
            }

            var query = new Query(resultColumns, operations.ToArray(), selects, null, text,
                context.GetPosition());

            return (context.GetSetOperation(), query);
        }

        var unionQuery = new Query(columns, Array.Empty<string>(), new List<Select> { select }, null, text,
            context.GetPosition());

        return (context.GetSetOperation(), unionQuery);
    }

    /// <summary>
    /// Returns null when the query expression has no query specification; otherwise delegates to
    /// the query-specification overload.
    /// </summary>
    private static Dictionary<string, Query>? GetDerivedTables(
        this TSqlParser.Select_statementContext context,
        Dictionary<string, Query>? cteData = null)
    {
        var querySpecification = context.query_expression()?.query_specification();
        
        if (querySpecification == null)
        {
            return null;
        }

        return GetDerivedTables(querySpecification, cteData);
    }

    /// <summary>
    /// Derived tables are keyed by alias, with an empty key when there is none and repeated keys
    /// changed by ChangeNameIfAlreadyExists. Each subquery is parsed by GetStatement without CTEs.
    /// When CTE data is given, it is then assigned to the subquery's result columns.
    /// </summary>
    private static Dictionary<string, Query>? GetDerivedTables(
        this TSqlParser.Query_specificationContext context,
        Dictionary<string, Query>? cteData = null)
    {
        CallStackHelper.ThrowIfAboveCallStackCap(context);

        var sources = context?.table_sources()?.GetEveryChildExcept<TSqlParser.Derived_tableContext,
            TSqlParser.Query_specificationContext>();

        if (sources == null)
        {
            return null;
        }

        var derivedTables = new Dictionary<string, Query>(sources.Count);

        foreach (var context1 in sources)
        {
            // The alias sits on the table source item that owns the derived table, so it is read
            // from the parent node.
            var name = (context1.Parent as TSqlParser.Table_source_itemContext)
                ?.as_table_alias()
                ?.table_alias()
                ?.GetText()
                ?.RemoveWrapping() ?? string.Empty;

            // Only the first subquery of a derived table is parsed, and anything that does not
            // produce a Query is not recorded.
            if (context1.subquery()
                    .FirstOrDefault()?
                    .select_statement()?
                    .GetStatement() is Query subQuery)
            {
                if (cteData != null)
                {
                    subQuery.ResultColumns.AssignCTE(cteData);
                }

                derivedTables.ChangeNameIfAlreadyExists(ref name);
                derivedTables.Add(name, subQuery);
            }
        }

        return derivedTables;
    }
}
