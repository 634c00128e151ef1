/*
 * Builds a Snowflake lexer and parser over the script held by the base class and wires a
 * SnowflakeListener whose callbacks point at the base class handlers. Each public Parse method
 * passes the base class a delegate that starts parsing at a different grammar rule. Callers
 * therefore choose whether the script is read as a whole file or as a single query, view,
 * procedure or function.
 */
using System.Collections.Generic;
using System.IO;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Sharpen;
using Antlr4.Runtime.Tree;
using Parsers;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Logging;

namespace Parsers.Parsers.Snowflake;

public class SnowflakeInterpreter : InterpreterBase
{
    private readonly SnowflakeParser _parser;
    
    public SnowflakeInterpreter(string script) : base(script)
    {
        var lexer = new SnowflakeLexer(new AntlrInputStream(_script), TextWriter.Null, TextWriter.Null);
        var commonTokenStream = new CommonTokenStream(lexer);
        _parser = new SnowflakeParser(commonTokenStream, TextWriter.Null, TextWriter.Null);
        // The default listeners are removed, so syntax errors reach only the base class's
        // _errorListener. Lexer and parser output go to TextWriter.Null, so nothing is printed.
        _parser.RemoveErrorListeners();
        _parser.AddErrorListener(_errorListener);
        
        Listener = new SnowflakeListener
        {
            CreateTableFound = OnCreateTable,
            AddTableForeignKeyFound = OnTableForeignKeyFound,
            AddTableUniqueKeyFound = OnTableUniqueKeyFound,
            AddTablePrimaryKeyFound = OnTablePrimaryKeyFound,
            CreateViewFound = OnCreateViewFound,
            CreateFunctionFound = OnCreateFunctionFound,
            CreateProcedureFound = OnCreateProcedureFound,
            QueryFound = OnQueryFound
        };
    }
    
    public override IEnumerable<IStatement> ParseStatements()
    {
        return ParseFromGivenRoot(() => _parser.snowflake_file());
    }

    public override Query? ParseQuery()
    {
        // The start rule matches the requested statement type, and the base class returns the
        // result as that type or null.
        return ParseFromGivenRootAs<Query>(() => _parser.query_statement());
    }
    
    public override CreateView? ParseCreateView()
    {
        return ParseFromGivenRootAs<CreateView>(() => _parser.create_view());
    }

    public override CreateProcedure? ParseCreateProcedure()
    {
        return ParseFromGivenRootAs<CreateProcedure>(() => _parser.create_procedure());
    }

    public override CreateFunction? ParseCreateFunction()
    {
        return ParseFromGivenRootAs<CreateFunction>(() => _parser.create_function());
    }
}
