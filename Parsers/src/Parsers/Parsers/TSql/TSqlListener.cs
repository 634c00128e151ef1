/*
 * Walks a T-SQL parse tree and turns the statements it recognises into domain objects, which it
 * reports through settable Action callbacks instead of returning them. Most Enter handlers first
 * call IsNotStandalone and skip contexts nested under a batch-level statement or DDL clause; the
 * trigger, function and procedure handlers do not make that check. UPDATE, INSERT, MERGE, EXECUTE,
 * DECLARE, ALTER TABLE, CREATE TABLE AS and non-query SELECT results go to StatementFound, while
 * tables, views, triggers, functions, procedures and queries have dedicated callbacks. Unique
 * indexes are reported through AddTableUniqueKeyFound, and the ALTER TABLE parser receives the key
 * and default-value callbacks. One Random instance supplies suffixes for generated constraint
 * names.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Antlr4.Runtime;
using Antlr4.Runtime.Misc;
using Newtonsoft.Json.Linq;
using Parsers.Domain;
using Parsers.Domain.Statements;
using Parsers.Extensions;
using Parsers.Extensions.TSql;
using Parsers.Logging;
using PK = Parsers.Domain.PrimaryKey;
using CreateTable = Parsers.Domain.Statements.CreateTable;

namespace Parsers.Parsers.TSql;

public class TSqlListener : TSqlParserBaseListener, IListener
{
    /// <summary>
    /// Shared by every handler that generates a constraint name. Next() yields a non-negative int,
    /// so names look like PK_Orders_1839201.
    /// </summary>
    private readonly Random _randomGenerator = new();
    
    /// <summary>
    /// Every callback is invoked with ?.Invoke, so any callback left unset is silently skipped.
    /// </summary>
    public Action<CreateTable> CreateTableFound { get; set; }
    /// <summary>
    /// The key callbacks take the schema, then the table, then the key. AddTableUniqueKeyFound also
    /// fires for CREATE UNIQUE INDEX, where the schema is an empty string if the name is
    /// unqualified.
    /// </summary>
    public Action<string /*schema*/, string /*table*/, ForeignKey> AddTableForeignKeyFound { get; set; }
    public Action<string /*schema*/, string /*table*/, PK> AddTablePrimaryKeyFound { get; set; }
    public Action<string /*schema*/, string /*table*/, UniqueKey> AddTableUniqueKeyFound { get; set; }
    public Action<CreateView> CreateViewFound { get; set; }
    public Action<CreateFunction> CreateFunctionFound { get; set; }
    public Action<CreateProcedure> CreateProcedureFound { get; set; }
    /// <summary>
    /// The argument order differs from the key callbacks: column, table, schema, then the default
    /// value.
    /// </summary>
    public Action<string /*column*/, string /*table*/, string /*schema*/, string /*defaultValue*/> DefaultColumnValueFound { get; set; }
    public Action<CreateTrigger> CreateTriggerFound { get; set; }
    public Action<Query> QueryFound { get; set; }
    public Action<IStatement> StatementFound { get; set; }

    [SuppressMessage("ReSharper", "SuspiciousTypeConversion.Global")]
    public override void EnterSelect_statement_standalone(TSqlParser.Select_statement_standaloneContext context)
    {
        // Only top-level SELECTs are handled here; one nested under a batch-level statement or DDL
        // clause returns early.
        if (IsNotStandalone(context))
        {
            return;
        }
        
        Logger.Info($"Parsing object SELECT ; {context.GetPosition()}");
        var withExpressionCtx = context.with_expression();
        // The WITH clause is passed in so its expressions are parsed with the select. A plain
        // Query goes to QueryFound and any other resulting statement goes to StatementFound.
        var statement = context.select_statement().GetStatement(withExpressionCtx);
        if (statement is Query query)
        {
            QueryFound?.Invoke(query);
            return;
        }
        
        StatementFound?.Invoke(statement);
    }

    public override void EnterUpdateDml(TSqlParser.UpdateDmlContext context)
    {
        if (IsNotStandalone(context))
        {
            return;
        }
        
        Logger.Info($"Parsing object UPDATE ; {context.GetPosition()}");
        var upd = UpdateDml.GetUpdate(context);
        StatementFound?.Invoke(upd);
    }

    public override void EnterCreate_table_as(TSqlParser.Create_table_asContext context)
    {
        if (IsNotStandalone(context))
        {
            return;
        }
        
        Logger.Info($"Parsing object CREATE TABLE ; {context.GetPosition()}");
        var createTable = CreateTableAs.GetCreateTable(context);
        StatementFound?.Invoke(createTable);
    }

    public override void EnterInsertDml(TSqlParser.InsertDmlContext context)
    {
        if (IsNotStandalone(context))
        {
            return;
        }
        
        Logger.Info($"Parsing object INSERT ; {context.GetPosition()}");
        var insert = InsertDml.GetInsert(context);
        StatementFound?.Invoke(insert);
    }

    public override void EnterExecute_statement(TSqlParser.Execute_statementContext context)
    {
        if (IsNotStandalone(context))
        {
            return;
        }
        
        Logger.Info($"Parsing object CALL ; {context.GetPosition()}");
        var call = ExecuteStatement.GetCall(context);
        StatementFound?.Invoke(call);
    }

    public override void EnterMergeDml(TSqlParser.MergeDmlContext context)
    {
        if (IsNotStandalone(context))
        {
            return;
        }
        
        Logger.Info($"Parsing object MERGE ; {context.GetPosition()}");
        var merge = MergeDml.GetMerge(context);
        StatementFound?.Invoke(merge);
    }

    public override void EnterCreate_table(TSqlParser.Create_tableContext context)
    {
        if (IsNotStandalone(context))
        {
            return;
        }
        
        // ObjectIdentifier takes the table first and the schema second; the schema is null when
        // the table name is unqualified.
        var table = new Table
        {
            Identifier = new ObjectIdentifier(
                context.table_name().table.GetText().RemoveWrapping(),
                context.table_name().schema?.GetText().RemoveWrapping())
        };
        
        Logger.Info($"Parsing object CREATE TABLE ; {table} ; {context.GetPosition()}");
        
        // Column definitions and table constraints come interleaved in one list. They are split so
        // that every column is added before the table constraints search table.Columns to set
        // Nullable.
        var columnConstraints = context.column_def_table_constraints()?.column_def_table_constraint();
        
        var columnDefs = new List<TSqlParser.Column_definitionContext>();
        var tableConstraints = new List<TSqlParser.Table_constraintContext>();
        
        foreach (var columnConstraint in columnConstraints)
        {
            var columnDef = columnConstraint.column_definition();
            var tableConstraint = columnConstraint.table_constraint();

            if (columnDef != null)
            {
                columnDefs.Add(columnDef);
            }
            
            if (tableConstraint != null)
            {
                tableConstraints.Add(tableConstraint);
            }
        }
        
        foreach (var columnDef in columnDefs)
        {
            var column = columnDef.GetColumn();
            table.Columns.Add(column);

            //It can be INLINE primary key only
            if (columnDef.HasPrimaryConstraint())
            {
                // An inline PRIMARY KEY becomes its own single-column key with a generated name
                // such as PK_Orders_42, and it forces the column to be non-nullable.
                var key = new PK();
                key.Columns.Add(column.Name);
                key.Name = $"PK_{table.Identifier.Name}_{_randomGenerator.Next()}";
                
                table.PrimaryKeys.Add(key);
                column.Nullable = false;
            }
            
            //It can be INLINE foreign key only
            if (columnDef.HasForeignConstraint())
            {
                // The defining column is appended to whatever columns GetForeignConstraint
                // returned.
                var fk = columnDef.GetForeignConstraint();
                fk.Columns.Add(column.Name);
                table.ForeignKeys.Add(fk);
            }

            //It can be INLINE unique key only
            if (columnDef.HasUniqueConstraint())
            {
                // Inline unique keys get no name, unlike inline primary keys, but they also make
                // the column non-nullable.
                var key = new UniqueKey();
                key.Columns.Add(column.Name);
                
                table.UniqueKeys.Add(key);
                column.Nullable = false;
            }
        }

        foreach (var constraint in tableConstraints)
        {
            // PRIMARY, FOREIGN and UNIQUE are tested independently, so every branch that matches
            // the constraint runs.
            if (constraint.PRIMARY() != null)
            {
                var constraintName = constraint.constraint?.GetText().RemoveWrapping();
                
                // An unnamed constraint gets a generated name; a named one keeps its identifier
                // with the wrapping removed.
                if (string.IsNullOrEmpty(constraintName))
                {
                    constraintName = $"PK_{table.Identifier.Name}_{_randomGenerator.Next()}";
                }
                
                // One PrimaryKey entry holds all listed columns under the constraint name, so
                // PRIMARY KEY (a, b) gives one composite key.
                var primaryKey = new PK();
                primaryKey.Name = constraintName;
                table.PrimaryKeys.Add(primaryKey);
                foreach (var key in constraint.column_name_list_with_order().id_())
                {
                    primaryKey.Columns.Add(key.GetText().RemoveWrapping());
                    
                    // The column is matched by exact string equality on the column just added. A
                    // key column not defined in this statement, or spelled in a different case,
                    // changes nothing.
                    var column = table.Columns.FirstOrDefault(c => c.Name.Equals(primaryKey.Columns.LastOrDefault()));
                    if (column != null)
                    {
                        column.Nullable = false;
                    }
                }
            }
            
            if (constraint.FOREIGN() != null)
            {
                // The name stays null for an unnamed foreign key; no generated name is
                // substituted.
                var fk = new ForeignKey
                {
                    Name = constraint.constraint?.GetText().RemoveWrapping()
                };

                // fk._col holds the local columns and fk_table holds the referenced table;
                // ForeignTableSchema stays null when the reference is unqualified.
                foreach (var key in constraint.fk._col)
                {
                    fk.Columns.Add(key.GetText()?.RemoveWrapping());
                }
                
                fk.ForeignTable = constraint.fk_table.table?.GetText().RemoveWrapping();
                fk.ForeignTableSchema = constraint.fk_table.schema?.GetText().RemoveWrapping();
                
                table.ForeignKeys.Add(fk);
            }
            
            if (constraint.UNIQUE() != null)
            {
                // Every key produced by one UNIQUE clause shares this name, which may be null. For
                // example, CONSTRAINT UQ_X UNIQUE (a, b) yields two keys, both named UQ_X, with
                // columns a and b.
                var constraintName = constraint.constraint?.GetText().RemoveWrapping();

                // Each column becomes its own single-column UniqueKey.
                foreach (var key in constraint.column_name_list_with_order().id_())
                {
                    var uniqueKey = new UniqueKey();
                    uniqueKey.Name = constraintName;
                    uniqueKey.Columns.Add(key.GetText().RemoveWrapping());
                    
                    table.UniqueKeys.Add(uniqueKey);
                    
                    var column = table.Columns.FirstOrDefault(u => u.Name.Equals(uniqueKey.Columns.FirstOrDefault()));
                    if (column != null)
                    {
                        column.Nullable = false;
                    }
                }
            }
        }

        Logger.Info($"Successfully parsed object CREATE TABLE {table}");

        // The statement carries the source position and the full source text together with the
        // built table.
        var statement = new CreateTable(table, context.GetPosition(), context.GetFullText());
        
        CreateTableFound?.Invoke(statement);
    }
    
    public override void EnterAlter_table(TSqlParser.Alter_tableContext context)
    {
        if (IsNotStandalone(context))
        {
            return;
        }
        
        Logger.Info($"Parsing object ALTER TABLE ; {context.GetPosition()}");
        // Key and default-value clauses inside the ALTER are reported by AlterTable through the
        // callbacks passed here, and the ALTER statement itself goes to StatementFound.
        var alter = global::Parsers.Extensions.TSql.AlterTable.GetAlterTable(context, DefaultColumnValueFound, AddTableUniqueKeyFound, AddTablePrimaryKeyFound, AddTableForeignKeyFound);
        StatementFound?.Invoke(alter);
    }

    public override void EnterDeclare(TSqlParser.DeclareContext context)
    {
        if (IsNotStandalone(context))
        {
            return;
        }
        
        Logger.Info($"Parsing object DECLARE ; {context.GetPosition()}");
        var declare = Declare.GetStatement(context);
        StatementFound?.Invoke(declare);
    }
    
    public override void EnterCreate_or_alter_dml_trigger(TSqlParser.Create_or_alter_dml_triggerContext context)
    {
        // Name and table parts are null when absent, and IsAfter and IsInsteadOf reflect only
        // whether those tokens appear.
        var trigger = new Trigger
        {
            Definition = context.GetFullText(),
            Name = context.simple_name().name?.GetText().RemoveWrapping(),
            TableName = context.table_name().table?.GetText().RemoveWrapping(),
            TableSchema = context.table_name().schema?.GetText().RemoveWrapping(),
            IsAfter = context.AFTER() != null,
            IsInsteadOf = context.INSTEAD() != null,
        };
        
        Logger.Info($"Parsing object CREATE TRIGGER ; {trigger} ; {context.GetPosition()}");
        
        // A trigger can list several operations, such as INSERT, UPDATE. The flags accumulate
        // across the list and are never reset to false.
        foreach (var dmlOperationContext in context.dml_trigger_operation())
        {
            if (dmlOperationContext.INSERT() != null)
            {
                trigger.IsInsert = true;
            }

            if (dmlOperationContext.UPDATE() != null)
            {
                trigger.IsUpdate = true;
            }

            if (dmlOperationContext.DELETE() != null)
            {
                trigger.IsDelete = true;
            }
        }
        
        Logger.Info($"Successfully parsed object CREATE TRIGGER {trigger}");
        
        var statement = new CreateTrigger(trigger, context.GetPosition(), context.GetFullText());
        
        CreateTriggerFound?.Invoke(statement);
    }

    public override void EnterCreate_or_alter_view(TSqlParser.Create_or_alter_viewContext context)
    {
        if (IsNotStandalone(context))
        {
            return;
        }
        
        var metaObject = new View
        {
            Name = context.simple_name().name?.GetText().RemoveWrapping(),
            Schema = context.simple_name().schema?.GetText().RemoveWrapping(),
            Body = context.GetFullText()
        };

        // A view without a name is dropped after a warning, and no callback fires.
        if (string.IsNullOrEmpty(metaObject.Name))
        {
            Logger.Warn($"Cannot retrieve name of CREATE VIEW!");
            return;
        }
        
        Logger.Info($"Parsing object CREATE VIEW ; {metaObject} ; {context.GetPosition()}");
        
        var selectStatementCtx = context.select_statement_standalone();
        var withExpressionCtx = selectStatementCtx.with_expression();
        // The view body must yield a Query. Any other statement type is logged as an error and the
        // view is not reported.
        if (selectStatementCtx.select_statement().GetStatement(withExpressionCtx) is not Query query)
        {
            Logger.Error($"Could not parse query of view {metaObject}");
            return;
        }

        metaObject.Query = query;
        
        // An explicit column list renames the view's result columns in order. Columns without
        // IsResult are skipped, so each name goes to the next result column.
        var aliasesColumnNames = context.GetColumnNames();
        if (aliasesColumnNames != null && aliasesColumnNames.Count > 0)
        {
            int backupClumnListPosition = 0;
            foreach (var name in aliasesColumnNames)
            {
                // Example: with result columns a (result), x (not result) and b (result) and
                // aliases p, q, a becomes p, x is skipped, and b becomes q. A third alias would
                // hit the break.
                while (backupClumnListPosition < metaObject.Query.ResultColumns.Count
                       && !metaObject.Query.ResultColumns[backupClumnListPosition].IsResult)
                {
                    backupClumnListPosition++;
                }
                if (backupClumnListPosition >= metaObject.Query.ResultColumns.Count)
                {
                    break;
                }
                var column = metaObject.Query.ResultColumns[backupClumnListPosition];
                // The skip loop leaves either an index past the end, which breaks, or a result
                // column, so this test holds here.
                if (column.IsResult)
                {
                    column.Name = name;
                    backupClumnListPosition++;
                }
            }
        }

        Logger.Info($"Successfully parsed object CREATE VIEW {metaObject}");

        // The view's Body, which is the full source text, is passed as the statement text.
        var statement = new CreateView(metaObject, context.GetPosition(), metaObject.Body);
        
        CreateViewFound?.Invoke(statement);
    }
    
    public override void EnterCreate_index(TSqlParser.Create_indexContext context)
    {
        if (IsNotStandalone(context))
        {
            return;
        }

        // Only UNIQUE indexes are handled, and they are reported as a unique key on the indexed
        // table; other indexes produce nothing.
        if (context.UNIQUE() == null)
        {
            return;
        }
        
        var tableName = context.table_name().table.GetText().RemoveWrapping();
        // The schema becomes an empty string rather than null when the table name is unqualified.
        var schemaName = context.table_name().schema?.GetText().RemoveWrapping() ?? string.Empty;
        
        Logger.Info($"Parsing object CREATE INDEX ; {(!string.IsNullOrEmpty(schemaName) ? $"Schema: {schemaName} " : "")}Name: {tableName} ; {context.GetPosition()}");
        
        var columnNames = new List<string>();
        foreach (var id in context.column_name_list_with_order().id_())
        {
            columnNames.Add(id.GetText().RemoveWrapping());
        }
        
        // The first id_ in the context supplies the name. When there is none, a name such as
        // UK_Orders_77 is generated.
        var uniqueKey = new UniqueKey
        {
            Name = context.id_()?.FirstOrDefault()?.GetText().RemoveWrapping()
                   ?? $"UK_{tableName}_{_randomGenerator.Next()}",
            Columns = columnNames
        };
        
        Logger.Info($"Successfully parsed object CREATE INDEX");
        
        AddTableUniqueKeyFound?.Invoke(schemaName, tableName, uniqueKey);
    }

    public override void EnterCreate_or_alter_function(TSqlParser.Create_or_alter_functionContext context)
    {
        //NOTE: We don't need to check for IsNotStandalone,
        //because all ALTER queries are already in the root of listener
        
        var metaObject = context.GetFunction();

        // A null from GetFunction is logged with the position, and no function is reported.
        if (metaObject == null)
        {
            Logger.Warn($"Cannot retrieve Function context. Position: {context.GetPosition()}");
            return;
        }
        
        Logger.Info($"Successfully parser object CREATE OR ALTER FUNCTION {metaObject}");
        
        var statement = new CreateFunction(metaObject, context.GetPosition(), context.GetFullText());
        
        CreateFunctionFound?.Invoke(statement);
    }

    public override void EnterCreate_or_alter_procedure(TSqlParser.Create_or_alter_procedureContext context)
    {
        //NOTE: We don't need to check for IsNotStandalone,
        //because all ALTER queries are already in the root of listener
        
        var metaObject = context.GetProcedure();

        // A null from GetProcedure is logged with the position, and no procedure is reported.
        if (metaObject == null)
        {
            Logger.Warn($"Cannot retrieve Procedure context. Position: {context.GetPosition()}");
            return;
        }
        
        Logger.Info($"Successfully parsed object CREATE OR ALTER PROCEDURE {metaObject}");
        
        var statement = new CreateProcedure(metaObject, context.GetPosition(), context.GetFullText());
        
        CreateProcedureFound?.Invoke(statement);
    }
    
    #region Utility methods
    
    private bool IsNotStandalone(ParserRuleContext? ctx)
    {
        // The search starts at ctx.Parent, so the context itself never counts. Any ancestor that
        // is a batch-level statement or DDL clause marks the context as nested. ctx is
        // dereferenced directly, so callers pass a non-null context.
        return TryGetParentOfType<TSqlParser.Batch_level_statementContext>(ctx.Parent, out _)
               || TryGetParentOfType<TSqlParser.Ddl_clauseContext>(ctx.Parent, out _);
    }

    private static bool TryGetParentOfType<T>(RuleContext? parent, out ParserRuleContext? found)
        where T : ParserRuleContext
    {
        // Forwards to the shared extension so handlers can discard the found context with out _.
        return ParserRuleContextExtensions.TryGetParentOfType<T>(parent, out found);
    }
    
    #endregion
}
