/*
 * Parses create-table-as-select statements with their option lists and label hint, index clauses,
 * table option lists, and create-or-alter view statements. Each method builds a context, enters it
 * under its rule index, and walks the token stream, matching tokens and calling sub-rule methods,
 * setting State before each step so error reports and prediction know the grammar position.
 * Optional or repeated parts are chosen by peeking one token with TokenStream.LA(1), or by
 * Interpreter.AdaptivePredict where one token cannot decide. create_table_as calls
 * create_table_as_options, which calls create_table_as_option per item, then query_hint;
 * create_or_alter_view calls view_attribute for each listed attribute.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {
    /// <summary>
    /// Accepts T__38, an optional T__72, TABLE, a table name, an optional OPTIONS block, AS, a
    /// standalone select and an optional OPTION hint; the context is returned even when parsing
    /// fails, with its exception field set.
    /// </summary>
    [RuleVersion(0)]
	public Create_table_asContext create_table_as() {
		Create_table_asContext _localctx = new Create_table_asContext(Context, State);
		// EnterRule makes this context current, so the contexts built by table_name,
		// select_statement_standalone and the other sub-rules attach beneath it.
		EnterRule(_localctx, 532, RULE_create_table_as);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7137; Match(T__38);
			State = 7139;
			// Sync lets the error strategy resynchronise at this decision point before the
			// one-token peek decides whether T__72 is present.
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==T__72) {
				{
				State = 7138; Match(T__72);
				}
			}

			State = 7141; Match(TABLE);
			State = 7142; table_name();
			State = 7144;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// The options block is entered only when the next token is OPTIONS; otherwise AS must
			// follow directly or Match fails and recovery runs.
			if (_la==OPTIONS) {
				{
				State = 7143; create_table_as_options();
				}
			}

			State = 7146; Match(AS);
			State = 7147; select_statement_standalone();
			State = 7149;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Without a following OPTION token the rule ends here and consumes nothing more.
			if (_la==OPTION) {
				{
				State = 7148; query_hint();
				}
			}

			}
		}
		catch (RecognitionException re) {
			// Recognition errors are stored on the context, reported, then recovered from by
			// skipping tokens, so callers get a partial tree rather than an exception.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// ExitRule runs on every exit path, keeping the parser's context stack balanced with
			// the EnterRule above.
			ExitRule();
		}
		return _localctx;
	}

    /// <summary>
    /// Accepts OPTIONS ( option , option ... ); at least one option is required because the first
    /// create_table_as_option call sits outside the loop.
    /// </summary>
    [RuleVersion(0)]
	public Create_table_as_optionsContext create_table_as_options() {
		Create_table_as_optionsContext _localctx = new Create_table_as_optionsContext(Context, State);
		EnterRule(_localctx, 534, RULE_create_table_as_options);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7151; Match(OPTIONS);
			State = 7152; Match(LR_BRACKET);
			State = 7153; create_table_as_option();
			State = 7158;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Loops while the next token is a comma; for "(a, b, c)" the body runs twice after the
			// first option, then RR_BRACKET must close the list.
			while (_la==COMMA) {
				{
				{
				State = 7154; Match(COMMA);
				State = 7155; create_table_as_option();
				}
				}
				State = 7160;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			}
			State = 7161; Match(RR_BRACKET);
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

    /// <summary>
    /// Chooses one of three alternatives from the first token: DISTRIBUTION, T__24 or HEAP, or
    /// PARTITION; any other token throws NoViableAltException, which the catch below handles.
    /// </summary>
    [RuleVersion(0)]
	public Create_table_as_optionContext create_table_as_option() {
		Create_table_as_optionContext _localctx = new Create_table_as_optionContext(Context, State);
		EnterRule(_localctx, 536, RULE_create_table_as_option);
		int _la;
		try {
			State = 7241;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case DISTRIBUTION:
				EnterOuterAlt(_localctx, 1);
				{
				State = 7163; Match(DISTRIBUTION);
				State = 7164; Match(EQUAL);
				State = 7180;
				ErrorHandler.Sync(this);
				// A closing bracket or comma right after DISTRIBUTION = takes the empty branch, so
				// the distribution kind may be left out and nothing further is consumed.
				switch (TokenStream.LA(1)) {
				case RR_BRACKET:
				case COMMA:
					break;
				case HASH:
					{
					State = 7166; Match(HASH);
					State = 7167; Match(LR_BRACKET);
					// distribution_column_name is reassigned for every column, so after HASH(a, b)
					// it refers to the context for b; each id_ context is still attached as a
					// child.
					State = 7168; ((Create_table_as_optionContext)_localctx).distribution_column_name = id_();
					State = 7173;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					while (_la==COMMA) {
						{
						{
						State = 7169; Match(COMMA);
						State = 7170; ((Create_table_as_optionContext)_localctx).distribution_column_name = id_();
						}
						}
						State = 7175;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
					}
					State = 7176; Match(RR_BRACKET);
					}
					break;
				case ROUND_ROBIN:
					{
					State = 7178; Match(ROUND_ROBIN);
					}
					break;
				case REPLICATE:
					{
					State = 7179; Match(REPLICATE);
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				break;
			case T__24:
			case HEAP:
				EnterOuterAlt(_localctx, 2);
				{
				State = 7220;
				ErrorHandler.Sync(this);
				// Alternatives 1, 2 and 4 all begin with T__24, so one token cannot choose;
				// adaptive prediction looks further ahead and returns the alternative number.
				switch ( Interpreter.AdaptivePredict(TokenStream,944,Context) ) {
				case 1:
					{
					State = 7182; Match(T__24);
					State = 7183; Match(COLUMNSTORE);
					State = 7184; Match(INDEX);
					}
					break;
				case 2:
					{
					// Same prefix as alternative 1, followed by ORDER and a bracketed column list;
					// prediction picks this one only when ORDER follows INDEX.
					State = 7185; Match(T__24);
					State = 7186; Match(COLUMNSTORE);
					State = 7187; Match(INDEX);
					State = 7188; Match(ORDER);
					State = 7189; Match(LR_BRACKET);
					// As with distribution_column_name, column keeps only the last id parsed in
					// the list.
					State = 7190; ((Create_table_as_optionContext)_localctx).column = id_();
					State = 7195;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					while (_la==COMMA) {
						{
						{
						State = 7191; Match(COMMA);
						State = 7192; ((Create_table_as_optionContext)_localctx).column = id_();
						}
						}
						State = 7197;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
					}
					State = 7198; Match(RR_BRACKET);
					}
					break;
				case 3:
					{
					State = 7200; Match(HEAP);
					}
					break;
				case 4:
					{
					State = 7201; Match(T__24);
					State = 7202; Match(INDEX);
					State = 7203; Match(LR_BRACKET);
					State = 7204; ((Create_table_as_optionContext)_localctx).index_column_name = id_();
					State = 7206;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					// The optional sort direction is matched as a set: ASC or DESC is consumed
					// through ReportMatch and Consume, with RecoverInline as the mismatch path.
					if (_la==ASC || _la==DESC) {
						{
						State = 7205;
						_la = TokenStream.LA(1);
						if ( !(_la==ASC || _la==DESC) ) {
						ErrorHandler.RecoverInline(this);
						}
						else {
							ErrorHandler.ReportMatch(this);
						    Consume();
						}
						}
					}

					State = 7215;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					// Each further comma-separated column may carry its own optional ASC or DESC,
					// checked the same way as for the first column.
					while (_la==COMMA) {
						{
						{
						State = 7208; Match(COMMA);
						State = 7209; ((Create_table_as_optionContext)_localctx).index_column_name = id_();
						State = 7211;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						if (_la==ASC || _la==DESC) {
							{
							State = 7210;
							_la = TokenStream.LA(1);
							if ( !(_la==ASC || _la==DESC) ) {
							ErrorHandler.RecoverInline(this);
							}
							else {
								ErrorHandler.ReportMatch(this);
							    Consume();
							}
							}
						}

						}
						}
						State = 7217;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
					}
					State = 7218; Match(RR_BRACKET);
					}
					break;
				}
				}
				break;
			case PARTITION:
				EnterOuterAlt(_localctx, 3);
				{
				// Accepts PARTITION ( column RANGE LEFT|RIGHT FOR VALUES ( DECIMAL , ... ) ); the
				// two closing brackets at the end close the value list and then the partition
				// clause.
				State = 7222; Match(PARTITION);
				State = 7223; Match(LR_BRACKET);
				State = 7224; ((Create_table_as_optionContext)_localctx).partition_col_name = id_();
				State = 7225; Match(RANGE);
				// LEFT and RIGHT are matched as one token set, so either is consumed directly and
				// any other token goes to inline recovery.
				State = 7226;
				_la = TokenStream.LA(1);
				if ( !(_la==LEFT || _la==RIGHT) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				State = 7227; Match(FOR);
				State = 7228; Match(VALUES);
				State = 7229; Match(LR_BRACKET);
				State = 7230; Match(DECIMAL);
				State = 7235;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				while (_la==COMMA) {
					{
					{
					State = 7231; Match(COMMA);
					State = 7232; Match(DECIMAL);
					}
					}
					State = 7237;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
				State = 7238; Match(RR_BRACKET);
				State = 7239; Match(RR_BRACKET);
				}
				break;
			default:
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

    /// <summary>
    /// A fixed sequence OPTION ( LABEL = STRING ) with no optional parts, so no lookahead variable
    /// is needed.
    /// </summary>
    [RuleVersion(0)]
	public Query_hintContext query_hint() {
		Query_hintContext _localctx = new Query_hintContext(Context, State);
		EnterRule(_localctx, 538, RULE_query_hint);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7243; Match(OPTION);
			State = 7244; Match(LR_BRACKET);
			State = 7245; Match(LABEL);
			State = 7246; Match(EQUAL);
			State = 7247; Match(STRING);
			State = 7248; Match(RR_BRACKET);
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

    /// <summary>
    /// Accepts INDEX and a name, an optional single token from T__24, T__111 or CLUSTERED, a
    /// bracketed ordered column list, then optional index options, ON target and FILTER condition,
    /// in that order.
    /// </summary>
    [RuleVersion(0)]
	public Table_indicesContext table_indices() {
		Table_indicesContext _localctx = new Table_indicesContext(Context, State);
		EnterRule(_localctx, 540, RULE_table_indices);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7250; Match(INDEX);
			State = 7251; id_();
			State = 7253;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==T__24 || _la==T__111 || _la==CLUSTERED) {
				{
				State = 7252;
				_la = TokenStream.LA(1);
				if ( !(_la==T__24 || _la==T__111 || _la==CLUSTERED) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				}
			}

			State = 7255; Match(LR_BRACKET);
			State = 7256; column_name_list_with_order();
			State = 7257; Match(RR_BRACKET);
			State = 7259;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==OPTIONS) {
				{
				State = 7258; index_options();
				}
			}

			State = 7263;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==ON) {
				{
				State = 7261; Match(ON);
				State = 7262; id_();
				}
			}

			State = 7267;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==FILTER) {
				{
				State = 7265; Match(FILTER);
				// Passing 0 to the precedence-taking search_condition rule parses a complete
				// condition at the lowest precedence level.
				State = 7266; search_condition(0);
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

    /// <summary>
    /// Accepts OPTIONS followed by either a bracketed, comma-separated index_option list or the
    /// same list without brackets.
    /// </summary>
    [RuleVersion(0)]
	public Table_optionsContext table_options() {
		Table_optionsContext _localctx = new Table_optionsContext(Context, State);
		EnterRule(_localctx, 542, RULE_table_options);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7269; Match(OPTIONS);
			State = 7289;
			ErrorHandler.Sync(this);
			// LR_BRACKET selects the bracketed form; the long case list is the set of token types
			// that may begin an unbracketed index_option, and any other token throws
			// NoViableAltException.
			switch (TokenStream.LA(1)) {
			case LR_BRACKET:
				{
				State = 7270; Match(LR_BRACKET);
				State = 7271; index_option();
				State = 7276;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				while (_la==COMMA) {
					{
					{
					State = 7272; Match(COMMA);
					State = 7273; index_option();
					}
					}
					State = 7278;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
				State = 7279; Match(RR_BRACKET);
				}
				break;
			case T__1:
			case T__24:
			case 46:
			case 48:
			case 76:
			case 89:
			case 103:
			case 125:
			case 138:
			case 179:
			case 202:
			case >= 212 and <= 246:
			case >= 249 and <= 267:
			case >= 269 and <= 275:
			case >= 277 and <= 316:
			case >= 318 and <= 331:
			case 333:
			case 334:
			case >= 336 and <= 355:
			case >= 357 and <= 362:
			case >= 364 and <= 372:
			case >= 374 and <= 384:
			case >= 387 and <= 403:
			case >= 406 and <= 413:
			case >= 415 and <= 463:
			case >= 465 and <= 474:
			case 476:
			case >= 478 and <= 495:
			case >= 497 and <= 524:
			case >= 526 and <= 535:
			case >= 541 and <= 544:
			case >= 546 and <= 552:
			case >= 554 and <= 563:
			case >= 565 and <= 568:
			case >= 570 and <= 583:
			case >= 585 and <= 604:
			case >= 606 and <= 617:
			case >= 619 and <= 626:
			case >= 629 and <= 638:
			case >= 640 and <= 652:
			case 654:
			case >= 656 and <= 670:
			case >= 672 and <= 678:
			case 681:
			case >= 683 and <= 686:
			case >= 689 and <= 691:
			case >= 693 and <= 695:
			case >= 698 and <= 703:
			case >= 705 and <= 718:
			case >= 721 and <= 731:
			case 733:
			case 734:
			case 736:
			case >= 739 and <= 766:
			case >= 768 and <= 781:
			case >= 783 and <= 787:
			case >= 790 and <= 795:
			case >= 797 and <= 821:
			case >= 823 and <= 838:
			case >= 841 and <= 847:
			case >= 849 and <= 864:
			case >= 866 and <= 871:
			case >= 873 and <= 878:
			case >= 880 and <= 891:
			case >= 893 and <= 895:
			case >= 897 and <= 905:
			case >= 907 and <= 909:
			case >= 911 and <= 925:
			case 937:
				{
				// In the unbracketed form the list ends at the first token that is not a comma,
				// with no closing bracket expected.
				State = 7281; index_option();
				State = 7286;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				while (_la==COMMA) {
					{
					{
					State = 7282; Match(COMMA);
					State = 7283; index_option();
					}
					}
					State = 7288;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
				}
				break;
			default:
				throw new NoViableAltException(this);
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

    /// <summary>
    /// Accepts T__4 or T__38, VIEW and a name, an optional bracketed column list, optional OPTIONS
    /// attributes, AS and a standalone select, then an optional OPTIONS T__21 OPTION trailer and an
    /// optional semicolon.
    /// </summary>
    [RuleVersion(0)]
	public Create_or_alter_viewContext create_or_alter_view() {
		Create_or_alter_viewContext _localctx = new Create_or_alter_viewContext(Context, State);
		EnterRule(_localctx, 544, RULE_create_or_alter_view);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7291;
			_la = TokenStream.LA(1);
			// The leading keyword is matched as a set, so either T__4 or T__38 is consumed by the
			// same step.
			if ( !(_la==T__4 || _la==T__38) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
			}
			State = 7292; Match(VIEW);
			State = 7293; simple_name();
			State = 7298;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==LR_BRACKET) {
				{
				State = 7294; Match(LR_BRACKET);
				State = 7295; column_name_list();
				State = 7296; Match(RR_BRACKET);
				}
			}

			State = 7309;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Unlike create_table_as_options, this attribute list after OPTIONS has no surrounding
			// brackets and ends at the first token that is not a comma.
			if (_la==OPTIONS) {
				{
				State = 7300; Match(OPTIONS);
				State = 7301; view_attribute();
				State = 7306;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				while (_la==COMMA) {
					{
					{
					State = 7302; Match(COMMA);
					State = 7303; view_attribute();
					}
					}
					State = 7308;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
				}
			}

			State = 7311; Match(AS);
			State = 7312; select_statement_standalone();
			State = 7316;
			ErrorHandler.Sync(this);
			// Whether the trailing OPTIONS T__21 OPTION follows is settled by adaptive prediction;
			// any result other than 1 skips it without consuming tokens.
			switch ( Interpreter.AdaptivePredict(TokenStream,957,Context) ) {
			case 1:
				{
				State = 7313; Match(OPTIONS);
				State = 7314; Match(T__21);
				State = 7315; Match(OPTION);
				}
				break;
			}
			State = 7319;
			ErrorHandler.Sync(this);
			// The closing semicolon is also chosen by prediction and left unconsumed when the
			// result is not 1.
			switch ( Interpreter.AdaptivePredict(TokenStream,958,Context) ) {
			case 1:
				{
				State = 7318; Match(SEMI);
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

    /// <summary>
    /// Consumes exactly one token, which must be EXTERNAL, MATERIALIZED or SCHEMABINDING; anything
    /// else goes to inline recovery.
    /// </summary>
    [RuleVersion(0)]
	public View_attributeContext view_attribute() {
		View_attributeContext _localctx = new View_attributeContext(Context, State);
		EnterRule(_localctx, 546, RULE_view_attribute);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7321;
			_la = TokenStream.LA(1);
			if ( !(_la==EXTERNAL || _la==MATERIALIZED || _la==SCHEMABINDING) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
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
}
