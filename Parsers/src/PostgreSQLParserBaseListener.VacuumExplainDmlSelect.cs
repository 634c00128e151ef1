/*
 * Gives each listener callback in this part of the class an empty virtual body, so a subclass can
 * override only the enter or exit hooks for the parse-tree contexts it needs and inherit silent
 * no-ops for the rest. Each hook receives the PostgreSQLParser context object for one node. None
 * of the bodies here read that object, change it or keep any state, so these methods share nothing
 * between calls and accept any call order. When a ParseTreeWalker drives the listener, a node's
 * Enter hook runs before any hook of its children and its Exit hook runs after all of them; that
 * nesting is the order a subclass can rely on.
 */
using Antlr4.Runtime.Tree;


public partial class PostgreSQLParserBaseListener : IPostgreSQLParserListener {
	/// <summary>
	/// Exit hooks run after the node's whole subtree has been walked, so an override here sees
	/// every descendant's callbacks already finished. Returning at once, as this body does, leaves
	/// the walk unaffected, and the walker moves on to the next sibling or to the parent's Exit
	/// hook.
	/// </summary>
	public virtual void ExitVac_analyze_option_arg([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Vac_analyze_option_argContext context) { }

	/// <summary>
	/// An override that pushes state in an Enter hook should pop it in the matching Exit hook,
	/// because the walker brackets the same node with the pair. With both bodies empty here, there
	/// is nothing to balance.
	/// </summary>
	public virtual void EnterOpt_analyze([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_analyzeContext context) { }

	/// <summary>
	/// If a context node has no children, its Enter and Exit hooks are called back to back with
	/// nothing in between. An override can then check the node's child count or text to tell an
	/// empty match from a filled one.
	/// </summary>
	public virtual void ExitOpt_analyze([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_analyzeContext context) { }

	/// <summary>
	/// The NotNull attribute on the parameter only marks the argument. Attributes add no runtime
	/// check, so an override that may also be called directly, outside a walker, should not assume
	/// context is non-null.
	/// </summary>
	public virtual void EnterOpt_verbose([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_verboseContext context) { }

	public virtual void ExitOpt_verbose([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_verboseContext context) { }

	/// <summary>
	/// Because this body is empty, an override loses nothing by skipping base.EnterOpt_full, and
	/// calling it is equally harmless. Either choice gives the same result today.
	/// </summary>
	public virtual void EnterOpt_full([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_fullContext context) { }

	public virtual void ExitOpt_full([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_fullContext context) { }

	/// <summary>
	/// Being virtual rather than abstract, these hooks let a subclass compile with no overrides at
	/// all; such a listener then observes nothing during a walk.
	/// </summary>
	public virtual void EnterOpt_freeze([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_freezeContext context) { }

	public virtual void ExitOpt_freeze([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_freezeContext context) { }

	/// <summary>
	/// Because this method is virtual, a call through the listener interface the class implements
	/// still dispatches to a subclass override rather than to this empty body.
	/// </summary>
	public virtual void EnterOpt_name_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_name_listContext context) { }

	public virtual void ExitOpt_name_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_name_listContext context) { }

	/// <summary>
	/// An override declared with the override keyword but with a different context type than
	/// Vacuum_relationContext fails to compile. This catches a mismatched hook before it could
	/// silently never be called.
	/// </summary>
	public virtual void EnterVacuum_relation([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Vacuum_relationContext context) { }

	public virtual void ExitVacuum_relation([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Vacuum_relationContext context) { }

	/// <summary>
	/// If a Vacuum_relation_listContext holds two Vacuum_relationContext children, the walk calls
	/// EnterVacuum_relation_list, then the Enter and Exit pair for the first child, then the pair
	/// for the second, and finally ExitVacuum_relation_list. A subclass can therefore collect items
	/// in the per-item Exit hook and finish the list in the list's Exit hook.
	/// </summary>
	public virtual void EnterVacuum_relation_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Vacuum_relation_listContext context) { }

	public virtual void ExitVacuum_relation_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Vacuum_relation_listContext context) { }

	public virtual void EnterOpt_vacuum_relation_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_vacuum_relation_listContext context) { }

	public virtual void ExitOpt_vacuum_relation_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_vacuum_relation_listContext context) { }

	/// <summary>
	/// An override here runs before any hook for nodes inside this statement's subtree. It can set
	/// a flag that later hooks read and that ExitExplainstmt clears, so the flag holds only while
	/// that subtree is being walked.
	/// </summary>
	public virtual void EnterExplainstmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.ExplainstmtContext context) { }

	public virtual void ExitExplainstmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.ExplainstmtContext context) { }

	public virtual void EnterExplainablestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.ExplainablestmtContext context) { }

	/// <summary>
	/// An exception thrown from any override propagates out of the walker and stops the walk. Exit
	/// hooks for nodes already entered, such as this one, are then never called, so state opened in
	/// Enter hooks stays open.
	/// </summary>
	public virtual void ExitExplainablestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.ExplainablestmtContext context) { }

	public virtual void EnterExplain_option_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Explain_option_listContext context) { }

	public virtual void ExitExplain_option_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Explain_option_listContext context) { }

	public virtual void EnterExplain_option_elem([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Explain_option_elemContext context) { }

	public virtual void ExitExplain_option_elem([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Explain_option_elemContext context) { }

	public virtual void EnterExplain_option_name([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Explain_option_nameContext context) { }

	public virtual void ExitExplain_option_name([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Explain_option_nameContext context) { }

	public virtual void EnterExplain_option_arg([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Explain_option_argContext context) { }

	public virtual void ExitExplain_option_arg([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Explain_option_argContext context) { }

	/// <summary>
	/// Enter runs when the walker first reaches a PreparestmtContext node. Anything an override
	/// records here is available to every hook fired for that node's descendants until
	/// ExitPreparestmt returns.
	/// </summary>
	public virtual void EnterPreparestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.PreparestmtContext context) { }

	public virtual void ExitPreparestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.PreparestmtContext context) { }

	public virtual void EnterPrep_type_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Prep_type_clauseContext context) { }

	public virtual void ExitPrep_type_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Prep_type_clauseContext context) { }

	public virtual void EnterPreparablestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.PreparablestmtContext context) { }

	public virtual void ExitPreparablestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.PreparablestmtContext context) { }

	/// <summary>
	/// These hooks receive the node itself, not a copy of its text. An override can read the node's
	/// children, tokens and source interval through context without touching the token stream.
	/// </summary>
	public virtual void EnterExecutestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.ExecutestmtContext context) { }

	public virtual void ExitExecutestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.ExecutestmtContext context) { }

	public virtual void EnterExecute_param_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Execute_param_clauseContext context) { }

	public virtual void ExitExecute_param_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Execute_param_clauseContext context) { }

	public virtual void EnterDeallocatestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.DeallocatestmtContext context) { }

	public virtual void ExitDeallocatestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.DeallocatestmtContext context) { }

	/// <summary>
	/// For an InsertstmtContext, every hook for its descendant nodes fires between this Enter and
	/// the matching ExitInsertstmt. This pair is the natural place to open and close per-statement
	/// state.
	/// </summary>
	public virtual void EnterInsertstmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.InsertstmtContext context) { }

	public virtual void ExitInsertstmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.InsertstmtContext context) { }

	public virtual void EnterInsert_target([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Insert_targetContext context) { }

	public virtual void ExitInsert_target([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Insert_targetContext context) { }

	/// <summary>
	/// ValuesContext, SelectContext and DefaultContext are distinct context types with separate
	/// hooks. For any single node a subclass receives exactly one of these pairs, chosen by the
	/// type of the node the parser built.
	/// </summary>
	public virtual void EnterValues([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.ValuesContext context) { }

	public virtual void ExitValues([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.ValuesContext context) { }

	public virtual void EnterSelect([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.SelectContext context) { }

	public virtual void ExitSelect([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.SelectContext context) { }

	public virtual void EnterDefault([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.DefaultContext context) { }

	public virtual void ExitDefault([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.DefaultContext context) { }

	public virtual void EnterOverride_kind([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Override_kindContext context) { }

	public virtual void ExitOverride_kind([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Override_kindContext context) { }

	public virtual void EnterInsert_column_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Insert_column_listContext context) { }

	public virtual void ExitInsert_column_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Insert_column_listContext context) { }

	public virtual void EnterInsert_column_item([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Insert_column_itemContext context) { }

	public virtual void ExitInsert_column_item([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Insert_column_itemContext context) { }

	/// <summary>
	/// Overriding only one hook of a pair is allowed; the other keeps this empty body. For example,
	/// overriding ExitOpt_on_conflict alone still sees a finished subtree without needing
	/// EnterOpt_on_conflict.
	/// </summary>
	public virtual void EnterOpt_on_conflict([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_on_conflictContext context) { }

	public virtual void ExitOpt_on_conflict([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_on_conflictContext context) { }

	public virtual void EnterOpt_conf_expr([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_conf_exprContext context) { }

	public virtual void ExitOpt_conf_expr([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_conf_exprContext context) { }

	public virtual void EnterReturning_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Returning_clauseContext context) { }

	public virtual void ExitReturning_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Returning_clauseContext context) { }

	/// <summary>
	/// When a MergestmtContext node is walked, hooks for its descendant contexts, such as
	/// Merge_sourceContext or Merge_updateContext nodes, fire between this Enter and ExitMergestmt.
	/// This holds only for descendants actually present in that node's subtree.
	/// </summary>
	public virtual void EnterMergestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.MergestmtContext context) { }

	public virtual void ExitMergestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.MergestmtContext context) { }

	public virtual void EnterMerge_source([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Merge_sourceContext context) { }

	public virtual void ExitMerge_source([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Merge_sourceContext context) { }

	/// <summary>
	/// Merge_updateContext, Merge_deleteContext and Merge_insertContext each get their own pair. A
	/// subclass that needs to tell them apart can override the separate hooks instead of testing
	/// the node type inside one shared method.
	/// </summary>
	public virtual void EnterMerge_update([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Merge_updateContext context) { }

	public virtual void ExitMerge_update([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Merge_updateContext context) { }

	public virtual void EnterMerge_delete([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Merge_deleteContext context) { }

	public virtual void ExitMerge_delete([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Merge_deleteContext context) { }

	public virtual void EnterMerge_insert([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Merge_insertContext context) { }

	public virtual void ExitMerge_insert([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Merge_insertContext context) { }

	public virtual void EnterDo_nothing([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Do_nothingContext context) { }

	public virtual void ExitDo_nothing([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Do_nothingContext context) { }

	public virtual void EnterMerge_insert_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Merge_insert_clauseContext context) { }

	public virtual void ExitMerge_insert_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Merge_insert_clauseContext context) { }

	public virtual void EnterMerge_update_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Merge_update_clauseContext context) { }

	public virtual void ExitMerge_update_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Merge_update_clauseContext context) { }

	public virtual void EnterDeletestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.DeletestmtContext context) { }

	public virtual void ExitDeletestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.DeletestmtContext context) { }

	public virtual void EnterUsing_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Using_clauseContext context) { }

	public virtual void ExitUsing_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Using_clauseContext context) { }

	/// <summary>
	/// Like every hook here, this returns without side effects. Walking a tree with this base
	/// listener alone changes neither the tree nor the listener.
	/// </summary>
	public virtual void EnterLockstmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.LockstmtContext context) { }

	public virtual void ExitLockstmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.LockstmtContext context) { }

	public virtual void EnterOpt_lock([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_lockContext context) { }

	public virtual void ExitOpt_lock([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_lockContext context) { }

	public virtual void EnterLock_type([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Lock_typeContext context) { }

	public virtual void ExitLock_type([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Lock_typeContext context) { }

	public virtual void EnterOpt_nowait([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_nowaitContext context) { }

	public virtual void ExitOpt_nowait([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_nowaitContext context) { }

	public virtual void EnterOpt_nowait_or_skip([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_nowait_or_skipContext context) { }

	public virtual void ExitOpt_nowait_or_skip([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_nowait_or_skipContext context) { }

	/// <summary>
	/// A subclass that keeps a stack should push in EnterUpdatestmt and pop in ExitUpdatestmt.
	/// Nested nodes of the same type then see their own entry on top, because the walker closes
	/// inner nodes before outer ones.
	/// </summary>
	public virtual void EnterUpdatestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.UpdatestmtContext context) { }

	public virtual void ExitUpdatestmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.UpdatestmtContext context) { }

	public virtual void EnterSet_clause_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Set_clause_listContext context) { }

	public virtual void ExitSet_clause_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Set_clause_listContext context) { }

	/// <summary>
	/// SingleColumnContext and MultipleColumnsContext have separate hooks. A given node triggers
	/// only the pair that matches its runtime type.
	/// </summary>
	public virtual void EnterSingleColumn([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.SingleColumnContext context) { }

	public virtual void ExitSingleColumn([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.SingleColumnContext context) { }

	public virtual void EnterMultipleColumns([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.MultipleColumnsContext context) { }

	public virtual void ExitMultipleColumns([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.MultipleColumnsContext context) { }

	public virtual void EnterSet_target_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Set_target_listContext context) { }

	public virtual void ExitSet_target_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Set_target_listContext context) { }

	/// <summary>
	/// An override that reads children of context in the Enter hook sees the full subtree the
	/// parser already built. Their own hooks, however, have not yet run, so results computed by
	/// those hooks are available only in ExitDeclarecursorstmt.
	/// </summary>
	public virtual void EnterDeclarecursorstmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.DeclarecursorstmtContext context) { }

	public virtual void ExitDeclarecursorstmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.DeclarecursorstmtContext context) { }

	public virtual void EnterCursor_name([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Cursor_nameContext context) { }

	public virtual void ExitCursor_name([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Cursor_nameContext context) { }

	public virtual void EnterCursor_options([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Cursor_optionsContext context) { }

	public virtual void ExitCursor_options([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Cursor_optionsContext context) { }

	public virtual void EnterOpt_hold([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_holdContext context) { }

	public virtual void ExitOpt_hold([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_holdContext context) { }

	/// <summary>
	/// Overrides may be placed at any level of a nested tree. Hooks for an outer node bracket those
	/// of every node inside it, whatever their depth.
	/// </summary>
	public virtual void EnterSelectstmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.SelectstmtContext context) { }

	public virtual void ExitSelectstmt([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.SelectstmtContext context) { }

	/// <summary>
	/// If a Select_with_parensContext node has a Select_no_parensContext child, the calls run
	/// EnterSelect_with_parens, EnterSelect_no_parens, the child's descendants,
	/// ExitSelect_no_parens and then ExitSelect_with_parens. Values built in the inner Exit are
	/// therefore ready when the outer Exit runs.
	/// </summary>
	public virtual void EnterSelect_with_parens([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Select_with_parensContext context) { }

	public virtual void ExitSelect_with_parens([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Select_with_parensContext context) { }

	public virtual void EnterSelect_no_parens([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Select_no_parensContext context) { }

	public virtual void ExitSelect_no_parens([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Select_no_parensContext context) { }

	public virtual void EnterSelect_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Select_clauseContext context) { }

	public virtual void ExitSelect_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Select_clauseContext context) { }

	/// <summary>
	/// Results gathered for child nodes can be combined in the parent's Exit hook. Every child's
	/// Exit has returned by the time ExitSet_operations is called.
	/// </summary>
	public virtual void EnterSet_operations([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Set_operationsContext context) { }

	public virtual void ExitSet_operations([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Set_operationsContext context) { }

	public virtual void EnterSimple_select([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Simple_selectContext context) { }

	public virtual void ExitSimple_select([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Simple_selectContext context) { }

	public virtual void EnterSet_operation([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Set_operationContext context) { }

	public virtual void ExitSet_operation([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Set_operationContext context) { }

	public virtual void EnterSet_operator([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Set_operatorContext context) { }

	public virtual void ExitSet_operator([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Set_operatorContext context) { }

	public virtual void EnterSet_operator_with_all_or_distinct([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Set_operator_with_all_or_distinctContext context) { }

	public virtual void ExitSet_operator_with_all_or_distinct([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Set_operator_with_all_or_distinctContext context) { }

	/// <summary>
	/// State tied to a WITH node can be opened here and released in ExitWith_clause. Any hook for a
	/// node inside that subtree, such as a Common_table_exprContext, then runs while that state is
	/// live.
	/// </summary>
	public virtual void EnterWith_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.With_clauseContext context) { }

	public virtual void ExitWith_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.With_clauseContext context) { }

	public virtual void EnterCte_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Cte_listContext context) { }

	public virtual void ExitCte_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Cte_listContext context) { }

	public virtual void EnterCommon_table_expr([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Common_table_exprContext context) { }

	public virtual void ExitCommon_table_expr([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Common_table_exprContext context) { }

	public virtual void EnterOpt_materialized([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_materializedContext context) { }

	public virtual void ExitOpt_materialized([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_materializedContext context) { }

	public virtual void EnterOpt_with_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_with_clauseContext context) { }

	public virtual void ExitOpt_with_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_with_clauseContext context) { }

	/// <summary>
	/// An override can attach data to a node by keeping a map from the context object to a value.
	/// Parse tree nodes are objects, so two nodes with identical text remain distinct keys.
	/// </summary>
	public virtual void EnterInto_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Into_clauseContext context) { }

	public virtual void ExitInto_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Into_clauseContext context) { }

	public virtual void EnterOpt_strict([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_strictContext context) { }

	public virtual void ExitOpt_strict([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_strictContext context) { }

	public virtual void EnterOpttempTableName([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.OpttempTableNameContext context) { }

	public virtual void ExitOpttempTableName([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.OpttempTableNameContext context) { }

	public virtual void EnterOpt_table([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_tableContext context) { }

	public virtual void ExitOpt_table([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_tableContext context) { }

	public virtual void EnterAll_or_distinct([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.All_or_distinctContext context) { }

	public virtual void ExitAll_or_distinct([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.All_or_distinctContext context) { }

	public virtual void EnterDistinct_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Distinct_clauseContext context) { }

	public virtual void ExitDistinct_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Distinct_clauseContext context) { }

	/// <summary>
	/// Leaving a hook empty, as here, costs only a virtual call per node visited. A subclass that
	/// overrides nothing still walks the whole tree.
	/// </summary>
	public virtual void EnterOpt_sort_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_sort_clauseContext context) { }

	public virtual void ExitOpt_sort_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_sort_clauseContext context) { }

	public virtual void EnterSort_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Sort_clauseContext context) { }

	public virtual void ExitSort_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Sort_clauseContext context) { }

	public virtual void EnterSortby_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Sortby_listContext context) { }

	public virtual void ExitSortby_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Sortby_listContext context) { }

	public virtual void EnterSortby([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.SortbyContext context) { }

	public virtual void ExitSortby([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.SortbyContext context) { }

	/// <summary>
	/// Hooks fire only for nodes that exist in the tree. If a given statement builds no
	/// Select_limitContext node, neither this pair nor any hook nested under it is called for that
	/// statement.
	/// </summary>
	public virtual void EnterSelect_limit([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Select_limitContext context) { }

	public virtual void ExitSelect_limit([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Select_limitContext context) { }

	public virtual void EnterOpt_select_limit([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_select_limitContext context) { }

	public virtual void ExitOpt_select_limit([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Opt_select_limitContext context) { }

	public virtual void EnterLimit_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Limit_clauseContext context) { }

	public virtual void ExitLimit_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Limit_clauseContext context) { }

	public virtual void EnterOffset_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Offset_clauseContext context) { }

	public virtual void ExitOffset_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Offset_clauseContext context) { }

	public virtual void EnterSelect_limit_value([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Select_limit_valueContext context) { }

	public virtual void ExitSelect_limit_value([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Select_limit_valueContext context) { }

	public virtual void EnterSelect_offset_value([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Select_offset_valueContext context) { }

	public virtual void ExitSelect_offset_value([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Select_offset_valueContext context) { }

	public virtual void EnterSelect_fetch_first_value([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Select_fetch_first_valueContext context) { }

	public virtual void ExitSelect_fetch_first_value([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Select_fetch_first_valueContext context) { }

	/// <summary>
	/// An override here can read the node's text through context, for example a child token's text.
	/// Converting that text into a number is left to the subclass, since this body does nothing
	/// with it.
	/// </summary>
	public virtual void EnterI_or_f_const([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.I_or_f_constContext context) { }

	public virtual void ExitI_or_f_const([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.I_or_f_constContext context) { }

	public virtual void EnterRow_or_rows([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Row_or_rowsContext context) { }

	public virtual void ExitRow_or_rows([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Row_or_rowsContext context) { }

	public virtual void EnterFirst_or_next([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.First_or_nextContext context) { }

	public virtual void ExitFirst_or_next([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.First_or_nextContext context) { }

	/// <summary>
	/// For a Group_clauseContext node with three child nodes of types that have hooks, the walker
	/// calls this Enter once, then the three children's pairs in source order, then
	/// ExitGroup_clause once.
	/// </summary>
	public virtual void EnterGroup_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Group_clauseContext context) { }

	public virtual void ExitGroup_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Group_clauseContext context) { }

	public virtual void EnterGroup_by_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Group_by_listContext context) { }

	public virtual void ExitGroup_by_list([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Group_by_listContext context) { }

	public virtual void EnterGroup_by_item([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Group_by_itemContext context) { }

	public virtual void ExitGroup_by_item([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Group_by_itemContext context) { }

	/// <summary>
	/// If this node has no children, EnterEmpty_grouping_set and ExitEmpty_grouping_set run with no
	/// other hooks between them.
	/// </summary>
	public virtual void EnterEmpty_grouping_set([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Empty_grouping_setContext context) { }

	public virtual void ExitEmpty_grouping_set([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Empty_grouping_setContext context) { }

	public virtual void EnterRollup_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Rollup_clauseContext context) { }

	public virtual void ExitRollup_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Rollup_clauseContext context) { }

	public virtual void EnterCube_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Cube_clauseContext context) { }

	public virtual void ExitCube_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Cube_clauseContext context) { }

	public virtual void EnterGrouping_sets_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Grouping_sets_clauseContext context) { }

	public virtual void ExitGrouping_sets_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Grouping_sets_clauseContext context) { }

	/// <summary>
	/// Like every other hook in this part of the class, this pair is empty. Overriding it affects
	/// only HAVING nodes' callbacks and leaves all other hooks as silent no-ops.
	/// </summary>
	public virtual void EnterHaving_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Having_clauseContext context) { }

	public virtual void ExitHaving_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.Having_clauseContext context) { }

	/// <summary>
	/// Returning at once here, the walker proceeds straight to this node's children and later to
	/// its Exit hook. An override can use this point to record the node before any hook for its
	/// contents runs.
	/// </summary>
	public virtual void EnterFor_locking_clause([Antlr4.Runtime.Misc.NotNull] PostgreSQLParser.For_locking_clauseContext context) { }
}
