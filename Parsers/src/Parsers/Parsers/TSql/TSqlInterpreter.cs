using Antlr4.Runtime;
using Parsers.Domain.Statements;
using System.Collections.Generic;
using System.IO;

namespace Parsers.Parsers.TSql
{
    /// <summary>
    /// Contains all logic to convert an SQL file into an object oriented representation of the file containing its semantics.
    /// </summary>
    public class TSqlInterpreter : InterpreterBase
    {
        /// <summary>
        /// One parser over one token stream. Each Parse* call consumes tokens from that stream, so
        /// an instance is meant for a single parse.
        /// </summary>
        private readonly TSqlParser _parser;

        /// <param name="script">The full script to from which model statements are extracted.</param>
        public TSqlInterpreter(string script) : base(script)
        {
            // The lexer and parser write no console diagnostics. Errors reach callers only through
            // GetErrors.
            var tokens = new CommonTokenStream(
                new TSqlLexer(new AntlrInputStream(_script), TextWriter.Null, TextWriter.Null));
            _parser = new TSqlParser(tokens, TextWriter.Null, TextWriter.Null);
            // Removes the default console error listener so that syntax errors go only to
            // _errorListener.
            _parser.RemoveErrorListeners();
            _parser.AddErrorListener(_errorListener);

            // No handler for packages is wired here, so the TSqlListener never reports
            // CreatePackage.
            Listener = new TSqlListener
            {
                CreateTableFound = OnCreateTable,
                AddTableForeignKeyFound = OnTableForeignKeyFound,
                AddTableUniqueKeyFound = OnTableUniqueKeyFound,
                AddTablePrimaryKeyFound = OnTablePrimaryKeyFound,
                CreateViewFound = OnCreateViewFound,
                CreateFunctionFound = OnCreateFunctionFound,
                CreateProcedureFound = OnCreateProcedureFound,
                DefaultColumnValueFound = OnDefaultColumnValueFound,
                CreateTriggerFound = OnCreateTriggerFound,
                QueryFound = OnQueryFound,
                StatementFound = OnStatementFound
            };
        }

        public override IEnumerable<IStatement> ParseStatements()
        {
            // The null-forgiving operator is used because ParseFromGivenRoot always gets a
            // non-null result from WalkTree.
            return ParseFromGivenRoot(_parser.tsql_file)!;
        }

        /// <summary>
        /// Parses a root as query. In most cases that might be a select statement. The resulting query will hold the statements and resulting columns of tha select.
        /// </summary>
        /// <returns>A fully parsed Query object containing table and column references and a projection (resulting columns).</returns>
        public override Query ParseQuery()
        {
            // If no Query is found, the result is null at runtime even though the return type is
            // not nullable.
            return ParseFromGivenRootAs<Query>(_parser.select_statement_standalone)!;
        }

        /// <summary>
        /// Parses a root as view. Most times, this means the given script contains exactly one create (or alter) view statement. <br />
        /// The result is a create view statement containing the view.
        /// </summary>
        /// <returns>The view as a CreateView statement.</returns>
        public override CreateView ParseCreateView()
        {
            return ParseFromGivenRootAs<CreateView>(_parser.create_or_alter_view)!;
        }

        /// <summary>
        /// Parses a root as procedure. Most times, this means the given script contains exactly one create (or alter) procedure statement. <br />
        /// The result is a create procedure statement containing the parsed small inner scripts of the procedure.
        /// </summary>
        /// <returns>The procedure as a CreateProcedure statement.</returns>
        public override CreateProcedure ParseCreateProcedure()
        {
            return ParseFromGivenRootAs<CreateProcedure>(_parser.create_or_alter_procedure)!;
        }

        /// <summary>
        /// Parses a root as function. Most times, this means the given script contains exactly one create (or alter) function statement. <br />
        /// The result is a create function statement containing the parsed inputs, outputs and return value of the function.
        /// </summary>
        /// <returns>The function as a CreateFunction statement.</returns>
        public override CreateFunction ParseCreateFunction()
        {
            return ParseFromGivenRootAs<CreateFunction>(_parser.create_or_alter_function)!;
        }
    }
}
