/*
 * Recursive-descent parsing for seven T-SQL drop statements: signature, statistics name
 * (azure_dw_and_pdw form), symmetric key, synonym, user, workload group and XML schema collection.
 * Each statement has a context class and a parser method. The class holds the matched tokens and
 * labeled identifier children, and the method fills that class. Each parser method creates its
 * context from the current Context and State, enters the rule, and matches tokens in order. For
 * optional parts it uses one-token lookahead or the ATN adaptive predictor, and it calls ExitRule
 * in a finally block. Listeners and visitors reach the contexts through EnterRule, ExitRule and
 * Accept. A recognition error is stored on the context, reported and recovered, so the caller
 * still gets a context back instead of an exception.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Sharpen;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

#pragma warning disable 162, 219, 414
public partial class TSqlParser : Parser {
	public partial class Drop_signatureContext : ParserRuleContext {
		/// <summary>
		/// These labeled fields are set by drop_signature as it matches. schema_name stays null
		/// when the module name has no schema prefix. cert_name and Asym_key_name are reassigned on
		/// every loop pass, so each keeps only the last certificate or asymmetric key matched; use
		/// id_() to read all of them.
		/// </summary>
		public IdContext schema_name;
		public IdContext module_name;
		public IdContext cert_name;
		public IdContext Asym_key_name;
		public ITerminalNode SIGNATURE() { return GetToken(TSqlParser.SIGNATURE, 0); }
		/// <summary>
		/// Returns every comma in the BY list, in source order. COMMA(i) returns the i-th one, or
		/// null when there are fewer commas.
		/// </summary>
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		public ITerminalNode[] CERTIFICATE() { return GetTokens(TSqlParser.CERTIFICATE); }
		public ITerminalNode CERTIFICATE(int i) {
			return GetToken(TSqlParser.CERTIFICATE, i);
		}
		public ITerminalNode[] ASYMMETRIC() { return GetTokens(TSqlParser.ASYMMETRIC); }
		public ITerminalNode ASYMMETRIC(int i) {
			return GetToken(TSqlParser.ASYMMETRIC, i);
		}
		public ITerminalNode[] KEY() { return GetTokens(TSqlParser.KEY); }
		public ITerminalNode KEY(int i) {
			return GetToken(TSqlParser.KEY, i);
		}
		public ITerminalNode FROM() { return GetToken(TSqlParser.FROM, 0); }
		public ITerminalNode DOT() { return GetToken(TSqlParser.DOT, 0); }
		/// <summary>
		/// Returns the identifier children in parse order: the schema if present, then the module,
		/// then each certificate or key name. For example, FROM s.m BY CERTIFICATE c gives [s, m,
		/// c].
		/// </summary>
		public IdContext[] id_() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id_(int i) {
			return GetRuleContext<IdContext>(i);
		}
		/// <summary>
		/// invokingState is the ATN state of the caller that started this rule; the runtime uses it
		/// when reporting errors and walking contexts.
		/// </summary>
		public Drop_signatureContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// These attributes only silence the CA1502 code-analysis rule; they have no effect at run
		/// time.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void EnterRule(IParseTreeListener listener) {
			// Only listeners that implement ITSqlParserListener receive the callback; any other
			// listener gets no event for this node.
			if (listener is ITSqlParserListener typedListener) typedListener.EnterDrop_signature(this);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitDrop_signature(this);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			// A visitor that does not implement ITSqlParserVisitor still descends into the
			// children through VisitChildren.
			if (visitor is ITSqlParserVisitor<TResult> typedVisitor) return typedVisitor.VisitDrop_signature(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_signatureContext drop_signature() {
		// The new context takes the current Context as its parent. EnterRule then makes it the
		// active context, so the id_() calls below attach their children to it.
		Drop_signatureContext _localctx = new Drop_signatureContext(Context, State);
		EnterRule(_localctx, 268, RULE_drop_signature);
		int _la;
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			// Each State assignment records the ATN position just before a match. Error reporting
			// and prediction read this value, so it must stay paired with the element that follows
			// it.
			State=3007;
			Match(T__61);
			State=3009;
			// Sync lets the error strategy resynchronize before the optional element. A single
			// token of lookahead (ADD) then decides whether that element is present.
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==ADD) {
				{
				State=3008;
				Match(ADD);
				}
			}

			State=3011;
			Match(SIGNATURE);
			State=3012;
			Match(FROM);
			State=3016;
			ErrorHandler.Sync(this);
			// A single token cannot tell a schema prefix from the module name, because both begin
			// with an identifier. The adaptive prediction looks further ahead: alternative 1
			// parses id DOT as schema_name, and any other result skips straight to module_name.
			switch ( Interpreter.AdaptivePredict(TokenStream,214,Context) ) {
			case 1:
				{
				State=3013;
				_localctx.schema_name = id_();
				State=3014;
				Match(DOT);
				}
				break;
			}
			State=3018;
			_localctx.module_name = id_();
			State=3019;
			Match(BY);
			State=3031;
			ErrorHandler.Sync(this);
			// Setting _alt to 1 before the do-while forces at least one BY entry, making the list
			// one-or-more.
			_alt = 1;
			do {
				switch (_alt) {
				case 1:
					{
					State=3031;
					ErrorHandler.Sync(this);
					// Alternative 1 parses a CERTIFICATE entry and alternative 2 an ASYMMETRIC KEY
					// entry. If neither is predicted, the pass matches nothing and goes on to the
					// loop-exit prediction.
					switch ( Interpreter.AdaptivePredict(TokenStream,217,Context) ) {
					case 1:
						{
						State=3021;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						// The leading comma is optional on every entry, including the first, so BY
						// , CERTIFICATE c is accepted just as BY CERTIFICATE c is.
						if (_la==COMMA) {
							{
							State=3020;
							Match(COMMA);
							}
						}

						State=3023;
						Match(CERTIFICATE);
						State=3024;
						_localctx.cert_name = id_();
						}
						break;
					case 2:
						{
						State=3026;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						if (_la==COMMA) {
							{
							State=3025;
							Match(COMMA);
							}
						}

						State=3028;
						Match(ASYMMETRIC);
						State=3029;
						Match(KEY);
						State=3030;
						_localctx.Asym_key_name = id_();
						}
						break;
					}
					}
					break;
				default:
					// Inside the loop, any _alt value other than 1 raises this exception, which
					// the catch block below handles.
					throw new NoViableAltException(this);
				}
				State=3033;
				ErrorHandler.Sync(this);
				// A prediction of 2, or INVALID_ALT_NUMBER, ends the loop; any other value parses
				// another entry. For example, after BY CERTIFICATE a , ASYMMETRIC KEY b the loop
				// runs twice and then exits.
				_alt = Interpreter.AdaptivePredict(TokenStream,218,Context);
			} while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER );
			}
		}
		catch (RecognitionException re) {
			// The error stays on the context and the parser recovers, so the method returns a
			// partial context whose later labeled fields may be null.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// Running ExitRule in finally restores the parent context and State even when matching
			// fails part way through.
			ExitRule();
		}
		return _localctx;
	}

	public partial class Drop_statistics_name_azure_dw_and_pdwContext : ParserRuleContext {
		/// <summary>
		/// There is always an object_name and a statistics_name, joined by a DOT; schema_name is
		/// optional. For example, a.b.c gives schema a, object b and statistics c, while b.c leaves
		/// schema_name null.
		/// </summary>
		public IdContext schema_name;
		public IdContext object_name;
		public IdContext statistics_name;
		public ITerminalNode STATISTICS() { return GetToken(TSqlParser.STATISTICS, 0); }
		/// <summary>
		/// Holds one dot for the two-part form and two dots for the three-part form.
		/// </summary>
		public ITerminalNode[] DOT() { return GetTokens(TSqlParser.DOT); }
		public ITerminalNode DOT(int i) {
			return GetToken(TSqlParser.DOT, i);
		}
		public IdContext[] id_() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id_(int i) {
			return GetRuleContext<IdContext>(i);
		}
		public Drop_statistics_name_azure_dw_and_pdwContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterDrop_statistics_name_azure_dw_and_pdw(this);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitDrop_statistics_name_azure_dw_and_pdw(this);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			if (visitor is ITSqlParserVisitor<TResult> typedVisitor) return typedVisitor.VisitDrop_statistics_name_azure_dw_and_pdw(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_statistics_name_azure_dw_and_pdwContext drop_statistics_name_azure_dw_and_pdw() {
		Drop_statistics_name_azure_dw_and_pdwContext _localctx = new Drop_statistics_name_azure_dw_and_pdwContext(Context, State);
		EnterRule(_localctx, 270, RULE_drop_statistics_name_azure_dw_and_pdw);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State=3035;
			Match(T__61);
			State=3036;
			Match(STATISTICS);
			State=3040;
			ErrorHandler.Sync(this);
			// Both forms begin with id DOT, so the adaptive prediction must look past the first
			// dot. Alternative 1 applies only when a third name follows, and it consumes the
			// schema and its dot.
			switch ( Interpreter.AdaptivePredict(TokenStream,219,Context) ) {
			case 1:
				{
				State=3037;
				_localctx.schema_name = id_();
				State=3038;
				Match(DOT);
				}
				break;
			}
			State=3042;
			_localctx.object_name = id_();
			State=3043;
			Match(DOT);
			State=3044;
			_localctx.statistics_name = id_();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public partial class Drop_symmetric_keyContext : ParserRuleContext {
		/// <summary>
		/// Set from the single identifier after SYMMETRIC KEY.
		/// </summary>
		public IdContext symmetric_key_name;
		public ITerminalNode SYMMETRIC() { return GetToken(TSqlParser.SYMMETRIC, 0); }
		/// <summary>
		/// Returns the first KEY token, the one after SYMMETRIC. The KEY in the optional REMOVE
		/// PROVIDER KEY tail can only be reached through the child list.
		/// </summary>
		public ITerminalNode KEY() { return GetToken(TSqlParser.KEY, 0); }
		public ITerminalNode REMOVE() { return GetToken(TSqlParser.REMOVE, 0); }
		public ITerminalNode PROVIDER() { return GetToken(TSqlParser.PROVIDER, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_symmetric_keyContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterDrop_symmetric_key(this);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitDrop_symmetric_key(this);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			if (visitor is ITSqlParserVisitor<TResult> typedVisitor) return typedVisitor.VisitDrop_symmetric_key(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_symmetric_keyContext drop_symmetric_key() {
		Drop_symmetric_keyContext _localctx = new Drop_symmetric_keyContext(Context, State);
		EnterRule(_localctx, 272, RULE_drop_symmetric_key);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State=3046;
			Match(T__61);
			State=3047;
			Match(SYMMETRIC);
			State=3048;
			Match(KEY);
			State=3049;
			_localctx.symmetric_key_name = id_();
			State=3053;
			ErrorHandler.Sync(this);
			// Alternative 1 matches the optional REMOVE PROVIDER KEY tail as a fixed three-token
			// sequence; any other prediction ends the rule after the key name.
			switch ( Interpreter.AdaptivePredict(TokenStream,220,Context) ) {
			case 1:
				{
				State=3050;
				Match(REMOVE);
				State=3051;
				Match(PROVIDER);
				State=3052;
				Match(KEY);
				}
				break;
			}
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public partial class Drop_synonymContext : ParserRuleContext {
		/// <summary>
		/// schema is null when the synonym name is not qualified; synonym_name is always parsed.
		/// </summary>
		public IdContext schema;
		public IdContext synonym_name;
		public ITerminalNode SYNONYM() { return GetToken(TSqlParser.SYNONYM, 0); }
		public ITerminalNode IF() { return GetToken(TSqlParser.IF, 0); }
		public ITerminalNode EXISTS() { return GetToken(TSqlParser.EXISTS, 0); }
		public ITerminalNode DOT() { return GetToken(TSqlParser.DOT, 0); }
		public IdContext[] id_() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id_(int i) {
			return GetRuleContext<IdContext>(i);
		}
		public Drop_synonymContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterDrop_synonym(this);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitDrop_synonym(this);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			if (visitor is ITSqlParserVisitor<TResult> typedVisitor) return typedVisitor.VisitDrop_synonym(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_synonymContext drop_synonym() {
		Drop_synonymContext _localctx = new Drop_synonymContext(Context, State);
		EnterRule(_localctx, 274, RULE_drop_synonym);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State=3055;
			Match(T__61);
			State=3056;
			Match(SYNONYM);
			State=3059;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// IF and EXISTS are taken together. Once IF is the next token, EXISTS must follow, or
			// Match raises an error that the catch block handles.
			if (_la==IF) {
				{
				State=3057;
				Match(IF);
				State=3058;
				Match(EXISTS);
				}
			}

			State=3064;
			ErrorHandler.Sync(this);
			// Alternative 1 treats the first identifier as a schema followed by DOT; otherwise
			// that identifier becomes synonym_name.
			switch ( Interpreter.AdaptivePredict(TokenStream,222,Context) ) {
			case 1:
				{
				State=3061;
				_localctx.schema = id_();
				State=3062;
				Match(DOT);
				}
				break;
			}
			State=3066;
			_localctx.synonym_name = id_();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public partial class Drop_userContext : ParserRuleContext {
		/// <summary>
		/// Set from the identifier after the optional IF EXISTS clause.
		/// </summary>
		public IdContext user_name;
		public ITerminalNode USER() { return GetToken(TSqlParser.USER, 0); }
		public ITerminalNode IF() { return GetToken(TSqlParser.IF, 0); }
		public ITerminalNode EXISTS() { return GetToken(TSqlParser.EXISTS, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_userContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterDrop_user(this);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitDrop_user(this);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			if (visitor is ITSqlParserVisitor<TResult> typedVisitor) return typedVisitor.VisitDrop_user(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_userContext drop_user() {
		Drop_userContext _localctx = new Drop_userContext(Context, State);
		EnterRule(_localctx, 276, RULE_drop_user);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State=3068;
			Match(T__61);
			State=3069;
			Match(USER);
			State=3072;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// One token of lookahead is enough here, because only IF can start the optional
			// clause; the user name follows in either case.
			if (_la==IF) {
				{
				State=3070;
				Match(IF);
				State=3071;
				Match(EXISTS);
				}
			}

			State=3074;
			_localctx.user_name = id_();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public partial class Drop_workload_groupContext : ParserRuleContext {
		/// <summary>
		/// Set from the identifier after WORKLOAD GROUP. The rule has no optional parts, so it
		/// needs no lookahead or prediction.
		/// </summary>
		public IdContext group_name;
		public ITerminalNode WORKLOAD() { return GetToken(TSqlParser.WORKLOAD, 0); }
		public ITerminalNode GROUP() { return GetToken(TSqlParser.GROUP, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_workload_groupContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterDrop_workload_group(this);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitDrop_workload_group(this);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			if (visitor is ITSqlParserVisitor<TResult> typedVisitor) return typedVisitor.VisitDrop_workload_group(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_workload_groupContext drop_workload_group() {
		Drop_workload_groupContext _localctx = new Drop_workload_groupContext(Context, State);
		EnterRule(_localctx, 278, RULE_drop_workload_group);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State=3076;
			Match(T__61);
			State=3077;
			Match(WORKLOAD);
			State=3078;
			Match(GROUP);
			State=3079;
			_localctx.group_name = id_();
			}
		}
		catch (RecognitionException re) {
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}

	public partial class Drop_xml_schema_collectionContext : ParserRuleContext {
		/// <summary>
		/// relational_schema is null for an unqualified name; sql_identifier always holds the
		/// collection name.
		/// </summary>
		public IdContext relational_schema;
		public IdContext sql_identifier;
		public ITerminalNode XML() { return GetToken(TSqlParser.XML, 0); }
		public ITerminalNode SCHEMA() { return GetToken(TSqlParser.SCHEMA, 0); }
		public ITerminalNode COLLECTION() { return GetToken(TSqlParser.COLLECTION, 0); }
		public ITerminalNode DOT() { return GetToken(TSqlParser.DOT, 0); }
		public IdContext[] id_() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id_(int i) {
			return GetRuleContext<IdContext>(i);
		}
		public Drop_xml_schema_collectionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void EnterRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.EnterDrop_xml_schema_collection(this);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override void ExitRule(IParseTreeListener listener) {
			if (listener is ITSqlParserListener typedListener) typedListener.ExitDrop_xml_schema_collection(this);
		}
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			if (visitor is ITSqlParserVisitor<TResult> typedVisitor) return typedVisitor.VisitDrop_xml_schema_collection(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_xml_schema_collectionContext drop_xml_schema_collection() {
		Drop_xml_schema_collectionContext _localctx = new Drop_xml_schema_collectionContext(Context, State);
		EnterRule(_localctx, 280, RULE_drop_xml_schema_collection);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State=3081;
			Match(T__61);
			State=3082;
			Match(XML);
			State=3083;
			Match(SCHEMA);
			State=3084;
			Match(COLLECTION);
			State=3088;
			ErrorHandler.Sync(this);
			// Alternative 1 parses id DOT as relational_schema. Otherwise the single identifier
			// that follows COLLECTION becomes sql_identifier.
			switch ( Interpreter.AdaptivePredict(TokenStream,224,Context) ) {
			case 1:
				{
				State=3085;
				_localctx.relational_schema = id_();
				State=3086;
				Match(DOT);
				}
				break;
			}
			State=3090;
			_localctx.sql_identifier = id_();
			}
		}
		catch (RecognitionException re) {
			// As in the other drop rules, the error is recorded and recovered from, and the
			// context is still returned, with any fields that were not reached left null.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		return _localctx;
	}
}
