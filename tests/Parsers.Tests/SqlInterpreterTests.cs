/*
 * xUnit tests for SqlInterpreter across SQL dialects. An interpreter is built from the script text
 * and a dialect; the tests enumerate GetStatements and then read GetErrors, and check the
 * statement types, table keys and column lineage produced. Lineage is checked through
 * CreateViewLineageTests.Leaves, which yields the (column, table) pairs a value is read from. The
 * cases cover syntax errors, statements that must not stop the whole script, composite keys, MySQL
 * calls and procedures, UPDATE and CTE lineage, PL/SQL SELECT INTO, and a dialect with no
 * interpreter.
 */
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Exceptions;
using Xunit;

namespace Parsers.Tests;

public class SqlInterpreterTests
{
    [Fact]
    public void SyntaxErrorIsReportedWithItsLine()
    {
        // The first line is valid; the second has FROM with no table.
        var interpreter = new SqlInterpreter("SELECT a FROM t\nSELECT * FROM WHERE", null, SqlLanguage.TSql);

        // The statements are enumerated so the script is interpreted before the errors are read.
        interpreter.GetStatements().ToList();

        Assert.NotEmpty(interpreter.GetErrors());
        Assert.All(interpreter.GetErrors(), error => Assert.Equal(2, error.Line));
    }

    /// <summary>
    /// Statements that used to throw while the tree was walked, which dropped the whole script.
    /// </summary>
    [Theory]
    [InlineData(SqlLanguage.TSql, "CreateTable",
        "CREATE TABLE dbo.orders (id int primary key, customer_id int foreign key references dbo.customers(id))\nGO")]
    [InlineData(SqlLanguage.PostgreSql, "CreateTable",
        "CREATE TABLE sales.customers (id int PRIMARY KEY, name text COLLATE \"C\" NOT NULL);")]
    [InlineData(SqlLanguage.PostgreSql, "Query",
        "SELECT ARRAY[]::text[] AS tags, o.id FROM sales.orders o;")]
    [InlineData(SqlLanguage.PostgreSql, "Query",
        "SELECT concat_ws(',', VARIADIC o.parts) AS label FROM sales.orders o;")]
    [InlineData(SqlLanguage.PostgreSql, "Call",
        "CALL sales.tag_order(1, VARIADIC ARRAY['a', 'b']);")]
    [InlineData(SqlLanguage.PostgreSql, "CreateTable",
        "CREATE TABLE sales.customers (id int, email text);\nCREATE UNIQUE INDEX ux_email ON sales.customers (lower(email));")]
    public void StatementIsInterpretedWithoutAbortingTheScript(SqlLanguage language, string statementType, string script)
    {
        // Each script must give exactly one statement of the named type and no errors.
        var interpreter = new SqlInterpreter(script, null, language);

        var statements = interpreter.GetStatements().ToList();

        Assert.Empty(interpreter.GetErrors());
        // The type is compared by class name, taken from the inline data.
        Assert.Equal(statementType, Assert.Single(statements).GetType().Name);
    }

    /// <summary>
    /// A key over two columns is one key holding both, and both columns become not nullable.
    /// </summary>
    [Theory]
    [InlineData(SqlLanguage.TSql,
        "CREATE TABLE dbo.lines (order_id int, line_no int, CONSTRAINT PK_lines PRIMARY KEY (order_id, line_no))\nGO")]
    [InlineData(SqlLanguage.PostgreSql,
        "CREATE TABLE sales.lines (order_id int, line_no int, PRIMARY KEY (order_id, line_no));")]
    [InlineData(SqlLanguage.PostgreSql,
        "CREATE TABLE sales.lines (order_id int NOT NULL, line_no int NOT NULL);\nCREATE UNIQUE INDEX ux_lines ON sales.lines (order_id, line_no);")]
    public void CompositeKeyIsOneKey(SqlLanguage language, string script)
    {
        var interpreter = new SqlInterpreter(script, null, language);

        // In the third case the key comes from a unique index created after the table.
        var table = Assert.Single(interpreter.GetStatements().OfType<CreateTable>()).CreatedTable;

        // Primary and unique keys are pooled: there must be exactly one key in all, holding both
        // columns in their order.
        var keyColumns = table.PrimaryKeys.Select(k => k.Columns).Concat(table.UniqueKeys.Select(k => k.Columns));
        Assert.Equal(new[] { "order_id", "line_no" }, Assert.Single(keyColumns));
        // Every column must be not nullable, including in the first two cases where NOT NULL is
        // never written.
        Assert.All(table.Columns, column => Assert.False(column.Nullable));
    }

    [Fact]
    public void MySqlCallKeepsSchemaAndName()
    {
        var interpreter = new SqlInterpreter("CALL shop.refresh_totals(1);", null, SqlLanguage.MySql);

        var call = Assert.Single(interpreter.GetStatements().OfType<Call>());

        // The schema and the procedure name are kept apart.
        Assert.Equal(("shop", "refresh_totals"), (call.ObjectIdentifier.Schema, call.ObjectIdentifier.Name));
    }

    [Fact]
    public void MySqlProcedureWithoutSchemaHasNoSchema()
    {
        var interpreter = new SqlInterpreter("CREATE PROCEDURE refresh_totals() BEGIN SELECT 1; END;", null, SqlLanguage.MySql);

        var procedure = Assert.Single(interpreter.GetStatements().OfType<CreateProcedure>()).Procedure;

        // With no schema written, the identifier must have no database part.
        Assert.Equal(("refresh_totals", ""), (procedure.Identifier.Name, procedure.Identifier.Database));
    }

    [Fact]
    public void MySqlUpdateReadsEveryJoinedSubquery()
    {
        // Two derived tables are joined and the SET reads from both; s2 appears only in the second
        // join.
        var script = "UPDATE orders o\n"
            + "JOIN (SELECT id, SUM(x) AS a FROM s1 GROUP BY id) sa ON sa.id = o.id\n"
            + "JOIN (SELECT id, SUM(y) AS b FROM s2 GROUP BY id) sb ON sb.id = o.id\n"
            + "SET o.total = sa.a + sb.b;";
        var interpreter = new SqlInterpreter(script, null, SqlLanguage.MySql);

        var update = Assert.Single(interpreter.GetStatements().OfType<Update>());
        var value = Assert.Single(update.UpdatedColumns).Value;

        // Leaves gives (column, table) pairs, so s2.y must be among the sources of the updated
        // value.
        Assert.Contains(("y", "s2"), CreateViewLineageTests.Leaves(value));
    }

    [Fact]
    public void PlSqlUpdateSubqueryNamesEachSourceTableOnce()
    {
        // The updated value comes from a scalar subquery, and the UPDATE also has its own FROM.
        var script = "UPDATE orders o SET total = (SELECT SUM(amount) FROM lines WHERE order_id = o.id)\n"
            + "FROM customers c WHERE c.id = o.customer_id;";
        var interpreter = new SqlInterpreter(script, null, SqlLanguage.PlSql);

        var update = Assert.Single(interpreter.GetStatements().OfType<Update>());
        var tables = CreateViewLineageTests.Leaves(Assert.Single(update.UpdatedColumns).Value)
            .Where(leaf => leaf.Column == "amount").Select(leaf => leaf.Table).ToList();

        // No table may be listed twice among the sources of amount.
        Assert.Equal(tables.Distinct(), tables);
    }

    [Fact]
    public void CteReadInsideExpressionLeadsToItsTable()
    {
        // The CTE is read only inside a scalar subquery within the select expression.
        var script = "WITH c AS (SELECT id, total FROM sales.orders)\n"
            + "SELECT 1 + (SELECT MAX(total) FROM c) AS top_total FROM sales.customers;";
        var interpreter = new SqlInterpreter(script, null, SqlLanguage.PostgreSql);

        var query = Assert.Single(interpreter.GetStatements().OfType<Query>());

        // Lineage must pass through c to its table, sales.orders.
        Assert.Contains(("total", "orders"), CreateViewLineageTests.Leaves(Assert.Single(query.ResultColumns)));
    }

    [Fact]
    public void SnowflakeUnionOfAParenthesizedQueryReadsTheOuterCte()
    {
        // The CTE is used only inside the parenthesized branch of the union.
        var script = "WITH c AS (SELECT id FROM sales.orders)\n"
            + "SELECT id FROM sales.customers UNION (SELECT id FROM c UNION ALL SELECT id FROM sales.returns);";
        var interpreter = new SqlInterpreter(script, null, SqlLanguage.Snowflake);

        var query = Assert.Single(interpreter.GetStatements().OfType<Query>());

        Assert.Contains(("id", "orders"), CreateViewLineageTests.Leaves(Assert.Single(query.ResultColumns)));
    }

    [Fact]
    public void PlSqlSelectIntoACollectionElementKeepsItsNameAndSchema()
    {
        // The INTO target is an element of the collection pkg.totals.
        var interpreter = new SqlInterpreter("SELECT total INTO pkg.totals(1) FROM sales.orders;", null, SqlLanguage.PlSql);

        var target = Assert.Single(Assert.Single(interpreter.GetStatements().OfType<SelectInto>()).IntoCollection);

        Assert.Equal(("totals", "pkg"), (target.Identifier.Name, target.Identifier.Schema));
    }

    [Fact]
    public void DialectWithoutInterpreterIsRefused()
    {
        // Redshift is a SqlLanguage value, but building an interpreter for it throws
        // UnknownSqlDialectException.
        Assert.Throws<UnknownSqlDialectException>(() => new SqlInterpreter("SELECT 1", null, SqlLanguage.Redshift));
    }
}
