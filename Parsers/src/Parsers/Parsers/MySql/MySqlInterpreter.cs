/*
 * Parses a MySQL script with ANTLR. The constructor chains a lexer, a token stream and a parser
 * over the script text, then binds a MySqlListener's callbacks to handlers inherited from
 * InterpreterBase. Each Parse method gives the base a delegate that starts the parser at one
 * grammar rule: the whole script, or a single SELECT, view, procedure or function. The generic
 * form names the statement type the caller wants back.
 */
using System.Collections.Generic;
using System.IO;
using Antlr4.Runtime;
using Parsers.Domain.Statements;
using Parsers.Logging;

namespace Parsers.Parsers.MySql;

public class MySqlInterpreter : InterpreterBase
{
    private readonly MySqlParser _parser;

    public MySqlInterpreter(string script) : base(script)
    {
        // Both the output and error writers of the lexer and the parser are TextWriter.Null, so
        // anything they write is discarded.
        var tokens = new MySqlLexer(new AntlrInputStream(_script), TextWriter.Null, TextWriter.Null);
        var commonTokens = new CommonTokenStream(tokens);
        _parser = new MySqlParser(commonTokens, TextWriter.Null, TextWriter.Null);

        // remove the default console error listener
        _parser.RemoveErrorListeners();
        // This is added only after the defaults are removed, so syntax errors reach _errorListener
        // alone and are not also printed.
        _parser.AddErrorListener(_errorListener);

        // Each callback is bound to a handler from the base class. The listener passes what it
        // builds to these and keeps nothing itself.
        Listener = new MySqlListener
        {
            CreateTableFound = OnCreateTable,
            AddTableForeignKeyFound = OnTableForeignKeyFound,
            AddTableUniqueKeyFound = OnTableUniqueKeyFound,
            AddTablePrimaryKeyFound = OnTablePrimaryKeyFound,
            CreateViewFound = OnCreateViewFound,
            CreateFunctionFound = OnCreateFunctionFound,
            CreateProcedureFound = OnCreateProcedureFound,
            DefaultColumnValueFound = OnDefaultColumnValueFound,

            QueryFound = OnQueryFound,
            StatementFound = OnStatementFound
        };
    }

    public override IEnumerable<IStatement> ParseStatements()
    {
        // The rule call sits in a lambda, so parsing starts only when the base class invokes it.
        // The root rule covers the whole script.
        return ParseFromGivenRoot(() => _parser.root());
    }

    public override Query ParseQuery()
    {
        // Parsing begins at selectStatement instead of root, for input holding a single SELECT.
        return ParseFromGivenRootAs<Query>(() => _parser.selectStatement());
    }

    public override CreateView ParseCreateView()
    {
        return ParseFromGivenRootAs<CreateView>(() => _parser.createView());
    }

    public override CreateProcedure ParseCreateProcedure()
    {
        return ParseFromGivenRootAs<CreateProcedure>(() => _parser.createProcedure());
    }

    public override CreateFunction ParseCreateFunction()
    {
        return ParseFromGivenRootAs<CreateFunction>(() => _parser.createFunction());
    }
}
