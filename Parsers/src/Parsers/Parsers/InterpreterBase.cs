/*
 * Collects domain statements from an ANTLR parse tree by walking it with a listener whose
 * callbacks are the On* handlers here. A subclass builds the parser, attaches _errorListener and
 * sets Listener. A parse method passes a grammar rule to ParseFromGivenRoot or
 * ParseFromGivenRootAs, which stores the resulting tree, and WalkTree then fires the callbacks.
 * The handlers fill in DefaultSchema where a schema is missing, invoke the matching Interpreting*
 * hook, and either store the statement in _parsedStatements or attach keys and defaults to a table
 * stored earlier. Because of that lookup, a table's CREATE must be handled before any key or
 * default that refers to it.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using Parsers.Domain.Statements;
using Parsers.Error;
using Parsers.Exceptions;
using Parsers.Logging;
using System.Collections.Generic;
using System.Linq;
using Parsers.Extensions;
using Parsers.Domain;
using System;

namespace Parsers.Parsers
{
    public abstract class InterpreterBase
    {
        /// <summary>
        /// Holds every statement the handlers accept. Nothing in this class clears it, so repeated
        /// parse calls on one instance keep earlier results, and SearchForTable and SearchForView
        /// look only in this list.
        /// </summary>
        protected readonly List<IStatement> _parsedStatements;
        protected readonly string _script;
        /// <summary>
        /// Each syntax error it reports is routed through OnErrorFound into _syntaxErrors and the
        /// log.
        /// </summary>
        protected readonly SyntaxErrorListener _errorListener;
        /// <summary>
        /// Set by the ParseFromGivenRoot methods, and left null when the root rule throws one of
        /// the caught exceptions, which makes WalkTree return an empty sequence.
        /// </summary>
        protected IParseTree? _tree;
        /// <summary>
        /// WalkTree passes this to the walker without a null check, so a subclass has to assign it
        /// before parsing.
        /// </summary>
        protected IListener? Listener;
        /// <summary>
        /// Starts empty and is copied into any object whose schema is null or empty, but only for
        /// statements handled after SetDefaultSchema was called.
        /// </summary>
        protected string DefaultSchema;
        readonly List<SyntaxError> _syntaxErrors;

        /// <summary>
        /// Optional hooks called with each object after the default schema is filled in and before
        /// it is stored or attached to a table.
        /// </summary>
        public Action<Table>? InterpretingTable;
        public Action<View>? InterpretingView;
        public Action<Procedure>? InterpretingProcedure;
        public Action<Function>? InterpretingFunction;
        public Action<UniqueKey>? InterpretingUniqueKey;
        public Action<PrimaryKey>? InterpretingPrimaryKey;
        public Action<ForeignKey>? InterpretingForeignKey;
        public Action<Trigger>? InterpretingTrigger;

        /// <summary>
        /// Stores the script and creates the empty lists and the error listener; the parser, tree
        /// and Listener are left to the subclass.
        /// </summary>
        protected InterpreterBase(string script)
        {
            _script = script;
            _parsedStatements = [];
            DefaultSchema = string.Empty;
            _syntaxErrors = [];

            _errorListener = new SyntaxErrorListener
            {
                ErrorFound = OnErrorFound
            };
        }

        public abstract IEnumerable<IStatement> ParseStatements();
        public abstract Query ParseQuery();
        public abstract CreateView ParseCreateView();
        public abstract CreateProcedure ParseCreateProcedure();
        public abstract CreateFunction ParseCreateFunction();

        /// <summary>
        /// Interprets a tree and transforms extracted data into statements
        /// </summary>
        /// <returns>Enumerable collection of IStatements</returns>
        protected internal IEnumerable<IStatement> WalkTree()
        {
            if (_tree == null)
            {
                Logger.Warn("Nullable reference on tree, cannot walk through.");
                return Enumerable.Empty<IStatement>();
            }

            // The walk calls the listener callbacks synchronously, and they append to
            // _parsedStatements as they go.
            try
            {
                var walker = new ParseTreeWalker();
                walker.Walk(Listener!, _tree);
            }
            catch (ArgumentOutOfRangeException ex)
            {
                // For this exception and for InvalidTreeStructureException, the statements
                // gathered before the failure are returned as a partial result.
                Logger.Error("Too many parsing errors occured!", ex);
                return _parsedStatements;
            }
            catch (InvalidTreeStructureException ex)
            {
                Logger.Error("The tree structure is incorrect!", ex);
                return _parsedStatements;
            }
            catch (OutOfCallStackSpaceException ex)
            {
                Logger.Error("Reached max call stack space. Walking tree stopped stopped", ex);
                // For this exception and any other failure, an empty sequence is returned, even
                // though _parsedStatements may already hold statements from this walk.
                return Enumerable.Empty<IStatement>();
            }
            catch (Exception ex)
            {
                Logger.Error("Error occured while walking tree", ex);
                return Enumerable.Empty<IStatement>();
            }

            Logger.Info("Tree walking workflow completed");
            return _parsedStatements;
        }

        private protected IEnumerable<IStatement>? ParseFromGivenRoot(Func<IParseTree> root)
        {
            try
            {
                // Running the rule delegate parses the script. Errors go to _errorListener, and
                // only the two exception types below are caught here; any other exception
                // propagates to the caller.
                _tree = root.Invoke();
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Logger.Error("Too many errors occured!", ex);
                _tree = null;
            }
            catch (InvalidTreeStructureException ex)
            {
                Logger.Error("The tree structure is incorrect!", ex);
                _tree = null;
            }

            // Runs even when _tree is null; WalkTree then logs a warning and returns an empty
            // sequence.
            var statements = WalkTree();

            if (statements == null)
            {
                Logger.Error($"Could not parse from given root at {_tree?.GetType()}.");
                return null;
            }

            return statements;
        }

        /// <summary>
        /// Works the same way as ParseFromGivenRoot, then reduces the walk result to one statement
        /// of type T with GetFirstStatementAs. The sequence passed to it also contains statements
        /// from earlier parses on this instance.
        /// </summary>
        private protected T? ParseFromGivenRootAs<T>(Func<IParseTree> root) where T : class, IStatement
        {
            try
            {
                _tree = root.Invoke();
            }
            catch (ArgumentOutOfRangeException ex)
            {
                Logger.Error("Too many errors occured!", ex);
                _tree = null;
            }
            catch (InvalidTreeStructureException ex)
            {
                Logger.Error("The tree structure is incorrect!", ex);
                _tree = null;
            }

            var statement = WalkTree().GetFirstStatementAs<T>();

            if (statement == null)
            {
                Logger.Error($"Could not parse from given root at {_tree?.GetType()} as single statement.");
                return default;
            }

            return statement;
        }

        /// <summary>
        /// Returns the live list, so errors from every parse on this instance accumulate.
        /// </summary>
        public IReadOnlyList<SyntaxError> GetErrors() => _syntaxErrors;

        public void SetDefaultSchema(string defaultSchema)
        {
            // A null or empty value is ignored, and the previous default schema stays in effect.
            if (string.IsNullOrEmpty(defaultSchema))
                return;

            DefaultSchema = defaultSchema;
        }
        private void OnErrorFound(SyntaxError err)
        {
            _syntaxErrors.Add(err);
            Logger.SyntaxError(err);
        }
        protected void OnStatementFound(IStatement? statement)
        {
            // A null statement is logged as a warning and not stored.
            if (statement == null)
            {
                Logger.Warn("Parsing finished without statement");
                return;
            }

            Logger.Info($"Successfully parsed statement {statement}");
            AddParsedStatement(statement);
        }


        protected void OnQueryFound(Query? query)
        {
            if (query == null)
                return;

            // A query without result columns is logged with its position and discarded.
            if (query.ResultColumns.Count == 0)
            {
                Logger.Warn($"Parsing finished without result columns on query: {query.Position}");
                return;
            }

            Logger.Info($"Successfully parsed query: {query.Position}");
            AddParsedStatement(query);
        }
        protected void OnCreateTable(CreateTable? statement)
        {
            if (statement?.CreatedTable == null)
                return;

            // A table parsed as Orders with no schema and DefaultSchema dbo is stored as
            // dbo.Orders; the with expression replaces only the Schema part of the identifier.
            if (string.IsNullOrEmpty(statement.CreatedTable.Identifier.Schema))
                statement.CreatedTable.Identifier = statement.CreatedTable.Identifier with { Schema = DefaultSchema };

            InterpretingTable?.Invoke(statement.CreatedTable);
            AddParsedStatement(statement);
        }

        protected void OnCreateViewFound(CreateView statement)
        {
            var view = statement.View;

            // The duplicate check uses the schema exactly as parsed, before the default is
            // applied, and it runs before the name check.
            if (SearchForView(view.Schema, view.Name) != null)
                return;

            if (string.IsNullOrEmpty(view.Name))
            {
                Logger.Warn("Parsed view does not have a name");
                return;
            }

            // A view without result columns is kept only if its body contains the exact,
            // case-sensitive text MATERIALIZED; a view with a null query is always rejected.
            if (view.Query == null || (view.Query.ResultColumns.Count == 0 && !view.Body.Contains("MATERIALIZED")))
            {
                Logger.Warn("View " + view.Name + " does not contain any columns and is not materialized.");
                return;
            }

            if (string.IsNullOrEmpty(view.Schema))
                view.Schema = DefaultSchema;

            InterpretingView?.Invoke(view);
            AddParsedStatement(statement);
        }
        protected void OnCreateProcedureFound(CreateProcedure statement)
        {
            var procedure = statement.Procedure;

            if (string.IsNullOrEmpty(procedure.Identifier.Schema))
                procedure.Identifier = procedure.Identifier with { Schema = DefaultSchema };

            InterpretingProcedure?.Invoke(procedure);
            AddParsedStatement(statement);
        }

        protected void OnCreatePackageFound(CreatePackage statement)
        {
            // A package is passed to the InterpretingProcedure hook.
            var procedure = statement.Package;

            if (string.IsNullOrEmpty(procedure.Identifier.Schema))
                procedure.Identifier = procedure.Identifier with { Schema = DefaultSchema };

            InterpretingProcedure?.Invoke(procedure);
            AddParsedStatement(statement);
        }
        protected void OnCreateFunctionFound(CreateFunction statement)
        {
            var function = statement.Function;

            if (string.IsNullOrEmpty(function.Schema))
                function.Schema = DefaultSchema;

            InterpretingFunction?.Invoke(function);
            AddParsedStatement(statement);
        }

        protected void OnTableForeignKeyFound(string schema, string tableName, ForeignKey? foreignKey)
        {
            // The default schema is applied before the null check, so the owning-table lookup at
            // the end uses the defaulted schema.
            if (string.IsNullOrEmpty(schema))
                schema = DefaultSchema;

            if (foreignKey == null)
                return;

            if (string.IsNullOrEmpty(foreignKey.ForeignTableSchema))
                foreignKey.ForeignTableSchema = DefaultSchema;

            // The hook sees the key before any missing target columns are filled in below.
            InterpretingForeignKey?.Invoke(foreignKey);

            if (foreignKey.ForeignColumns.Count == 0)
            {
                //  Search for foreign key table and get primary key.
                var foreignTable = SearchForTable(foreignKey.ForeignTableSchema, foreignKey.ForeignTable);
                // When the key names no target columns, it takes the first column of the first
                // primary key of the referenced table. That works only if that table was stored
                // earlier; for example, a key referencing dbo.Customers with a primary key on Id
                // gets Id.
                if (foreignTable != null && foreignTable.PrimaryKeys.Count > 0)
                {
                    foreignKey.ForeignColumns.Add(foreignTable.PrimaryKeys?.FirstOrDefault()?.Columns?.FirstOrDefault()!);
                }
            }

            // If the owning table has not been stored yet, the key is not attached anywhere,
            // although the hook has already seen it.
            SearchForTable(schema, tableName)?.ForeignKeys.Add(foreignKey);
        }
        protected void OnTablePrimaryKeyFound(string schema, string tableName, PrimaryKey? primaryKey)
        {
            if (string.IsNullOrEmpty(schema))
                schema = DefaultSchema;

            if (primaryKey == null)
                return;


            InterpretingPrimaryKey?.Invoke(primaryKey);

            // The hook has already been called at this point, even if no table is found.
            var table = SearchForTable(schema, tableName);

            if (table == null)
                return;

            // Every key column becomes non-nullable. The name match here is case-sensitive,
            // unlike the table lookup.
            table.AddPrimaryKey(primaryKey);
        }
        protected void OnTableUniqueKeyFound(string schema, string tableName, UniqueKey? key)
        {
            if (string.IsNullOrEmpty(schema))
                schema = DefaultSchema;

            if (key == null)
                return;

            InterpretingUniqueKey?.Invoke(key);

            // Keys are appended without a duplicate check.
            SearchForTable(schema, tableName)?.UniqueKeys.Add(key);
        }
        protected void OnDefaultColumnValueFound(string schema, string tableName, string columnName, string defaultValue)
        {
            // An empty default value is ignored before any lookup.
            if (string.IsNullOrEmpty(defaultValue))
                return;

            if (string.IsNullOrEmpty(schema))
                schema = DefaultSchema;

            var table = SearchForTable(schema, tableName);

            if (table == null)
                return;

            // The column name match is case-sensitive, unlike the table lookup.
            var column = table.Columns.FirstOrDefault(c => c.Name.Equals(columnName));

            if (column == null)
                return;

            column.DefaultValue = defaultValue;
        }

        protected void OnCreateTriggerFound(CreateTrigger statement)
        {
            var trigger = statement.Trigger;

            // A trigger statement without a trigger is neither passed to the hook nor stored.
            if (trigger == null)
                return;

            if (string.IsNullOrEmpty(trigger.TableSchema))
                trigger.TableSchema = DefaultSchema;

            InterpretingTrigger?.Invoke(trigger);
            AddParsedStatement(statement);
        }
        /// <summary>
        /// Only CreateTable statements already in _parsedStatements are searched. Names are
        /// compared in lower case, but schemas are compared exactly. An empty schema matches only
        /// tables stored without a schema, so ("", "orders") finds Orders stored without a schema
        /// but not dbo.Orders.
        /// </summary>
        private Table? SearchForTable(string schema, string name)
        {
            var selection = _parsedStatements.OfType<CreateTable>();

            // We compare the names without case. This has few reasons:
            // - In some RDMS, it is not important which letter is capital and which small.
            // - We do not transform the names later so they must be comparable.
            if (string.IsNullOrEmpty(schema))
            {
                return selection.FirstOrDefault(t =>
                    t.CreatedTable.Identifier.Name.ToLowerInvariant().Equals(name.ToLowerInvariant()) &&
                    string.IsNullOrEmpty(t.CreatedTable.Identifier.Schema))?.CreatedTable;
            }

            return selection.FirstOrDefault(t =>
                t.CreatedTable.Identifier.Name.ToLowerInvariant().Equals(name.ToLowerInvariant()) &&
                t.CreatedTable.Identifier.Schema.Equals(schema))?.CreatedTable;
        }

        /// <summary>
        /// Uses the same matching rules as SearchForTable, applied to stored CreateView statements.
        /// </summary>
        private View? SearchForView(string schema, string name)
        {
            var selection = _parsedStatements.OfType<CreateView>();

            if (string.IsNullOrEmpty(schema))
            {
                return selection.FirstOrDefault(t =>
                    t.View.Name.ToLowerInvariant().Equals(name.ToLowerInvariant()) &&
                    string.IsNullOrEmpty(t.View.Schema))?.View;
            }

            return selection.FirstOrDefault(t =>
                t.View.Name.ToLowerInvariant().Equals(name.ToLowerInvariant()) &&
                t.View.Schema.Equals(schema))?.View;
        }
        private void AddParsedStatement(IStatement statement)
        {
            if (statement == null)
                return;

            if (_parsedStatements == null)
                return;

            _parsedStatements.Add(statement);
        }
    }
}
