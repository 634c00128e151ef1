/*
 * Walks an ANTLR PostgreSQL parse tree and turns the statements it recognizes into domain objects,
 * handing each one to a callback property that the caller sets before the walk. Each Enter method
 * reads its context through extension helpers, logs progress, builds an object and invokes the
 * matching callback. The listener keeps no state between calls, so the callbacks are its only
 * output. The DML and SELECT handlers first skip statements nested inside function options,
 * compound blocks or a SELECT. CREATE TABLE and CREATE FOREIGN TABLE report the table first and
 * then each primary, foreign and unique key under schema and name; ALTER TABLE and unique indexes
 * feed the same key callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;

using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Logging;

using Parsers.Extensions;
using Parsers.Extensions.Postgres;
using CreateProcedure = Parsers.Domain.Statements.CreateProcedure;

namespace Parsers.Parsers.Postgres;

public class PostgreSqlListener : PostgreSQLParserBaseListener, IListener
{
    /// <summary>
    /// Receives a top-level SELECT only when GetStatement yields a Query; any other result from a
    /// SELECT goes to StatementFound instead.
    /// </summary>
    public Action<Query>? QueryFound { get; set; }

    public Action<IStatement>? StatementFound { get; set; }

    public Action<CreateTable>? CreateTableFound { get; set; }

    /// <summary>
    /// Key callbacks take schema, table name and key in that order; schema may be null or empty
    /// when the statement names no schema.
    /// </summary>
    public Action<string, string, ForeignKey>? AddTableForeignKeyFound { get; set; }

    public Action<string, string, PrimaryKey>? AddTablePrimaryKeyFound { get; set; }

    public Action<string, string, UniqueKey>? AddTableUniqueKeyFound { get; set; }

    public Action<CreateView>? CreateViewFound { get; set; }

    public Action<CreateFunction>? CreateFunctionFound { get; set; }

    public Action<CreateProcedure>? CreateProcedureFound { get; set; }

    public Action<string, string, string, string>? DefaultColumnValueFound { get; set; }

    public Action<CreateTrigger>? CreateTriggerFound { get; set; }

    /// <summary>
    /// Receives the name from CREATE SCHEMA, which is null when neither a plain identifier nor an
    /// optional schema name is present.
    /// </summary>
    public Action<string>? DefaultSchemaFound { get; set; }

    public override void EnterMergestmt(PostgreSQLParser.MergestmtContext context)
    {
        // Returns before logging, so a MERGE enclosed in a function option, compound block or
        // SELECT produces no callback at all.
        if (IsNotStandalone(context))
            return;

        Logger.Info($"Parsing object MERGE ; {context.GetPosition()}");

        var node = context.GetMerge();

        StatementFound?.Invoke(node);
    }

    public override void EnterCallstmt(PostgreSQLParser.CallstmtContext context)
    {
        if (IsNotStandalone(context))
            return;

        Logger.Info($"Parsing object CALL ; {context.GetPosition()}");

        var node = context.GetCall();

        StatementFound?.Invoke(node);
    }

    public override void EnterCreateasstmt(PostgreSQLParser.CreateasstmtContext context)
    {
        if (IsNotStandalone(context))
            return;

        Logger.Info($"Parsing object CREATE TABLE ; {context.GetPosition()}");

        var node = context.GetCreateTable();

        StatementFound?.Invoke(node);
    }

    public override void EnterInsertstmt(PostgreSQLParser.InsertstmtContext context)
    {
        if (IsNotStandalone(context))
            return;

        Logger.Info($"Parsing object INSERT ; {context.GetPosition()}");

        var node = context.GetInsert();

        StatementFound?.Invoke(node);
    }

    public override void EnterUpdatestmt(PostgreSQLParser.UpdatestmtContext context)
    {
        if (IsNotStandalone(context))
            return;

        Logger.Info($"Parsing object UPDATE ; {context.GetPosition()}");

        var node = context.GetUpdate();

        StatementFound?.Invoke(node);
    }

    public override void EnterSelectstmt(PostgreSQLParser.SelectstmtContext context)
    {
        if (IsNotStandalone(context))
            return;

        Logger.Info($"Parsing object SELECT ; {context.GetPosition()}");

        // The runtime type of the built node decides which callback fires, not the grammar rule
        // that was entered.
        var node = context.GetStatement();

        if (node is Query query)
        {
            QueryFound?.Invoke(query);
        }
        else
        {
            StatementFound?.Invoke(node);
        }
    }

    public override void EnterCreate_tablestmt(PostgreSQLParser.Create_tablestmtContext context)
    {
        if (IsNotStandalone(context))
            return;

        // The shared routine receives the callbacks as arguments, so it stays static and builds
        // the table and its keys in one pass.
        ProcessDdlStatement(context,
            CreateTableFound,
            AddTablePrimaryKeyFound,
            AddTableForeignKeyFound,
            AddTableUniqueKeyFound);
    }

    public override void EnterCreateschemastmt(PostgreSQLParser.CreateschemastmtContext context)
    {
        // The plain identifier is tried first; only when it is absent is the optional schema name
        // used, and both are unwrapped.
        var schemaName = context.colid()?.GetText().RemoveWrapping() ?? context.optschemaname()?.GetText().RemoveWrapping();

        Logger.Info($"Creating default schema object : {schemaName} ; {context.GetPosition()}");

        DefaultSchemaFound?.Invoke(schemaName);
    }

    public override void EnterCreateforeigntablestmt(PostgreSQLParser.CreateforeigntablestmtContext context)
    {
        // Only the first qualified name is used; both the table name and its schema come from that
        // same node.
        var tableName = context.qualified_name().FirstOrDefault().GetTableName();
        var schemaName = context.qualified_name().FirstOrDefault().GetTableSchema();

        // The last two identifier parts are left null; only name and schema are known here.
        var obj = new ObjectIdentifier(tableName, schemaName, null, null);

        Table table = new Table()
        {
            Identifier = obj,
            Subtype = "FOREIGN_TABLE"
        };

        Logger.Info($"Parsing object CREATE FOREIGN TABLE ; {table} ; {context.GetPosition()}");

        var tableElementListCtx = context.opttableelementlist()?.tableelementlist();

        // Without an element list the table is still reported, with no columns and no key
        // callbacks.
        if (tableElementListCtx is null)
        {
            Logger.Warn("Cannot find table element list Context");
            CreateTable bullShit = new(table!, context.GetPosition(), context.GetFullText());
            CreateTableFound?.Invoke(bullShit);
            return;
        }

        table.Columns = tableElementListCtx.GetColumns();

        Logger.Info($"Successfully parsed object CREATE FOREIGN TABLE");

        var value = new CreateTable(table!, context.GetPosition(), context.GetFullText());

        // The table callback fires before any key callback, so a receiver sees the table before
        // the keys that refer to it.
        CreateTableFound?.Invoke(value);

        foreach (var pk in tableElementListCtx.GetPrimaryKeys())
        {
            AddTablePrimaryKeyFound?.Invoke(table.Identifier.Schema,
                                            table.Identifier.Name,
                                            pk);
        }

        foreach (var fk in tableElementListCtx.GetForeignKeys())
        {
            AddTableForeignKeyFound?.Invoke(table.Identifier.Schema,
                                            table.Identifier.Name,
                                            fk);
        }

        foreach (var uq in tableElementListCtx.GetUniqueKeys())
        {
            AddTableUniqueKeyFound?.Invoke(table.Identifier.Schema,
                                           table.Identifier.Name,
                                           uq);
        }
    }

    public override void EnterAltertablestmt(PostgreSQLParser.AltertablestmtContext context)
    {
        // Both lookups are null-conditional, so a missing relation or qualified name ends up here
        // as null and stops processing with a warning.
        var tableName = context.relation_expr()?.qualified_name()?.GetTableName();
        if (string.IsNullOrEmpty(tableName))
        {
            Logger.Warn($"Cannot parse object Alter table stmt ; {context.GetPosition()}");
            return;
        }

        // The schema is passed on as found, so key callbacks may receive null or empty for an
        // unqualified table.
        var schemaName = context.relation_expr()?.qualified_name()?.GetTableSchema();

        Logger.Info($"Parsing object ALTER TABLE ; {(!string.IsNullOrEmpty(schemaName) ? $"Schema: {schemaName} " : "")}Name: {tableName} ; {context.GetPosition()}");


        var alterTableCommands = context.alter_table_cmds()?.alter_table_cmd();

        if (alterTableCommands is null)
        {
            Logger.Warn($"Cannot parse object Alter table stmt ; {context.GetPosition()}");
            return;
        }


        // Each command is tested as unique, then foreign, then primary; commands matching none,
        // such as column changes, are ignored without a warning.
        foreach (var cmd in alterTableCommands)
        {
            if (cmd.tableconstraint().IsUniqueConstraint())
            {
                foreach (var uk in cmd.tableconstraint().GetUniqueConstraints())
                {
                    AddTableUniqueKeyFound?.Invoke(schemaName, tableName, uk);
                }
            }
            else if (cmd.tableconstraint().IsForeignConstraint())
            {
                // A foreign constraint gives exactly one key per command, while the unique and
                // primary branches may yield several.
                var fk = cmd.tableconstraint().GetForeignKey();
                AddTableForeignKeyFound?.Invoke(schemaName, tableName, fk);
            }
            else if (cmd.tableconstraint().IsPrimaryConstraint())
            {
                foreach (var pk in cmd.tableconstraint().GetPrimaryConstraints())
                {
                    AddTablePrimaryKeyFound?.Invoke(schemaName, tableName, pk);
                }
            }
        }

        Logger.Info($"Successfully parsed object ALTER TABLE");
    }

    public override void EnterViewstmt(PostgreSQLParser.ViewstmtContext context)
    {
        // When the qualified name has an indirection part, that part gives the view name and the
        // leading identifier becomes the schema; a bare name uses the identifier as the name and
        // an empty schema.
        var name = context.qualified_name().indirection()?.GetText().RemoveWrapping() ??
                   context.qualified_name().colid().GetText().RemoveWrapping();

        var schemaName = context.qualified_name().indirection() is null ?
            string.Empty :
            context.qualified_name()?.colid().GetText().RemoveWrapping();

        // The whole statement text is stored as the body, not just the query part.
        var definition = context.GetFullText();

        View view = new View()
        {
            Name = name,
            Schema = schemaName,
            Body = definition
        };

        Logger.Info($"Parsing object VIEW ; {view} : {context.GetPosition()}");

        // Column names declared in the view header, in order, used below to rename result columns.
        List<string> columnNamesAssigned = context.GetDeclaredNames();

        // Only the first select clause found under the statement is turned into the view's query.
        var selectClauseCtx = context.GetFirstDescendant<PostgreSQLParser.Select_clauseContext>();

        // Without a select clause the view is still reported, with no query and no column
        // renaming.
        if (selectClauseCtx is null)
        {
            Logger.Warn($"Cannot retrieve data from VIEW");
            CreateView nullViewObject = new(view, context.GetPosition(), context.GetFullText());
            CreateViewFound?.Invoke(nullViewObject);
            return;
        }

        view.Query = selectClauseCtx.GetQuery();

        // Names from the view's declared column list overwrite result column names by position;
        // names beyond the query's result columns are skipped.
        for (int i = 0; i < columnNamesAssigned.Count && i < view.Query.ResultColumns.Count; i++)
        {
            view.Query.ResultColumns[i].Name = columnNamesAssigned[i];
        }

        Logger.Info($"Successfully parsed object VIEW");

        CreateView value = new(view, context.GetPosition(), context.GetFullText());

        CreateViewFound?.Invoke(value);
    }

    public override void EnterCreatematviewstmt(PostgreSQLParser.CreatematviewstmtContext context)
    {
        // Name and schema follow the same rule as ordinary views, read from the materialized view
        // target.
        var name = context.create_mv_target().qualified_name().indirection()?.GetText().RemoveWrapping() ??
                   context.create_mv_target().qualified_name().colid().GetText().RemoveWrapping();

        var schemaName = context.create_mv_target().qualified_name().indirection() is null ?
                         string.Empty :
                         context.create_mv_target().qualified_name()?.colid().GetText().RemoveWrapping();

        var definition = context.GetFullText();

        View view = new View()
        {
            Name = name,
            Schema = schemaName,
            Body = definition,
            Subtype = "MATERIALIZED_VIEW"
        };

        Logger.Info($"Parsing object CREATE VIEW ; {view} ; {context.GetPosition()}");

        var selectClauseCtx = context.GetFirstDescendant<PostgreSQLParser.Select_clauseContext>();

        if (selectClauseCtx is null)
        {
            Logger.Warn($"Cannot retrieve data from CREATE VIEW!");
            CreateView nullViewObject = new(view, context.GetPosition(), context.GetFullText());
            CreateViewFound?.Invoke(nullViewObject);
            return;
        }

        view.Query = selectClauseCtx.GetQuery();

        Logger.Info($"Successfully parsed object CREATE VIEW");

        CreateView value = new(view, context.GetPosition(), context.GetFullText());

        CreateViewFound?.Invoke(value);
    }

    public override void EnterIndexstmt(PostgreSQLParser.IndexstmtContext context)
    {
        // Only UNIQUE indexes are handled; a plain index returns here and produces no callback.
        if (context.opt_unique() is null)
            return;

        // Each part of the name is looked up null-conditionally, so schema, table or index name
        // may be null when passed on.
        var indexName = context.opt_index_name()?.name()?.GetFullText().RemoveWrapping();
        var tableName = context.relation_expr()?.qualified_name()?.GetTableName();
        var schemaName = context.relation_expr()?.qualified_name()?.GetTableSchema();

        Logger.Info($"Parsing object INDEX stmt ; {(!string.IsNullOrEmpty(indexName) ? $"Name: {indexName} " : "")}{(!string.IsNullOrEmpty(schemaName) ? $"Table-Schema: {schemaName} " : "")}{(!string.IsNullOrEmpty(tableName) ? $"Schema: {tableName} " : "")}; {context.GetPosition()}");

        // All index elements go into one unique key under the index name, so a two-column unique
        // index yields one key holding both columns.
        UniqueKey uk = new UniqueKey();

        uk.Name = indexName;

        foreach (var element in context.index_params().index_elem())
        {
            // A plain column element gives its unwrapped name; an expression element has no
            // identifier and falls back to its full text.
            uk.Columns.Add(element.colid()?.GetText().RemoveWrapping() ?? element.GetFullText());
        }

        // The key is reported even when the index has no name or no resolvable table.
        AddTableUniqueKeyFound?.Invoke(schemaName, tableName, uk);
    }

    public override void EnterCreateAggregateFunction(PostgreSQLParser.CreateAggregateFunctionContext context)
    {
        Function func = new()
        {
            Name = context.func_name()?.GetName(),
            Schema = context.func_name()?.GetSchema(),
            Body = context.GetFullText(),
            Position = context.GetPosition()
        };

        Logger.Info($"Parsing object CREATE AGGREGATE FUNCTION ; {func} ; {context.GetPosition()}");

        // Only the first argument list is read; any further lists are ignored.
        var args = context.aggr_args().aggr_args_list()?.FirstOrDefault()?.aggr_arg();

        if (args is not null)
        {
            // The counter runs over every argument, named or not, so with a named first argument
            // and an unnamed second one, the second is called "$2".
            int i = 1;
            foreach (var arg in args)
            {
                var ctx = arg.func_arg();

                Parameter parameter = new Parameter();

                parameter.Name = ctx.param_name()?.GetText().RemoveWrapping() ?? $"${i}";
                parameter.DataType = ctx.func_type().GetFullText().RemoveWrapping();
                // Arguments with no explicit mode default to "IN".
                parameter.Mode = ctx.arg_class()?.GetText().RemoveWrapping() ?? "IN";

                func.Parameters.Add(parameter);

                i++;
            }
        }

        // Use STYPE -> return type

        var options = context.definition().def_list().def_elem();

        // The option label is compared upper-cased, so "stype" and "STYPE" both match; each match
        // appends one output parameter after the inputs.
        foreach (var option in options)
        {
            // Options without a label are skipped, which guards the GetText call on the label.
            if (option.collabel() != null &&
                option.collabel().GetText().RemoveWrapping().ToUpperInvariant().Equals("STYPE"))
            {
                Parameter param = new()
                {
                    Name = Parameter.NameReturn,
                    Mode = Parameter.ModeOut,
                    DataType = option.def_arg()?.func_type()?.GetFullText()?.RemoveWrapping()
                };

                func.Parameters.Add(param);
            }
        }

        Logger.Info($"Successfully parsed object AGGREGATE FUNCTION");

        CreateFunction createFunction = new(func, context.GetPosition(), context.GetFullText());

        CreateFunctionFound?.Invoke(createFunction);
    }

    public override void EnterCreateFunctionStmt(PostgreSQLParser.CreateFunctionStmtContext context)
    {
        var position = context.GetPosition();
        Logger.Info($"Parsing object FUNCTION ; {position}");

        // All name, parameter and body extraction happens in GetFunction; this method only wraps
        // the result with position and text.
        var func = context.GetFunction();

        CreateFunction createFunction = new(func, position, context.GetFullText());

        Logger.Info($"Successfully parsed object CREATE FUNCTION ; {createFunction} ; {position}");

        CreateFunctionFound?.Invoke(createFunction);
    }

    public override void EnterCreate_procedure(PostgreSQLParser.Create_procedureContext context)
    {
        // Unlike the other handlers, procedures are built and reported without any log entries.
        var proc = context.GetProcedure();

        CreateProcedure createProcedure = new(proc, context.GetPosition(), context.GetFullText());

        CreateProcedureFound?.Invoke(createProcedure);
    }

    public override void EnterCreatetrigstmt(PostgreSQLParser.CreatetrigstmtContext context)
    {
        Trigger trigger = new()
        {
            Name = context.name()?.GetText().RemoveWrapping() ?? string.Empty,
            Definition = context.GetFullText(),
            TableName = context.qualified_name().GetTableName(),
            TableSchema = context.qualified_name().GetTableSchema(),
            IsBefore = context.triggeractiontime().BEFORE() != null,
            IsAfter = context.triggeractiontime().AFTER() != null,
            IsInsteadOf = context.triggeractiontime().INSTEAD() != null,
        };

        Logger.Info($"Parsing object CREATE TRIGGER ; {trigger} ; {context.GetPosition()}");

        // Each event sets its own flag, so "INSERT OR UPDATE" sets both; flags are only ever set
        // to true, never cleared.
        foreach (var ctx in context.triggerevents().triggeroneevent())
        {
            if (ctx.DELETE_P() is not null)
                trigger.IsDelete = true;
            else if (ctx.INSERT() is not null)
                trigger.IsInsert = true;
            else if (ctx.UPDATE() is not null)
                trigger.IsUpdate = true;
        }

        Logger.Info($"Successfully parsed object CREATE TRIGGER");

        CreateTrigger ct = new(trigger, context.GetPosition(), context.GetFullText());

        CreateTriggerFound?.Invoke(ct);
    }

    /// <summary>
    /// True when TryGetParentOfType finds an enclosing function option, compound statement or
    /// SELECT context; the out value is discarded since only existence matters.
    /// </summary>
    private static bool IsNotStandalone(ParserRuleContext ctx)
    {
        return ctx.TryGetParentOfType<PostgreSQLParser.Createfunc_opt_itemContext>(out _) ||
               ctx.TryGetParentOfType<PostgreSQLParser.Compound_stmtContext>(out _) ||
               ctx.TryGetParentOfType<PostgreSQLParser.SelectstmtContext>(out _);
    }

    /// <summary>
    /// Shared by CREATE TABLE handling; it mirrors the foreign-table path but sets no subtype and
    /// invokes the callbacks passed in rather than the properties.
    /// </summary>
    private static void ProcessDdlStatement(
        PostgreSQLParser.Create_tablestmtContext context,
        Action<CreateTable>? createTableFound,
        Action<string, string, PrimaryKey>? addTablePrimaryKey,
        Action<string, string, ForeignKey>? addTableForeignKey,
        Action<string, string, UniqueKey>? addTableUniqueKey)
    {
        var position = context.GetPosition();
        var qualifiedName = context.qualified_name().FirstOrDefault().GetTableName();
        var qualifiedSchemaName = context.qualified_name().FirstOrDefault().GetTableSchema();

        // Name and schema come from the first qualified name; the two trailing identifier parts
        // are left null.
        var identifier = new ObjectIdentifier(qualifiedName!, qualifiedSchemaName!, null, null);
        Table table = new Table()
        {
            Identifier = identifier
        };

        Logger.Info($"Parsing object CREATE TABLE ; {position}");

        var tableElementListCtx = context.opttableelementlist()?.tableelementlist();

        // Without an element list the table is reported with no columns and no key callbacks.
        if (tableElementListCtx is null)
        {
            Logger.Warn($"Cannot find table element list Context in CREATE TABLE context ; {position}");
            CreateTable bullShit = new(table!, position, context.GetFullText());
            createTableFound?.Invoke(bullShit);
            return;
        }

        table.Columns = tableElementListCtx.GetColumns();

        Logger.Info($"Successfully parsed object CREATE TABLE ; {position}");

        var value = new CreateTable(table!, position, context.GetFullText());

        // The table is reported before its keys so receivers can attach the keys that follow to
        // it.
        createTableFound?.Invoke(value);

        // Keys are reported by kind, primary first, then foreign, then unique, each under the
        // table's schema and name.
        foreach (var pk in tableElementListCtx.GetPrimaryKeys())
        {
            addTablePrimaryKey?.Invoke(table.Identifier.Schema,
                                       table.Identifier.Name,
                                       pk);
        }

        foreach (var fk in tableElementListCtx.GetForeignKeys())
        {
            addTableForeignKey?.Invoke(table.Identifier.Schema,
                                       table.Identifier.Name,
                                       fk);
        }

        foreach (var uq in tableElementListCtx.GetUniqueKeys())
        {
            addTableUniqueKey?.Invoke(table.Identifier.Schema,
                                      table.Identifier.Name,
                                      uq);
        }
    }
}
