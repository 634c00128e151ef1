using System.Collections.Generic;
using System.IO;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Error;
using Parsers.Exceptions;
using Parsers.Logging;
using Parsers.Parsers;
using Parsers.Parsers.MySql;
using Parsers.Parsers.PlSql;
using Parsers.Parsers.Postgres;
using Parsers.Parsers.Snowflake;
using Parsers.Parsers.TSql;

#nullable enable

namespace Parsers;

/// <summary>
/// Entry point for callers outside the assembly: picks the interpreter of the script's dialect,
/// sends the parser's log to the given writer and parses on demand.
/// </summary>
public class SqlInterpreter
{
    private readonly InterpreterBase _interpreter;

    public SqlLanguage Language { get; }

    /// <param name="script">The SQL text to parse.</param>
    /// <param name="logWriter">Receives the parser's log; null or a null writer turns logging off.</param>
    /// <param name="language">The dialect of the script; T-SQL unless told otherwise.</param>
    /// <param name="defaultSchema">Schema given to objects the script names without one.</param>
    /// <exception cref="UnknownSqlDialectException">No interpreter reads the dialect.</exception>
    public SqlInterpreter(string script, TextWriter? logWriter = null, SqlLanguage language = SqlLanguage.Default, string defaultSchema = "")
    {
        Language = language;
        Logger.Init(logWriter, language);

        _interpreter = language switch
        {
            SqlLanguage.TSql => new TSqlInterpreter(script),
            SqlLanguage.PlSql => new PlSqlInterpreter(script),
            SqlLanguage.MySql => new MySqlInterpreter(script),
            SqlLanguage.PostgreSql => new PostgreSqlInterpreter(script),
            SqlLanguage.Snowflake => new SnowflakeInterpreter(script),
            _ => throw new UnknownSqlDialectException($"The SQL dialect {language} cannot be parsed.")
        };

        _interpreter.SetDefaultSchema(defaultSchema);
    }

    /// <summary>
    /// Parses the whole script and returns its statements in script order.
    /// </summary>
    public IEnumerable<IStatement> GetStatements() => _interpreter.ParseStatements();

    /// <summary>
    /// Parses the script as one CREATE PROCEDURE statement; null when it is not one.
    /// </summary>
    public CreateProcedure GetCreateProcedure() => _interpreter.ParseCreateProcedure();

    /// <summary>
    /// Syntax errors met so far; the list fills while the script is parsed.
    /// </summary>
    public IReadOnlyList<SyntaxError> GetErrors() => _interpreter.GetErrors();
}
