/*
 * Runs SqlInterpreter on small view scripts and checks the domain model it builds: the CreateView
 * statement, the view's name and result columns, and where each result column's data comes from.
 * Lineage forms a tree, in which a column's Source holds the columns it is computed from and the
 * table references it reads. Leaves and SourceOf walk that tree; Leaves is also used by
 * SqlInterpreterTests.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Xunit;

namespace Parsers.Tests;

/// <summary>
/// One CREATE VIEW over two joined tables per dialect: the view comes back in the domain model and
/// each of its columns names the table column it is read from.
/// </summary>
public class CreateViewLineageTests
{
    /// <summary>
    /// The same view is written in five dialects; the T-SQL one ends with GO and the others with a
    /// semicolon.
    /// </summary>
    [Theory]
    [InlineData(SqlLanguage.TSql,
        "CREATE VIEW dbo.order_lines AS\nSELECT o.order_id, c.name AS customer_name\nFROM dbo.orders o\nINNER JOIN dbo.customers c ON c.customer_id = o.customer_id\nGO")]
    [InlineData(SqlLanguage.PlSql,
        "CREATE OR REPLACE VIEW sales.order_lines AS\nSELECT o.order_id, c.name AS customer_name\nFROM sales.orders o\nJOIN sales.customers c ON c.customer_id = o.customer_id;")]
    [InlineData(SqlLanguage.MySql,
        "CREATE VIEW sales.order_lines AS\nSELECT o.order_id, c.name AS customer_name\nFROM sales.orders o\nINNER JOIN sales.customers c ON c.customer_id = o.customer_id;")]
    [InlineData(SqlLanguage.PostgreSql,
        "CREATE VIEW sales.order_lines AS\nSELECT o.order_id, c.name AS customer_name\nFROM sales.orders o\nJOIN sales.customers c ON c.customer_id = o.customer_id;")]
    [InlineData(SqlLanguage.Snowflake,
        "CREATE OR REPLACE VIEW sales.order_lines AS\nSELECT o.order_id, c.name AS customer_name\nFROM sales.orders o\nINNER JOIN sales.customers c ON c.customer_id = o.customer_id;")]
    public void CreateViewOverJoinedTablesKeepsSourceColumns(SqlLanguage language, string script)
    {
        var interpreter = new SqlInterpreter(script, null, language);

        // ToList runs the whole enumeration before the errors are checked.
        var statements = interpreter.GetStatements().ToList();

        Assert.Empty(interpreter.GetErrors());
        var view = Assert.Single(statements.OfType<CreateView>()).View;
        Assert.Equal("order_lines", view.Name);
        // o.order_id keeps its own name, while c.name is renamed by its alias.
        Assert.Equal(2, view.Query.ResultColumns.Count);

        var first = view.Query.ResultColumns[0];
        var second = view.Query.ResultColumns[1];
        Assert.Equal("order_id", first.Name);
        Assert.Equal("customer_name", second.Name);

        // Each result column has exactly one source column, which reads exactly one table:
        // customer_name comes from name in customers, not from the alias c.
        Assert.Equal(("order_id", "orders"), SourceOf(first));
        Assert.Equal(("name", "customers"), SourceOf(second));
    }

    [Fact]
    public void FunctionLiteralsAreSourcesOnce()
    {
        var script = "CREATE VIEW sales.v AS SELECT SUBSTRING(code, 2, 3) AS c FROM sales.items;";
        var interpreter = new SqlInterpreter(script, null, SqlLanguage.MySql);

        var view = Assert.Single(interpreter.GetStatements().OfType<CreateView>()).View;
        // SUBSTRING(code, 2, 3) is the single source column of c, and the function's own sources
        // hold the literals as constant columns.
        var function = Assert.Single(Assert.Single(view.Query.ResultColumns).Source.Columns);

        // Each literal appears once, in argument order.
        Assert.Equal(new[] { "2", "3" }, function.Source.Columns.Where(c => c.IsConstant).Select(c => c.Name));
    }

    /// <summary>
    /// Every (column, table) pair at the ends of a column's lineage.
    /// </summary>
    internal static IEnumerable<(string Column, string Table)> Leaves(Column column)
        => column.Source.TableRefs.Select(t => (column.Name, t.Identifier.Name))
            .Concat(column.Source.Columns.SelectMany(Leaves));

    /// <summary>
    /// A column list with more names than the query has result columns renames what it can; the
    /// view and the statements after it are still interpreted.
    /// </summary>
    [Theory]
    [InlineData(SqlLanguage.MySql,
        "CREATE VIEW sales.v (a, b, c) AS SELECT x, y FROM sales.t;\nCREATE VIEW sales.w AS SELECT id FROM sales.t;")]
    [InlineData(SqlLanguage.MySql,
        "ALTER VIEW sales.v (a, b, c) AS SELECT x, y FROM sales.t;\nCREATE VIEW sales.w AS SELECT id FROM sales.t;")]
    [InlineData(SqlLanguage.MySql,
        "CREATE VIEW sales.v AS WITH q (a, b, c) AS (SELECT x, y FROM sales.t) SELECT a, b FROM q;\nCREATE VIEW sales.w AS SELECT id FROM sales.t;")]
    [InlineData(SqlLanguage.PlSql,
        "CREATE VIEW sales.v (a, b, c) AS SELECT x, y FROM sales.t;\nCREATE VIEW sales.w AS SELECT id FROM sales.t;")]
    [InlineData(SqlLanguage.PlSql,
        "CREATE VIEW sales.v AS WITH q (a, b, c) AS (SELECT x, y FROM (SELECT x, y FROM sales.t)) SELECT a, b FROM q;\nCREATE VIEW sales.w AS SELECT id FROM sales.t;")]
    [InlineData(SqlLanguage.Snowflake,
        "CREATE OR REPLACE VIEW sales.v (a, b, c) AS SELECT * FROM sales.orders;\nCREATE OR REPLACE VIEW sales.w AS SELECT id FROM sales.orders;")]
    [InlineData(SqlLanguage.Snowflake,
        "CREATE OR REPLACE VIEW sales.v AS WITH c (a, b) AS (SELECT * FROM sales.orders) SELECT a FROM c;\nCREATE OR REPLACE VIEW sales.w AS SELECT id FROM sales.orders;")]
    [InlineData(SqlLanguage.PostgreSql,
        "CREATE VIEW sales.v (a, b, c) AS SELECT * FROM sales.orders;\nCREATE VIEW sales.w AS SELECT id FROM sales.orders;")]
    [InlineData(SqlLanguage.TSql,
        "CREATE VIEW dbo.v (a, b, c) AS SELECT * FROM dbo.orders\nGO\nCREATE VIEW dbo.w AS SELECT id FROM dbo.orders\nGO")]
    public void ColumnListLongerThanTheQueryKeepsTheView(SqlLanguage language, string script)
    {
        var interpreter = new SqlInterpreter(script, null, language);

        var views = interpreter.GetStatements().OfType<CreateView>().Select(v => v.View).ToList();

        // Both views come back in order, so the mismatch in v did not stop w from being
        // interpreted.
        Assert.Equal(new[] { "v", "w" }, views.Select(v => v.Name));
        // Only the first rename is checked: the first list name becomes the name of the first
        // result column.
        Assert.Equal("a", views[0].Query.ResultColumns[0].Name);
    }

    /// <summary>
    /// The table column a result column is read from, as (column, table).
    /// </summary>
    private static (string Column, string Table) SourceOf(Column resultColumn)
    {
        // Assert.Single fails when the lineage has more than one source column or table, so this
        // helper also asserts the lineage's shape.
        var source = Assert.Single(resultColumn.Source.Columns);
        var table = Assert.Single(source.Source.TableRefs);
        return (source.Name, table.Identifier.Name);
    }
}
