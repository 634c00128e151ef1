/*
 * Parse-tree node for the parameterization_option rule. It exposes the PARAMETERIZATION keyword
 * and a SIMPLE or FORCED token read from its children, and it forwards walker entry and exit to
 * ITSqlParserListener.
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
	public partial class Parameterization_optionContext : ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PARAMETERIZATION() { return GetToken(TSqlParser.PARAMETERIZATION, 0); }
		/// <summary>
		/// SIMPLE() and FORCED() each return null when that token is not a child. The one that is
		/// non-null tells which mode was written.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SIMPLE() { return GetToken(TSqlParser.SIMPLE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FORCED() { return GetToken(TSqlParser.FORCED, 0); }
		public Parameterization_optionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_parameterization_option; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			// The as-cast gives null for other listener types, so they receive no callback.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterParameterization_option(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitParameterization_option(this);
		}
	}
}
} // namespace PoorMansTSqlFormatterLib.Parsers
