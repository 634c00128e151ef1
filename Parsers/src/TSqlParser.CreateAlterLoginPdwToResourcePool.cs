/*
 * Parses T-SQL statements for logins, master keys, message types, partition functions and schemes,
 * remote service bindings and resource pools, building one context object per statement from the
 * token stream. Each rule method creates its context under the current parent and calls EnterRule.
 * It then matches tokens in sequence, choosing branches by one lookahead token (TokenStream.LA(1))
 * or by Interpreter.AdaptivePredict when a single token cannot decide. Meaningful tokens and
 * sub-rules land in named context fields, and the rest are found through accessors that search the
 * context's children. Every rule records, reports and recovers from a RecognitionException and
 * calls ExitRule in finally, so a context is always returned.
 */
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {
	public partial class Create_login_pdwContext : ParserRuleContext {
		/// <summary>
		/// Set from the id_ call right after CREATE LOGIN. It is also the only Id_Context child, so
		/// id_() returns the same node.
		/// </summary>
		public Id_Context loginName;
		/// <summary>
		/// Holds the STRING token after PASSWORD =. It stays null when the FROM WINDOWS branch is
		/// taken.
		/// </summary>
		public IToken password;
		/// <summary>
		/// Each token accessor returns the first child token of that type, or null when the chosen
		/// branch did not include it. For example, FROM() is null for the WITH PASSWORD form and
		/// WITH() is null for the FROM WINDOWS form.
		/// </summary>
		public ITerminalNode CREATE() { return GetToken(TSqlParser.CREATE, 0); }
		public ITerminalNode LOGIN() { return GetToken(TSqlParser.LOGIN, 0); }
		public ITerminalNode WITH() { return GetToken(TSqlParser.WITH, 0); }
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		public ITerminalNode PASSWORD() { return GetToken(TSqlParser.PASSWORD, 0); }
		public ITerminalNode MUST_CHANGE() { return GetToken(TSqlParser.MUST_CHANGE, 0); }
		public ITerminalNode CHECK_POLICY() { return GetToken(TSqlParser.CHECK_POLICY, 0); }
		public ITerminalNode ON() { return GetToken(TSqlParser.ON, 0); }
		public ITerminalNode OFF() { return GetToken(TSqlParser.OFF, 0); }
		public ITerminalNode FROM() { return GetToken(TSqlParser.FROM, 0); }
		public ITerminalNode WINDOWS() { return GetToken(TSqlParser.WINDOWS, 0); }
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public Create_login_pdwContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// RuleIndex ties this context to its rule, so the runtime can look up the rule name when
		/// printing trees or building error messages.
		/// </summary>
		public override int RuleIndex { get { return RULE_create_login_pdw; } }
		public override void EnterRule(IParseTreeListener listener) {
			// Casting with "as" means a listener that does not implement ITSqlParserListener is
			// skipped rather than causing an exception.
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_login_pdw(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_login_pdw(this);
		}
	}

	/// <summary>
	/// Matches CREATE LOGIN name followed by exactly one of two tails. The first is WITH PASSWORD =
	/// string, with optional MUST_CHANGE and CHECK_POLICY parts. The second is FROM WINDOWS.
	/// </summary>
	[RuleVersion(0)]
	public Create_login_pdwContext create_login_pdw() {
		// The new context is linked to the current Context as its parent and records the invoking
		// State, so the tree and error messages can place it.
		Create_login_pdwContext _localctx = new Create_login_pdwContext(Context, State);
		// EnterRule makes _localctx the current Context and notifies any attached parse listeners.
		// Every later Match adds its token as a child of this context.
		EnterRule(_localctx, 338, RULE_create_login_pdw);
		// _la caches a lookahead token type. It is re-read before every test because each Match or
		// Consume advances the stream.
		int _la;
		try {
			// EnterOuterAlt records that alternative 1, the rule's only top-level alternative, is
			// being parsed.
			EnterOuterAlt(_localctx, 1);
			{
			State = 4192; Match(CREATE);
			State = 4193; Match(LOGIN);
			State = 4194; _localctx.loginName = id_();
			// State is set to the decision point before Sync. If the next token fits no branch,
			// error recovery can then resynchronize against the tokens expected here.
			State = 4211;
			ErrorHandler.Sync(this);
			// One token decides the branch. WITH selects the password form and FROM selects the
			// Windows form. Any other token throws NoViableAltException, which the catch below
			// turns into a reported error; for example, CREATE LOGIN x followed by a semicolon
			// ends there.
			switch (TokenStream.LA(1)) {
			case WITH:
				{
				State = 4195; Match(WITH);
				State = 4196; Match(PASSWORD);
				State = 4197; Match(EQUAL);
				State = 4198; _localctx.password = Match(STRING);
				State = 4200;
				ErrorHandler.Sync(this);
				// MUST_CHANGE is optional. AdaptivePredict returns 1 only when the input should
				// enter it; any other result skips the block and leaves MUST_CHANGE() null.
				switch ( Interpreter.AdaptivePredict(TokenStream,418,Context) ) {
				case 1:
					{
					State = 4199; Match(MUST_CHANGE);
					}
					break;
				}
				State = 4207;
				ErrorHandler.Sync(this);
				// The CHECK_POLICY part is also optional. When present, it must come after
				// MUST_CHANGE with no comma between them, because these two decisions run in this
				// order.
				switch ( Interpreter.AdaptivePredict(TokenStream,420,Context) ) {
				case 1:
					{
					State = 4202; Match(CHECK_POLICY);
					State = 4203; Match(EQUAL);
					State = 4205;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					// The ON or OFF value is matched only when the next token is one of them;
					// otherwise parsing continues past the clause.
					if (_la==ON || _la==OFF) {
						{
						State = 4204;
						_la = TokenStream.LA(1);
						// This is a set match: ON and OFF are accepted by one test and taken with
						// Consume, while any other token goes to RecoverInline. Which value
						// appeared is read back through ON() or OFF().
						if ( !(_la==ON || _la==OFF) ) {
						ErrorHandler.RecoverInline(this);
						}
						else {
							ErrorHandler.ReportMatch(this);
						    Consume();
						}
						}
					}

					}
					break;
				}
				}
				break;
			case FROM:
				{
				State = 4209; Match(FROM);
				State = 4210; Match(WINDOWS);
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
			}
		}
		catch (RecognitionException re) {
			// Storing the exception on the context lets callers detect a failed parse by checking
			// exception. The method still returns the partly filled context.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			// Recover skips tokens until it reaches one that can follow this rule, so the caller's
			// parse can continue after a malformed statement.
			ErrorHandler.Recover(this, re);
		}
		finally {
			// ExitRule runs on both success and failure and restores the parent as the current
			// Context. Without it, later rules would be nested under this one.
			ExitRule();
		}
		return _localctx;
	}

	public partial class Alter_master_key_sql_serverContext : ParserRuleContext {
		/// <summary>
		/// Filled only by the ADD/DROP ... ENCRYPTION BY PASSWORD = string branch. It is null for
		/// the SERVICE MASTER KEY form and for the REGENERATE form.
		/// </summary>
		public IToken encryption_password;
		/// <summary>
		/// Filled only by the REGENERATE branch, where it holds the string after PASSWORD =.
		/// </summary>
		public IToken password;
		public ITerminalNode ALTER() { return GetToken(TSqlParser.ALTER, 0); }
		public ITerminalNode MASTER() { return GetToken(TSqlParser.MASTER, 0); }
		public ITerminalNode KEY() { return GetToken(TSqlParser.KEY, 0); }
		public ITerminalNode REGENERATE() { return GetToken(TSqlParser.REGENERATE, 0); }
		public ITerminalNode WITH() { return GetToken(TSqlParser.WITH, 0); }
		public ITerminalNode ENCRYPTION() { return GetToken(TSqlParser.ENCRYPTION, 0); }
		public ITerminalNode BY() { return GetToken(TSqlParser.BY, 0); }
		public ITerminalNode PASSWORD() { return GetToken(TSqlParser.PASSWORD, 0); }
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		public ITerminalNode ADD() { return GetToken(TSqlParser.ADD, 0); }
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode SERVICE() { return GetToken(TSqlParser.SERVICE, 0); }
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public ITerminalNode FORCE() { return GetToken(TSqlParser.FORCE, 0); }
		public Alter_master_key_sql_serverContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alter_master_key_sql_server; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterAlter_master_key_sql_server(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitAlter_master_key_sql_server(this);
		}
	}

	/// <summary>
	/// Matches ALTER MASTER KEY followed by one of two forms. The first is [FORCE] REGENERATE WITH
	/// ENCRYPTION BY PASSWORD = string. The second is ADD or DROP ENCRYPTION BY, followed by either
	/// SERVICE MASTER KEY or PASSWORD = string.
	/// </summary>
	[RuleVersion(0)]
	public Alter_master_key_sql_serverContext alter_master_key_sql_server() {
		Alter_master_key_sql_serverContext _localctx = new Alter_master_key_sql_serverContext(Context, State);
		EnterRule(_localctx, 340, RULE_alter_master_key_sql_server);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4213; Match(ALTER);
			State = 4214; Match(MASTER);
			State = 4215; Match(KEY);
			State = 4237;
			ErrorHandler.Sync(this);
			// FORCE and REGENERATE share one case because FORCE can appear only as a prefix of the
			// regenerate form.
			switch (TokenStream.LA(1)) {
			case FORCE:
			case REGENERATE:
				{
				State = 4217;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// FORCE is optional. When it is absent, the next token must already be REGENERATE,
				// or the Match below handles the mismatch.
				if (_la==FORCE) {
					{
					State = 4216; Match(FORCE);
					}
				}

				State = 4219; Match(REGENERATE);
				State = 4220; Match(WITH);
				State = 4221; Match(ENCRYPTION);
				State = 4222; Match(BY);
				State = 4223; Match(PASSWORD);
				State = 4224; Match(EQUAL);
				// The password string is the last token of the regenerate form, so the rule ends
				// right after it.
				State = 4225; _localctx.password = Match(STRING);
				}
				break;
			case ADD:
			case DROP:
				{
				State = 4226;
				_la = TokenStream.LA(1);
				// ADD and DROP are handled by one set test because both lead to the same
				// ENCRYPTION BY tail. Which keyword was used is found afterward through ADD() or
				// DROP().
				if ( !(_la==ADD || _la==DROP) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				State = 4227; Match(ENCRYPTION);
				State = 4228; Match(BY);
				State = 4235;
				ErrorHandler.Sync(this);
				// One token after BY decides the encryption source: SERVICE or PASSWORD. Any other
				// token throws NoViableAltException inside the try.
				switch (TokenStream.LA(1)) {
				case SERVICE:
					{
					// With SERVICE MASTER KEY, no string is matched, so both password fields stay
					// null. An example is ALTER MASTER KEY DROP ENCRYPTION BY SERVICE MASTER KEY.
					State = 4229; Match(SERVICE);
					State = 4230; Match(MASTER);
					State = 4231; Match(KEY);
					}
					break;
				case PASSWORD:
					{
					State = 4232; Match(PASSWORD);
					State = 4233; Match(EQUAL);
					// This field is distinct from password, so a consumer can tell which branch
					// supplied the string by which field is non-null.
					State = 4234; _localctx.encryption_password = Match(STRING);
					}
					break;
				default:
					throw new NoViableAltException(this);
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

	public partial class Create_master_key_sql_serverContext : ParserRuleContext {
		/// <summary>
		/// Set on every successful parse, because the ENCRYPTION BY PASSWORD part is required in
		/// this form.
		/// </summary>
		public IToken password;
		public ITerminalNode CREATE() { return GetToken(TSqlParser.CREATE, 0); }
		public ITerminalNode MASTER() { return GetToken(TSqlParser.MASTER, 0); }
		public ITerminalNode KEY() { return GetToken(TSqlParser.KEY, 0); }
		public ITerminalNode ENCRYPTION() { return GetToken(TSqlParser.ENCRYPTION, 0); }
		public ITerminalNode BY() { return GetToken(TSqlParser.BY, 0); }
		public ITerminalNode PASSWORD() { return GetToken(TSqlParser.PASSWORD, 0); }
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public Create_master_key_sql_serverContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_create_master_key_sql_server; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_master_key_sql_server(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_master_key_sql_server(this);
		}
	}

	/// <summary>
	/// Matches one fixed sequence with no choices: CREATE MASTER KEY ENCRYPTION BY PASSWORD =
	/// string. A wrong or missing token is handled by Match, which either repairs the stream inline
	/// or raises a RecognitionException caught below.
	/// </summary>
	[RuleVersion(0)]
	public Create_master_key_sql_serverContext create_master_key_sql_server() {
		Create_master_key_sql_serverContext _localctx = new Create_master_key_sql_serverContext(Context, State);
		EnterRule(_localctx, 342, RULE_create_master_key_sql_server);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4239; Match(CREATE);
			State = 4240; Match(MASTER);
			State = 4241; Match(KEY);
			State = 4242; Match(ENCRYPTION);
			State = 4243; Match(BY);
			State = 4244; Match(PASSWORD);
			State = 4245; Match(EQUAL);
			State = 4246; _localctx.password = Match(STRING);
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

	public partial class Alter_master_key_azure_sqlContext : ParserRuleContext {
		/// <summary>
		/// Filled by ADD ... BY PASSWORD = string and by DROP ... BY PASSWORD = string.
		/// </summary>
		public IToken encryption_password;
		/// <summary>
		/// Filled only by the REGENERATE branch.
		/// </summary>
		public IToken password;
		public ITerminalNode ALTER() { return GetToken(TSqlParser.ALTER, 0); }
		public ITerminalNode MASTER() { return GetToken(TSqlParser.MASTER, 0); }
		public ITerminalNode KEY() { return GetToken(TSqlParser.KEY, 0); }
		public ITerminalNode REGENERATE() { return GetToken(TSqlParser.REGENERATE, 0); }
		public ITerminalNode WITH() { return GetToken(TSqlParser.WITH, 0); }
		public ITerminalNode ENCRYPTION() { return GetToken(TSqlParser.ENCRYPTION, 0); }
		public ITerminalNode BY() { return GetToken(TSqlParser.BY, 0); }
		public ITerminalNode PASSWORD() { return GetToken(TSqlParser.PASSWORD, 0); }
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		public ITerminalNode ADD() { return GetToken(TSqlParser.ADD, 0); }
		public ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		public ITerminalNode SERVICE() { return GetToken(TSqlParser.SERVICE, 0); }
		public ITerminalNode FORCE() { return GetToken(TSqlParser.FORCE, 0); }
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public Alter_master_key_azure_sqlContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alter_master_key_azure_sql; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterAlter_master_key_azure_sql(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitAlter_master_key_azure_sql(this);
		}
	}

	/// <summary>
	/// Uses the same REGENERATE form as alter_master_key_sql_server, but ADD and DROP get separate
	/// branches. ADD accepts PASSWORD = string or SERVICE MASTER KEY, while DROP accepts only
	/// PASSWORD = string.
	/// </summary>
	[RuleVersion(0)]
	public Alter_master_key_azure_sqlContext alter_master_key_azure_sql() {
		Alter_master_key_azure_sqlContext _localctx = new Alter_master_key_azure_sqlContext(Context, State);
		EnterRule(_localctx, 344, RULE_alter_master_key_azure_sql);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4248; Match(ALTER);
			State = 4249; Match(MASTER);
			State = 4250; Match(KEY);
			State = 4278;
			ErrorHandler.Sync(this);
			// Each of FORCE/REGENERATE, ADD and DROP selects its own branch from this single
			// lookahead token.
			switch (TokenStream.LA(1)) {
			case FORCE:
			case REGENERATE:
				{
				State = 4252;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==FORCE) {
					{
					State = 4251; Match(FORCE);
					}
				}

				State = 4254; Match(REGENERATE);
				State = 4255; Match(WITH);
				State = 4256; Match(ENCRYPTION);
				State = 4257; Match(BY);
				State = 4258; Match(PASSWORD);
				State = 4259; Match(EQUAL);
				State = 4260; _localctx.password = Match(STRING);
				}
				break;
			// ADD has its own case here, unlike the combined ADD/DROP set test in the SQL Server
			// form, because its tail differs from DROP's.
			case ADD:
				{
				State = 4261; Match(ADD);
				State = 4262; Match(ENCRYPTION);
				State = 4263; Match(BY);
				State = 4270;
				ErrorHandler.Sync(this);
				switch (TokenStream.LA(1)) {
				// The order of the case labels has no effect, because each token selects exactly
				// one case.
				case PASSWORD:
					{
					State = 4267; Match(PASSWORD);
					State = 4268; Match(EQUAL);
					State = 4269; _localctx.encryption_password = Match(STRING);
					}
					break;
				case SERVICE:
					{
					State = 4264; Match(SERVICE);
					State = 4265; Match(MASTER);
					State = 4266; Match(KEY);
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				break;
			// DROP goes straight to PASSWORD after BY. So ALTER MASTER KEY DROP ENCRYPTION BY
			// SERVICE MASTER KEY is reported as an error at Match(PASSWORD) in this rule, while
			// the SQL Server form accepts it.
			case DROP:
				{
				State = 4272; Match(DROP);
				State = 4273; Match(ENCRYPTION);
				State = 4274; Match(BY);
				State = 4275; Match(PASSWORD);
				State = 4276; Match(EQUAL);
				State = 4277; _localctx.encryption_password = Match(STRING);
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

	public partial class Create_master_key_azure_sqlContext : ParserRuleContext {
		/// <summary>
		/// Null when the optional ENCRYPTION BY PASSWORD part is omitted.
		/// </summary>
		public IToken password;
		public ITerminalNode CREATE() { return GetToken(TSqlParser.CREATE, 0); }
		public ITerminalNode MASTER() { return GetToken(TSqlParser.MASTER, 0); }
		public ITerminalNode KEY() { return GetToken(TSqlParser.KEY, 0); }
		public ITerminalNode ENCRYPTION() { return GetToken(TSqlParser.ENCRYPTION, 0); }
		public ITerminalNode BY() { return GetToken(TSqlParser.BY, 0); }
		public ITerminalNode PASSWORD() { return GetToken(TSqlParser.PASSWORD, 0); }
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public Create_master_key_azure_sqlContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_create_master_key_azure_sql; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_master_key_azure_sql(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_master_key_azure_sql(this);
		}
	}

	/// <summary>
	/// Matches CREATE MASTER KEY with the ENCRYPTION BY PASSWORD = string part optional. That
	/// optional part is what separates it from create_master_key_sql_server.
	/// </summary>
	[RuleVersion(0)]
	public Create_master_key_azure_sqlContext create_master_key_azure_sql() {
		Create_master_key_azure_sqlContext _localctx = new Create_master_key_azure_sqlContext(Context, State);
		EnterRule(_localctx, 346, RULE_create_master_key_azure_sql);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4280; Match(CREATE);
			State = 4281; Match(MASTER);
			State = 4282; Match(KEY);
			State = 4288;
			ErrorHandler.Sync(this);
			// AdaptivePredict decides whether the password part follows. A result other than 1
			// ends the rule right after KEY, so CREATE MASTER KEY alone yields a context with
			// password null.
			switch ( Interpreter.AdaptivePredict(TokenStream,428,Context) ) {
			case 1:
				{
				State = 4283; Match(ENCRYPTION);
				State = 4284; Match(BY);
				State = 4285; Match(PASSWORD);
				State = 4286; Match(EQUAL);
				State = 4287; _localctx.password = Match(STRING);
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

	public partial class Alter_message_typeContext : ParserRuleContext {
		/// <summary>
		/// Always the first Id_Context child, so it equals id_(0).
		/// </summary>
		public Id_Context message_type_name;
		/// <summary>
		/// Set only in the VALID_XML branch, where it equals id_(1). It is null for NONE, EMPTY and
		/// WELL_FORMED_XML.
		/// </summary>
		public Id_Context schema_collection_name;
		public ITerminalNode ALTER() { return GetToken(TSqlParser.ALTER, 0); }
		public ITerminalNode MESSAGE() { return GetToken(TSqlParser.MESSAGE, 0); }
		public ITerminalNode TYPE() { return GetToken(TSqlParser.TYPE, 0); }
		public ITerminalNode VALIDATION() { return GetToken(TSqlParser.VALIDATION, 0); }
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		public ITerminalNode NONE() { return GetToken(TSqlParser.NONE, 0); }
		public ITerminalNode EMPTY() { return GetToken(TSqlParser.EMPTY, 0); }
		public ITerminalNode WELL_FORMED_XML() { return GetToken(TSqlParser.WELL_FORMED_XML, 0); }
		public ITerminalNode VALID_XML() { return GetToken(TSqlParser.VALID_XML, 0); }
		public ITerminalNode WITH() { return GetToken(TSqlParser.WITH, 0); }
		public ITerminalNode SCHEMA() { return GetToken(TSqlParser.SCHEMA, 0); }
		public ITerminalNode COLLECTION() { return GetToken(TSqlParser.COLLECTION, 0); }
		/// <summary>
		/// Returns every Id_Context child in order. It holds one element or two, depending on the
		/// validation branch.
		/// </summary>
		public List<Id_Context> id_() {
			return GetRuleContexts<Id_Context>();
		}
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		public Alter_message_typeContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alter_message_type; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterAlter_message_type(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitAlter_message_type(this);
		}
	}

	/// <summary>
	/// Matches ALTER MESSAGE TYPE name VALIDATION = one of four options. Only VALID_XML takes the
	/// trailing WITH SCHEMA COLLECTION name.
	/// </summary>
	[RuleVersion(0)]
	public Alter_message_typeContext alter_message_type() {
		Alter_message_typeContext _localctx = new Alter_message_typeContext(Context, State);
		EnterRule(_localctx, 348, RULE_alter_message_type);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4290; Match(ALTER);
			State = 4291; Match(MESSAGE);
			State = 4292; Match(TYPE);
			State = 4293; _localctx.message_type_name = id_();
			State = 4294; Match(VALIDATION);
			State = 4295; Match(EQUAL);
			State = 4304;
			ErrorHandler.Sync(this);
			// The keyword after EQUAL alone selects the branch. Any other token throws
			// NoViableAltException.
			switch (TokenStream.LA(1)) {
			case NONE:
				{
				State = 4296; Match(NONE);
				}
				break;
			case EMPTY:
				{
				State = 4297; Match(EMPTY);
				}
				break;
			case WELL_FORMED_XML:
				{
				State = 4298; Match(WELL_FORMED_XML);
				}
				break;
			case VALID_XML:
				{
				State = 4299; Match(VALID_XML);
				State = 4300; Match(WITH);
				State = 4301; Match(SCHEMA);
				State = 4302; Match(COLLECTION);
				State = 4303; _localctx.schema_collection_name = id_();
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

	public partial class Alter_partition_functionContext : ParserRuleContext {
		/// <summary>
		/// The only Id_Context child, also returned by id_().
		/// </summary>
		public Id_Context partition_function_name;
		public ITerminalNode ALTER() { return GetToken(TSqlParser.ALTER, 0); }
		public ITerminalNode PARTITION() { return GetToken(TSqlParser.PARTITION, 0); }
		public ITerminalNode FUNCTION() { return GetToken(TSqlParser.FUNCTION, 0); }
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		public ITerminalNode SPLIT() { return GetToken(TSqlParser.SPLIT, 0); }
		public ITerminalNode MERGE() { return GetToken(TSqlParser.MERGE, 0); }
		public ITerminalNode RANGE() { return GetToken(TSqlParser.RANGE, 0); }
		public ITerminalNode DECIMAL() { return GetToken(TSqlParser.DECIMAL, 0); }
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public Alter_partition_functionContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alter_partition_function; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterAlter_partition_function(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitAlter_partition_function(this);
		}
	}

	/// <summary>
	/// Matches ALTER PARTITION FUNCTION name ( ) followed by SPLIT or MERGE, then RANGE ( number ).
	/// </summary>
	[RuleVersion(0)]
	public Alter_partition_functionContext alter_partition_function() {
		Alter_partition_functionContext _localctx = new Alter_partition_functionContext(Context, State);
		EnterRule(_localctx, 350, RULE_alter_partition_function);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4306; Match(ALTER);
			State = 4307; Match(PARTITION);
			State = 4308; Match(FUNCTION);
			State = 4309; _localctx.partition_function_name = id_();
			State = 4310; Match(LR_BRACKET);
			// The parentheses after the name must be empty, because RR_BRACKET is matched directly
			// after LR_BRACKET.
			State = 4311; Match(RR_BRACKET);
			State = 4312;
			_la = TokenStream.LA(1);
			// SPLIT and MERGE share one set test because both are followed by the same RANGE part.
			// Which one appeared is read back through SPLIT() or MERGE().
			if ( !(_la==MERGE || _la==SPLIT) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
			}
			State = 4313; Match(RANGE);
			State = 4314; Match(LR_BRACKET);
			// The boundary value must be a single DECIMAL token; this rule accepts no other token
			// kind in that position.
			State = 4315; Match(DECIMAL);
			State = 4316; Match(RR_BRACKET);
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

	public partial class Alter_partition_schemeContext : ParserRuleContext {
		/// <summary>
		/// First Id_Context child, equal to id_(0).
		/// </summary>
		public Id_Context partition_scheme_name;
		/// <summary>
		/// Null when no file group follows NEXT USED; otherwise equal to id_(1).
		/// </summary>
		public Id_Context file_group_name;
		public ITerminalNode ALTER() { return GetToken(TSqlParser.ALTER, 0); }
		public ITerminalNode PARTITION() { return GetToken(TSqlParser.PARTITION, 0); }
		public ITerminalNode SCHEME() { return GetToken(TSqlParser.SCHEME, 0); }
		public ITerminalNode NEXT() { return GetToken(TSqlParser.NEXT, 0); }
		public ITerminalNode USED() { return GetToken(TSqlParser.USED, 0); }
		public List<Id_Context> id_() {
			return GetRuleContexts<Id_Context>();
		}
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		public Alter_partition_schemeContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alter_partition_scheme; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterAlter_partition_scheme(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitAlter_partition_scheme(this);
		}
	}

	/// <summary>
	/// Matches ALTER PARTITION SCHEME name NEXT USED with an optional trailing file group name.
	/// </summary>
	[RuleVersion(0)]
	public Alter_partition_schemeContext alter_partition_scheme() {
		Alter_partition_schemeContext _localctx = new Alter_partition_schemeContext(Context, State);
		EnterRule(_localctx, 352, RULE_alter_partition_scheme);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4318; Match(ALTER);
			State = 4319; Match(PARTITION);
			State = 4320; Match(SCHEME);
			State = 4321; _localctx.partition_scheme_name = id_();
			State = 4322; Match(NEXT);
			State = 4323; Match(USED);
			State = 4325;
			ErrorHandler.Sync(this);
			// AdaptivePredict decides whether a file group name follows. When it returns anything
			// but 1, the rule ends after USED.
			switch ( Interpreter.AdaptivePredict(TokenStream,430,Context) ) {
			case 1:
				{
				State = 4324; _localctx.file_group_name = id_();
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

	public partial class Alter_remote_service_bindingContext : ParserRuleContext {
		/// <summary>
		/// First Id_Context child, equal to id_(0).
		/// </summary>
		public Id_Context binding_name;
		/// <summary>
		/// Set only when USER = name follows WITH; it is then id_(1).
		/// </summary>
		public Id_Context user_name;
		public ITerminalNode ALTER() { return GetToken(TSqlParser.ALTER, 0); }
		public ITerminalNode REMOTE() { return GetToken(TSqlParser.REMOTE, 0); }
		public ITerminalNode SERVICE() { return GetToken(TSqlParser.SERVICE, 0); }
		public ITerminalNode BINDING() { return GetToken(TSqlParser.BINDING, 0); }
		public ITerminalNode WITH() { return GetToken(TSqlParser.WITH, 0); }
		public List<Id_Context> id_() {
			return GetRuleContexts<Id_Context>();
		}
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		public ITerminalNode USER() { return GetToken(TSqlParser.USER, 0); }
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		public ITerminalNode COMMA() { return GetToken(TSqlParser.COMMA, 0); }
		public ITerminalNode ANONYMOUS() { return GetToken(TSqlParser.ANONYMOUS, 0); }
		public ITerminalNode ON() { return GetToken(TSqlParser.ON, 0); }
		public ITerminalNode OFF() { return GetToken(TSqlParser.OFF, 0); }
		public Alter_remote_service_bindingContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_alter_remote_service_binding; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterAlter_remote_service_binding(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitAlter_remote_service_binding(this);
		}
	}

	/// <summary>
	/// Matches ALTER REMOTE SERVICE BINDING name WITH, then an optional USER = name and an optional
	/// , ANONYMOUS = ON|OFF, in that order.
	/// </summary>
	[RuleVersion(0)]
	public Alter_remote_service_bindingContext alter_remote_service_binding() {
		Alter_remote_service_bindingContext _localctx = new Alter_remote_service_bindingContext(Context, State);
		EnterRule(_localctx, 354, RULE_alter_remote_service_binding);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4327; Match(ALTER);
			State = 4328; Match(REMOTE);
			State = 4329; Match(SERVICE);
			State = 4330; Match(BINDING);
			State = 4331; _localctx.binding_name = id_();
			State = 4332; Match(WITH);
			State = 4336;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Both parts after WITH are optional and each is entered on one lookahead token. WITH
			// followed by neither USER nor COMMA ends the rule.
			if (_la==USER) {
				{
				State = 4333; Match(USER);
				State = 4334; Match(EQUAL);
				State = 4335; _localctx.user_name = id_();
				}
			}

			State = 4342;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// The ANONYMOUS part is entered only on a leading COMMA, even when USER was omitted.
			// For example, WITH , ANONYMOUS = OFF parses here, while WITH ANONYMOUS = OFF ends the
			// rule after WITH and leaves ANONYMOUS unread.
			if (_la==COMMA) {
				{
				State = 4338; Match(COMMA);
				State = 4339; Match(ANONYMOUS);
				State = 4340; Match(EQUAL);
				State = 4341;
				_la = TokenStream.LA(1);
				// ON and OFF are taken by one set test. Any other token goes to RecoverInline,
				// which may repair the stream or throw.
				if ( !(_la==ON || _la==OFF) ) {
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

	public partial class Create_remote_service_bindingContext : ParserRuleContext {
		/// <summary>
		/// The STRING token after TO SERVICE, and the only STRING this rule matches.
		/// </summary>
		public IToken remote_service_name;
		/// <summary>
		/// Always id_(0).
		/// </summary>
		public Id_Context binding_name;
		/// <summary>
		/// Set when AUTHORIZATION appears, and then it is id_(1).
		/// </summary>
		public Id_Context owner_name;
		/// <summary>
		/// Set when USER = appears. Its index in id_() is 1 or 2, depending on whether
		/// AUTHORIZATION was present.
		/// </summary>
		public Id_Context user_name;
		public ITerminalNode CREATE() { return GetToken(TSqlParser.CREATE, 0); }
		public ITerminalNode REMOTE() { return GetToken(TSqlParser.REMOTE, 0); }
		public ITerminalNode SERVICE() { return GetToken(TSqlParser.SERVICE, 0); }
		public ITerminalNode BINDING() { return GetToken(TSqlParser.BINDING, 0); }
		public ITerminalNode TO() { return GetToken(TSqlParser.TO, 0); }
		public List<Id_Context> id_() {
			return GetRuleContexts<Id_Context>();
		}
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		public ITerminalNode WITH() { return GetToken(TSqlParser.WITH, 0); }
		public ITerminalNode AUTHORIZATION() { return GetToken(TSqlParser.AUTHORIZATION, 0); }
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public ITerminalNode USER() { return GetToken(TSqlParser.USER, 0); }
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		public ITerminalNode COMMA() { return GetToken(TSqlParser.COMMA, 0); }
		public ITerminalNode ANONYMOUS() { return GetToken(TSqlParser.ANONYMOUS, 0); }
		public ITerminalNode ON() { return GetToken(TSqlParser.ON, 0); }
		public ITerminalNode OFF() { return GetToken(TSqlParser.OFF, 0); }
		public Create_remote_service_bindingContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_create_remote_service_binding; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_remote_service_binding(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_remote_service_binding(this);
		}
	}

	/// <summary>
	/// Matches CREATE REMOTE SERVICE BINDING name [AUTHORIZATION owner] TO SERVICE string WITH
	/// [USER = name] [, ANONYMOUS = ON|OFF].
	/// </summary>
	[RuleVersion(0)]
	public Create_remote_service_bindingContext create_remote_service_binding() {
		Create_remote_service_bindingContext _localctx = new Create_remote_service_bindingContext(Context, State);
		EnterRule(_localctx, 356, RULE_create_remote_service_binding);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4344; Match(CREATE);
			State = 4345; Match(REMOTE);
			State = 4346; Match(SERVICE);
			State = 4347; Match(BINDING);
			State = 4348; _localctx.binding_name = id_();
			State = 4351;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// A single AUTHORIZATION token decides the optional owner part. Without it, TO must
			// follow the binding name directly.
			if (_la==AUTHORIZATION) {
				{
				State = 4349; Match(AUTHORIZATION);
				State = 4350; _localctx.owner_name = id_();
				}
			}

			State = 4353; Match(TO);
			State = 4354; Match(SERVICE);
			// Unlike the alter form, this rule requires TO SERVICE and a string before WITH.
			State = 4355; _localctx.remote_service_name = Match(STRING);
			State = 4356; Match(WITH);
			State = 4360;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Worked case: for CREATE REMOTE SERVICE BINDING b TO SERVICE 's' WITH USER = u, id_()
			// holds b and u. owner_name is null, and user_name is id_(1).
			if (_la==USER) {
				{
				State = 4357; Match(USER);
				State = 4358; Match(EQUAL);
				State = 4359; _localctx.user_name = id_();
				}
			}

			State = 4366;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// As in the alter form, ANONYMOUS needs its leading comma. The ON/OFF choice is then
			// read through ON() or OFF().
			if (_la==COMMA) {
				{
				State = 4362; Match(COMMA);
				State = 4363; Match(ANONYMOUS);
				State = 4364; Match(EQUAL);
				State = 4365;
				_la = TokenStream.LA(1);
				if ( !(_la==ON || _la==OFF) ) {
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

	public partial class Create_resource_poolContext : ParserRuleContext {
		/// <summary>
		/// The only Id_Context child.
		/// </summary>
		public Id_Context pool_name;
		public ITerminalNode CREATE() { return GetToken(TSqlParser.CREATE, 0); }
		public ITerminalNode RESOURCE() { return GetToken(TSqlParser.RESOURCE, 0); }
		public ITerminalNode POOL() { return GetToken(TSqlParser.POOL, 0); }
		public ITerminalNode WITH() { return GetToken(TSqlParser.WITH, 0); }
		public ITerminalNode LR_BRACKET() { return GetToken(TSqlParser.LR_BRACKET, 0); }
		public ITerminalNode MIN_CPU_PERCENT() { return GetToken(TSqlParser.MIN_CPU_PERCENT, 0); }
		/// <summary>
		/// EQUAL() and COMMA() return only the first such token, although a full option list
		/// contains many of each.
		/// </summary>
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		public ITerminalNode COMMA() { return GetToken(TSqlParser.COMMA, 0); }
		public ITerminalNode MAX_CPU_PERCENT() { return GetToken(TSqlParser.MAX_CPU_PERCENT, 0); }
		public ITerminalNode CAP_CPU_PERCENT() { return GetToken(TSqlParser.CAP_CPU_PERCENT, 0); }
		public ITerminalNode AFFINITY() { return GetToken(TSqlParser.AFFINITY, 0); }
		public ITerminalNode SCHEDULER() { return GetToken(TSqlParser.SCHEDULER, 0); }
		/// <summary>
		/// Returns all DECIMAL tokens in input order. Option values are not stored in named fields,
		/// so their positions shift with the options present. For WITH (MIN_CPU_PERCENT = 10,
		/// MAX_CPU_PERCENT = 20), DECIMAL(0) is 10 and DECIMAL(1) is 20. Without MIN_CPU_PERCENT,
		/// the value 20 becomes DECIMAL(0).
		/// </summary>
		public List<ITerminalNode> DECIMAL() { return GetTokens(TSqlParser.DECIMAL); }
		public ITerminalNode DECIMAL(int i) {
			return GetToken(TSqlParser.DECIMAL, i);
		}
		public ITerminalNode RR_BRACKET() { return GetToken(TSqlParser.RR_BRACKET, 0); }
		public ITerminalNode MAX_MEMORY_PERCENT() { return GetToken(TSqlParser.MAX_MEMORY_PERCENT, 0); }
		public ITerminalNode MIN_MEMORY_PERCENT() { return GetToken(TSqlParser.MIN_MEMORY_PERCENT, 0); }
		public ITerminalNode MIN_IOPS_PER_VOLUME() { return GetToken(TSqlParser.MIN_IOPS_PER_VOLUME, 0); }
		public ITerminalNode MAX_IOPS_PER_VOLUME() { return GetToken(TSqlParser.MAX_IOPS_PER_VOLUME, 0); }
		public ITerminalNode MAX_PROCESSES() { return GetToken(TSqlParser.MAX_PROCESSES, 0); }
		public Create_resource_poolContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_create_resource_pool; } }
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_resource_pool(this);
		}
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_resource_pool(this);
		}
	}

	/// <summary>
	/// Matches CREATE RESOURCE POOL name with an optional WITH ( ... ) list. The list's options
	/// come in a fixed order: MIN_CPU_PERCENT, MAX_CPU_PERCENT, CAP_CPU_PERCENT, AFFINITY
	/// SCHEDULER, MIN_MEMORY_PERCENT, MAX_MEMORY_PERCENT, MIN_IOPS_PER_VOLUME, MAX_IOPS_PER_VOLUME.
	/// </summary>
	[RuleVersion(0)]
	public Create_resource_poolContext create_resource_pool() {
		Create_resource_poolContext _localctx = new Create_resource_poolContext(Context, State);
		EnterRule(_localctx, 358, RULE_create_resource_pool);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4368; Match(CREATE);
			State = 4369; Match(RESOURCE);
			State = 4370; Match(POOL);
			State = 4371; _localctx.pool_name = id_();
			State = 4474;
			ErrorHandler.Sync(this);
			// AdaptivePredict decides whether the WITH list follows at all. Any result but 1 ends
			// the rule after the pool name.
			switch ( Interpreter.AdaptivePredict(TokenStream,459,Context) ) {
			case 1:
				{
				State = 4372; Match(WITH);
				State = 4373; Match(LR_BRACKET);
				State = 4380;
				ErrorHandler.Sync(this);
				// Each option is an optional block with its own AdaptivePredict call, so any
				// subset may appear, but only in the order of these blocks. An option written out
				// of order cannot be matched by any block after it.
				switch ( Interpreter.AdaptivePredict(TokenStream,437,Context) ) {
				case 1:
					{
					State = 4375;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					// The comma before each option is optional, so commas are not required between
					// options. For example, WITH (MIN_CPU_PERCENT = 10 MAX_CPU_PERCENT = 20) and
					// WITH (, MIN_CPU_PERCENT = 10) both reach their option matches.
					if (_la==COMMA) {
						{
						State = 4374; Match(COMMA);
						}
					}

					State = 4377; Match(MIN_CPU_PERCENT);
					State = 4378; Match(EQUAL);
					State = 4379; Match(DECIMAL);
					}
					break;
				}
				State = 4388;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,439,Context) ) {
				case 1:
					{
					State = 4383;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==COMMA) {
						{
						State = 4382; Match(COMMA);
						}
					}

					State = 4385; Match(MAX_CPU_PERCENT);
					State = 4386; Match(EQUAL);
					State = 4387; Match(DECIMAL);
					}
					break;
				}
				State = 4396;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,441,Context) ) {
				case 1:
					{
					State = 4391;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==COMMA) {
						{
						State = 4390; Match(COMMA);
						}
					}

					State = 4393; Match(CAP_CPU_PERCENT);
					State = 4394; Match(EQUAL);
					State = 4395; Match(DECIMAL);
					}
					break;
				}
				State = 4439;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,450,Context) ) {
				case 1:
					{
					State = 4399;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==COMMA) {
						{
						State = 4398; Match(COMMA);
						}
					}

					State = 4401; Match(AFFINITY);
					State = 4402; Match(SCHEDULER);
					State = 4403; Match(EQUAL);
					State = 4437;
					ErrorHandler.Sync(this);
					// The affinity value is AUTO, a parenthesized list, or NUMANODE = a
					// parenthesized list, chosen by the single next token. Anything else throws
					// NoViableAltException.
					switch (TokenStream.LA(1)) {
					case AUTO:
						{
						State = 4404; Match(AUTO);
						}
						break;
					case LR_BRACKET:
						{
						State = 4405; Match(LR_BRACKET);
						State = 4415;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						// The do-while runs its body once before the test, so the list needs at
						// least one item. An empty list () cannot be matched.
						do {
							{
							State = 4407;
							ErrorHandler.Sync(this);
							_la = TokenStream.LA(1);
							if (_la==COMMA) {
								{
								State = 4406; Match(COMMA);
								}
							}

							State = 4413;
							ErrorHandler.Sync(this);
							// AdaptivePredict looks past the first DECIMAL to see whether TO
							// follows, choosing a single number (1) or a range (2). For (0 TO 3,
							// 8): the first pass sees 0 TO and takes the range. LA(1) is then
							// COMMA, so the loop repeats, matches the comma and takes 8 as a
							// single number. LA(1) is then RR_BRACKET, so the loop ends.
							switch ( Interpreter.AdaptivePredict(TokenStream,444,Context) ) {
							case 1:
								{
								State = 4409; Match(DECIMAL);
								}
								break;
							case 2:
								{
								State = 4410; Match(DECIMAL);
								State = 4411; Match(TO);
								State = 4412; Match(DECIMAL);
								}
								break;
							}
							}
							State = 4417;
							ErrorHandler.Sync(this);
							_la = TokenStream.LA(1);
						} while ( _la==DECIMAL || _la==COMMA );
						State = 4419; Match(RR_BRACKET);
						}
						break;
					case NUMANODE:
						{
						State = 4420; Match(NUMANODE);
						State = 4421; Match(EQUAL);
						State = 4422; Match(LR_BRACKET);
						State = 4432;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						// Same one-or-more item loop as the scheduler list, applied to the
						// NUMANODE values.
						do {
							{
							State = 4424;
							ErrorHandler.Sync(this);
							_la = TokenStream.LA(1);
							if (_la==COMMA) {
								{
								State = 4423; Match(COMMA);
								}
							}

							State = 4430;
							ErrorHandler.Sync(this);
							// Chooses a single number or a range, as in the scheduler list above.
							switch ( Interpreter.AdaptivePredict(TokenStream,447,Context) ) {
							case 1:
								{
								State = 4426; Match(DECIMAL);
								}
								break;
							case 2:
								{
								State = 4427; Match(DECIMAL);
								State = 4428; Match(TO);
								State = 4429; Match(DECIMAL);
								}
								break;
							}
							}
							State = 4434;
							ErrorHandler.Sync(this);
							_la = TokenStream.LA(1);
						} while ( _la==DECIMAL || _la==COMMA );
						State = 4436; Match(RR_BRACKET);
						}
						break;
					default:
						throw new NoViableAltException(this);
					}
					}
					break;
				}
				State = 4447;
				ErrorHandler.Sync(this);
				// The memory and IOPS options follow the same pattern as the CPU options: each is
				// optional, comes in a fixed position and may have a leading comma.
				switch ( Interpreter.AdaptivePredict(TokenStream,452,Context) ) {
				case 1:
					{
					State = 4442;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==COMMA) {
						{
						State = 4441; Match(COMMA);
						}
					}

					State = 4444; Match(MIN_MEMORY_PERCENT);
					State = 4445; Match(EQUAL);
					State = 4446; Match(DECIMAL);
					}
					break;
				}
				State = 4455;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,454,Context) ) {
				case 1:
					{
					State = 4450;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==COMMA) {
						{
						State = 4449; Match(COMMA);
						}
					}

					State = 4452; Match(MAX_MEMORY_PERCENT);
					State = 4453; Match(EQUAL);
					State = 4454; Match(DECIMAL);
					}
					break;
				}
				State = 4463;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,456,Context) ) {
				case 1:
					{
					State = 4458;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==COMMA) {
						{
						State = 4457; Match(COMMA);
						}
					}

					State = 4460; Match(MIN_IOPS_PER_VOLUME);
					State = 4461; Match(EQUAL);
					State = 4462; Match(DECIMAL);
					}
					break;
				}
				State = 4471;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The last option is decided by one lookahead token instead of AdaptivePredict.
				// Here a COMMA or MAX_IOPS_PER_VOLUME can only begin this part, because the only
				// other continuation is RR_BRACKET. A trailing comma before the closing bracket
				// therefore enters this part and is reported at Match(MAX_IOPS_PER_VOLUME).
				if (_la==MAX_IOPS_PER_VOLUME || _la==COMMA) {
					{
					State = 4466;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==COMMA) {
						{
						State = 4465; Match(COMMA);
						}
					}

					State = 4468; Match(MAX_IOPS_PER_VOLUME);
					State = 4469; Match(EQUAL);
					State = 4470; Match(DECIMAL);
					}
				}

				// Once WITH ( has been entered, the closing bracket is required even when no
				// option was matched.
				State = 4473; Match(RR_BRACKET);
				}
				break;
			}
			}
		}
		catch (RecognitionException re) {
			// The partly built context, holding whichever options were matched, is returned with
			// exception set, as in the other rules.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			ExitRule();
		}
		// Callers receive the context whether or not the WITH list was present. Checking WITH()
		// for null tells the two forms apart.
		return _localctx;
	}
}
