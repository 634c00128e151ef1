/*
 * Parses PL/SQL script text with an ANTLR-generated lexer and parser and turns what the grammar
 * matches into domain statements. The constructor builds the token pipeline over the inherited
 * script and sends syntax errors to the inherited error listener. It then sets a PlSqlListener
 * whose callbacks forward each table, key, view, function, procedure, query, package or statement
 * it finds to the inherited handlers. Each parse method gives a base helper the grammar rule to
 * start from.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using Parsers.Domain;
using Parsers.Domain.Statements;
using System.Collections.Generic;
using System.IO;

namespace Parsers.Parsers.PlSql
{
    public class PlSqlInterpreter : InterpreterBase
    {
        /// <summary>
        /// Built once in the constructor over the script's tokens, and shared by every parse
        /// method.
        /// </summary>
        private readonly PlSqlParser _parser;
        
        public PlSqlInterpreter(string script) : base(script)
        {
            var inputStream = new AntlrInputStream(_script);
            // Passing TextWriter.Null as the output and error writers keeps the lexer from
            // printing diagnostics.
            var lexer = new PlSqlLexer(inputStream, TextWriter.Null, TextWriter.Null);
            var commonTokenStream = new CommonTokenStream(lexer);
            _parser = new PlSqlParser(commonTokenStream, TextWriter.Null, TextWriter.Null);
            // The default listeners are removed first so that errors reach only the inherited
            // listener, not ANTLR's console listener as well.
            _parser.RemoveErrorListeners();
            _parser.AddErrorListener(_errorListener);

            Listener = new PlSqlListener()
            {
                CreateTableFound = CreateTableTable => OnCreateTable(CreateTableTable),
                AddTableForeignKeyFound = (TableName, ConstraintName, ForeignKeyToAdd) => OnTableForeignKeyFound(TableName, ConstraintName, ForeignKeyToAdd),
                AddTablePrimaryKeyFound = (TableName, ConstraintName, PrimaryKeyToAdd) => OnTablePrimaryKeyFound(TableName, ConstraintName, PrimaryKeyToAdd),
                CreateViewFound = CreateViewView => OnCreateViewFound(CreateViewView),
                CreateFunctionFound = CreateFunctionFunction => OnCreateFunctionFound(CreateFunctionFunction),
                CreateProcedureFound = CreateProcedureProcedure => OnCreateProcedureFound(CreateProcedureProcedure),
                QueryFound = QueryQuery => OnQueryFound(QueryQuery),
                CreatePackageFound = CreatePackagePackage => OnCreatePackageFound(CreatePackagePackage),
                StatementFound = StatementToAdd => OnStatementFound(StatementToAdd)
            };
        }

        public override IEnumerable<IStatement> ParseStatements()
        {
            // The rule is passed as a method group, not called, so the base helper decides when
            // parsing runs.
            return ParseFromGivenRoot(_parser.sql_script);
        }
        
        public override Query ParseQuery()
        {
            // Single-object parses start from a narrower rule, such as select_statement here, and
            // ask the helper for a result of the given type.
            return ParseFromGivenRootAs<Query>(_parser.select_statement);
        }
        
        public override CreateView ParseCreateView()
        {
            return ParseFromGivenRootAs<CreateView>(_parser.create_view);
        }
        
        public override CreateProcedure ParseCreateProcedure()
        {
            return ParseFromGivenRootAs<CreateProcedure>(_parser.create_procedure_body);
        }
        
        public override CreateFunction ParseCreateFunction()
        {
            return ParseFromGivenRootAs<CreateFunction>(_parser.create_function_body);
        }
    }
}
