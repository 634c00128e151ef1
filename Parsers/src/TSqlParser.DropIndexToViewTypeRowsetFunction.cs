/*
 * Recognizes the T-SQL statements DROP INDEX, PROCEDURE, TRIGGER, FUNCTION, STATISTICS, TABLE,
 * VIEW and TYPE, CREATE TYPE, and the OPENQUERY/OPENDATASOURCE rowset form, and builds one
 * parse-tree context per rule. Each rule method creates its context under the current Context and
 * enters it. It then matches tokens or calls sub-rule methods, which attach their own child
 * contexts. It leaves through ExitRule in a finally block, so the parser's context stack is
 * restored even after a syntax error. Optional parts and repetitions are chosen by a one-token
 * lookahead or, where one token cannot decide, by the adaptive predictor with a decision number,
 * and each context class routes listeners and visitors to its rule-specific callbacks.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {
	public partial class Drop_indexContext : ParserRuleContext {
		/// <summary>
		/// Returns every relational/XML/spatial child in source order; when drop_index took the
		/// dotted backward-compatible form this array is empty, because the rule never mixes the
		/// two forms in one statement.
		/// </summary>
		public Drop_relational_or_xml_or_spatial_indexContext[] drop_relational_or_xml_or_spatial_index() {
			return GetRuleContexts<Drop_relational_or_xml_or_spatial_indexContext>();
		}
		/// <summary>
		/// Returns the i-th child of this type only, counting no other kinds of children, or null
		/// when fewer exist.
		/// </summary>
		public Drop_relational_or_xml_or_spatial_indexContext drop_relational_or_xml_or_spatial_index(int i) {
			return GetRuleContext<Drop_relational_or_xml_or_spatial_indexContext>(i);
		}
		/// <summary>
		/// Filled only when the predictor chose the dotted form; for one parsed statement at most
		/// one of the two accessor pairs returns anything.
		/// </summary>
		public Drop_backward_compatible_indexContext[] drop_backward_compatible_index() {
			return GetRuleContexts<Drop_backward_compatible_indexContext>();
		}
		public Drop_backward_compatible_indexContext drop_backward_compatible_index(int i) {
			return GetRuleContext<Drop_backward_compatible_indexContext>(i);
		}
		/// <summary>
		/// Parent and invoking state are those current when drop_index starts; they link this node
		/// into the tree and tell error recovery which state called the rule.
		/// </summary>
		public Drop_indexContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Lets tools map this node back to its rule, for example to print the tree with rule
		/// names.
		/// </summary>
		public override int RuleIndex { get { return RULE_drop_index; } }
		/// <summary>
		/// A listener that does not implement ITSqlParserListener gets no callback: the cast yields
		/// null and the call is skipped.
		/// </summary>
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_index(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_index(this);
		}
		/// <summary>
		/// A visitor without the T-SQL interface still walks the children, so generic visitors pass
		/// through this node into its sub-rules.
		/// </summary>
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITSqlParserVisitor<TResult> typedVisitor = visitor as ITSqlParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_index(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_indexContext drop_index() {
		// Built with the current Context as parent and the current State as invoking state, before
		// EnterRule makes it the current context.
		Drop_indexContext _localctx = new Drop_indexContext(Context, State);
		EnterRule(_localctx, TIMER, RULE_drop_index);
		// Holds the type of the next token for the plain optional and loop tests below.
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			// DROP and INDEX are required; if Match cannot repair a wrong token inline it throws,
			// and control lands in the catch below.
			State = 7965; Match(DROP);
			State = 7966; Match(INDEX);
			State = 7969;
			// Sync lets the error strategy check the lookahead against what may legally follow
			// here before the IF test.
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// IF EXISTS is taken only when the next token is IF; once IF is seen, EXISTS is
			// mandatory.
			if (_la==IF) {
				{
				State = 7967; Match(IF);
				State = 7968; Match(EXISTS);
				}
			}

			State = 7987;
			ErrorHandler.Sync(this);
			// One token cannot separate the two list forms, because both start with an identifier,
			// so the predictor looks further ahead. For example, 'ix ON t' selects case 1, while
			// 't.ix' or 'dbo.t.ix' selects case 2.
			switch ( Interpreter.AdaptivePredict(TokenStream,1044,Context) ) {
			case 1:
				{
				State = 7971; drop_relational_or_xml_or_spatial_index();
				State = 7976;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// Each comma adds one more item of the same form, so 'DROP INDEX a ON t1, b ON t2'
				// yields two relational children; the loop stops at the first token that is not a
				// comma.
				while (_la==COMMA) {
					{
					{
					State = 7972; Match(COMMA);
					State = 7973; drop_relational_or_xml_or_spatial_index();
					}
					}
					// State is set back to the loop's decision state before the lookahead is
					// reread for the next round.
					State = 7978;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
				}
				break;
			case 2:
				{
				State = 7979; drop_backward_compatible_index();
				State = 7984;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The same repetition for the dotted form, so a list never mixes the two styles.
				while (_la==COMMA) {
					{
					{
					State = 7980; Match(COMMA);
					State = 7981; drop_backward_compatible_index();
					}
					}
					State = 7986;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
				}
				break;
			}
			State = 7990;
			ErrorHandler.Sync(this);
			// The trailing semicolon is optional, and the predictor, not a plain token test,
			// decides whether a following SEMI belongs to this statement.
			switch ( Interpreter.AdaptivePredict(TokenStream,1045,Context) ) {
			case 1:
				{
				State = 7989; Match(SEMI);
				}
				break;
			}
			}
		}
		catch (RecognitionException re) {
			// On a syntax error the exception is kept on the context and reported to the error
			// listeners, and recovery skips tokens so the caller can continue; the partly filled
			// context is still returned.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// Runs on success and on failure, and sets Context back to the parent so later rules
			// attach to the right node.
			ExitRule();
		}
		return _localctx;
	}

	public partial class Drop_relational_or_xml_or_spatial_indexContext : ParserRuleContext {
		/// <summary>
		/// Set from the id_ call before ON; it stays null if parsing fails before that point.
		/// </summary>
		public Id_Context index_name;
		public Drop_relational_or_xml_or_spatial_indexContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_relational_or_xml_or_spatial_index; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_relational_or_xml_or_spatial_index(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_relational_or_xml_or_spatial_index(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITSqlParserVisitor<TResult> typedVisitor = visitor as ITSqlParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_relational_or_xml_or_spatial_index(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_relational_or_xml_or_spatial_indexContext drop_relational_or_xml_or_spatial_index() {
		Drop_relational_or_xml_or_spatial_indexContext _localctx = new Drop_relational_or_xml_or_spatial_indexContext(Context, State);
		EnterRule(_localctx, TORN_PAGE_DETECTION, RULE_drop_relational_or_xml_or_spatial_index);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			// Form 'name ON table': the index identifier, then the ON keyword, then a possibly
			// qualified table name.
			State = 7992; _localctx.index_name = id_();
			State = 7993; Match(ON);
			State = 7994; full_table_name();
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

	public partial class Drop_backward_compatible_indexContext : ParserRuleContext {
		/// <summary>
		/// Null unless the three-part form was parsed, as in 'dbo.t.ix'.
		/// </summary>
		public Id_Context owner_name;
		/// <summary>
		/// The middle part of a three-part name or the first part of a two-part name.
		/// </summary>
		public Id_Context table_or_view_name;
		/// <summary>
		/// Always the last dotted part, the index itself.
		/// </summary>
		public Id_Context index_name;
		public Drop_backward_compatible_indexContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_backward_compatible_index; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_backward_compatible_index(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_backward_compatible_index(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITSqlParserVisitor<TResult> typedVisitor = visitor as ITSqlParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_backward_compatible_index(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_backward_compatible_indexContext drop_backward_compatible_index() {
		Drop_backward_compatible_indexContext _localctx = new Drop_backward_compatible_indexContext(Context, State);
		EnterRule(_localctx, TRANSFORM_NOISE_WORDS, RULE_drop_backward_compatible_index);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7999;
			ErrorHandler.Sync(this);
			// Both the owner prefix and the table part begin with 'identifier DOT', so the
			// predictor decides whether three parts follow. For 'a.b.c', case 1 gives
			// owner_name=a, table_or_view_name=b, index_name=c. For 'b.c' the prefix is skipped,
			// so owner_name stays null, table_or_view_name=b and index_name=c.
			switch ( Interpreter.AdaptivePredict(TokenStream,1046,Context) ) {
			case 1:
				{
				State = 7996; _localctx.owner_name = id_();
				State = 7997; Match(DOT);
				}
				break;
			}
			State = 8001; _localctx.table_or_view_name = id_();
			State = 8002; Match(DOT);
			State = 8003; _localctx.index_name = id_();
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

	public partial class Drop_procedureContext : ParserRuleContext {
		/// <summary>
		/// Holds whichever of PROC or PROCEDURE was written, or the token returned by inline
		/// recovery.
		/// </summary>
		public IToken proc;
		public Func_proc_name_schemaContext[] func_proc_name_schema() {
			return GetRuleContexts<Func_proc_name_schemaContext>();
		}
		public Func_proc_name_schemaContext func_proc_name_schema(int i) {
			return GetRuleContext<Func_proc_name_schemaContext>(i);
		}
		public Drop_procedureContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_procedure; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_procedure(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_procedure(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITSqlParserVisitor<TResult> typedVisitor = visitor as ITSqlParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_procedure(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_procedureContext drop_procedure() {
		Drop_procedureContext _localctx = new Drop_procedureContext(Context, State);
		EnterRule(_localctx, TRIPLE_DES_3KEY, RULE_drop_procedure);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 8005; Match(DROP);
			State = 8006;
			// The token is captured before its type is checked, so the field is set even when the
			// check fails.
			_localctx.proc = TokenStream.LT(1);
			_la = TokenStream.LA(1);
			// Either keyword is accepted. For any other token, RecoverInline either returns a
			// repaired token that replaces proc or throws into the catch.
			if ( !(_la==PROC || _la==PROCEDURE) ) {
				_localctx.proc = ErrorHandler.RecoverInline(this);
			}
			else {
				// On a match the error strategy is told of the success and the token is consumed
				// directly, because Match accepts only a single token type.
				ErrorHandler.ReportMatch(this);
			    Consume();
			}
			State = 8009;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==IF) {
				{
				State = 8007; Match(IF);
				State = 8008; Match(EXISTS);
				}
			}

			// At least one procedure name is required; further names follow commas.
			State = 8011; func_proc_name_schema();
			State = 8016;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==COMMA) {
				{
				{
				State = 8012; Match(COMMA);
				State = 8013; func_proc_name_schema();
				}
				}
				State = 8018;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			}
			State = 8020;
			ErrorHandler.Sync(this);
			// The optional trailing semicolon is again settled by the predictor.
			switch ( Interpreter.AdaptivePredict(TokenStream,1049,Context) ) {
			case 1:
				{
				State = 8019; Match(SEMI);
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

	public partial class Drop_triggerContext : ParserRuleContext {
		/// <summary>
		/// At most one of these two accessors returns a node for a given parse, because
		/// drop_trigger enters exactly one alternative.
		/// </summary>
		public Drop_dml_triggerContext drop_dml_trigger() {
			return GetRuleContext<Drop_dml_triggerContext>(0);
		}
		public Drop_ddl_triggerContext drop_ddl_trigger() {
			return GetRuleContext<Drop_ddl_triggerContext>(0);
		}
		public Drop_triggerContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_trigger; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_trigger(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_trigger(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITSqlParserVisitor<TResult> typedVisitor = visitor as ITSqlParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_trigger(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_triggerContext drop_trigger() {
		Drop_triggerContext _localctx = new Drop_triggerContext(Context, State);
		EnterRule(_localctx, TRY, RULE_drop_trigger);
		try {
			State = 8024;
			ErrorHandler.Sync(this);
			// Both alternatives start with DROP TRIGGER [IF EXISTS] and a name list; the DDL form
			// differs only by the later ON DATABASE or ON ALL SERVER, so the predictor must look
			// past the names to choose. EnterOuterAlt records the chosen alternative on the
			// context.
			switch ( Interpreter.AdaptivePredict(TokenStream,1050,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 8022; drop_dml_trigger();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 8023; drop_ddl_trigger();
				}
				break;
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

	public partial class Drop_dml_triggerContext : ParserRuleContext {
		/// <summary>
		/// All trigger names in order; simple_name(0) is the first one written.
		/// </summary>
		public Simple_nameContext[] simple_name() {
			return GetRuleContexts<Simple_nameContext>();
		}
		public Simple_nameContext simple_name(int i) {
			return GetRuleContext<Simple_nameContext>(i);
		}
		public Drop_dml_triggerContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_dml_trigger; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_dml_trigger(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_dml_trigger(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITSqlParserVisitor<TResult> typedVisitor = visitor as ITSqlParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_dml_trigger(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_dml_triggerContext drop_dml_trigger() {
		Drop_dml_triggerContext _localctx = new Drop_dml_triggerContext(Context, State);
		EnterRule(_localctx, TWO_DIGIT_YEAR_CUTOFF, RULE_drop_dml_trigger);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 8026; Match(DROP);
			State = 8027; Match(TRIGGER);
			State = 8030;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==IF) {
				{
				State = 8028; Match(IF);
				State = 8029; Match(EXISTS);
				}
			}

			// The first trigger name is required; more may follow after commas.
			State = 8032; simple_name();
			State = 8037;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==COMMA) {
				{
				{
				State = 8033; Match(COMMA);
				State = 8034; simple_name();
				}
				}
				State = 8039;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			}
			State = 8041;
			ErrorHandler.Sync(this);
			// The optional semicolon is decided by prediction, as in the other drop rules.
			switch ( Interpreter.AdaptivePredict(TokenStream,1053,Context) ) {
			case 1:
				{
				State = 8040; Match(SEMI);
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

	public partial class Drop_ddl_triggerContext : ParserRuleContext {
		public Simple_nameContext[] simple_name() {
			return GetRuleContexts<Simple_nameContext>();
		}
		public Simple_nameContext simple_name(int i) {
			return GetRuleContext<Simple_nameContext>(i);
		}
		public Drop_ddl_triggerContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_ddl_trigger; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_ddl_trigger(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_ddl_trigger(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITSqlParserVisitor<TResult> typedVisitor = visitor as ITSqlParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_ddl_trigger(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_ddl_triggerContext drop_ddl_trigger() {
		Drop_ddl_triggerContext _localctx = new Drop_ddl_triggerContext(Context, State);
		EnterRule(_localctx, TYPE_WARNING, RULE_drop_ddl_trigger);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 8043; Match(DROP);
			State = 8044; Match(TRIGGER);
			State = 8047;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==IF) {
				{
				State = 8045; Match(IF);
				State = 8046; Match(EXISTS);
				}
			}

			State = 8049; simple_name();
			State = 8054;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==COMMA) {
				{
				{
				State = 8050; Match(COMMA);
				State = 8051; simple_name();
				}
				}
				State = 8056;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			}
			// ON is mandatory here and is what sets this form apart from the DML trigger form.
			State = 8057; Match(ON);
			State = 8061;
			ErrorHandler.Sync(this);
			// One token is enough to pick the scope: DATABASE alone, or ALL followed by SERVER.
			// Any other token throws NoViableAltException, which the catch reports and recovers
			// from like other syntax errors.
			switch (TokenStream.LA(1)) {
			case DATABASE:
				{
				State = 8058; Match(DATABASE);
				}
				break;
			case ALL:
				{
				State = 8059; Match(ALL);
				State = 8060; Match(SERVER);
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
			State = 8064;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,1057,Context) ) {
			case 1:
				{
				State = 8063; Match(SEMI);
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

	public partial class Drop_functionContext : ParserRuleContext {
		/// <summary>
		/// Function names in source order, one per comma-separated item.
		/// </summary>
		public Func_proc_name_schemaContext[] func_proc_name_schema() {
			return GetRuleContexts<Func_proc_name_schemaContext>();
		}
		public Func_proc_name_schemaContext func_proc_name_schema(int i) {
			return GetRuleContext<Func_proc_name_schemaContext>(i);
		}
		public Drop_functionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_function; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_function(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_function(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITSqlParserVisitor<TResult> typedVisitor = visitor as ITSqlParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_function(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_functionContext drop_function() {
		Drop_functionContext _localctx = new Drop_functionContext(Context, State);
		EnterRule(_localctx, UNCOMMITTED, RULE_drop_function);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 8066; Match(DROP);
			State = 8067; Match(FUNCTION);
			State = 8070;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==IF) {
				{
				State = 8068; Match(IF);
				State = 8069; Match(EXISTS);
				}
			}

			// At least one function name is required; commas introduce more.
			State = 8072; func_proc_name_schema();
			State = 8077;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==COMMA) {
				{
				{
				State = 8073; Match(COMMA);
				State = 8074; func_proc_name_schema();
				}
				}
				State = 8079;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			}
			State = 8081;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,1060,Context) ) {
			case 1:
				{
				State = 8080; Match(SEMI);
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

	public partial class Drop_statisticsContext : ParserRuleContext {
		/// <summary>
		/// Assigned on every loop round, so after parsing it holds the last statistics name; id_()
		/// returns all of them.
		/// </summary>
		public Id_Context name;
		/// <summary>
		/// Only entries written with a table prefix add a table_name child, so its indices need not
		/// line up with those of id_().
		/// </summary>
		public Table_nameContext[] table_name() {
			return GetRuleContexts<Table_nameContext>();
		}
		public Table_nameContext table_name(int i) {
			return GetRuleContext<Table_nameContext>(i);
		}
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		public Drop_statisticsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_statistics; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_statistics(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_statistics(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITSqlParserVisitor<TResult> typedVisitor = visitor as ITSqlParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_statistics(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_statisticsContext drop_statistics() {
		Drop_statisticsContext _localctx = new Drop_statisticsContext(Context, State);
		EnterRule(_localctx, UNLIMITED, RULE_drop_statistics);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 8083; Match(DROP);
			State = 8084; Match(STATISTICS);
			State = 8094;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// A do-while loop, so at least one entry is parsed before the continue test runs.
			do {
				{
				{
				State = 8086;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The comma before an entry is optional, so both 't.s1, t.s2' and 't.s1 t.s2'
				// parse, and a comma before the first entry is accepted too.
				if (_la==COMMA) {
					{
					State = 8085; Match(COMMA);
					}
				}

				State = 8091;
				ErrorHandler.Sync(this);
				// The predictor decides whether 'table.' comes before the statistics name, because
				// both the table name and the statistics name can start with an identifier.
				switch ( Interpreter.AdaptivePredict(TokenStream,1062,Context) ) {
				case 1:
					{
					State = 8088; table_name();
					State = 8089; Match(DOT);
					}
					break;
				}
				State = 8093; _localctx.name = id_();
				}
				}
				State = 8096;
				ErrorHandler.Sync(this);
				// The loop continues while the next token's type is in a fixed set tested in
				// 64-bit windows. Each clause subtracts a window base, requires the offset to lie
				// within 0..63, and checks that bit in a mask.
				_la = TokenStream.LA(1);
			} while ( (((_la) & ~0x3f) == 0 && ((1L << _la) & 70368744177668L) != 0) || ((((_la - 76)) & ~0x3f) == 0 && ((1L << (_la - 76)) & 4612248968515035137L) != 0) || ((((_la - 202)) & ~0x3f) == 0 && ((1L << (_la - 202)) & -105553116267519L) != 0) || ((((_la - 266)) & ~0x3f) == 0 && ((1L << (_la - 266)) & -2251799813686277L) != 0) || ((((_la - 330)) & ~0x3f) == 0 && ((1L << (_la - 330)) & -108095195806957605L) != 0) || ((((_la - 394)) & ~0x3f) == 0 && ((1L << (_la - 394)) & -1575937L) != 0) || ((((_la - 458)) & ~0x3f) == 0 && ((1L << (_la - 458)) & -274878562369L) != 0) || ((((_la - 522)) & ~0x3f) == 0 && ((1L << (_la - 522)) & -4611831156118634505L) != 0) || ((((_la - 586)) & ~0x3f) == 0 && ((1L << (_la - 586)) & -9013800619999233L) != 0) || ((((_la - 650)) & ~0x3f) == 0 && ((1L << (_la - 650)) & -18230321013063721L) != 0) || ((((_la - 714)) & ~0x3f) == 0 && ((1L << (_la - 714)) & -11258999095951457L) != 0) || ((((_la - 778)) & ~0x3f) == 0 && ((1L << (_la - 778)) & -6917546619827391505L) != 0) || ((((_la - 842)) & ~0x3f) == 0 && ((1L << (_la - 842)) & -19140436937408577L) != 0) || ((((_la - 907)) & ~0x3f) == 0 && ((1L << (_la - 907)) & 36028800391708663L) != 0) );
			// Unlike the other drop rules, this rule matches the semicolon unconditionally, so it
			// must be present.
			State = 8098; Match(SEMI);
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

	public partial class Drop_tableContext : ParserRuleContext {
		/// <summary>
		/// drop_table calls table_name only once, so this array holds at most one entry.
		/// </summary>
		public Table_nameContext[] table_name() {
			return GetRuleContexts<Table_nameContext>();
		}
		public Table_nameContext table_name(int i) {
			return GetRuleContext<Table_nameContext>(i);
		}
		public Drop_tableContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_table; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_table(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_table(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITSqlParserVisitor<TResult> typedVisitor = visitor as ITSqlParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_table(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_tableContext drop_table() {
		Drop_tableContext _localctx = new Drop_tableContext(Context, State);
		EnterRule(_localctx, UOW, RULE_drop_table);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 8100; Match(DROP);
			State = 8101; Match(TABLE);
			State = 8104;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==IF) {
				{
				State = 8102; Match(IF);
				State = 8103; Match(EXISTS);
				}
			}

			// Exactly one table name is parsed; no comma list follows in this rule.
			State = 8106; table_name();
			State = 8108;
			ErrorHandler.Sync(this);
			// The optional semicolon after the table name is chosen by prediction.
			switch ( Interpreter.AdaptivePredict(TokenStream,1065,Context) ) {
			case 1:
				{
				State = 8107; Match(SEMI);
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

	public partial class Drop_viewContext : ParserRuleContext {
		/// <summary>
		/// View names in source order, one per comma-separated item.
		/// </summary>
		public Simple_nameContext[] simple_name() {
			return GetRuleContexts<Simple_nameContext>();
		}
		public Simple_nameContext simple_name(int i) {
			return GetRuleContext<Simple_nameContext>(i);
		}
		public Drop_viewContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_view; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_view(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_view(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITSqlParserVisitor<TResult> typedVisitor = visitor as ITSqlParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_view(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_viewContext drop_view() {
		Drop_viewContext _localctx = new Drop_viewContext(Context, State);
		EnterRule(_localctx, USING, RULE_drop_view);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 8110; Match(DROP);
			State = 8111; Match(VIEW);
			State = 8114;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==IF) {
				{
				State = 8112; Match(IF);
				State = 8113; Match(EXISTS);
				}
			}

			// The first view name is required; commas introduce more.
			State = 8116; simple_name();
			State = 8121;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==COMMA) {
				{
				{
				State = 8117; Match(COMMA);
				State = 8118; simple_name();
				}
				}
				State = 8123;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			}
			State = 8125;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,1068,Context) ) {
			case 1:
				{
				State = 8124; Match(SEMI);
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

	public partial class Create_typeContext : ParserRuleContext {
		/// <summary>
		/// The same node that simple_name() returns; the label gives it a named field.
		/// </summary>
		public Simple_nameContext name;
		public Simple_nameContext simple_name() {
			return GetRuleContext<Simple_nameContext>(0);
		}
		public Data_typeContext data_type() {
			return GetRuleContext<Data_typeContext>(0);
		}
		public Default_valueContext default_value() {
			return GetRuleContext<Default_valueContext>(0);
		}
		public Column_def_table_constraintsContext column_def_table_constraints() {
			return GetRuleContext<Column_def_table_constraintsContext>(0);
		}
		public Create_typeContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_create_type; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_type(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_type(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITSqlParserVisitor<TResult> typedVisitor = visitor as ITSqlParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitCreate_type(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Create_typeContext create_type() {
		Create_typeContext _localctx = new Create_typeContext(Context, State);
		EnterRule(_localctx, VALIDATION, RULE_create_type);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 8127; Match(CREATE);
			State = 8128; Match(TYPE);
			// The type name is required. The FROM part and the AS TABLE part are optional and
			// tested independently, so neither, either or both may appear.
			State = 8129; _localctx.name = simple_name();
			State = 8134;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// FROM starts an alias type: a base data_type followed by default_value, and both are
			// parsed whenever FROM is seen.
			if (_la==FROM) {
				{
				State = 8130; Match(FROM);
				State = 8131; data_type();
				State = 8132; default_value();
				}
			}

			State = 8142;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// AS TABLE ( ... ) defines a table type, with the column and constraint definitions
			// parsed by column_def_table_constraints between the brackets.
			if (_la==AS) {
				{
				State = 8136; Match(AS);
				State = 8137; Match(TABLE);
				State = 8138; Match(LR_BRACKET);
				State = 8139; column_def_table_constraints();
				State = 8140; Match(RR_BRACKET);
				}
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

	public partial class Drop_typeContext : ParserRuleContext {
		/// <summary>
		/// The same node that simple_name() returns, exposed as a field.
		/// </summary>
		public Simple_nameContext name;
		public Simple_nameContext simple_name() {
			return GetRuleContext<Simple_nameContext>(0);
		}
		public Drop_typeContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_type; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_type(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_type(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITSqlParserVisitor<TResult> typedVisitor = visitor as ITSqlParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_type(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Drop_typeContext drop_type() {
		Drop_typeContext _localctx = new Drop_typeContext(Context, State);
		EnterRule(_localctx, VAR, RULE_drop_type);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 8144; Match(DROP);
			State = 8145; Match(TYPE);
			State = 8148;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==IF) {
				{
				State = 8146; Match(IF);
				State = 8147; Match(EXISTS);
				}
			}

			// Only one type name is parsed, with no comma list, and this rule handles no trailing
			// semicolon.
			State = 8150; _localctx.name = simple_name();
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

	public partial class Rowset_function_limitedContext : ParserRuleContext {
		/// <summary>
		/// The STRING token of the OPENQUERY form; it stays null for OPENDATASOURCE.
		/// </summary>
		public IToken query;
		/// <summary>
		/// The identifier before the comma in OPENQUERY; it stays null for OPENDATASOURCE.
		/// </summary>
		public Id_Context linked_server;
		public OpendatasourceContext opendatasource() {
			return GetRuleContext<OpendatasourceContext>(0);
		}
		public Rowset_function_limitedContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_rowset_function_limited; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterRowset_function_limited(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitRowset_function_limited(this);
		}
		public override TResult Accept<TResult>(IParseTreeVisitor<TResult> visitor) {
			ITSqlParserVisitor<TResult> typedVisitor = visitor as ITSqlParserVisitor<TResult>;
			if (typedVisitor != null) return typedVisitor.VisitRowset_function_limited(this);
			else return visitor.VisitChildren(this);
		}
	}

	[RuleVersion(0)]
	public Rowset_function_limitedContext rowset_function_limited() {
		Rowset_function_limitedContext _localctx = new Rowset_function_limitedContext(Context, State);
		EnterRule(_localctx, VARP, RULE_rowset_function_limited);
		try {
			State = 8160;
			ErrorHandler.Sync(this);
			// The first token alone picks the alternative, so no prediction call is needed.
			switch (TokenStream.LA(1)) {
			case OPENQUERY:
				EnterOuterAlt(_localctx, 1);
				{
				State = 8152; Match(OPENQUERY);
				State = 8153; Match(LR_BRACKET);
				// For example, OPENQUERY(srv, 'SELECT 1') sets linked_server to srv and query to
				// the quoted string token.
				State = 8154; _localctx.linked_server = id_();
				State = 8155; Match(COMMA);
				State = 8156; _localctx.query = Match(STRING);
				State = 8157; Match(RR_BRACKET);
				}
				break;
			case OPENDATASOURCE:
				EnterOuterAlt(_localctx, 2);
				{
				// The OPENDATASOURCE form is delegated whole to its own rule, and that rule's node
				// becomes the single child here.
				State = 8159; opendatasource();
				}
				break;
			default:
				// Any other first token raises NoViableAltException, which is handled by the catch
				// below.
				throw new NoViableAltException(this);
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
}
