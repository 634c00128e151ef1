/*
 * Walks a MySQL parse tree as an ANTLR listener. It turns the contexts it enters into domain
 * statements through extension methods and hands each result to one of the Action properties the
 * owner assigns. Plain statement handlers first apply a position check, so only statements at the
 * top of a statement list are reported; view, routine and ALTER key handlers skip that check.
 * Routine handlers gather their own bodies through GetStatements and unwrap a single BEGIN…END
 * scope. Every callback is invoked with ?., so an unassigned one silently drops its result.
 */
using System;
using System.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Extensions;
using Parsers.Extensions.MySql;
using Parsers.Logging;
using CreateTable = Parsers.Domain.Statements.CreateTable;
using Function = Parsers.Domain.Function;
using Parameter = Parsers.Domain.Parameter;

namespace Parsers.Parsers.MySql;

/// <summary>
/// Beyond the callback properties, it declares no fields of its own.
/// </summary>
internal class MySqlListener : MySqlParserBaseListener, IListener
{
    public Action<CreateTable> CreateTableFound { get; set; }
    /// <summary>
    /// The two strings passed before the key are the table schema and the table name, in that
    /// order, both taken from the ALTER TABLE target.
    /// </summary>
    public Action<string, string, ForeignKey> AddTableForeignKeyFound { get; set; }
    public Action<string, string, PrimaryKey> AddTablePrimaryKeyFound { get; set; }
    public Action<string, string, UniqueKey> AddTableUniqueKeyFound { get; set; }
    public Action<CreateView> CreateViewFound { get; set; }
    public Action<CreateFunction> CreateFunctionFound { get; set; }
    public Action<CreateProcedure> CreateProcedureFound { get; set; }
    public Action<string, string, string, string> DefaultColumnValueFound { get; set; }

    /// <summary>
    /// SELECT results that GetStatement returns as a Query go here; every other statement kind goes
    /// to StatementFound.
    /// </summary>
    public Action<Query> QueryFound { get; set; }

    public Action<IStatement> StatementFound { get; set; }

    public override void EnterBlockStatement(MySqlParser.BlockStatementContext context)
    {
        // Only a block whose great-grandparent is a SqlStatements list is reported; blocks placed
        // anywhere else are skipped here.
        if (IsBlockNotStandalone(context)) return;

        Logger.Info($"Parsing object BLOCK ; {context.GetPosition()}");
        var st = context.GetBlockStatement();
        StatementFound?.Invoke(st);
    }

    public override void EnterSelectStatement(MySqlParser.SelectStatementContext context)
    {
        if (IsNotStandalone(context)) return;

        var into = context.GetFirstDescendantExcept<MySqlParser.SelectIntoExpressionContext, MySqlParser.SelectElementsContext>();
        Logger.Info($"Parsing object SELECT ; {context.GetPosition()}");
        // The INTO target found just above is passed to GetStatement, and the type of what it
        // returns picks the callback below.
        var st = context.GetStatement(into);
        if (st is Query query)
        {
            QueryFound?.Invoke(query);
        }
        else
        {
            StatementFound?.Invoke(st);
        }
    }

    public override void EnterInsertStatement(MySqlParser.InsertStatementContext context)
    {
        if (IsNotStandalone(context)) return;

        Logger.Info($"Parsing object INSERT ; {context.GetPosition()}");
        // GetStatements may return null; falling back to an empty collection makes the loop a
        // no-op. One INSERT can report several statements, with one callback each.
        var statements = context.GetStatements() ?? [];
        foreach (var st in statements)
        {
            StatementFound?.Invoke(st);
        }
    }

    public override void EnterUpdateStatement(MySqlParser.UpdateStatementContext context)
    {
        if (IsNotStandalone(context)) return;

        Logger.Info($"Parsing object UPDATE ; {context.GetPosition()}");
        var st = context.GetUpdate();
        StatementFound?.Invoke(st);
    }

    public override void EnterCreateTable(MySqlParser.CreateTableContext context)
    {
        if (IsNotStandalone(context)) return;

        Logger.Info($"Parsing object CREATE TABLE ; {context.GetPosition()}");
        var st = context.GetCreateTable();
        Logger.Info($"Successfully parsed object CREATE TABLE ; {st} ; {context.GetPosition()}");
        CreateTableFound?.Invoke(st);
    }

    public override void EnterCallStatement(MySqlParser.CallStatementContext context)
    {
        if (IsNotStandalone(context)) return;

        Logger.Info($"Parsing object CALL ; {context.GetPosition()}");
        var st = context.GetCall();
        StatementFound?.Invoke(st);
    }

    public override void EnterExecuteStatement(MySqlParser.ExecuteStatementContext context)
    {
        // EXECUTE sits under a prepared-statement rule rather than a DML or DDL one, so it needs
        // its own position check.
        if (IsPreparedStatementNotStandalone(context)) return;

        Logger.Info($"Parsing object EXECUTE / CALL ; {context.GetPosition()}");
        var st = context.GetExecute();
        StatementFound?.Invoke(st);
    }

    public override void EnterDeleteStatement(MySqlParser.DeleteStatementContext context)
    {
        if (IsNotStandalone(context)) return;

        Logger.Info($"Parsing object DELETE ; {context.GetPosition()}");
        var st = context.GetDelete();
        StatementFound?.Invoke(st);
    }

    public override void EnterAlterByAddPrimaryKey(MySqlParser.AlterByAddPrimaryKeyContext context)
    {
        // The key's table comes from the enclosing ALTER TABLE. If the clause has any other
        // parent, a warning is logged and the key is dropped rather than reported without a table.
        if (context.Parent is not MySqlParser.AlterTableContext alter)
        {
            Logger.Warn("Parent of AlterByAddPrimaryKey Context is not AlterTable Context");
            return;
        }

        var tableName = alter.tableName().GetName();
        var tableSchema = alter.tableName().GetSchema();
        // Name stays null when the clause gives no constraint name, because each step of the ?.
        // chain passes null on.
        var primaryKey = new PrimaryKey
        {
            Name = context.name?.GetText()?.RemoveWrapping()
        };

        // The Table-Schema segment is logged only when GetSchema returns a non-empty value.
        Logger.Info($"Parsing object ALTER PRIMARY KEY ; Key-Name: {primaryKey.Name} ;" +
                    $" {(!string.IsNullOrEmpty(tableSchema) ? $"Table-Schema: {tableSchema} " : "")}Table-Name: {tableName}; {context.GetPosition()}");

        // Column names are unwrapped and added in the order written, so a composite key keeps its
        // column order.
        foreach (var indexColumn in context.indexColumnNames().indexColumnName())
        {
            primaryKey.Columns.Add(indexColumn.GetText().RemoveWrapping());
        }

        Logger.Info($"Successfully parsed object ALTER PRIMARY KEY");
        AddTablePrimaryKeyFound?.Invoke(tableSchema, tableName, primaryKey);
    }

    public override void EnterAlterByAddForeignKey(MySqlParser.AlterByAddForeignKeyContext context)
    {
        if (context.Parent is not MySqlParser.AlterTableContext alter)
        {
            Logger.Warn("Parent of AlterByAddForeignKey Context is not AlterTable Context");
            return;
        }

        var tableName = alter.tableName().GetName();
        var tableSchema = alter.tableName().GetSchema();
        var foreignKey = new ForeignKey
        {
            Name = context.name?.GetText()?.RemoveWrapping()
        };

        Logger.Info($"Parsing object ALTER FOREIGN KEY ; Key-Name: {foreignKey.Name} ;" +
                    $" {(!string.IsNullOrEmpty(tableSchema) ? $"Table-Schema: {tableSchema} " : "")}Table-Name: {tableName}; {context.GetPosition()}");

        foreach (var indexColumn in context.indexColumnNames().indexColumnName())
        {
            foreignKey.Columns.Add(indexColumn.GetText().RemoveWrapping());
        }

        // Referenced columns go into a separate list, also in the order written, so the local and
        // referenced lists line up by index.
        foreach (var foreignIndexColumn in context.referenceDefinition().indexColumnNames().indexColumnName())
        {
            foreignKey.ForeignColumns.Add(foreignIndexColumn.GetText().RemoveWrapping());
        }

        // The referenced table's name and schema come from the REFERENCES part, independent of the
        // altered table's schema.
        foreignKey.ForeignTable = context.referenceDefinition().tableName().GetName();
        foreignKey.ForeignTableSchema = context.referenceDefinition().tableName().GetSchema();

        Logger.Info($"Successfully parsed object ALTER FOREIGN KEY");
        AddTableForeignKeyFound?.Invoke(tableSchema, tableName, foreignKey);
    }

    public override void EnterCreateView(MySqlParser.CreateViewContext context)
    {
        // If GetViewData returns null, the view is skipped with a warning and no callback fires.
        var result = context.GetViewData();
        if (result == null)
        {
            Logger.Warn("Cannot retrieve data from CREATE VIEW!");
            return;
        }

        Logger.Info("Successfully parsed object CREATE VIEW");
        var stat = new CreateView(result, context.GetPosition(), context.GetFullText());
        CreateViewFound?.Invoke(stat);
    }

    public override void EnterAlterView(MySqlParser.AlterViewContext context)
    {
        var result = context.GetViewData();
        if (result == null)
        {
            Logger.Warn("Cannot retrieve data from ALTER VIEW!");
            return;
        }

        Logger.Info("Successfully parsed object ALTER VIEW");
        // ALTER VIEW is reported as a CreateView through the same callback, so the owner cannot
        // tell it apart from CREATE VIEW by type.
        var stat = new CreateView(result, context.GetPosition(), context.GetFullText());
        CreateViewFound?.Invoke(stat);
    }

    public override void EnterCreateFunction(MySqlParser.CreateFunctionContext context)
    {
        // Name starts as the whole identifier text with an empty schema. The block below
        // overwrites both when the identifier has a separate name part.
        var function = new Function
        {
            Name = context.fullId().GetText().RemoveWrapping(),
            Schema = string.Empty,
            Body = context.GetFullText()
        };

        if (context.fullId()?.name != null)
        {
            function.Name = context.fullId().name.GetText().RemoveWrapping();
            // Schema becomes the first uid's text, or null when the identifier has no uid.
            function.Schema = context.fullId().uid().FirstOrDefault()?.GetText().RemoveWrapping();
        }

        Logger.Info($"Parsing object CREATE FUNCTION ; {function} ; {context.GetPosition()}");

        // Every declared parameter gets ModeIn. A missing name, type or length becomes an empty
        // string rather than null.
        foreach (var funParam in context.functionParameter())
        {
            var parameter = new Parameter
            {
                Name = funParam.uid()?.GetText().RemoveWrapping() ?? string.Empty,
                DataType = funParam.dataType()?.typeName?.Text?.RemoveWrapping() ?? string.Empty,
                Length = funParam.dataType()?.GetColumnLength() ?? string.Empty,
                Mode = Parameter.ModeIn
            };

            function.Parameters.Add(parameter);
        }

        // The return type is appended after all inputs as one more parameter, named NameReturn,
        // with ModeOut. A function with two inputs therefore ends with three parameters.
        if (context.RETURNS() != null)
        {
            var returnValue = new Parameter
            {
                Name = Parameter.NameReturn,
                DataType = context.dataType()?.typeName?.Text?.RemoveWrapping() ?? string.Empty,
                Length = context.dataType()?.GetColumnLength() ?? string.Empty,
                Mode = Parameter.ModeOut
            };

            function.Parameters.Add(returnValue);
        }


        var statements = context.sqlStatement()?.GetStatements()?.ToList();
        // When the body parses to exactly one BeginEndScope, its inner statements replace it, so
        // Statements lists the body's statements rather than one wrapper. A body of several
        // statements, or of one statement that is not a scope, is kept as is.
        if (statements != null && statements.Count == 1)
        {
            if (statements[0] is BeginEndScope beginEndScope)
            {
                statements = beginEndScope.Statements;
            }
        }

        // A missing body yields an empty list, never null.
        function.Statements = statements ?? [];

        Logger.Info($"Successfully parsed object CREATE FUNCTION");
        var stat = new CreateFunction(function, context.GetPosition(), context.GetFullText());
        CreateFunctionFound?.Invoke(stat);
    }

    public override void EnterCreateProcedure(MySqlParser.CreateProcedureContext context)
    {
        var procedure = new Procedure
        {
            Body = context.GetFullText()
        };

        // With a name part, the name comes from that part and the schema from the first uid, or
        // empty if there is none. Without one, the whole identifier text is the name and the
        // schema is empty.
        var name = context.fullId().name?.GetText()?.RemoveWrapping() ?? context.fullId().GetText().RemoveWrapping();
        var schema = context.fullId().name != null
            ? context.fullId().uid().FirstOrDefault()?.GetText().RemoveWrapping() ?? string.Empty
            : string.Empty;

        procedure.Identifier = new ObjectIdentifier(name, string.Empty, schema, string.Empty);
        Logger.Info($"Parsing object CREATE PROCEDURE ; {procedure} ; {context.GetPosition()}");

        foreach (var procParam in context.procedureParameter())
        {
            // Unlike for functions, DataType is the full dataType text, so any length stays inside
            // it. Name or DataType may be null when absent.
            var parameter = new Parameter
            {
                Name = procParam.uid()?.GetText().RemoveWrapping(),
                DataType = procParam.dataType()?.GetText().RemoveWrapping()
            };

            // Mode is the direction keyword's text as written, or "IN" when none is given.
            parameter.Mode = procParam.direction?.Text ?? "IN";

            procedure.Parameters.Add(parameter);
        }

        // This is the same unwrapping as for functions: a lone BEGIN…END scope is replaced by its
        // inner statements.
        var statements = context.sqlStatement()?.GetStatements()?.ToList();
        if (statements != null && statements.Count == 1)
        {
            if (statements[0] is BeginEndScope beginEndScope)
            {
                statements = beginEndScope.Statements;
            }
        }

        procedure.Statements = statements ?? [];

        Logger.Info($"Successfully parsed object CREATE PROCEDURE");
        var stat = new CreateProcedure(procedure, context.GetPosition(), context.GetFullText());
        CreateProcedureFound?.Invoke(stat);
    }

    private static bool IsNotStandalone(Antlr4.Runtime.ParserRuleContext context)
    {
        // && binds tighter than ||, so this reads (parent is neither DML nor DDL) or
        // (great-grandparent is not SqlStatements). A statement counts as standalone only when its
        // parent is a DML or DDL context and the context two levels above that is a SqlStatements
        // list.
        return context.Parent is not MySqlParser.DmlStatementContext
               && context.Parent is not MySqlParser.DdlStatementContext
               || context.Parent.Parent.Parent is not MySqlParser.SqlStatementsContext;
    }

    private static bool IsPreparedStatementNotStandalone(Antlr4.Runtime.ParserRuleContext context)
    {
        // The same depth rule applies here, but the direct parent must be a prepared-statement
        // context.
        return context.Parent is not MySqlParser.PreparedStatementContext
               || context.Parent.Parent.Parent is not MySqlParser.SqlStatementsContext;
    }

    private static bool IsBlockNotStandalone(MySqlParser.BlockStatementContext context)
    {
        // Only the depth is checked; the block's direct parent type is not examined.
        return context.Parent.Parent.Parent is not MySqlParser.SqlStatementsContext;
    }
}
