using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Antlr4.Runtime;
using Antlr4.Runtime.Sharpen;
using Interval = Antlr4.Runtime.Misc.Interval;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
[System.Diagnostics.DebuggerNonUserCodeAttribute]
[System.CLSCompliant(false)]
public partial class PostgreSQLParserBaseListener : IPostgreSQLParserListener
{
  /// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.root"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterRoot([NotNull] PostgreSQLParser.RootContext context) { }
  /// <summary>
  /// Exit a parse tree produced by <see cref="PostgreSQLParser.root"/>.
  /// <para>The default implementation does nothing.</para>
  /// </summary>
  /// <param name="context">The parse tree.</param>
  public virtual void ExitRoot([NotNull] PostgreSQLParser.RootContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.plsqlroot"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
  public virtual void EnterPlsqlroot([NotNull] PostgreSQLParser.PlsqlrootContext context) {}
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.plsqlroot"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPlsqlroot([NotNull] PostgreSQLParser.PlsqlrootContext context) {}
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.stmtblock"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
  public virtual void EnterStmtblock([NotNull] PostgreSQLParser.StmtblockContext context) {}
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.stmtblock"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
  public virtual void ExitStmtblock([NotNull] PostgreSQLParser.StmtblockContext context) {}
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.stmtmulti"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
  public virtual void EnterStmtmulti([NotNull] PostgreSQLParser.StmtmultiContext context) {}
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.stmtmulti"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStmtmulti([NotNull] PostgreSQLParser.StmtmultiContext context) {}
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.compound_stmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCompound_stmt([NotNull] PostgreSQLParser.Compound_stmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.compound_stmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCompound_stmt([NotNull] PostgreSQLParser.Compound_stmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.stmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
  public virtual void EnterStmt([NotNull] PostgreSQLParser.StmtContext context) {}
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.stmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStmt([NotNull] PostgreSQLParser.StmtContext context) {}
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.beginScope"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
  public virtual void EnterBeginScope([NotNull] PostgreSQLParser.BeginScopeContext context) {}
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.beginScope"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitBeginScope([NotNull] PostgreSQLParser.BeginScopeContext context) {}
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.unknownProc"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterUnknownProc([NotNull] PostgreSQLParser.UnknownProcContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.unknownProc"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitUnknownProc([NotNull] PostgreSQLParser.UnknownProcContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.raise"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterRaise([NotNull] PostgreSQLParser.RaiseContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.raise"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitRaise([NotNull] PostgreSQLParser.RaiseContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.assign"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
  public virtual void EnterAssign([NotNull] PostgreSQLParser.AssignContext context) {}
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.assign"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAssign([NotNull] PostgreSQLParser.AssignContext context) {}
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.conditional"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterConditional([NotNull] PostgreSQLParser.ConditionalContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.conditional"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitConditional([NotNull] PostgreSQLParser.ConditionalContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.loop"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
  public virtual void EnterLoop([NotNull] PostgreSQLParser.LoopContext context) {}
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.loop"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitLoop([NotNull] PostgreSQLParser.LoopContext context) {}
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.exit"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterExit([NotNull] PostgreSQLParser.ExitContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.exit"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitExit([NotNull] PostgreSQLParser.ExitContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.statement"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
  public virtual void EnterStatement([NotNull] PostgreSQLParser.StatementContext context) {}
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.statement"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitStatement([NotNull] PostgreSQLParser.StatementContext context) {}
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.executeProc"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterExecuteProc([NotNull] PostgreSQLParser.ExecuteProcContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.executeProc"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitExecuteProc([NotNull] PostgreSQLParser.ExecuteProcContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.callProc"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCallProc([NotNull] PostgreSQLParser.CallProcContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.callProc"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCallProc([NotNull] PostgreSQLParser.CallProcContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.cursor"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCursor([NotNull] PostgreSQLParser.CursorContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.cursor"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCursor([NotNull] PostgreSQLParser.CursorContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.fetchCursor"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFetchCursor([NotNull] PostgreSQLParser.FetchCursorContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.fetchCursor"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFetchCursor([NotNull] PostgreSQLParser.FetchCursorContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.commit"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCommit([NotNull] PostgreSQLParser.CommitContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.commit"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCommit([NotNull] PostgreSQLParser.CommitContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.rollback"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterRollback([NotNull] PostgreSQLParser.RollbackContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.rollback"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitRollback([NotNull] PostgreSQLParser.RollbackContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.set"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterSet([NotNull] PostgreSQLParser.SetContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.set"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitSet([NotNull] PostgreSQLParser.SetContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.alter"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAlter([NotNull] PostgreSQLParser.AlterContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.alter"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAlter([NotNull] PostgreSQLParser.AlterContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.unknown"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterUnknown([NotNull] PostgreSQLParser.UnknownContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.unknown"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitUnknown([NotNull] PostgreSQLParser.UnknownContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.call"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCall([NotNull] PostgreSQLParser.CallContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.call"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCall([NotNull] PostgreSQLParser.CallContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.declareCursor"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterDeclareCursor([NotNull] PostgreSQLParser.DeclareCursorContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.declareCursor"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitDeclareCursor([NotNull] PostgreSQLParser.DeclareCursorContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.define"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterDefine([NotNull] PostgreSQLParser.DefineContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.define"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitDefine([NotNull] PostgreSQLParser.DefineContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.delete"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterDelete([NotNull] PostgreSQLParser.DeleteContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.delete"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitDelete([NotNull] PostgreSQLParser.DeleteContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.drop"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterDrop([NotNull] PostgreSQLParser.DropContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.drop"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitDrop([NotNull] PostgreSQLParser.DropContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.execute"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterExecute([NotNull] PostgreSQLParser.ExecuteContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.execute"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitExecute([NotNull] PostgreSQLParser.ExecuteContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.fetch"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFetch([NotNull] PostgreSQLParser.FetchContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.fetch"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFetch([NotNull] PostgreSQLParser.FetchContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.unkown"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterUnkown([NotNull] PostgreSQLParser.UnkownContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.unkown"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitUnkown([NotNull] PostgreSQLParser.UnkownContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.lock"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterLock([NotNull] PostgreSQLParser.LockContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.lock"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitLock([NotNull] PostgreSQLParser.LockContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.remove"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterRemove([NotNull] PostgreSQLParser.RemoveContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.remove"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitRemove([NotNull] PostgreSQLParser.RemoveContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.transaction"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterTransaction([NotNull] PostgreSQLParser.TransactionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.transaction"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitTransaction([NotNull] PostgreSQLParser.TransactionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.truncate"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterTruncate([NotNull] PostgreSQLParser.TruncateContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.truncate"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitTruncate([NotNull] PostgreSQLParser.TruncateContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.create_stmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
  public virtual void EnterCreate_stmt([NotNull] PostgreSQLParser.Create_stmtContext context) {}
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.create_stmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCreate_stmt([NotNull] PostgreSQLParser.Create_stmtContext context) {}
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.alter_stmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAlter_stmt([NotNull] PostgreSQLParser.Alter_stmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.alter_stmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAlter_stmt([NotNull] PostgreSQLParser.Alter_stmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.alter_table"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAlter_table([NotNull] PostgreSQLParser.Alter_tableContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.alter_table"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAlter_table([NotNull] PostgreSQLParser.Alter_tableContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.alter_schema"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAlter_schema([NotNull] PostgreSQLParser.Alter_schemaContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.alter_schema"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAlter_schema([NotNull] PostgreSQLParser.Alter_schemaContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.alter_database"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAlter_database([NotNull] PostgreSQLParser.Alter_databaseContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.alter_database"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAlter_database([NotNull] PostgreSQLParser.Alter_databaseContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.drop_stmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterDrop_stmt([NotNull] PostgreSQLParser.Drop_stmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.drop_stmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitDrop_stmt([NotNull] PostgreSQLParser.Drop_stmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.drop_table"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterDrop_table([NotNull] PostgreSQLParser.Drop_tableContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.drop_table"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitDrop_table([NotNull] PostgreSQLParser.Drop_tableContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.drop_view"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterDrop_view([NotNull] PostgreSQLParser.Drop_viewContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.drop_view"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitDrop_view([NotNull] PostgreSQLParser.Drop_viewContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.drop_procedure"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterDrop_procedure([NotNull] PostgreSQLParser.Drop_procedureContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.drop_procedure"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitDrop_procedure([NotNull] PostgreSQLParser.Drop_procedureContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.drop_function"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterDrop_function([NotNull] PostgreSQLParser.Drop_functionContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.drop_function"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitDrop_function([NotNull] PostgreSQLParser.Drop_functionContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.drop_schema"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterDrop_schema([NotNull] PostgreSQLParser.Drop_schemaContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.drop_schema"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitDrop_schema([NotNull] PostgreSQLParser.Drop_schemaContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.plsqlconsolecommand"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
   public virtual void EnterPlsqlconsolecommand([NotNull] PostgreSQLParser.PlsqlconsolecommandContext context) {}
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.plsqlconsolecommand"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPlsqlconsolecommand([NotNull] PostgreSQLParser.PlsqlconsolecommandContext context) {}
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.callstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCallstmt([NotNull] PostgreSQLParser.CallstmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.callstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCallstmt([NotNull] PostgreSQLParser.CallstmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.createrolestmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCreaterolestmt([NotNull] PostgreSQLParser.CreaterolestmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.createrolestmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCreaterolestmt([NotNull] PostgreSQLParser.CreaterolestmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.opt_with"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterOpt_with([NotNull] PostgreSQLParser.Opt_withContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.opt_with"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitOpt_with([NotNull] PostgreSQLParser.Opt_withContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.optrolelist"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterOptrolelist([NotNull] PostgreSQLParser.OptrolelistContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.optrolelist"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitOptrolelist([NotNull] PostgreSQLParser.OptrolelistContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.alteroptrolelist"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAlteroptrolelist([NotNull] PostgreSQLParser.AlteroptrolelistContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.alteroptrolelist"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAlteroptrolelist([NotNull] PostgreSQLParser.AlteroptrolelistContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.alteroptroleelem"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAlteroptroleelem([NotNull] PostgreSQLParser.AlteroptroleelemContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.alteroptroleelem"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAlteroptroleelem([NotNull] PostgreSQLParser.AlteroptroleelemContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.createoptroleelem"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCreateoptroleelem([NotNull] PostgreSQLParser.CreateoptroleelemContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.createoptroleelem"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCreateoptroleelem([NotNull] PostgreSQLParser.CreateoptroleelemContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.createuserstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCreateuserstmt([NotNull] PostgreSQLParser.CreateuserstmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.createuserstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCreateuserstmt([NotNull] PostgreSQLParser.CreateuserstmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.alterrolestmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAlterrolestmt([NotNull] PostgreSQLParser.AlterrolestmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.alterrolestmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAlterrolestmt([NotNull] PostgreSQLParser.AlterrolestmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.opt_in_database"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterOpt_in_database([NotNull] PostgreSQLParser.Opt_in_databaseContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.opt_in_database"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitOpt_in_database([NotNull] PostgreSQLParser.Opt_in_databaseContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.alterrolesetstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAlterrolesetstmt([NotNull] PostgreSQLParser.AlterrolesetstmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.alterrolesetstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAlterrolesetstmt([NotNull] PostgreSQLParser.AlterrolesetstmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.droprolestmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterDroprolestmt([NotNull] PostgreSQLParser.DroprolestmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.droprolestmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitDroprolestmt([NotNull] PostgreSQLParser.DroprolestmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.creategroupstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCreategroupstmt([NotNull] PostgreSQLParser.CreategroupstmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.creategroupstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCreategroupstmt([NotNull] PostgreSQLParser.CreategroupstmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.altergroupstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAltergroupstmt([NotNull] PostgreSQLParser.AltergroupstmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.altergroupstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAltergroupstmt([NotNull] PostgreSQLParser.AltergroupstmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.add_drop"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAdd_drop([NotNull] PostgreSQLParser.Add_dropContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.add_drop"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAdd_drop([NotNull] PostgreSQLParser.Add_dropContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.createschemastmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCreateschemastmt([NotNull] PostgreSQLParser.CreateschemastmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.createschemastmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCreateschemastmt([NotNull] PostgreSQLParser.CreateschemastmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.optschemaname"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterOptschemaname([NotNull] PostgreSQLParser.OptschemanameContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.optschemaname"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitOptschemaname([NotNull] PostgreSQLParser.OptschemanameContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.optschemaeltlist"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterOptschemaeltlist([NotNull] PostgreSQLParser.OptschemaeltlistContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.optschemaeltlist"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitOptschemaeltlist([NotNull] PostgreSQLParser.OptschemaeltlistContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.schema_stmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterSchema_stmt([NotNull] PostgreSQLParser.Schema_stmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.schema_stmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitSchema_stmt([NotNull] PostgreSQLParser.Schema_stmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.variablesetstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterVariablesetstmt([NotNull] PostgreSQLParser.VariablesetstmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.variablesetstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitVariablesetstmt([NotNull] PostgreSQLParser.VariablesetstmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.set_rest"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterSet_rest([NotNull] PostgreSQLParser.Set_restContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.set_rest"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitSet_rest([NotNull] PostgreSQLParser.Set_restContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.generic_set"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterGeneric_set([NotNull] PostgreSQLParser.Generic_setContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.generic_set"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitGeneric_set([NotNull] PostgreSQLParser.Generic_setContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.set_rest_more"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterSet_rest_more([NotNull] PostgreSQLParser.Set_rest_moreContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.set_rest_more"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitSet_rest_more([NotNull] PostgreSQLParser.Set_rest_moreContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.var_name"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterVar_name([NotNull] PostgreSQLParser.Var_nameContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.var_name"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitVar_name([NotNull] PostgreSQLParser.Var_nameContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.var_list"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterVar_list([NotNull] PostgreSQLParser.Var_listContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.var_list"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitVar_list([NotNull] PostgreSQLParser.Var_listContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.var_value"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterVar_value([NotNull] PostgreSQLParser.Var_valueContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.var_value"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitVar_value([NotNull] PostgreSQLParser.Var_valueContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.iso_level"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIso_level([NotNull] PostgreSQLParser.Iso_levelContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.iso_level"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIso_level([NotNull] PostgreSQLParser.Iso_levelContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.opt_boolean_or_string"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterOpt_boolean_or_string([NotNull] PostgreSQLParser.Opt_boolean_or_stringContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.opt_boolean_or_string"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitOpt_boolean_or_string([NotNull] PostgreSQLParser.Opt_boolean_or_stringContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.zone_value"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterZone_value([NotNull] PostgreSQLParser.Zone_valueContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.zone_value"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitZone_value([NotNull] PostgreSQLParser.Zone_valueContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.opt_encoding"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterOpt_encoding([NotNull] PostgreSQLParser.Opt_encodingContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.opt_encoding"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitOpt_encoding([NotNull] PostgreSQLParser.Opt_encodingContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.nonreservedword_or_sconst"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterNonreservedword_or_sconst([NotNull] PostgreSQLParser.Nonreservedword_or_sconstContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.nonreservedword_or_sconst"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitNonreservedword_or_sconst([NotNull] PostgreSQLParser.Nonreservedword_or_sconstContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.variableresetstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterVariableresetstmt([NotNull] PostgreSQLParser.VariableresetstmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.variableresetstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitVariableresetstmt([NotNull] PostgreSQLParser.VariableresetstmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.reset_rest"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterReset_rest([NotNull] PostgreSQLParser.Reset_restContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.reset_rest"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitReset_rest([NotNull] PostgreSQLParser.Reset_restContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.generic_reset"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterGeneric_reset([NotNull] PostgreSQLParser.Generic_resetContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.generic_reset"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitGeneric_reset([NotNull] PostgreSQLParser.Generic_resetContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.setresetclause"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterSetresetclause([NotNull] PostgreSQLParser.SetresetclauseContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.setresetclause"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitSetresetclause([NotNull] PostgreSQLParser.SetresetclauseContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.functionsetresetclause"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterFunctionsetresetclause([NotNull] PostgreSQLParser.FunctionsetresetclauseContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.functionsetresetclause"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitFunctionsetresetclause([NotNull] PostgreSQLParser.FunctionsetresetclauseContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.variableshowstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterVariableshowstmt([NotNull] PostgreSQLParser.VariableshowstmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.variableshowstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitVariableshowstmt([NotNull] PostgreSQLParser.VariableshowstmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.constraintssetstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterConstraintssetstmt([NotNull] PostgreSQLParser.ConstraintssetstmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.constraintssetstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitConstraintssetstmt([NotNull] PostgreSQLParser.ConstraintssetstmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.constraints_set_list"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterConstraints_set_list([NotNull] PostgreSQLParser.Constraints_set_listContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.constraints_set_list"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitConstraints_set_list([NotNull] PostgreSQLParser.Constraints_set_listContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.constraints_set_mode"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterConstraints_set_mode([NotNull] PostgreSQLParser.Constraints_set_modeContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.constraints_set_mode"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitConstraints_set_mode([NotNull] PostgreSQLParser.Constraints_set_modeContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.checkpointstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterCheckpointstmt([NotNull] PostgreSQLParser.CheckpointstmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.checkpointstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitCheckpointstmt([NotNull] PostgreSQLParser.CheckpointstmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.discardstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterDiscardstmt([NotNull] PostgreSQLParser.DiscardstmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.discardstmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitDiscardstmt([NotNull] PostgreSQLParser.DiscardstmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.altertablestmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAltertablestmt([NotNull] PostgreSQLParser.AltertablestmtContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.altertablestmt"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAltertablestmt([NotNull] PostgreSQLParser.AltertablestmtContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.alter_table_cmds"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAlter_table_cmds([NotNull] PostgreSQLParser.Alter_table_cmdsContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.alter_table_cmds"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAlter_table_cmds([NotNull] PostgreSQLParser.Alter_table_cmdsContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.partition_cmd"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterPartition_cmd([NotNull] PostgreSQLParser.Partition_cmdContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.partition_cmd"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitPartition_cmd([NotNull] PostgreSQLParser.Partition_cmdContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.index_partition_cmd"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterIndex_partition_cmd([NotNull] PostgreSQLParser.Index_partition_cmdContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.index_partition_cmd"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitIndex_partition_cmd([NotNull] PostgreSQLParser.Index_partition_cmdContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.alter_table_cmd"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAlter_table_cmd([NotNull] PostgreSQLParser.Alter_table_cmdContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.alter_table_cmd"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAlter_table_cmd([NotNull] PostgreSQLParser.Alter_table_cmdContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.alter_column_default"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAlter_column_default([NotNull] PostgreSQLParser.Alter_column_defaultContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.alter_column_default"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAlter_column_default([NotNull] PostgreSQLParser.Alter_column_defaultContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.opt_drop_behavior"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterOpt_drop_behavior([NotNull] PostgreSQLParser.Opt_drop_behaviorContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.opt_drop_behavior"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitOpt_drop_behavior([NotNull] PostgreSQLParser.Opt_drop_behaviorContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.opt_collate_clause"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterOpt_collate_clause([NotNull] PostgreSQLParser.Opt_collate_clauseContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.opt_collate_clause"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitOpt_collate_clause([NotNull] PostgreSQLParser.Opt_collate_clauseContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.alter_using"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterAlter_using([NotNull] PostgreSQLParser.Alter_usingContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.alter_using"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitAlter_using([NotNull] PostgreSQLParser.Alter_usingContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.replica_identity"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterReplica_identity([NotNull] PostgreSQLParser.Replica_identityContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.replica_identity"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitReplica_identity([NotNull] PostgreSQLParser.Replica_identityContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.reloptions"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterReloptions([NotNull] PostgreSQLParser.ReloptionsContext context) { }
	/// <summary>
	/// Exit a parse tree produced by <see cref="PostgreSQLParser.reloptions"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void ExitReloptions([NotNull] PostgreSQLParser.ReloptionsContext context) { }
	/// <summary>
	/// Enter a parse tree produced by <see cref="PostgreSQLParser.opt_reloptions"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	public virtual void EnterOpt_reloptions([NotNull] PostgreSQLParser.Opt_reloptionsContext context) { }
}
