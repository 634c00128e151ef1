/*
 * Parses the TOP, ORDER BY and FOR clauses of T-SQL, along with the comma-led XML directives, into
 * parse-tree context objects. Each rule method creates a context under the current Context and
 * enters the rule. It then matches tokens or calls sub-rule methods and returns the context:
 * top_clause calls top_percent or top_count, order_by_clause calls order_by_expression and
 * expression, and for_clause calls xml_common_directives. Choices are made by one-token lookahead
 * through TokenStream.LA(1), or by Interpreter.AdaptivePredict where one token cannot tell the
 * alternatives apart. A RecognitionException is stored on the context, reported and recovered from
 * inside the rule, so callers always get a context back and must check its exception field to
 * detect a failed parse.
 */
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;

public partial class TSqlParser : Parser {
	/// <summary>
	/// Node for a TOP clause; its TIES accessor returns the TIES terminal only when WITH TIES was
	/// matched, and null otherwise.
	/// </summary>
	public class Top_clauseContext : ParserRuleContext {
		public ITerminalNode TIES() { return GetToken(TSqlParser.TIES, 0); }
		public Top_clauseContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_top_clause; } }
	}

	/// <summary>
	/// Matches TOP, then predicts between the percent and count forms. Prediction is needed because
	/// both forms can begin with DECIMAL or a left bracket, and only the later PERCENT token
	/// separates them. For example, "TOP 10 PERCENT" takes case 1 and "TOP 10" takes case 2, as do
	/// "TOP (5) PERCENT" and "TOP (5)".
	/// </summary>
	[RuleVersion(0)]
	public Top_clauseContext top_clause() {
		Top_clauseContext _localctx = new Top_clauseContext(Context, State);
		// EnterRule makes _localctx the current Context, so contexts built by the nested rule
		// calls below attach to it as children.
		EnterRule(_localctx, 862, RULE_top_clause);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			// State is assigned before each step so that the error handler and the prediction code
			// know the parser's current position.
			State = 10644; Match(TOP);
			State = 10647;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,1487,Context) ) {
			case 1:
				{
				State = 10645; top_percent();
				}
				break;
			case 2:
				{
				State = 10646; top_count();
				}
				break;
			}
			State = 10651;
			ErrorHandler.Sync(this);
			// WITH TIES is optional and is entered only when the next token is WITH; after that
			// TIES is required, and Match reports an error if anything else follows.
			_la = TokenStream.LA(1);
			if (_la==WITH) {
				{
				State = 10649; Match(WITH);
				State = 10650; Match(TIES);
				}
			}

			}
		}
		catch (RecognitionException re) {
			// The failure is kept on the returned context. Recover then discards tokens so that
			// the enclosing rule can continue instead of the exception propagating.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// ExitRule runs in finally so the parser's Context is restored to the parent on both
			// the success and the error paths.
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Node for the percent form of TOP. On a successful parse, the first alternative sets
	/// percent_constant to the numeric literal and the second sets topper_expression to the
	/// bracketed expression.
	/// </summary>
	public class Top_percentContext : ParserRuleContext {
		public IToken percent_constant;
		public ExpressionContext topper_expression;
		public ITerminalNode PERCENT() { return GetToken(TSqlParser.PERCENT, 0); }
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		public ITerminalNode FLOAT() { return GetToken(TSqlParser.FLOAT, 0); }
		public ITerminalNode REAL() { return GetToken(TSqlParser.REAL, 0); }
		public ExpressionContext expression() {
			return GetRuleContext<ExpressionContext>(0);
		}
		public Top_percentContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_top_percent; } }
	}

	/// <summary>
	/// One token is enough here: a DECIMAL, FLOAT or REAL literal selects the constant form and a
	/// left bracket selects the expression form. Any other token throws NoViableAltException, which
	/// the catch below reports.
	/// </summary>
	[RuleVersion(0)]
	public Top_percentContext top_percent() {
		Top_percentContext _localctx = new Top_percentContext(Context, State);
		EnterRule(_localctx, 864, RULE_top_percent);
		int _la;
		try {
			State = 10660;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case DECIMAL:
			case FLOAT:
			case REAL:
				EnterOuterAlt(_localctx, 1);
				{
				State = 10653;
				// The literal token is captured before its type is checked. If the check fails,
				// RecoverInline's returned token replaces it, so the field is filled either way.
				_localctx.percent_constant = TokenStream.LT(1);
				_la = TokenStream.LA(1);
				if ( !(_la==DECIMAL || _la==FLOAT || _la==REAL) ) {
				    _localctx.percent_constant = ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				// Both forms must end in PERCENT, as in "12.5 PERCENT" or "(@p) PERCENT".
				State = 10654; Match(PERCENT);
				}
				break;
			case LR_BRACKET:
				EnterOuterAlt(_localctx, 2);
				{
				State = 10655; Match(LR_BRACKET);
				State = 10656; _localctx.topper_expression = expression(0);
				State = 10657; Match(RR_BRACKET);
				State = 10658; Match(PERCENT);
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
	/// Node for the row-count form of TOP. count_constant accepts only a DECIMAL literal, while the
	/// percent form also accepts FLOAT and REAL; topcount_expression holds the bracketed form.
	/// </summary>
	public class Top_countContext : ParserRuleContext {
		public IToken count_constant;
		public ExpressionContext topcount_expression;
		public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		public ExpressionContext expression() {
			return GetRuleContext<ExpressionContext>(0);
		}
		public Top_countContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_top_count; } }
	}

	[RuleVersion(0)]
	public Top_countContext top_count() {
		Top_countContext _localctx = new Top_countContext(Context, State);
		EnterRule(_localctx, 866, RULE_top_count);
		try {
			State = 10667;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case DECIMAL:
				EnterOuterAlt(_localctx, 1);
				{
				// Match returns the consumed token, which is kept as count_constant.
				State = 10662; _localctx.count_constant = Match(DECIMAL);
				}
				break;
			case LR_BRACKET:
				EnterOuterAlt(_localctx, 2);
				{
				State = 10663; Match(LR_BRACKET);
				State = 10664; _localctx.topcount_expression = expression(0);
				State = 10665; Match(RR_BRACKET);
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
	/// Node for ORDER BY. _order_bys collects every sort item in source order, while
	/// _order_by_expression ends up holding only the last one parsed. offset_exp and fetch_exp hold
	/// the OFFSET and FETCH counts. offset_rows and fetch_rows record whether ROW or ROWS was
	/// written, and fetch_offset records FIRST or NEXT.
	/// </summary>
	public class Order_by_clauseContext : ParserRuleContext {
		public IToken offset_rows;
		public IToken fetch_offset;
		public IToken fetch_rows;
		public Order_by_expressionContext _order_by_expression;
		/// <summary>
		/// Initialized at construction, so the list is empty rather than null when parsing fails
		/// before the first item.
		/// </summary>
		public List<Order_by_expressionContext> _order_bys = new List<Order_by_expressionContext>();
		public ExpressionContext offset_exp;
		public ExpressionContext fetch_exp;
		public ITerminalNode ORDER() { return GetToken(TSqlParser.ORDER, 0); }
		public ITerminalNode BY() { return GetToken(TSqlParser.BY, 0); }
		public Order_by_expressionContext[] order_by_expression() {
			return GetRuleContexts<Order_by_expressionContext>();
		}
		public Order_by_expressionContext order_by_expression(int i) {
			return GetRuleContext<Order_by_expressionContext>(i);
		}
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		public ITerminalNode OFFSET() { return GetToken(TSqlParser.OFFSET, 0); }
		public ITerminalNode ROW() { return GetToken(TSqlParser.ROW, 0); }
		/// <summary>
		/// Only direct expression children are returned. The expressions inside sort items belong
		/// to their own Order_by_expressionContext nodes, so index 0 is the OFFSET count and index
		/// 1 is the FETCH count when they are present.
		/// </summary>
		public ExpressionContext[] expression() {
			return GetRuleContexts<ExpressionContext>();
		}
		public ExpressionContext expression(int i) {
			return GetRuleContext<ExpressionContext>(i);
		}
		public ITerminalNode ROWS() { return GetToken(TSqlParser.ROWS, 0); }
		public ITerminalNode ONLY() { return GetToken(TSqlParser.ONLY, 0); }
		public ITerminalNode FETCH() { return GetToken(TSqlParser.FETCH, 0); }
		public ITerminalNode FIRST() { return GetToken(TSqlParser.FIRST, 0); }
		public ITerminalNode NEXT() { return GetToken(TSqlParser.NEXT, 0); }
		public Order_by_clauseContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_order_by_clause; } }
	}

	/// <summary>
	/// Parses ORDER BY, one or more comma-separated sort items, then an optional OFFSET part. That
	/// part holds an optional FETCH part, so FETCH can only appear after OFFSET.
	/// </summary>
	[RuleVersion(0)]
	public Order_by_clauseContext order_by_clause() {
		Order_by_clauseContext _localctx = new Order_by_clauseContext(Context, State);
		EnterRule(_localctx, 868, RULE_order_by_clause);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 10669; Match(ORDER);
			State = 10670; Match(BY);
			State = 10671; _localctx._order_by_expression = order_by_expression();
			// The first item is added before the loop, so a successful parse always leaves at
			// least one entry in _order_bys.
			_localctx._order_bys.Add(_localctx._order_by_expression);
			State = 10676;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// The loop repeats while the next token is a comma. For "ORDER BY a, b DESC, c" it
			// runs twice, and _order_bys ends with three entries.
			while (_la==COMMA) {
				{
				{
				State = 10672; Match(COMMA);
				State = 10673; _localctx._order_by_expression = order_by_expression();
				_localctx._order_bys.Add(_localctx._order_by_expression);
				}
				}
				State = 10678;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
			}
			State = 10690;
			ErrorHandler.Sync(this);
			// Prediction decides whether the optional OFFSET part is present; case 1 parses it,
			// and any other result leaves all offset and fetch fields null.
			switch ( Interpreter.AdaptivePredict(TokenStream,1493,Context) ) {
			case 1:
				{
				State = 10679; Match(OFFSET);
				State = 10680; _localctx.offset_exp = expression(0);
				// Same capture-then-check pattern as the percent literal: offset_rows keeps ROW or
				// ROWS, or the token returned by RecoverInline.
				State = 10681; _localctx.offset_rows = TokenStream.LT(1);
				_la = TokenStream.LA(1);
				if ( !(_la==ROW || _la==ROWS) ) {
				    _localctx.offset_rows = ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				State = 10688;
				ErrorHandler.Sync(this);
				// Tracing "OFFSET 10 ROWS FETCH NEXT 5 ROWS ONLY" sets offset_exp to 10 and
				// offset_rows to ROWS, then fetch_offset to NEXT, fetch_exp to 5 and fetch_rows to
				// ROWS. ONLY must close the FETCH part.
				switch ( Interpreter.AdaptivePredict(TokenStream,1492,Context) ) {
				case 1:
					{
					State = 10682; Match(FETCH);
					State = 10683; _localctx.fetch_offset = TokenStream.LT(1);
					_la = TokenStream.LA(1);
					if ( !(_la==FIRST || _la==NEXT) ) {
					    _localctx.fetch_offset = ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					State = 10684; _localctx.fetch_exp = expression(0);
					State = 10685; _localctx.fetch_rows = TokenStream.LT(1);
					_la = TokenStream.LA(1);
					if ( !(_la==ROW || _la==ROWS) ) {
					    _localctx.fetch_rows = ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					State = 10686; Match(ONLY);
					}
					break;
				}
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
	/// Node for a FOR clause. COMMA, STRING and ROOT return arrays because one clause can hold
	/// several of them, as in "FOR JSON PATH, ROOT('d'), WITHOUT_ARRAY_WRAPPER". Directive nodes
	/// are children reached through xml_common_directives.
	/// </summary>
	public class For_clauseContext : ParserRuleContext {
		public ITerminalNode BROWSE() { return GetToken(TSqlParser.BROWSE, 0); }
		public ITerminalNode XML() { return GetToken(TSqlParser.XML, 0); }
		public ITerminalNode AUTO() { return GetToken(TSqlParser.AUTO, 0); }
		public ITerminalNode ELEMENTS() { return GetToken(TSqlParser.ELEMENTS, 0); }
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		public ITerminalNode[] STRING() { return GetTokens(TSqlParser.STRING); }
		public ITerminalNode STRING(int i) {
			return GetToken(TSqlParser.STRING, i);
		}
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		public Xml_common_directivesContext[] xml_common_directives() {
			return GetRuleContexts<Xml_common_directivesContext>();
		}
		public Xml_common_directivesContext xml_common_directives(int i) {
			return GetRuleContext<Xml_common_directivesContext>(i);
		}
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		public ITerminalNode XMLDATA() { return GetToken(TSqlParser.XMLDATA, 0); }
		public ITerminalNode XMLSCHEMA() { return GetToken(TSqlParser.XMLSCHEMA, 0); }
		public ITerminalNode PATH() { return GetToken(TSqlParser.PATH, 0); }
		public ITerminalNode EXPLICIT() { return GetToken(TSqlParser.EXPLICIT, 0); }
		public ITerminalNode JSON() { return GetToken(TSqlParser.JSON, 0); }
		public ITerminalNode WITHOUT_ARRAY_WRAPPER() { return GetToken(TSqlParser.WITHOUT_ARRAY_WRAPPER, 0); }
		public ITerminalNode[] ROOT() { return GetTokens(TSqlParser.ROOT); }
		public ITerminalNode ROOT(int i) {
			return GetToken(TSqlParser.ROOT, i);
		}
		public For_clauseContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_for_clause; } }
	}

	/// <summary>
	/// Chooses among five forms: FOR BROWSE, FOR XML RAW or AUTO, FOR XML EXPLICIT, FOR XML PATH,
	/// and FOR JSON. Three forms share the FOR XML prefix, so prediction has to look past those
	/// tokens to the mode keyword before any is matched.
	/// </summary>
	[RuleVersion(0)]
	public For_clauseContext for_clause() {
		For_clauseContext _localctx = new For_clauseContext(Context, State);
		EnterRule(_localctx, 870, RULE_for_clause);
		int _la;
		try {
			// _alt holds each loop prediction; the loop stops on alternative 2 or on an invalid
			// alternative number.
			int _alt;
			State = 10784;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,1512,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 10692; Match(FOR);
				State = 10693; Match(BROWSE);
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 10694; Match(FOR);
				State = 10695; Match(XML);
				State = 10703;
				ErrorHandler.Sync(this);
				// After FOR XML, RAW or AUTO is chosen from one token; RAW may carry a bracketed
				// string, and any other token throws NoViableAltException.
				switch (TokenStream.LA(1)) {
				case RAW:
					{
					State = 10696; Match(RAW);
					State = 10700;
					ErrorHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(TokenStream,1494,Context) ) {
					case 1:
						{
						State = 10697; Match(LR_BRACKET);
						State = 10698; Match(STRING);
						State = 10699; Match(RR_BRACKET);
						}
						break;
					}
					}
					break;
				case AUTO:
					{
					State = 10702; Match(AUTO);
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				State = 10708;
				ErrorHandler.Sync(this);
				// Every optional part here starts with a comma, so prediction decides whether the
				// next comma begins a shared directive (BINARY BASE64, TYPE, ROOT) or one of the
				// later options. For "FOR XML AUTO, TYPE, ROOT('r'), ELEMENTS", the loop parses
				// two directives and leaves ", ELEMENTS" for the check further down.
				_alt = Interpreter.AdaptivePredict(TokenStream,1496,Context);
				while (_alt != 2 && _alt != global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber) {
					if ( _alt==1 ) {
						{
						{
						State = 10705; xml_common_directives();
						}
						} 
					}
					State = 10710;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream,1496,Context);
				}
				State = 10721;
				ErrorHandler.Sync(this);
				// Optional ", XMLDATA" or ", XMLSCHEMA", where XMLSCHEMA may take a bracketed
				// string; after the comma, a token that is neither keyword throws
				// NoViableAltException.
				switch ( Interpreter.AdaptivePredict(TokenStream,1499,Context) ) {
				case 1:
					{
					State = 10711; Match(COMMA);
					State = 10719;
					ErrorHandler.Sync(this);
					switch (TokenStream.LA(1)) {
					case XMLDATA:
						{
						State = 10712; Match(XMLDATA);
						}
						break;
					case XMLSCHEMA:
						{
						{
						State = 10713; Match(XMLSCHEMA);
						State = 10717;
						ErrorHandler.Sync(this);
						switch ( Interpreter.AdaptivePredict(TokenStream,1497,Context) ) {
						case 1:
							{
							State = 10714; Match(LR_BRACKET);
							State = 10715; Match(STRING);
							State = 10716; Match(RR_BRACKET);
							}
							break;
						}
						}
						}
						break;
					default:
						throw new NoViableAltException(this);
					}
					}
					break;
				}
				State = 10728;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// Any comma still left must start ", ELEMENTS", optionally followed by XSINIL or
				// ABSENT.
				if (_la==COMMA) {
					{
					State = 10723; Match(COMMA);
					State = 10724; Match(ELEMENTS);
					State = 10726;
					ErrorHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(TokenStream,1500,Context) ) {
					case 1:
						{
						State = 10725;
						_la = TokenStream.LA(1);
						// The XSINIL or ABSENT token is consumed as a child terminal only; no
						// context field stores it.
						if ( !(_la==XSINIL || _la==ABSENT) ) {
						ErrorHandler.RecoverInline(this);
						}
						else {
							ErrorHandler.ReportMatch(this);
						    Consume();
						}
						}
						break;
					}
					}
				}

				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				// EXPLICIT mode accepts directives and then an optional ", XMLDATA", but has no
				// XMLSCHEMA or ELEMENTS option.
				State = 10730; Match(FOR);
				State = 10731; Match(XML);
				State = 10732; Match(EXPLICIT);
				State = 10736;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,1502,Context);
				while (_alt != 2 && _alt != global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber) {
					if ( _alt==1 ) {
						{
						{
						State = 10733; xml_common_directives();
						}
						} 
					}
					State = 10738;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream,1502,Context);
				}
				State = 10741;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==COMMA) {
					{
					State = 10739; Match(COMMA);
					State = 10740; Match(XMLDATA);
					}
				}

				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 10743; Match(FOR);
				State = 10744; Match(XML);
				State = 10745; Match(PATH);
				State = 10749;
				ErrorHandler.Sync(this);
				// PATH may take a bracketed string before the directives; its directive loop and
				// ELEMENTS option follow the same rules as the RAW/AUTO form.
				switch ( Interpreter.AdaptivePredict(TokenStream,1504,Context) ) {
				case 1:
					{
					State = 10746; Match(LR_BRACKET);
					State = 10747; Match(STRING);
					State = 10748; Match(RR_BRACKET);
					}
					break;
				}
				State = 10754;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,1505,Context);
				while (_alt != 2 && _alt != global::Antlr4.Runtime.Atn.ATN.InvalidAltNumber) {
					if ( _alt==1 ) {
						{
						{
						State = 10751; xml_common_directives();
						}
						} 
					}
					State = 10756;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream,1505,Context);
				}
				State = 10762;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==COMMA) {
					{
					State = 10757; Match(COMMA);
					State = 10758; Match(ELEMENTS);
					State = 10760;
					ErrorHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(TokenStream,1506,Context) ) {
					case 1:
						{
						State = 10759;
						_la = TokenStream.LA(1);
						if ( !(_la==XSINIL || _la==ABSENT) ) {
						ErrorHandler.RecoverInline(this);
						}
						else {
							ErrorHandler.ReportMatch(this);
						    Consume();
						}
						}
						break;
					}
					}
				}

				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 10764; Match(FOR);
				State = 10765; Match(JSON);
				State = 10766;
				_la = TokenStream.LA(1);
				// JSON needs AUTO or PATH next; any other token goes to RecoverInline instead of
				// being consumed as a match.
				if ( !(_la==AUTO || _la==PATH) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				// The three JSON options are checked in a fixed order: ROOT, with an optional
				// bracketed string, then INCLUDE_NULL_VALUES, then WITHOUT_ARRAY_WRAPPER. Options
				// written out of that order are not accepted by these checks.
				State = 10774;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,1509,Context) ) {
				case 1:
					{
					State = 10767; Match(COMMA);
					State = 10768; Match(ROOT);
					State = 10772;
					ErrorHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(TokenStream,1508,Context) ) {
					case 1:
						{
						State = 10769; Match(LR_BRACKET);
						State = 10770; Match(STRING);
						State = 10771; Match(RR_BRACKET);
						}
						break;
					}
					}
					break;
				}
				State = 10778;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,1510,Context) ) {
				case 1:
					{
					State = 10776; Match(COMMA);
					State = 10777; Match(INCLUDE_NULL_VALUES);
					}
					break;
				}
				State = 10782;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==COMMA) {
					{
					State = 10780; Match(COMMA);
					State = 10781; Match(WITHOUT_ARRAY_WRAPPER);
					}
				}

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

	/// <summary>
	/// Node for one XML directive, including its leading comma.
	/// </summary>
	public class Xml_common_directivesContext : ParserRuleContext {
		public ITerminalNode COMMA() { return GetToken(TSqlParser.COMMA, 0); }
		public ITerminalNode BINARY_BASE64() { return GetToken(TSqlParser.BINARY_BASE64, 0); }
		public ITerminalNode TYPE() { return GetToken(TSqlParser.TYPE, 0); }
		public ITerminalNode ROOT() { return GetToken(TSqlParser.ROOT, 0); }
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		public Xml_common_directivesContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_xml_common_directives; } }
	}

	/// <summary>
	/// Matches the comma, then BINARY BASE64, TYPE or ROOT; ROOT may take a bracketed string,
	/// decided by prediction. Any other token after the comma throws NoViableAltException, which
	/// the catch below reports.
	/// </summary>
	[RuleVersion(0)]
	public Xml_common_directivesContext xml_common_directives() {
		Xml_common_directivesContext _localctx = new Xml_common_directivesContext(Context, State);
		EnterRule(_localctx, 872, RULE_xml_common_directives);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 10786; Match(COMMA);
			State = 10795;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case BINARY_BASE64:
				{
				State = 10787; Match(BINARY_BASE64);
				}
				break;
			case TYPE:
				{
				State = 10788; Match(TYPE);
				}
				break;
			case ROOT:
				{
				State = 10789; Match(ROOT);
				State = 10793;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,1513,Context) ) {
				case 1:
					{
					State = 10790; Match(LR_BRACKET);
					State = 10791; Match(STRING);
					State = 10792; Match(RR_BRACKET);
					}
					break;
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
}
