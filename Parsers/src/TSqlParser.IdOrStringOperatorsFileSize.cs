public partial class TSqlParser : Antlr4.Runtime.Parser {
public partial class Id_or_stringContext: Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Returns the first STRING terminal among this node's direct children, or null when none
		/// is present.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode STRING() { return GetToken(TSqlParser.STRING,0); }
		/// <summary>
		/// Passes the parent context and the invoking parser state to the ANTLR base class, which
		/// links this node into the tree.
		/// </summary>
		public Id_or_stringContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Identifies this rule to ANTLR; it must match the rule's position in the parser's rule
		/// table or tooling that maps indexes to rule names will report the wrong rule.
		/// </summary>
		public override int RuleIndex { get { return 568; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			// A listener that does not implement ITSqlParserListener is silently skipped, so
			// generic listeners still walk the tree without errors.
			if ( listener is ITSqlParserListener typedListener ) typedListener.EnterId_or_string(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			// Called after all children have been walked, so a listener sees every child of this
			// node between the enter and exit calls.
			if ( listener is ITSqlParserListener typedListener ) typedListener.ExitId_or_string(this);
		}
	}

	/// <summary>
	/// Holds the tokens matched for a comparison operator; callers learn which operator was written
	/// by checking which accessors return non-null.
	/// </summary>
	public class Comparison_operatorContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// GetToken with index 0 yields only the first child of that type, so if an operator is
		/// built from several tokens, more than one of these accessors is non-null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode GREATER() { return GetToken(TSqlParser.GREATER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode LESS() { return GetToken(TSqlParser.LESS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode EXCLAMATION() { return GetToken(TSqlParser.EXCLAMATION, 0); }
		public Comparison_operatorContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Each context type reports its own fixed index, so code that switches on RuleIndex can
		/// tell these contexts apart.
		/// </summary>
		public override int RuleIndex { get { return 569; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			// Dispatches to the comparison-specific enter callback, so a typed listener can react
			// to the operator before its tokens are visited.
			if ( listener is ITSqlParserListener typedListener ) typedListener.EnterComparison_operator(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			if ( listener is ITSqlParserListener typedListener ) typedListener.ExitComparison_operator(this);
		}
	}

	/// <summary>
	/// Exposes one accessor per compound assignment token; for any single match, at most the
	/// accessor for the token actually present returns a node.
	/// </summary>
	public class Assignment_operatorContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode PLUS_ASSIGN() { return GetToken(TSqlParser.PLUS_ASSIGN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode MINUS_ASSIGN() { return GetToken(TSqlParser.MINUS_ASSIGN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode MULT_ASSIGN() { return GetToken(TSqlParser.MULT_ASSIGN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DIV_ASSIGN() { return GetToken(TSqlParser.DIV_ASSIGN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode MOD_ASSIGN() { return GetToken(TSqlParser.MOD_ASSIGN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode AND_ASSIGN() { return GetToken(TSqlParser.AND_ASSIGN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode XOR_ASSIGN() { return GetToken(TSqlParser.XOR_ASSIGN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode OR_ASSIGN() { return GetToken(TSqlParser.OR_ASSIGN, 0); }
		public Assignment_operatorContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Index for the assignment operator rule.
		/// </summary>
		public override int RuleIndex { get { return 570; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			if ( listener is ITSqlParserListener typedListener ) typedListener.EnterAssignment_operator(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			if ( listener is ITSqlParserListener typedListener ) typedListener.ExitAssignment_operator(this);
		}
	}

	/// <summary>
	/// Unlike the other contexts here, these accessors pass literal token type numbers to GetToken
	/// instead of named constants, so each returns the first child whose type equals that exact
	/// number.
	/// </summary>
	public class Set_operatorContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode UNION() { return GetToken(193, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode ALL() { return GetToken(3, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode EXCEPT() { return GetToken(68, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode INTERSECT() { return GetToken(97, 0); }
		public Set_operatorContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return 571; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			// Enter callback for the set operator rule.
			if ( listener is ITSqlParserListener typedListener ) typedListener.EnterSet_operator(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			if ( listener is ITSqlParserListener typedListener ) typedListener.ExitSet_operator(this);
		}
	}

	/// <summary>
	/// Carries a numeric DECIMAL token plus whichever of the unit or MODULE tokens followed it;
	/// every absent token makes its accessor return null.
	/// </summary>
	public class File_sizeContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		/// <summary>
		/// Like several accessors below, looks the token up by a literal type number; the result is
		/// null if no child has that type.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KB() { return GetToken(401, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode MB() { return GetToken(442, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode GB() { return GetToken(368, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode TB() { return GetToken(TSqlParser.TB, 0); }
		/// <summary>
		/// Uses a named constant, so it follows any change to the token vocabulary automatically.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode MODULE() { return GetToken(TSqlParser.MODULE, 0); }
		public File_sizeContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Index for the file size rule.
		/// </summary>
		public override int RuleIndex { get { return 572; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			// Only typed listeners receive this callback; all others pass through unchanged.
			if ( listener is ITSqlParserListener typedListener ) typedListener.EnterFile_size(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			// Exit callback, reached after the number and any unit token have been walked.
			if ( listener is ITSqlParserListener typedListener ) typedListener.ExitFile_size(this);
		}
	}
}
