/*
 * Builds a case-insensitive map from table and view names to their column names out of a create
 * script, then checks other T-SQL text against it. Problems parses the text and lets one Collector
 * visitor gather aliased table sources, column references, query and data-change nodes, CTEs and
 * select aliases. It then turns each query or data-change node into a Scope, which covers the
 * node's text span and holds the sources written in its own clauses. A column is matched against
 * the sources of the innermost scopes around it. Whenever a source's columns cannot be known, the
 * name is passed over rather than reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.SqlServer.TransactSql.ScriptDom;

namespace Brivitro.Scripts.Tests
{
    /// <summary>
    /// Parses T-SQL and finds the tables and columns it names that a schema does not hold. Temporary tables,
    /// table variables, common table expressions, derived tables, table functions and the system catalog
    /// are left aside; a column is looked up in the tables of the query (and of the queries around it) that
    /// its qualifier names, or in any of them when it has none.
    /// </summary>
    internal sealed class SchemaNamesCheck
    {
        /// <summary>
        /// Tables in these schemas are never checked: IsRealTable treats a source qualified with
        /// any of them, in any letter case, as not a real table.
        /// </summary>
        private static readonly HashSet<string> OtherSchemas = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "sys", "INFORMATION_SCHEMA", "Scheduler" };

        /// <summary>
        /// Keyed on the base name alone and ignoring case, so the schema is dropped; a later object
        /// with the same name in another schema replaces the earlier one. The column sets ignore
        /// case too.
        /// </summary>
        private readonly Dictionary<string, HashSet<string>> columnsByTable = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// Reads the tables and views that a create script makes, with their columns.
        /// </summary>
        public SchemaNamesCheck(string createScript)
        {
            var fragment = Parse(createScript, out var errors);
            // A create script with any parse error throws, with all its messages joined by
            // semicolons; Problems instead returns its parse errors as results.
            if (errors.Count > 0)
            {
                throw new InvalidDataException("The create script does not parse: " + string.Join("; ", errors));
            }

            var collector = new Collector();
            fragment.Accept(collector);
            foreach (var table in collector.Tables)
            {
                columnsByTable[table.SchemaObjectName.BaseIdentifier.Value] = Names(table.Definition.ColumnDefinitions.Select(c => c.ColumnIdentifier.Value));
            }

            foreach (var view in collector.Views)
            {
                var query = view.SelectStatement.QueryExpression;
                // A view over UNION, EXCEPT or INTERSECT takes its column names from its leftmost
                // query, so the loop follows FirstQueryExpression down the left side of nested
                // binary expressions.
                while (query is BinaryQueryExpression union)
                {
                    query = union.FirstQueryExpression;
                }

                // Only scalar select elements count, so SELECT * adds no names. Each name is the
                // alias when one is given, else the last part of the column reference; o.order_id
                // gives order_id.
                columnsByTable[view.SchemaObjectName.BaseIdentifier.Value] = Names(((QuerySpecification)query).SelectElements.OfType<SelectScalarExpression>()
                    .Select(e => e.ColumnName?.Value ?? ((ColumnReferenceExpression)e.Expression).MultiPartIdentifier.Identifiers.Last().Value));
            }
        }

        /// <summary>
        /// Looks up by base name, ignoring case and schema.
        /// </summary>
        public bool HasTable(string name) => columnsByTable.ContainsKey(name);

        /// <summary>
        /// The parse errors of a text, else the tables and columns it names that the schema lacks.
        /// </summary>
        public List<string> Problems(string sql)
        {
            var fragment = Parse(sql, out var errors);
            if (errors.Count > 0)
            {
                // Parse errors end the check: they come back as "line N: message", and no name is
                // looked up.
                return errors.Select(e => $"line {e.Line}: {e.Message}").ToList();
            }

            var found = new Collector();
            fragment.Accept(found);
            var problems = new List<string>();
            var cteNames = Names(found.CommonTableExpressions.Select(c => c.ExpressionName.Value));
            // Select aliases gathered from the whole text. An unqualified name equal to any of
            // them is never reported as a column, e.g. total in ORDER BY total after SUM(x) AS
            // total.
            var selectAliases = Names(found.SelectAliases);
            var scopes = found.Scopes.Select(s => new Scope(s, found.Sources)).ToList();
            // UPDATE s ... FROM [table] s names its target by the alias of a source.
            var targetAliases = new Dictionary<TableReference, TableReference>();
            // Only a target without a schema can be an alias. The first source in the same scope
            // whose alias equals the target's name, ignoring case, is taken as what the target
            // stands for.
            foreach (var scope in scopes.Where(s => s.Target is NamedTableReference { SchemaObject.SchemaIdentifier: null }))
            {
                var aliased = scope.Sources.FirstOrDefault(s => s is TableReferenceWithAlias { Alias: not null } a
                    && string.Equals(a.Alias.Value, ((NamedTableReference)scope.Target).SchemaObject.BaseIdentifier.Value, StringComparison.OrdinalIgnoreCase));
                if (aliased != null)
                {
                    targetAliases[scope.Target] = aliased;
                }
            }

            // Target aliases are left out here, because their names are aliases and not tables.
            foreach (var table in found.Sources.OfType<NamedTableReference>().Where(t => !targetAliases.ContainsKey(t)))
            {
                var name = table.SchemaObject.BaseIdentifier.Value;
                // Temporary tables, CTE names and tables in OtherSchemas pass here. Table
                // variables, derived tables and table functions are not NamedTableReference, so
                // they never reach this check.
                if (IsRealTable(table, cteNames) && !columnsByTable.ContainsKey(name))
                {
                    problems.Add($"table {name}");
                }
            }

            // Only regular references are checked; other kinds, such as a * wildcard, are skipped.
            foreach (var column in found.Columns.Where(c => c.ColumnType == ColumnType.Regular))
            {
                var parts = column.MultiPartIdentifier.Identifiers.Select(i => i.Value).ToList();
                // The last part is the column name; for dbo.t.c the qualifier taken below is t.
                var name = parts[^1];
                // Keeps the scopes whose text span holds the column's start, innermost first. A
                // correlated subquery that uses an outer alias finds it in a later, larger scope.
                var around = scopes.Where(s => s.Contains(column)).OrderBy(s => s.Length).ToList();
                if (around.Count == 0)
                {
                    // Outside any query: the columns of a key or an index in a create statement.
                    continue;
                }

                // The narrowing keeps only the innermost scope that has a target, and of it only
                // the target, so a SET column is never matched to a joined table.
                if (found.SetColumns.Contains(column))
                {
                    // UPDATE ... SET column: a column of the updated table.
                    around = around.Where(s => s.Target != null).Take(1).Select(s => s.TargetOnly()).ToList();
                }

                if (parts.Count > 1)
                {
                    var qualifier = parts[^2];
                    // The trigger and OUTPUT pseudo tables are not in the schema, so their columns
                    // are skipped.
                    if (qualifier is "inserted" or "deleted")
                    {
                        continue;
                    }

                    // Going from the innermost scope outward, collects the sources whose alias
                    // equals the qualifier (a source without an alias is matched by its table
                    // name). The first scope with any match wins, so an inner alias hides an outer
                    // one of the same name.
                    var named = around.Select(s => s.Sources.Where(t => string.Equals(Alias(t), qualifier, StringComparison.OrdinalIgnoreCase)).ToList())
                        .FirstOrDefault(list => list.Count > 0);
                    // No scope around the column has a source that the qualifier names.
                    if (named == null)
                    {
                        problems.Add($"{string.Join(".", parts)}: no table named {qualifier}");
                    }
                    else if (named.All(t => IsRealTable(t, cteNames) || targetAliases.ContainsKey(t)) && !named.Any(t => HasColumn(t, name, targetAliases)))
                    {
                        // Reached only when every matching source is a real table or a target
                        // alias and none of them has the column. A single #temp or derived table
                        // among the matches lets the column pass.
                        problems.Add($"column {string.Join(".", parts)}");
                    }
                }
                else if (!selectAliases.Contains(name))
                {
                    // An unqualified column may come from any source of any scope around it. In
                    // SELECT a FROM t JOIN u, a is reported only when neither t nor u holds it.
                    var sources = around.SelectMany(s => s.Sources).ToList();
                    // If any of these sources is not a real table, such as a CTE or a #temp table,
                    // nothing is reported, because its columns are unknown.
                    if (sources.All(t => IsRealTable(t, cteNames) || targetAliases.ContainsKey(t)) && !sources.Any(t => HasColumn(t, name, targetAliases)))
                    {
                        problems.Add($"column {name}");
                    }
                }
            }

            // A name that is used several times is reported only once.
            return problems.Distinct().ToList();
        }

        /// <summary>
        /// Callers pass only real named tables or target aliases. A target alias is followed to the
        /// source it stands for; when that source is a derived table or another unnamed source, the
        /// column counts as present.
        /// </summary>
        private bool HasColumn(TableReference source, string column, Dictionary<TableReference, TableReference> targetAliases)
        {
            if (targetAliases.TryGetValue(source, out var aliased))
            {
                return aliased is not NamedTableReference || HasColumn(aliased, column, targetAliases);
            }

            // Looks up the table by base name, ignoring schema and case.
            return columnsByTable.TryGetValue(((NamedTableReference)source).SchemaObject.BaseIdentifier.Value, out var columns) && columns.Contains(column);
        }

        /// <summary>
        /// A source is real when it is a named table that is not a #temporary table, not a CTE of
        /// the text and not in OtherSchemas.
        /// </summary>
        private static bool IsRealTable(TableReference source, HashSet<string> cteNames) =>
            source is NamedTableReference named
            && !named.SchemaObject.BaseIdentifier.Value.StartsWith("#", StringComparison.Ordinal)
            && !cteNames.Contains(named.SchemaObject.BaseIdentifier.Value)
            && !(named.SchemaObject.SchemaIdentifier != null && OtherSchemas.Contains(named.SchemaObject.SchemaIdentifier.Value));

        /// <summary>
        /// Gives the name by which a qualifier can point at a source: its alias, else its table
        /// name. Other sources without an alias give null, which never equals a qualifier.
        /// </summary>
        private static string Alias(TableReference source) => source switch
        {
            TableReferenceWithAlias { Alias: not null } aliased => aliased.Alias.Value,
            NamedTableReference named => named.SchemaObject.BaseIdentifier.Value,
            _ => null
        };

        /// <summary>
        /// Gives the written table of a data-change node, or null for a query.
        /// </summary>
        private static TableReference TargetOf(TSqlFragment scope) => scope switch
        {
            UpdateSpecification update => update.Target,
            DeleteSpecification delete => delete.Target,
            InsertSpecification insert => insert.Target,
            MergeSpecification merge => merge.Target,
            _ => null
        };

        private static HashSet<string> Names(IEnumerable<string> names) => new HashSet<string>(names, StringComparer.OrdinalIgnoreCase);

        private static TSqlFragment Parse(string sql, out IList<ParseError> errors)
        {
            using var reader = new StringReader(sql);
            // The parser is created with quoted identifiers on, so double-quoted text is read as a
            // name.
            return new TSql160Parser(true).Parse(reader, out errors);
        }

        /// <summary>
        /// A query or a data change and the tables it reads and writes (those in its text).
        /// </summary>
        private sealed class Scope
        {
            /// <summary>
            /// Start offset of the scope in the text; together with Length it bounds Contains.
            /// </summary>
            private readonly int start;

            private Scope(int start, int length, List<TableReference> sources)
            {
                this.start = start;
                Length = length;
                Sources = sources;
            }

            public Scope(TSqlFragment fragment, List<TableReference> sources)
            {
                start = fragment.StartOffset;
                // Picks, by reference, the collected source that is this node's target; the result
                // is null for a query.
                Target = sources.FirstOrDefault(s => s == TargetOf(fragment));
                Length = fragment.FragmentLength;
                var owned = new List<TSqlFragment>();
                // Lists the clauses that hold this node's own sources. For INSERT this is only the
                // target, since its SELECT is a scope of its own; for MERGE it is the target and
                // the USING source.
                switch (fragment)
                {
                    case QuerySpecification query: owned.Add(query.FromClause); break;
                    case UpdateSpecification update: owned.Add(update.Target); owned.Add(update.FromClause); break;
                    case DeleteSpecification delete: owned.Add(delete.Target); owned.Add(delete.FromClause); break;
                    case InsertSpecification insert: owned.Add(insert.Target); break;
                    case MergeSpecification merge: owned.Add(merge.Target); owned.Add(merge.TableReference); break;
                }

                // A source belongs here when it starts inside one of those clauses. Tables inside
                // a derived table in a FROM clause also start there, so they count for the outer
                // query as well as for the inner one.
                Sources = sources.Where(s => owned.Any(o => o != null && s.StartOffset >= o.StartOffset && s.StartOffset < o.StartOffset + o.FragmentLength)).ToList();
            }

            public int Length { get; }

            public List<TableReference> Sources { get; }

            public TableReference Target { get; }

            /// <summary>
            /// Same text span with only the target as its source, used for SET columns.
            /// </summary>
            public Scope TargetOnly() => new Scope(start, Length, new List<TableReference> { Target });

            /// <summary>
            /// Only the fragment's start is tested against the range from start up to start +
            /// Length.
            /// </summary>
            public bool Contains(TSqlFragment fragment) => fragment.StartOffset >= start && fragment.StartOffset < start + Length;
        }

        /// <summary>
        /// Records the nodes that Problems and the constructor need. The TSqlFragmentVisitor calls
        /// Visit for every type a node is, so Visit(TableReferenceWithAlias) is reached for named
        /// tables, derived tables and other aliased sources alike.
        /// </summary>
        private sealed class Collector : TSqlFragmentVisitor
        {
            public List<CreateTableStatement> Tables { get; } = new List<CreateTableStatement>();
            public List<CreateViewStatement> Views { get; } = new List<CreateViewStatement>();
            public List<CommonTableExpression> CommonTableExpressions { get; } = new List<CommonTableExpression>();
            public List<TableReference> Sources { get; } = new List<TableReference>();
            public List<ColumnReferenceExpression> Columns { get; } = new List<ColumnReferenceExpression>();
            public List<TSqlFragment> Scopes { get; } = new List<TSqlFragment>();
            public List<string> SelectAliases { get; } = new List<string>();
            public HashSet<ColumnReferenceExpression> SetColumns { get; } = new HashSet<ColumnReferenceExpression>();

            /// <summary>
            /// Records the column on the left of SET x = ..., which Problems checks against the
            /// updated table only.
            /// </summary>
            public override void Visit(AssignmentSetClause node)
            {
                if (node.Column != null)
                {
                    SetColumns.Add(node.Column);
                }
            }

            public override void Visit(CreateTableStatement node) => Tables.Add(node);
            public override void Visit(CreateViewStatement node) => Views.Add(node);
            public override void Visit(CommonTableExpression node) => CommonTableExpressions.Add(node);
            public override void Visit(ColumnReferenceExpression node) => Columns.Add(node);
            public override void Visit(QuerySpecification node) => Scopes.Add(node);
            public override void Visit(UpdateSpecification node) => Scopes.Add(node);
            public override void Visit(DeleteSpecification node) => Scopes.Add(node);
            public override void Visit(InsertSpecification node) => Scopes.Add(node);
            public override void Visit(MergeSpecification node) => Scopes.Add(node);

            public override void Visit(TableReferenceWithAlias node) => Sources.Add(node);

            /// <summary>
            /// Collects explicit aliases only; an unaliased column adds nothing here.
            /// </summary>
            public override void Visit(SelectScalarExpression node)
            {
                if (node.ColumnName != null)
                {
                    SelectAliases.Add(node.ColumnName.Value);
                }
            }
        }
    }
}
