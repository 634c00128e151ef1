/*
 * A parse-tree listener that reports its findings through settable callbacks: table, view,
 * function and procedure definitions, keys added to tables, column defaults, queries and general
 * statements.
 */
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Parsers.Parsers
{
    public interface IListener : IParseTreeListener
    {
        /// <summary>
        /// Being properties rather than events, these callbacks can be read, replaced or invoked by
        /// any holder of the listener.
        /// </summary>
        public Action<CreateTable> CreateTableFound { get; set; }
        public Action<string, string, ForeignKey> AddTableForeignKeyFound { get; set; }
        public Action<string, string, PrimaryKey> AddTablePrimaryKeyFound { get; set; }
        public Action<string, string, UniqueKey> AddTableUniqueKeyFound { get; set; }
        public Action<CreateView> CreateViewFound { get; set; }
        public Action<CreateFunction> CreateFunctionFound { get; set; }
        public Action<CreateProcedure> CreateProcedureFound { get; set; }
        public Action<string, string, string, string> DefaultColumnValueFound { get; set; }
        public Action<Query> QueryFound { get; set; }
        public Action<IStatement> StatementFound { get; set; }
    }
}
