/*
 * Parse-tree node for the sql_option rule. It gives keyword accessors for ANSI_NULL_DEFAULT,
 * ANSI_NULLS, ANSI_PADDING, ANSI_WARNINGS, ARITHABORT, CONCAT_NULL_YIELDS_NULL,
 * NUMERIC_ROUNDABORT, QUOTED_IDENTIFIER, RECURSIVE_TRIGGERS and COMPATIBILITY_LEVEL, plus EQUAL,
 * DECIMAL and an On_offContext child. The option that was written is the keyword whose accessor
 * returns non-null. Its value comes from on_off() or from DECIMAL(), and listeners are notified on
 * entry and exit.
 */
namespace PoorMansTSqlFormatterLib.Parsers {
using System.Diagnostics;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;
using ErrorNodeImpl = Antlr4.Runtime.Tree.ErrorNodeImpl;

public partial class TSqlParser : Parser {
	public partial class Sql_optionContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ANSI_NULL_DEFAULT() { return GetToken(TSqlParser.ANSI_NULL_DEFAULT, 0); }
		/// <summary>
		/// Returns the first On_offContext child, or null, for example when the numeric form was
		/// written instead.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public On_offContext on_off() {
			return GetRuleContext<On_offContext>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ANSI_NULLS() { return GetToken(TSqlParser.ANSI_NULLS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ANSI_PADDING() { return GetToken(TSqlParser.ANSI_PADDING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ANSI_WARNINGS() { return GetToken(TSqlParser.ANSI_WARNINGS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ARITHABORT() { return GetToken(TSqlParser.ARITHABORT, 0); }
		/// <summary>
		/// COMPATIBILITY_LEVEL(), EQUAL() and DECIMAL() are the tokens of the numeric setting, and
		/// each returns null when it is absent.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMPATIBILITY_LEVEL() { return GetToken(TSqlParser.COMPATIBILITY_LEVEL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		/// <summary>
		/// DECIMAL() returns a terminal, not a number. Its Symbol.Text is a string such as "150"
		/// that must be parsed, for example with int.Parse, to get 150.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CONCAT_NULL_YIELDS_NULL() { return GetToken(TSqlParser.CONCAT_NULL_YIELDS_NULL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NUMERIC_ROUNDABORT() { return GetToken(TSqlParser.NUMERIC_ROUNDABORT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode QUOTED_IDENTIFIER() { return GetToken(TSqlParser.QUOTED_IDENTIFIER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode RECURSIVE_TRIGGERS() { return GetToken(TSqlParser.RECURSIVE_TRIGGERS, 0); }
		public Sql_optionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Lets code that holds a base context tell which rule built this node.
		/// </summary>
		public override int RuleIndex { get { return RULE_sql_option; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// The cast gives null for listeners that do not implement ITSqlParserListener, so they
			// are skipped.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterSql_option(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitSql_option(this);
		}
	}
}
} // namespace PoorMansTSqlFormatterLib.Parsers
