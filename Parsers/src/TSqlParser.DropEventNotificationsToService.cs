/*
 * Recognizes T-SQL DROP statements for these targets: event notifications and sessions, full-text
 * catalogs, indexes and stoplists, logins, the master key, message types, partition functions and
 * schemes, queues, remote service bindings, resource pools, database roles, routes, rules,
 * schemas, search property lists, security policies, sequences, server audits and audit
 * specifications, server roles and services. Each statement has a context class and a rule method.
 * The context class holds labeled IdContext fields and token accessors over the parse-tree
 * children. The rule method creates the context and matches keywords in a fixed order. It calls
 * id_() for each name and stores the result in a label. Every rule method brackets its work with
 * EnterRule and ExitRule, and catches RecognitionException to report and recover. It returns the
 * context even when parsing failed. Visitors reach results through Accept, which dispatches to the
 * matching Visit method of ITSqlParserVisitor.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {
	public partial class Drop_event_notificationsContext : ParserRuleContext {
		/// <summary>
		/// Set on every pass of the name loop, so after parsing it holds only the last notification
		/// name. Earlier names are reached through id_(i).
		/// </summary>
		public IdContext notification_name;
		/// <summary>
		/// Set only in the QUEUE branch after ON. It stays null for ON SERVER and ON DATABASE.
		/// </summary>
		public IdContext queue_name;
		/// <summary>
		/// Returns the first DROP child token, or null if the node has none. Every single-token
		/// accessor in these contexts works the same way.
		/// </summary>
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode EVENT() { return GetToken(TSqlParser.EVENT, 0); }
		public ITerminalNode NOTIFICATION() { return GetToken(TSqlParser.NOTIFICATION, 0); }
		public ITerminalNode ON() { return GetToken(TSqlParser.ON, 0); }
		public ITerminalNode SERVER() { return GetToken(TSqlParser.SERVER, 0); }
		public ITerminalNode DATABASE() { return GetToken(TSqlParser.DATABASE, 0); }
		public ITerminalNode QUEUE() { return GetToken(TSqlParser.QUEUE, 0); }
		/// <summary>
		/// Returns all IdContext children in tree order: the notification names, then the queue
		/// name when QUEUE was chosen. For DROP EVENT NOTIFICATION a, b ON QUEUE q this yields a,
		/// b, q.
		/// </summary>
		public IdContext[] id_() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id_(int i) {
			return GetRuleContext<IdContext>(i);
		}
		/// <summary>
		/// Holds one entry per comma actually matched. The comma before each name is optional, so
		/// this array can be shorter than the name count minus one.
		/// </summary>
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		/// <summary>
		/// invokingState is the parser state the parent was in when it entered this rule. Error
		/// reporting uses it to walk back up the chain of rule invocations.
		/// </summary>
		public Drop_event_notificationsContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Ties this node to its grammar rule so tools and error messages can name the rule.
		/// </summary>
		public override int RuleIndex { get => RULE_drop_event_notifications; }
		/// <summary>
		/// Double dispatch: a visitor that implements ITSqlParserVisitor gets the specific
		/// VisitDrop_event_notifications call. Any other visitor just walks the children.
		/// </summary>
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_event_notifications(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP EVENT NOTIFICATION name [[,] name ...] ON SERVER | DATABASE | QUEUE queue. It is
	/// the only rule here with a loop and a mandatory three-way choice.
	/// </summary>
	[RuleVersion(0)]
	public Drop_event_notificationsContext drop_event_notifications() {
		// The context is created under the current Context, with the current State as its invoking
		// state, before EnterRule makes it the active node.
		Drop_event_notificationsContext _localctx = new Drop_event_notificationsContext(Context, State);
		// Makes the context the current node and sets State. The ExitRule call in finally undoes
		// this even on error.
		EnterRule(_localctx, 220, RULE_drop_event_notifications);
		// Holds the type of the next token, read before each loop decision.
		int _la;
		try {
			// The rule has a single alternative, numbered 1, so no prediction is needed at its
			// start.
			EnterOuterAlt(_localctx, 1);
			{
			// Each State assignment records the parser position before a match. On a mismatch, the
			// error strategy uses it to compute the expected tokens for the report.
			State = 2814;
			Match(DROP);
			State = 2815;
			Match(EVENT);
			State = 2816;
			Match(NOTIFICATION);
			State = 2821;
			// Sync gives the error strategy a chance to drop a stray token before the loop starts.
			// The lookahead is then read for the loop.
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// At least one name is required, which is why this is a do-while: the body runs once
			// before any lookahead test.
			do {
				{
				State = 2818;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// A comma before a name is consumed if present but not required. Names may be
				// comma-separated or simply follow one another.
				if (_la == COMMA) {
					{
					State = 2817;
					Match(COMMA);
					}
				}
				State = 2820;
				// Overwrites any earlier value, leaving the label at the last name parsed.
				_localctx.notification_name = id_();
				}
				State = 2823;
				ErrorHandler.Sync(this);
				// The while condition tests _la against a token set: two explicit types, then
				// 64-bit windows with bases 76, 202, 266 and so on. (_la - base) & ~0x3f is zero
				// only when _la lies in base..base+63, and the shift then selects that bit of the
				// mask. For _la = 80 the first window applies and bit 4 is tested. A negative
				// value, such as end of input, fails every window, so the loop ends and ON must
				// follow.
				_la = TokenStream.LA(1);
			} while (_la == 2 || _la == 46
				|| (((_la - 76) & ~0x3f) == 0 && ((1L << (_la - 76)) & 4612248968515035137L) != 0)
				|| (((_la - 202) & ~0x3f) == 0 && ((1L << (_la - 202)) & -105553116267519L) != 0)
				|| (((_la - 266) & ~0x3f) == 0 && ((1L << (_la - 266)) & -2251799813686277L) != 0)
				|| (((_la - 330) & ~0x3f) == 0 && ((1L << (_la - 330)) & -108095195806957605L) != 0)
				|| (((_la - 394) & ~0x3f) == 0 && ((1L << (_la - 394)) & -1575937L) != 0)
				|| (((_la - 458) & ~0x3f) == 0 && ((1L << (_la - 458)) & -274878562369L) != 0)
				|| (((_la - 522) & ~0x3f) == 0 && ((1L << (_la - 522)) & -4611831156118634505L) != 0)
				|| (((_la - 586) & ~0x3f) == 0 && ((1L << (_la - 586)) & -9013800619999233L) != 0)
				|| (((_la - 650) & ~0x3f) == 0 && ((1L << (_la - 650)) & -18230321013063721L) != 0)
				|| (((_la - 714) & ~0x3f) == 0 && ((1L << (_la - 714)) & -11258999095951457L) != 0)
				|| (((_la - 778) & ~0x3f) == 0 && ((1L << (_la - 778)) & -6917546619827391505L) != 0)
				|| (((_la - 842) & ~0x3f) == 0 && ((1L << (_la - 842)) & -19140436937408577L) != 0)
				|| (((_la - 907) & ~0x3f) == 0 && ((1L << (_la - 907)) & 36028800391708663L) != 0));
			// ON is mandatory after the names. A token that ends the loop but isn't ON fails this
			// Match.
			State = 2825;
			Match(ON);
			State = 2830;
			ErrorHandler.Sync(this);
			// One token of lookahead picks the target. Only QUEUE takes a further name.
			switch (TokenStream.LA(1)) {
			case SERVER:
				{
				State = 2826;
				Match(SERVER);
				}
				break;
			case DATABASE:
				{
				State = 2827;
				Match(DATABASE);
				}
				break;
			case QUEUE:
				{
				State = 2828;
				Match(QUEUE);
				State = 2829;
				// The queue name is one more id_ child, so it also appears last in id_().
				_localctx.queue_name = id_();
				}
				break;
			// Any other token has no viable target. The exception thrown here is caught below,
			// like a mismatch from Match.
			default:
				throw new NoViableAltException(this);
			}
			}
		}
		catch (RecognitionException re) {
			// Keeping the exception on the context lets callers tell a recovered, partial node
			// from one parsed without error.
			_localctx.exception = re;
			// ReportError notifies the error listeners. Recover then skips tokens until one that
			// can follow this rule, so the enclosing parse continues.
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// Pops this context and restores the parent as current. This runs whether parsing
			// succeeded, recovered, or threw something other than RecognitionException.
			ExitRule();
		}
		// The context is returned even after an error, and its labels may be null where parsing
		// stopped.
		return _localctx;
	}

	public partial class Drop_event_sessionContext : ParserRuleContext {
		/// <summary>
		/// Filled by the single id_() call between SESSION and ON.
		/// </summary>
		public IdContext event_session_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode EVENT() { return GetToken(TSqlParser.EVENT, 0); }
		public ITerminalNode SESSION() { return GetToken(TSqlParser.SESSION, 0); }
		public ITerminalNode ON() { return GetToken(TSqlParser.ON, 0); }
		public ITerminalNode SERVER() { return GetToken(TSqlParser.SERVER, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_event_sessionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_event_session; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_event_session(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP EVENT SESSION name ON SERVER as a straight sequence with no decisions. Any
	/// mismatch jumps to the catch block and leaves the remaining tokens unmatched.
	/// </summary>
	[RuleVersion(0)]
	public Drop_event_sessionContext drop_event_session() {
		Drop_event_sessionContext _localctx = new Drop_event_sessionContext(Context, State);
		EnterRule(_localctx, 222, RULE_drop_event_session);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2832;
			Match(DROP);
			State = 2833;
			Match(EVENT);
			State = 2834;
			Match(SESSION);
			State = 2835;
			// The name sits between keywords, so ON SERVER must follow it. A missing ON is
			// reported at Match(ON), after the name has been stored.
			_localctx.event_session_name = id_();
			State = 2836;
			Match(ON);
			State = 2837;
			Match(SERVER);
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

	public partial class Drop_fulltext_catalogContext : ParserRuleContext {
		/// <summary>
		/// Set from the only id_ call, which follows CATALOG.
		/// </summary>
		public IdContext catalog_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode FULLTEXT() { return GetToken(TSqlParser.FULLTEXT, 0); }
		public ITerminalNode CATALOG() { return GetToken(TSqlParser.CATALOG, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_fulltext_catalogContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_fulltext_catalog; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_fulltext_catalog(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Matches DROP FULLTEXT CATALOG followed by one name, with no optional parts.
	/// </summary>
	[RuleVersion(0)]
	public Drop_fulltext_catalogContext drop_fulltext_catalog() {
		Drop_fulltext_catalogContext _localctx = new Drop_fulltext_catalogContext(Context, State);
		EnterRule(_localctx, 224, RULE_drop_fulltext_catalog);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2839;
			Match(DROP);
			State = 2840;
			Match(FULLTEXT);
			State = 2841;
			Match(CATALOG);
			State = 2842;
			// The label takes whatever id_ returns. That rule builds its own context, which also
			// becomes a child of this one.
			_localctx.catalog_name = id_();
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

	public partial class Drop_fulltext_indexContext : ParserRuleContext {
		/// <summary>
		/// Always the last id_, parsed after the optional schema prefix.
		/// </summary>
		public IdContext table;
		/// <summary>
		/// Set only when prediction takes the schema-and-dot prefix. It stays null for an
		/// unqualified table.
		/// </summary>
		public IdContext schema;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode FULLTEXT() { return GetToken(TSqlParser.FULLTEXT, 0); }
		public ITerminalNode INDEX() { return GetToken(TSqlParser.INDEX, 0); }
		public ITerminalNode ON() { return GetToken(TSqlParser.ON, 0); }
		public IdContext[] id_() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id_(int i) {
			return GetRuleContext<IdContext>(i);
		}
		/// <summary>
		/// At most one DOT exists here, coming from the optional prefix.
		/// </summary>
		public ITerminalNode DOT() { return GetToken(TSqlParser.DOT, 0); }
		public Drop_fulltext_indexContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_fulltext_index; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_fulltext_index(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP FULLTEXT INDEX ON [schema.]table.
	/// </summary>
	[RuleVersion(0)]
	public Drop_fulltext_indexContext drop_fulltext_index() {
		Drop_fulltext_indexContext _localctx = new Drop_fulltext_indexContext(Context, State);
		EnterRule(_localctx, 226, RULE_drop_fulltext_index);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2844;
			Match(DROP);
			State = 2845;
			Match(FULLTEXT);
			State = 2846;
			Match(INDEX);
			State = 2847;
			Match(ON);
			State = 2851;
			ErrorHandler.Sync(this);
			// The schema and the table both begin with id_, so one token can't tell them apart.
			// AdaptivePredict looks further ahead and returns 1 when the input fits schema DOT
			// table. For ON dbo.t it returns 1 and schema becomes dbo. For ON t it returns another
			// value and the prefix is skipped.
			switch (Interpreter.AdaptivePredict(TokenStream, 197, Context)) {
			case 1:
				{
				State = 2848;
				_localctx.schema = id_();
				State = 2849;
				Match(DOT);
				}
				break;
			}
			State = 2853;
			// This is parsed on every path, so table is set unless an error stopped the rule
			// first.
			_localctx.table = id_();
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

	public partial class Drop_fulltext_stoplistContext : ParserRuleContext {
		/// <summary>
		/// Set from the id_ that follows STOPLIST.
		/// </summary>
		public IdContext stoplist_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode FULLTEXT() { return GetToken(TSqlParser.FULLTEXT, 0); }
		public ITerminalNode STOPLIST() { return GetToken(TSqlParser.STOPLIST, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_fulltext_stoplistContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_fulltext_stoplist; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_fulltext_stoplist(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Matches DROP FULLTEXT STOPLIST name. It has the same shape as drop_fulltext_catalog, with a
	/// different third keyword and label.
	/// </summary>
	[RuleVersion(0)]
	public Drop_fulltext_stoplistContext drop_fulltext_stoplist() {
		Drop_fulltext_stoplistContext _localctx = new Drop_fulltext_stoplistContext(Context, State);
		EnterRule(_localctx, 228, RULE_drop_fulltext_stoplist);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2855;
			Match(DROP);
			State = 2856;
			Match(FULLTEXT);
			State = 2857;
			Match(STOPLIST);
			State = 2858;
			_localctx.stoplist_name = id_();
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

	public partial class Drop_loginContext : ParserRuleContext {
		/// <summary>
		/// Set from the id_ that follows LOGIN.
		/// </summary>
		public IdContext login_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode LOGIN() { return GetToken(TSqlParser.LOGIN, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_loginContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_login; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_login(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// The shortest named form here: DROP LOGIN followed by one id_.
	/// </summary>
	[RuleVersion(0)]
	public Drop_loginContext drop_login() {
		Drop_loginContext _localctx = new Drop_loginContext(Context, State);
		EnterRule(_localctx, 230, RULE_drop_login);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2860;
			Match(DROP);
			State = 2861;
			Match(LOGIN);
			State = 2862;
			_localctx.login_name = id_();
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

	public partial class Drop_master_keyContext : ParserRuleContext {
		/// <summary>
		/// This context has no labels and no id_ accessor, since the statement carries no name.
		/// </summary>
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode MASTER() { return GetToken(TSqlParser.MASTER, 0); }
		public ITerminalNode KEY() { return GetToken(TSqlParser.KEY, 0); }
		public Drop_master_keyContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_master_key; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_master_key(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Matches exactly DROP MASTER KEY. Any tokens after KEY are left to the caller.
	/// </summary>
	[RuleVersion(0)]
	public Drop_master_keyContext drop_master_key() {
		Drop_master_keyContext _localctx = new Drop_master_keyContext(Context, State);
		EnterRule(_localctx, 232, RULE_drop_master_key);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2864;
			Match(DROP);
			State = 2865;
			Match(MASTER);
			State = 2866;
			Match(KEY);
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

	public partial class Drop_message_typeContext : ParserRuleContext {
		/// <summary>
		/// Set from the id_ that follows TYPE.
		/// </summary>
		public IdContext message_type_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode MESSAGE() { return GetToken(TSqlParser.MESSAGE, 0); }
		public ITerminalNode TYPE() { return GetToken(TSqlParser.TYPE, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_message_typeContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_message_type; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_message_type(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP MESSAGE TYPE name. TYPE is matched as its own token, so the name is the fourth
	/// element.
	/// </summary>
	[RuleVersion(0)]
	public Drop_message_typeContext drop_message_type() {
		Drop_message_typeContext _localctx = new Drop_message_typeContext(Context, State);
		EnterRule(_localctx, 234, RULE_drop_message_type);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2868;
			Match(DROP);
			State = 2869;
			Match(MESSAGE);
			State = 2870;
			Match(TYPE);
			State = 2871;
			_localctx.message_type_name = id_();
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

	public partial class Drop_partition_functionContext : ParserRuleContext {
		/// <summary>
		/// Set from the id_ that follows FUNCTION.
		/// </summary>
		public IdContext partition_function_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode PARTITION() { return GetToken(TSqlParser.PARTITION, 0); }
		public ITerminalNode FUNCTION() { return GetToken(TSqlParser.FUNCTION, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_partition_functionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_partition_function; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_partition_function(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP PARTITION FUNCTION name. It shares the DROP PARTITION start with
	/// drop_partition_scheme, and only the third keyword differs.
	/// </summary>
	[RuleVersion(0)]
	public Drop_partition_functionContext drop_partition_function() {
		Drop_partition_functionContext _localctx = new Drop_partition_functionContext(Context, State);
		EnterRule(_localctx, 236, RULE_drop_partition_function);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2873;
			Match(DROP);
			State = 2874;
			Match(PARTITION);
			State = 2875;
			Match(FUNCTION);
			State = 2876;
			_localctx.partition_function_name = id_();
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

	public partial class Drop_partition_schemeContext : ParserRuleContext {
		/// <summary>
		/// Set from the id_ that follows SCHEME.
		/// </summary>
		public IdContext partition_scheme_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode PARTITION() { return GetToken(TSqlParser.PARTITION, 0); }
		public ITerminalNode SCHEME() { return GetToken(TSqlParser.SCHEME, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_partition_schemeContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_partition_scheme; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_partition_scheme(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP PARTITION SCHEME name, a fixed four-step sequence.
	/// </summary>
	[RuleVersion(0)]
	public Drop_partition_schemeContext drop_partition_scheme() {
		Drop_partition_schemeContext _localctx = new Drop_partition_schemeContext(Context, State);
		EnterRule(_localctx, 238, RULE_drop_partition_scheme);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2878;
			Match(DROP);
			State = 2879;
			Match(PARTITION);
			State = 2880;
			Match(SCHEME);
			State = 2881;
			_localctx.partition_scheme_name = id_();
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

	public partial class Drop_queueContext : ParserRuleContext {
		/// <summary>
		/// Set only when decision 198 takes its prefix, otherwise null.
		/// </summary>
		public IdContext database_name;
		/// <summary>
		/// Set only when decision 199 takes its prefix, otherwise null.
		/// </summary>
		public IdContext schema_name;
		/// <summary>
		/// Always the final id_ of the statement.
		/// </summary>
		public IdContext queue_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode QUEUE() { return GetToken(TSqlParser.QUEUE, 0); }
		public IdContext[] id_() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id_(int i) {
			return GetRuleContext<IdContext>(i);
		}
		/// <summary>
		/// Holds up to two DOTs, one per prefix taken.
		/// </summary>
		public ITerminalNode[] DOT() { return GetTokens(TSqlParser.DOT); }
		public ITerminalNode DOT(int i) {
			return GetToken(TSqlParser.DOT, i);
		}
		public Drop_queueContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_queue; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_queue(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP QUEUE [database.][schema.]queue, deciding each optional prefix separately.
	/// </summary>
	[RuleVersion(0)]
	public Drop_queueContext drop_queue() {
		Drop_queueContext _localctx = new Drop_queueContext(Context, State);
		EnterRule(_localctx, 240, RULE_drop_queue);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2883;
			Match(DROP);
			State = 2884;
			Match(QUEUE);
			State = 2888;
			ErrorHandler.Sync(this);
			// First prefix: when prediction returns 1, a name and a dot are consumed as
			// database_name. For DROP QUEUE d.s.q this decision and the next both take their
			// prefix, giving d, s and q.
			switch (Interpreter.AdaptivePredict(TokenStream, 198, Context)) {
			case 1:
				{
				State = 2885;
				_localctx.database_name = id_();
				State = 2886;
				Match(DOT);
				}
				break;
			}
			State = 2893;
			ErrorHandler.Sync(this);
			// The second prefix is decided on its own after the first. A prefix that is skipped
			// leaves its label null.
			switch (Interpreter.AdaptivePredict(TokenStream, 199, Context)) {
			case 1:
				{
				State = 2890;
				_localctx.schema_name = id_();
				State = 2891;
				Match(DOT);
				}
				break;
			}
			State = 2895;
			// Parsed on every path, so at least one name follows QUEUE.
			_localctx.queue_name = id_();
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

	public partial class Drop_remote_service_bindingContext : ParserRuleContext {
		/// <summary>
		/// Set from the id_ that follows BINDING.
		/// </summary>
		public IdContext binding_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode REMOTE() { return GetToken(TSqlParser.REMOTE, 0); }
		public ITerminalNode SERVICE() { return GetToken(TSqlParser.SERVICE, 0); }
		public ITerminalNode BINDING() { return GetToken(TSqlParser.BINDING, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_remote_service_bindingContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_remote_service_binding; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_remote_service_binding(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses four keywords, DROP REMOTE SERVICE BINDING, then the binding name.
	/// </summary>
	[RuleVersion(0)]
	public Drop_remote_service_bindingContext drop_remote_service_binding() {
		Drop_remote_service_bindingContext _localctx = new Drop_remote_service_bindingContext(Context, State);
		EnterRule(_localctx, 242, RULE_drop_remote_service_binding);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2897;
			Match(DROP);
			State = 2898;
			Match(REMOTE);
			State = 2899;
			Match(SERVICE);
			State = 2900;
			Match(BINDING);
			State = 2901;
			_localctx.binding_name = id_();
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

	public partial class Drop_resource_poolContext : ParserRuleContext {
		/// <summary>
		/// Set from the id_ that follows POOL.
		/// </summary>
		public IdContext pool_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode RESOURCE() { return GetToken(TSqlParser.RESOURCE, 0); }
		public ITerminalNode POOL() { return GetToken(TSqlParser.POOL, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_resource_poolContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_resource_pool; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_resource_pool(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP RESOURCE POOL name with no optional parts.
	/// </summary>
	[RuleVersion(0)]
	public Drop_resource_poolContext drop_resource_pool() {
		Drop_resource_poolContext _localctx = new Drop_resource_poolContext(Context, State);
		EnterRule(_localctx, 244, RULE_drop_resource_pool);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2903;
			Match(DROP);
			State = 2904;
			Match(RESOURCE);
			State = 2905;
			Match(POOL);
			State = 2906;
			_localctx.pool_name = id_();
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

	public partial class Drop_db_roleContext : ParserRuleContext {
		public IdContext role_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode ROLE() { return GetToken(TSqlParser.ROLE, 0); }
		/// <summary>
		/// Returns null unless the IF EXISTS clause was present.
		/// </summary>
		public ITerminalNode IF() { return GetToken(TSqlParser.IF, 0); }
		public ITerminalNode EXISTS() { return GetToken(TSqlParser.EXISTS, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_db_roleContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_db_role; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_db_role(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP ROLE [IF EXISTS] name.
	/// </summary>
	[RuleVersion(0)]
	public Drop_db_roleContext drop_db_role() {
		Drop_db_roleContext _localctx = new Drop_db_roleContext(Context, State);
		EnterRule(_localctx, 246, RULE_drop_db_role);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2908;
			Match(DROP);
			State = 2909;
			Match(ROLE);
			State = 2912;
			ErrorHandler.Sync(this);
			// A single token of lookahead decides the clause. IF starts it, and EXISTS must then
			// follow, or Match(EXISTS) fails.
			if (TokenStream.LA(1) == IF) {
				{
				State = 2910;
				Match(IF);
				State = 2911;
				Match(EXISTS);
				}
			}
			State = 2914;
			_localctx.role_name = id_();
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

	public partial class Drop_routeContext : ParserRuleContext {
		/// <summary>
		/// Set from the id_ that follows ROUTE.
		/// </summary>
		public IdContext route_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode ROUTE() { return GetToken(TSqlParser.ROUTE, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_routeContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_route; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_route(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP ROUTE name, two keywords and one id_.
	/// </summary>
	[RuleVersion(0)]
	public Drop_routeContext drop_route() {
		Drop_routeContext _localctx = new Drop_routeContext(Context, State);
		EnterRule(_localctx, 248, RULE_drop_route);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2916;
			Match(DROP);
			State = 2917;
			Match(ROUTE);
			State = 2918;
			_localctx.route_name = id_();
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

	public partial class Drop_ruleContext : ParserRuleContext {
		public IdContext schema_name;
		public IdContext rule_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode RULE() { return GetToken(TSqlParser.RULE, 0); }
		/// <summary>
		/// These array accessors for IF and EXISTS return an empty or one-element array. The rule
		/// method matches at most one of each.
		/// </summary>
		public ITerminalNode[] IF() { return GetTokens(TSqlParser.IF); }
		public ITerminalNode IF(int i) {
			return GetToken(TSqlParser.IF, i);
		}
		public ITerminalNode[] EXISTS() { return GetTokens(TSqlParser.EXISTS); }
		public ITerminalNode EXISTS(int i) {
			return GetToken(TSqlParser.EXISTS, i);
		}
		public IdContext[] id_() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id_(int i) {
			return GetRuleContext<IdContext>(i);
		}
		public ITerminalNode DOT() { return GetToken(TSqlParser.DOT, 0); }
		/// <summary>
		/// At most one COMMA exists here, from the optional comma before the name.
		/// </summary>
		public ITerminalNode COMMA() { return GetToken(TSqlParser.COMMA, 0); }
		public Drop_ruleContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_rule; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_rule(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP RULE [IF EXISTS] [[,] [schema.]rule]. The whole name part is optional, so
	/// rule_name and schema_name can both be null on success.
	/// </summary>
	[RuleVersion(0)]
	public Drop_ruleContext drop_rule() {
		Drop_ruleContext _localctx = new Drop_ruleContext(Context, State);
		EnterRule(_localctx, 250, RULE_drop_rule);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2920;
			Match(DROP);
			State = 2921;
			Match(RULE);
			State = 2924;
			ErrorHandler.Sync(this);
			// Unlike drop_schema, this rule chooses the IF EXISTS clause by full prediction rather
			// than a plain IF test.
			switch (Interpreter.AdaptivePredict(TokenStream, 201, Context)) {
			case 1:
				{
				State = 2922;
				Match(IF);
				State = 2923;
				Match(EXISTS);
				}
				break;
			}
			State = 2935;
			ErrorHandler.Sync(this);
			// Decides whether any name follows at all. When prediction isn't 1, the rule ends
			// right after RULE or EXISTS.
			switch (Interpreter.AdaptivePredict(TokenStream, 204, Context)) {
			case 1:
				{
				State = 2927;
				ErrorHandler.Sync(this);
				// A comma before the name is matched only if present.
				if (TokenStream.LA(1) == COMMA) {
					{
					State = 2926;
					Match(COMMA);
					}
				}
				State = 2932;
				ErrorHandler.Sync(this);
				// Same schema-and-dot check as in drop_fulltext_index. DROP RULE dbo.r gives
				// schema_name dbo and rule_name r.
				switch (Interpreter.AdaptivePredict(TokenStream, 203, Context)) {
				case 1:
					{
					State = 2929;
					_localctx.schema_name = id_();
					State = 2930;
					Match(DOT);
					}
					break;
				}
				State = 2934;
				_localctx.rule_name = id_();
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

	public partial class Drop_schemaContext : ParserRuleContext {
		/// <summary>
		/// Set from the only id_, after the optional IF EXISTS.
		/// </summary>
		public IdContext schema_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode SCHEMA() { return GetToken(TSqlParser.SCHEMA, 0); }
		public ITerminalNode IF() { return GetToken(TSqlParser.IF, 0); }
		public ITerminalNode EXISTS() { return GetToken(TSqlParser.EXISTS, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_schemaContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_schema; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_schema(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP SCHEMA [IF EXISTS] name, choosing the clause by one-token lookahead as
	/// drop_db_role does.
	/// </summary>
	[RuleVersion(0)]
	public Drop_schemaContext drop_schema() {
		Drop_schemaContext _localctx = new Drop_schemaContext(Context, State);
		EnterRule(_localctx, 252, RULE_drop_schema);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2937;
			Match(DROP);
			State = 2938;
			Match(SCHEMA);
			State = 2941;
			ErrorHandler.Sync(this);
			if (TokenStream.LA(1) == IF) {
				{
				State = 2939;
				Match(IF);
				State = 2940;
				Match(EXISTS);
				}
			}
			State = 2943;
			_localctx.schema_name = id_();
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

	public partial class Drop_search_property_listContext : ParserRuleContext {
		/// <summary>
		/// Set from the id_ that follows LIST.
		/// </summary>
		public IdContext property_list_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode SEARCH() { return GetToken(TSqlParser.SEARCH, 0); }
		public ITerminalNode PROPERTY() { return GetToken(TSqlParser.PROPERTY, 0); }
		public ITerminalNode LIST() { return GetToken(TSqlParser.LIST, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_search_property_listContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_search_property_list; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_search_property_list(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses the four keywords DROP SEARCH PROPERTY LIST, then one name.
	/// </summary>
	[RuleVersion(0)]
	public Drop_search_property_listContext drop_search_property_list() {
		Drop_search_property_listContext _localctx = new Drop_search_property_listContext(Context, State);
		EnterRule(_localctx, 254, RULE_drop_search_property_list);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2945;
			Match(DROP);
			State = 2946;
			Match(SEARCH);
			State = 2947;
			Match(PROPERTY);
			State = 2948;
			Match(LIST);
			State = 2949;
			_localctx.property_list_name = id_();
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

	public partial class Drop_security_policyContext : ParserRuleContext {
		/// <summary>
		/// Set only when prediction takes the schema-and-dot prefix.
		/// </summary>
		public IdContext schema_name;
		/// <summary>
		/// Always the final id_ of the statement.
		/// </summary>
		public IdContext security_policy_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode SECURITY() { return GetToken(TSqlParser.SECURITY, 0); }
		public ITerminalNode POLICY() { return GetToken(TSqlParser.POLICY, 0); }
		public ITerminalNode[] IF() { return GetTokens(TSqlParser.IF); }
		public ITerminalNode IF(int i) {
			return GetToken(TSqlParser.IF, i);
		}
		public ITerminalNode[] EXISTS() { return GetTokens(TSqlParser.EXISTS); }
		public ITerminalNode EXISTS(int i) {
			return GetToken(TSqlParser.EXISTS, i);
		}
		public IdContext[] id_() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id_(int i) {
			return GetRuleContext<IdContext>(i);
		}
		public ITerminalNode DOT() { return GetToken(TSqlParser.DOT, 0); }
		public Drop_security_policyContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_security_policy; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_security_policy(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Combines the one-token IF EXISTS test with a predicted schema prefix. DROP SECURITY POLICY
	/// IF EXISTS s.p sets schema_name to s and security_policy_name to p.
	/// </summary>
	[RuleVersion(0)]
	public Drop_security_policyContext drop_security_policy() {
		Drop_security_policyContext _localctx = new Drop_security_policyContext(Context, State);
		EnterRule(_localctx, 256, RULE_drop_security_policy);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2951;
			Match(DROP);
			State = 2952;
			Match(SECURITY);
			State = 2953;
			Match(POLICY);
			State = 2956;
			ErrorHandler.Sync(this);
			if (TokenStream.LA(1) == IF) {
				{
				State = 2954;
				Match(IF);
				State = 2955;
				Match(EXISTS);
				}
			}
			State = 2961;
			ErrorHandler.Sync(this);
			// Both parts begin with id_, so prediction looks past the first name for a DOT.
			switch (Interpreter.AdaptivePredict(TokenStream, 207, Context)) {
			case 1:
				{
				State = 2958;
				_localctx.schema_name = id_();
				State = 2959;
				Match(DOT);
				}
				break;
			}
			State = 2963;
			_localctx.security_policy_name = id_();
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

	public partial class Drop_sequenceContext : ParserRuleContext {
		/// <summary>
		/// Set only when prediction takes the database prefix.
		/// </summary>
		public IdContext database_name;
		/// <summary>
		/// Set only when prediction takes the schema prefix.
		/// </summary>
		public IdContext schema_name;
		/// <summary>
		/// Set only when the optional name part is present.
		/// </summary>
		public IdContext sequence_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode SEQUENCE() { return GetToken(TSqlParser.SEQUENCE, 0); }
		public ITerminalNode[] IF() { return GetTokens(TSqlParser.IF); }
		public ITerminalNode IF(int i) {
			return GetToken(TSqlParser.IF, i);
		}
		public ITerminalNode[] EXISTS() { return GetTokens(TSqlParser.EXISTS); }
		public ITerminalNode EXISTS(int i) {
			return GetToken(TSqlParser.EXISTS, i);
		}
		public IdContext[] id_() {
			return GetRuleContexts<IdContext>();
		}
		public IdContext id_(int i) {
			return GetRuleContext<IdContext>(i);
		}
		public ITerminalNode[] DOT() { return GetTokens(TSqlParser.DOT); }
		public ITerminalNode DOT(int i) {
			return GetToken(TSqlParser.DOT, i);
		}
		/// <summary>
		/// At most one COMMA exists here, from the optional comma before the name.
		/// </summary>
		public ITerminalNode COMMA() { return GetToken(TSqlParser.COMMA, 0); }
		public Drop_sequenceContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_sequence; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_sequence(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP SEQUENCE [IF EXISTS] [[,] [database.][schema.]sequence]. The IF EXISTS clause
	/// and the whole name part are optional, and each is chosen by prediction.
	/// </summary>
	[RuleVersion(0)]
	public Drop_sequenceContext drop_sequence() {
		Drop_sequenceContext _localctx = new Drop_sequenceContext(Context, State);
		EnterRule(_localctx, 258, RULE_drop_sequence);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2965;
			Match(DROP);
			State = 2966;
			Match(SEQUENCE);
			State = 2969;
			ErrorHandler.Sync(this);
			switch (Interpreter.AdaptivePredict(TokenStream, 208, Context)) {
			case 1:
				{
				State = 2967;
				Match(IF);
				State = 2968;
				Match(EXISTS);
				}
				break;
			}
			State = 2985;
			ErrorHandler.Sync(this);
			// When prediction isn't 1, no name is parsed and all three labels stay null.
			switch (Interpreter.AdaptivePredict(TokenStream, 212, Context)) {
			case 1:
				{
				State = 2972;
				ErrorHandler.Sync(this);
				if (TokenStream.LA(1) == COMMA) {
					{
					State = 2971;
					Match(COMMA);
					}
				}
				State = 2977;
				ErrorHandler.Sync(this);
				// Database prefix: DROP SEQUENCE d.s.q takes this and the schema prefix, giving d,
				// s and q.
				switch (Interpreter.AdaptivePredict(TokenStream, 210, Context)) {
				case 1:
					{
					State = 2974;
					_localctx.database_name = id_();
					State = 2975;
					Match(DOT);
					}
					break;
				}
				State = 2982;
				ErrorHandler.Sync(this);
				// Schema prefix, decided after the database prefix. A skipped prefix leaves its
				// label null.
				switch (Interpreter.AdaptivePredict(TokenStream, 211, Context)) {
				case 1:
					{
					State = 2979;
					_localctx.schema_name = id_();
					State = 2980;
					Match(DOT);
					}
					break;
				}
				State = 2984;
				_localctx.sequence_name = id_();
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

	public partial class Drop_server_auditContext : ParserRuleContext {
		/// <summary>
		/// Set from the id_ that follows AUDIT.
		/// </summary>
		public IdContext audit_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode SERVER() { return GetToken(TSqlParser.SERVER, 0); }
		public ITerminalNode AUDIT() { return GetToken(TSqlParser.AUDIT, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_server_auditContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_server_audit; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_server_audit(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP SERVER AUDIT name. It shares its first three tokens with
	/// drop_server_audit_specification, which adds SPECIFICATION before the name.
	/// </summary>
	[RuleVersion(0)]
	public Drop_server_auditContext drop_server_audit() {
		Drop_server_auditContext _localctx = new Drop_server_auditContext(Context, State);
		EnterRule(_localctx, 260, RULE_drop_server_audit);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2987;
			Match(DROP);
			State = 2988;
			Match(SERVER);
			State = 2989;
			Match(AUDIT);
			State = 2990;
			_localctx.audit_name = id_();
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

	public partial class Drop_server_audit_specificationContext : ParserRuleContext {
		/// <summary>
		/// Set from the id_ that follows SPECIFICATION.
		/// </summary>
		public IdContext audit_specification_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode SERVER() { return GetToken(TSqlParser.SERVER, 0); }
		public ITerminalNode AUDIT() { return GetToken(TSqlParser.AUDIT, 0); }
		public ITerminalNode SPECIFICATION() { return GetToken(TSqlParser.SPECIFICATION, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_server_audit_specificationContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_server_audit_specification; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_server_audit_specification(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses the four keywords DROP SERVER AUDIT SPECIFICATION, then one name.
	/// </summary>
	[RuleVersion(0)]
	public Drop_server_audit_specificationContext drop_server_audit_specification() {
		Drop_server_audit_specificationContext _localctx = new Drop_server_audit_specificationContext(Context, State);
		EnterRule(_localctx, 262, RULE_drop_server_audit_specification);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2992;
			Match(DROP);
			State = 2993;
			Match(SERVER);
			State = 2994;
			Match(AUDIT);
			State = 2995;
			Match(SPECIFICATION);
			State = 2996;
			_localctx.audit_specification_name = id_();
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

	public partial class Drop_server_roleContext : ParserRuleContext {
		/// <summary>
		/// Set from the id_ that follows ROLE.
		/// </summary>
		public IdContext role_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode SERVER() { return GetToken(TSqlParser.SERVER, 0); }
		public ITerminalNode ROLE() { return GetToken(TSqlParser.ROLE, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_server_roleContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_server_role; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_server_role(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP SERVER ROLE name. Unlike drop_db_role, it has no IF EXISTS clause.
	/// </summary>
	[RuleVersion(0)]
	public Drop_server_roleContext drop_server_role() {
		Drop_server_roleContext _localctx = new Drop_server_roleContext(Context, State);
		EnterRule(_localctx, 264, RULE_drop_server_role);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 2998;
			Match(DROP);
			State = 2999;
			Match(SERVER);
			State = 3000;
			Match(ROLE);
			State = 3001;
			_localctx.role_name = id_();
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

	public partial class Drop_serviceContext : ParserRuleContext {
		/// <summary>
		/// Set from the id_ that follows SERVICE.
		/// </summary>
		public IdContext dropped_service_name;
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode SERVICE() { return GetToken(TSqlParser.SERVICE, 0); }
		public IdContext id_() {
			return GetRuleContext<IdContext>(0);
		}
		public Drop_serviceContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get => RULE_drop_service; }
		public override T Accept<T>(IParseTreeVisitor<T> visitor) {
			ITSqlParserVisitor<T> typedVisitor = visitor as ITSqlParserVisitor<T>;
			if (typedVisitor != null) return typedVisitor.VisitDrop_service(this);
			else return visitor.VisitChildren(this);
		}
	}

	/// <summary>
	/// Parses DROP SERVICE name, two keywords and one id_, with any mismatch handled by the shared
	/// catch-report-recover pattern.
	/// </summary>
	[RuleVersion(0)]
	public Drop_serviceContext drop_service() {
		Drop_serviceContext _localctx = new Drop_serviceContext(Context, State);
		EnterRule(_localctx, 266, RULE_drop_service);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 3003;
			Match(DROP);
			State = 3004;
			Match(SERVICE);
			State = 3005;
			_localctx.dropped_service_name = id_();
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
