/*
 * Extracts the data of a table-valued function body whose result table is declared in the body:
 * its statements and an output return parameter describing that table. GetFunctionData collects
 * the body statements, appends the return statement, and builds the parameter through
 * GetParameter, which names the table after the local variable and fills its columns from the
 * column definitions.
 */
using System.Collections.Generic;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Extensions.TSql;

internal static class FuncBodyReturnsTable
{
    internal static (Parameter Parameter, List<IStatement> Statements) GetFunctionData(this TSqlParser.Func_body_returns_tableContext context)
    {
        if (context == null)
        {
            return (null, null);
        }

        var statements = context.GetEveryChildExcept<TSqlParser.Sql_clausesContext, TSqlParser.Sql_clausesContext>().ToArray()
            .GetStatements();
        var returnStatement = context.return_statement();
        if (returnStatement != null)
        {
            // The return statement is kept as an UnknownStatement so it still appears, last, in
            // the statement list; nothing is added when the list is null.
            statements?.Add(new UnknownStatement(returnStatement.GetPosition(), returnStatement.GetFullText(), returnStatement));
        }

        return (context.GetParameter(), statements);
    }

    private static Domain.Parameter GetParameter(this TSqlParser.Func_body_returns_tableContext context)
    {
        if (context == null)
        {
            return null;
        }

        var tableName = new ObjectIdentifier(context.LOCAL_ID()?.GetText());

        var table = new Domain.Table { Identifier = tableName };

        var columnDefinitions = context.table_type_definition()?.column_def_table_constraints()?.column_def_table_constraint();
        ColumnDefTableConstraint.SetColumnsFromConstraintsDefinition(table, columnDefinitions!);

        return new Domain.Parameter { Name = Parameter.NameReturn, DataType = "Table", ReturnTable = table, Mode = Parameter.ModeOut };
    }
}
