/*
 * Defines the parse-tree node classes for a group of T-SQL statements: SET, transaction control,
 * GO, USE, SETUSER, RECONFIGURE, SHUTDOWN, CHECKPOINT, RENAME and part of a DBCC form. Each node
 * is built with its parent and invoking state, and its children are filled in while parsing. Typed
 * accessors then look up child tokens by token type, or child rule nodes by class. When a tree
 * walker reaches a node, EnterRule and ExitRule forward the node to the matching method of an
 * ITSqlParserListener. Rename statements follow a different pattern: a plain
 * Rename_statementContext is turned into one of three subclasses through their copy constructors.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;

public partial class TSqlParser : Parser
{
	public partial class Set_statementContext : ParserRuleContext
	{
		/// <summary>
		/// Token accessors call GetToken(type, 0), which scans only this node's direct children and
		/// returns the first terminal of that type, or null when there is none. A null result
		/// therefore means the optional keyword did not appear, and callers must check for it
		/// before reading text.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ONLY()
		{
			return GetToken(487, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode UPDATE()
		{
			return GetToken(196, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OF()
		{
			return GetToken(117, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Column_name_listContext column_name_list()
		{
			// Returns the first direct Column_name_listContext child, or null if none was
			// attached. The search does not look inside grandchildren, so a list nested under
			// another rule node is not found here.
			return GetRuleContext<Column_name_listContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Set_specialContext set_special()
		{
			return GetRuleContext<Set_specialContext>(0);
		}
		/// <summary>
		/// The parent link and invoking state are passed straight to the base class, which keeps
		/// them for navigating upward and for error reporting; this constructor sets no other
		/// state.
		/// </summary>
		public Set_statementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// The rule index is what runtime tools use to find this node's rule name, so it has to
		/// match the parser's rule table. The classes in this file that override it use consecutive
		/// values, 368 through 381.
		/// </summary>
		public override int RuleIndex => 368;
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			// The "as" cast yields null for a listener that does not implement
			// ITSqlParserListener, so a walker carrying an unrelated listener passes through this
			// node silently and no exception is thrown.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterSet_statement(this);
			}
		}
		/// <summary>
		/// A walker calls ExitRule after it has visited every child, so the listener's exit method
		/// runs after all of the enter and exit calls for nested nodes.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitSet_statement(this);
			}
		}
	}

	/// <summary>
	/// Wraps the four transaction forms. Each accessor returns its child node of that class or
	/// null, so a consumer tells the forms apart by seeing which accessor returns a non-null value.
	/// </summary>
	public class Transaction_statementContext : ParserRuleContext
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public Begin_transactionContext begin_transaction()
		{
			return GetRuleContext<Begin_transactionContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public CommitContext commit()
		{
			return GetRuleContext<CommitContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public RollbackContext rollback()
		{
			return GetRuleContext<RollbackContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public SaveContext save()
		{
			return GetRuleContext<SaveContext>(0);
		}
		public Transaction_statementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// This class is not partial, so every member it has is declared here.
		/// </summary>
		public override int RuleIndex => 369;
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterTransaction_statement(this);
			}
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitTransaction_statement(this);
			}
		}
	}

	/// <summary>
	/// Holds the pieces of a BEGIN statement, including an optional name that can be either an
	/// Id_Context child or a LOCAL_ID token. A consumer may need to check both accessors to find
	/// the name.
	/// </summary>
	public class Begin_transactionContext : ParserRuleContext
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BEGIN()
		{
			return GetToken(14, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DISTRIBUTED()
		{
			return GetToken(58, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TRAN()
		{
			return GetToken(186, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TRANSACTION()
		{
			return GetToken(187, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_()
		{
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCAL_ID()
		{
			// Some accessors pass a named TSqlParser constant and others pass a literal number.
			// GetToken treats both the same way, and either value must equal the token type the
			// lexer gives that token for the lookup to succeed.
			return GetToken(TSqlParser.LOCAL_ID, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI()
		{
			return GetToken(TSqlParser.SEMI, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH()
		{
			return GetToken(208, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MARK()
		{
			return GetToken(428, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING()
		{
			// Returns the STRING terminal as it appears in the tree. Any quotes or escapes are
			// still in its text, because no unquoting is done here.
			return GetToken(TSqlParser.STRING, 0);
		}
		public Begin_transactionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex => 370;
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterBegin_transaction(this);
			}
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitBegin_transaction(this);
			}
		}
	}

	/// <summary>
	/// Node for a COMMIT statement. It exposes WITH, the bracket, EQUAL and DELAYED_DURABILITY
	/// tokens for an options clause, and both ON and OFF accessors, so a consumer reads the option
	/// value by checking which of ON() and OFF() is non-null.
	/// </summary>
	public class CommitContext : ParserRuleContext
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMIT()
		{
			return GetToken(31, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TRAN()
		{
			return GetToken(186, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TRANSACTION()
		{
			return GetToken(187, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI()
		{
			return GetToken(TSqlParser.SEMI, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_()
		{
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCAL_ID()
		{
			return GetToken(TSqlParser.LOCAL_ID, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH()
		{
			return GetToken(208, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET()
		{
			return GetToken(TSqlParser.LR_BRACKET, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DELAYED_DURABILITY()
		{
			return GetToken(310, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL()
		{
			return GetToken(TSqlParser.EQUAL, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET()
		{
			return GetToken(TSqlParser.RR_BRACKET, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OFF()
		{
			return GetToken(118, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ON()
		{
			return GetToken(120, 0);
		}
		/// <summary>
		/// WORK is looked up through a named constant, like SEMI, rather than a literal number; the
		/// lookup behaves the same either way.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WORK()
		{
			return GetToken(TSqlParser.WORK, 0);
		}
		public CommitContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex => 371;
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterCommit(this);
			}
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitCommit(this);
			}
		}
	}

	/// <summary>
	/// Node for a ROLLBACK statement. The target name can come from id_() or LOCAL_ID(), each
	/// returning null when absent, in the same way as the BEGIN and COMMIT nodes.
	/// </summary>
	public class RollbackContext : ParserRuleContext
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ROLLBACK()
		{
			return GetToken(158, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_()
		{
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TRAN()
		{
			return GetToken(186, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TRANSACTION()
		{
			return GetToken(187, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCAL_ID()
		{
			return GetToken(TSqlParser.LOCAL_ID, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI()
		{
			return GetToken(TSqlParser.SEMI, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WORK()
		{
			return GetToken(TSqlParser.WORK, 0);
		}
		public RollbackContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex => 372;
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterRollback(this);
			}
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitRollback(this);
			}
		}
	}

	/// <summary>
	/// Node for a SAVE statement. It has the same optional name and semicolon accessors as the
	/// other transaction nodes, but no options clause.
	/// </summary>
	public class SaveContext : ParserRuleContext
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SAVE()
		{
			return GetToken(162, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TRAN()
		{
			return GetToken(186, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TRANSACTION()
		{
			return GetToken(187, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_()
		{
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOCAL_ID()
		{
			return GetToken(TSqlParser.LOCAL_ID, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI()
		{
			return GetToken(TSqlParser.SEMI, 0);
		}
		public SaveContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex => 373;
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterSave(this);
			}
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitSave(this);
			}
		}
	}

	/// <summary>
	/// Node for the GO_BATCH token with an optional DECIMAL token after it.
	/// </summary>
	public class Go_batch_statementContext : ParserRuleContext
	{
		/// <summary>
		/// Label field that the parser may assign to a specific token during parsing. It is a plain
		/// public field, so it stays null unless assigned, while DECIMAL() searches the children
		/// afresh on every call.
		/// </summary>
		public IToken count;

		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode GO_BATCH()
		{
			return GetToken(372, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL()
		{
			return GetToken(TSqlParser.DECIMAL, 0);
		}
		public Go_batch_statementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex => 374;
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterGo_batch_statement(this);
			}
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitGo_batch_statement(this);
			}
		}
	}

	/// <summary>
	/// Same shape as Go_batch_statementContext, but keyed on a different token type; the two
	/// classes are not related by inheritance, so a listener must handle each one separately.
	/// </summary>
	public class Go_statementContext : ParserRuleContext
	{
		/// <summary>
		/// Stays null unless the parser assigns it, in the same way as the batch variant's count
		/// field.
		/// </summary>
		public IToken count;

		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode GO()
		{
			return GetToken(373, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL()
		{
			return GetToken(TSqlParser.DECIMAL, 0);
		}
		public Go_statementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex => 375;
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterGo_statement(this);
			}
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitGo_statement(this);
			}
		}
	}

	/// <summary>
	/// Node for a USE statement.
	/// </summary>
	public class Use_statementContext : ParserRuleContext
	{
		/// <summary>
		/// Label field for the identifier node; id_() returns the first Id_Context child by search
		/// instead. When only one identifier child exists and the label is set, both normally refer
		/// to that child, but only the accessor is filled by the child list itself.
		/// </summary>
		public Id_Context database;

		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode USE()
		{
			return GetToken(198, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_()
		{
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI()
		{
			return GetToken(TSqlParser.SEMI, 0);
		}
		public Use_statementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex => 376;
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterUse_statement(this);
			}
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitUse_statement(this);
			}
		}
	}

	/// <summary>
	/// Node for a SETUSER statement, with an optional STRING token.
	/// </summary>
	public class Setuser_statementContext : ParserRuleContext
	{
		/// <summary>
		/// Label token that stays null unless the parser assigns it, for example when no string
		/// follows the keyword.
		/// </summary>
		public IToken user;

		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SETUSER()
		{
			return GetToken(173, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING()
		{
			return GetToken(TSqlParser.STRING, 0);
		}
		public Setuser_statementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex => 377;
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterSetuser_statement(this);
			}
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitSetuser_statement(this);
			}
		}
	}

	/// <summary>
	/// Node for RECONFIGURE; WITH() and OVERRIDE() return null when the clause is absent.
	/// </summary>
	public class Reconfigure_statementContext : ParserRuleContext
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RECONFIGURE()
		{
			return GetToken(148, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH()
		{
			return GetToken(208, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OVERRIDE()
		{
			return GetToken(493, 0);
		}
		public Reconfigure_statementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex => 378;
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterReconfigure_statement(this);
			}
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitReconfigure_statement(this);
			}
		}
	}

	/// <summary>
	/// Node for SHUTDOWN; WITH() and NOWAIT() return null when the clause is absent.
	/// </summary>
	public class Shutdown_statementContext : ParserRuleContext
	{
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SHUTDOWN()
		{
			return GetToken(174, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH()
		{
			return GetToken(208, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NOWAIT()
		{
			return GetToken(476, 0);
		}
		public Shutdown_statementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex => 379;
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterShutdown_statement(this);
			}
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitShutdown_statement(this);
			}
		}
	}

	/// <summary>
	/// Node for CHECKPOINT with an optional DECIMAL token.
	/// </summary>
	public class Checkpoint_statementContext : ParserRuleContext
	{
		/// <summary>
		/// Label token that the parser may set; it is null when nothing was assigned, so callers
		/// should test it before parsing its text as a number.
		/// </summary>
		public IToken checkPointDuration;

		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CHECKPOINT()
		{
			return GetToken(23, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL()
		{
			return GetToken(TSqlParser.DECIMAL, 0);
		}
		public Checkpoint_statementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex => 380;
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterCheckpoint_statement(this);
			}
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitCheckpoint_statement(this);
			}
		}
	}

	/// <summary>
	/// Base class for the three labeled rename forms. It overrides neither EnterRule nor ExitRule,
	/// so a walker that meets an instance that was never converted calls only the base versions and
	/// no listener method fires.
	/// </summary>
	public class Rename_statementContext : ParserRuleContext
	{
		public Rename_statementContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex => 381;
		/// <summary>
		/// Parameterless constructor used by the subclass copy constructors. It leaves the parent
		/// and invoking state unset until CopyFrom fills them in.
		/// </summary>
		public Rename_statementContext()
		{
		}
		/// <summary>
		/// Delegates to the base CopyFrom, which takes over the source node's parent link, invoking
		/// state and start and stop tokens. This is what lets a subclass replace the generic node
		/// in the tree.
		/// </summary>
		public virtual void CopyFrom(Rename_statementContext context)
		{
			base.CopyFrom(context);
		}
	}

	/// <summary>
	/// RENAME DATABASE form. It keeps two identifier labels and also exposes every Id_Context child
	/// through id_().
	/// </summary>
	public class Rename_databaseContext : Rename_statementContext
	{
		/// <summary>
		/// Label fields, null unless the parser assigns them. They give named access to the two
		/// identifiers without depending on their position in the child list.
		/// </summary>
		public Id_Context database_name;
		public Id_Context new_database_name;

		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RENAME()
		{
			return GetToken(150, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DATABASE()
		{
			return GetToken(47, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TO()
		{
			return GetToken(184, 0);
		}
		/// <summary>
		/// Returns every direct Id_Context child in source order, or an empty array if there are
		/// none. Identifiers nested inside other child nodes are not included.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_()
		{
			return GetRuleContexts<Id_Context>();
		}
		/// <summary>
		/// Indexes only the Id_Context children. With two such children, id_(0) and id_(1) return
		/// them in source order and id_(2) returns null instead of throwing.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i)
		{
			return GetRuleContext<Id_Context>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOUBLE_COLON()
		{
			return GetToken(TSqlParser.DOUBLE_COLON, 0);
		}
		/// <summary>
		/// Builds this node from an existing Rename_statementContext by copying its tree position.
		/// The source node should not be used afterwards as if it were still in the tree.
		/// </summary>
		public Rename_databaseContext(Rename_statementContext context)
		{
			CopyFrom(context);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterRename_database(this);
			}
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitRename_database(this);
			}
		}
	}

	/// <summary>
	/// RENAME form that has a table_name child and identifier children. id_() and id_(i) count only
	/// direct Id_Context children, so identifiers inside the Table_nameContext are not part of that
	/// list.
	/// </summary>
	public class Rename_columnContext : Rename_statementContext
	{
		/// <summary>
		/// Label fields, null unless the parser assigns them. They are the named alternative to
		/// reading id_(0) and id_(1).
		/// </summary>
		public Id_Context column_name;
		public Id_Context new_column_name;

		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RENAME()
		{
			return GetToken(150, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OBJECT()
		{
			return GetToken(482, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Table_nameContext table_name()
		{
			return GetRuleContext<Table_nameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COLUMN()
		{
			return GetToken(28, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TO()
		{
			return GetToken(184, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_()
		{
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i)
		{
			return GetRuleContext<Id_Context>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOUBLE_COLON()
		{
			return GetToken(TSqlParser.DOUBLE_COLON, 0);
		}
		public Rename_columnContext(Rename_statementContext context)
		{
			CopyFrom(context);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterRename_column(this);
			}
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitRename_column(this);
			}
		}
	}

	/// <summary>
	/// RENAME form with a table_name child and a single identifier accessor. Unlike the column
	/// form, id_() here returns only the first direct Id_Context child, or null.
	/// </summary>
	public class Rename_tableContext : Rename_statementContext
	{
		/// <summary>
		/// Label field, null unless the parser assigns it; it is separate from the first match that
		/// id_() returns.
		/// </summary>
		public Id_Context new_table_name;

		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RENAME()
		{
			return GetToken(150, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OBJECT()
		{
			return GetToken(482, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Table_nameContext table_name()
		{
			return GetRuleContext<Table_nameContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode TO()
		{
			return GetToken(184, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_()
		{
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DOUBLE_COLON()
		{
			return GetToken(TSqlParser.DOUBLE_COLON, 0);
		}
		public Rename_tableContext(Rename_statementContext context)
		{
			// Same copy step as the other rename subclasses: the tree position comes from the
			// given context through CopyFrom.
			CopyFrom(context);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.EnterRename_table(this);
			}
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener)
		{
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null)
			{
				typedListener.ExitRename_table(this);
			}
		}
	}

	public partial class Dbcc_specialContext : ParserRuleContext
	{
		/// <summary>
		/// Accessors for one DBCC form, including SHRINKLOG, a bracketed SIZE = option and an
		/// optional semicolon. Like the others, each returns the first matching direct child or
		/// null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DBCC()
		{
			return GetToken(49, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SHRINKLOG()
		{
			return GetToken(TSqlParser.SHRINKLOG, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LR_BRACKET()
		{
			return GetToken(TSqlParser.LR_BRACKET, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SIZE()
		{
			return GetToken(TSqlParser.SIZE, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL()
		{
			return GetToken(TSqlParser.EQUAL, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RR_BRACKET()
		{
			return GetToken(TSqlParser.RR_BRACKET, 0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SEMI()
		{
			return GetToken(TSqlParser.SEMI, 0);
		}
		/// <summary>
		/// Returns the first direct Constant_expressionContext child, or null when the option's
		/// value was written in another form or left out.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Constant_expressionContext constant_expression()
		{
			return GetRuleContext<Constant_expressionContext>(0);
		}
		/// <summary>
		/// Returns the first direct Id_Context child, or null. A consumer can check this together
		/// with constant_expression() to see which kind of value is present.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_()
		{
			return GetRuleContext<Id_Context>(0);
		}
	}
}
