/*
 * Turns a PostgreSQL script into statement models by running an ANTLR lexer and parser over it,
 * with syntax errors routed to the base class's error listener. A PostgreSqlListener is wired so
 * that each construct it recognizes calls a handler. Each Parse method passes a different parser
 * rule as the starting point for the walk.
 */
using Antlr4.Runtime;
using Parsers.Domain.Statements;
using Parsers.Parsers.Postgres;

namespace Parsers.Parsers.Postgres;

public class PostgreSqlInterpreter : InterpreterBase
{
    private readonly PostgreSQLParser _parser;

    public PostgreSqlInterpreter(string script) : base(script)
    {
        // Both the lexer and the parser get TextWriter.Null for output and error output, so
        // neither writes to the console.
        CommonTokenStream commonTokenStream = new CommonTokenStream(new PostgreSQLLexer(new AntlrInputStream(_script), TextWriter.Null, TextWriter.Null));
        _parser = new PostgreSQLParser(commonTokenStream, TextWriter.Null, TextWriter.Null);
        // The default listeners are removed before _errorListener is added, so syntax errors are
        // reported only through the interpreter.
        _parser.RemoveErrorListeners();
        _parser.AddErrorListener(_errorListener);

        Listener = new PostgreSqlListener
        {
            CreateTableFound = OnCreateTable,
            AddTableForeignKeyFound = OnTableForeignKeyFound,
            AddTableUniqueKeyFound = OnTableUniqueKeyFound,
            AddTablePrimaryKeyFound = OnTablePrimaryKeyFound,
            CreateViewFound = OnCreateViewFound,
            CreateFunctionFound = OnCreateFunctionFound,
            CreateProcedureFound = OnCreateProcedureFound,
            CreateTriggerFound = OnCreateTriggerFound,
            QueryFound = OnQueryFound,
            DefaultSchemaFound = OnDefaultSchemaFound,
            StatementFound = OnStatementFound
        };
    }

    public override IEnumerable<IStatement> ParseStatements() => ParseFromGivenRoot(_parser.root);

    /// <summary>
    /// The rule methods are passed uncalled, so the chosen rule becomes the root that the input is
    /// parsed against.
    /// </summary>
    public override Query ParseQuery() => ParseFromGivenRootAs<Query>(_parser.selectstmt);

    public override CreateView ParseCreateView() => ParseFromGivenRootAs<CreateView>(_parser.viewstmt);

    public override CreateProcedure ParseCreateProcedure() => ParseFromGivenRootAs<CreateProcedure>(_parser.create_procedure);

    public override CreateFunction ParseCreateFunction() => ParseFromGivenRootAs<CreateFunction>(_parser.createFunctionStmt);

    private void OnDefaultSchemaFound(string defaultSchema)
    {
        // A null or empty schema name keeps the current DefaultSchema instead of clearing it.
        if (string.IsNullOrEmpty(defaultSchema))
        {
            return;
        }

        DefaultSchema = defaultSchema;
    }
}
