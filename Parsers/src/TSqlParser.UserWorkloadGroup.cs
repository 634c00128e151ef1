/*
 * Recognizes four T-SQL statements: CREATE USER, the Azure SQL data warehouse forms of CREATE
 * USER, ALTER USER for Azure SQL, and ALTER WORKLOAD GROUP. Each rule method creates its context,
 * registers it with EnterRule, and picks alternatives with the interpreter's adaptive prediction
 * or a one-token lookahead. Tokens are taken with Match or Consume, and named parts (identifiers
 * from id_(), single tokens) are stored in fields of the context. A recognition error is stored on
 * the context, reported and recovered from inside the method, and ExitRule runs in finally so the
 * rule stack stays balanced. Each State assignment records the current grammar position that
 * prediction and error recovery read.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {
	/// <summary>
	/// Parses CREATE USER in four forms that share the CREATE USER prefix, which is why the form is
	/// chosen by adaptive prediction rather than one token: a name with optional FOR/FROM LOGIN and
	/// WITH options; a principal or password user or external-provider principal; a name WITHOUT
	/// LOGIN or mapped to a certificate or asymmetric key; or a bare name.
	/// </summary>
	[RuleVersion(0)]
	public Create_userContext create_user() {
		Create_userContext _localctx = new Create_userContext(Context, State);
		// EnterRule makes this context current, so contexts from nested id_() calls become its
		// children; it must come before the first Match.
		EnterRule(_localctx, 414, RULE_create_user);
		int _la;
		try {
			int _alt;
			State = 5664;
			ErrorHandler.Sync(this);
			// The returned value is the number of the alternative to take, 1 to 4 in the order
			// they appear below.
			switch ( Interpreter.AdaptivePredict(TokenStream, UPDLOCK, Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 5518; Match(CREATE);
				State = 5519; Match(USER);
				State = 5520; _localctx.user_name = id_();
				State = 5524;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The FOR/FROM LOGIN clause is optional and detected by one token of lookahead; if
				// it is absent, login_name stays null.
				if (_la==FOR || _la==FROM) {
					{
					State = 5521;
					_la = TokenStream.LA(1);
					// FOR and FROM are accepted alike and no field records which one was used; on
					// any other token RecoverInline either repairs the input or throws a
					// RecognitionException, which the catch below handles.
					if ( !(_la==FOR || _la==FROM) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					State = 5522;
					Match(LOGIN);
					State = 5523;
					_localctx.login_name = id_();
					}
				}

				State = 5544;
				ErrorHandler.Sync(this);
				// Only prediction 1 enters the WITH clause; any other result skips it, leaving
				// schema_name null.
				switch ( Interpreter.AdaptivePredict(TokenStream, TIES, Context) ) {
				case 1:
					{
					State = 5526; Match(WITH);
					State = 5541;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream, THROW, Context);
					// Prediction 1 parses one more option and 2 ends the loop, as does an invalid
					// prediction; the loop can run zero times. Each option may start with its own
					// comma, so "WITH DEFAULT_SCHEMA = s, SYSTEM_USER = ON" takes two passes, and
					// the second pass consumes the comma.
					while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
						if ( _alt==1 ) {
							{
							State = 5539;
							ErrorHandler.Sync(this);
							switch ( Interpreter.AdaptivePredict(TokenStream, TEXTIMAGE_ON, Context) ) {
							case 1:
								{
								State = 5528;
								ErrorHandler.Sync(this);
								_la = TokenStream.LA(1);
								if (_la==COMMA) {
									{
									State = 5527; Match(COMMA);
									}
								}

								State = 5530; Match(DEFAULT_SCHEMA);
								State = 5531; Match(EQUAL);
								// If DEFAULT_SCHEMA appears more than once, each pass overwrites
								// schema_name and the last one is kept.
								State = 5532; _localctx.schema_name = id_();
								}
								break;
							case 2:
								{
								State = 5534;
								ErrorHandler.Sync(this);
								_la = TokenStream.LA(1);
								if (_la==COMMA) {
									{
									State = 5533; Match(COMMA);
									}
								}

								State = 5536; Match(SYSTEM_USER);
								State = 5537; Match(EQUAL);
								State = 5538;
								_la = TokenStream.LA(1);
								// Only ON or OFF is accepted after SYSTEM_USER =, and the chosen
								// token is not stored in a field.
								if ( !(_la==OFF || _la==ON) ) {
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
						State = 5543;
						ErrorHandler.Sync(this);
						_alt = Interpreter.AdaptivePredict(TokenStream, THROW, Context);
					}
					}
					break;
				}
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 5546; Match(CREATE);
				State = 5547; Match(USER);
				State = 5628;
				ErrorHandler.Sync(this);
				// Three sub-forms: a principal name with optional WITH options, a name WITH
				// PASSWORD plus options, or a principal FROM EXTERNAL PROVIDER.
				switch ( Interpreter.AdaptivePredict(TokenStream, UNBOUNDED, Context) ) {
				case 1:
					{
					State = 5548; _localctx.windows_principal = id_();
					State = 5583;
					ErrorHandler.Sync(this);
					// The WITH option list is optional here; without it only windows_principal is
					// set.
					switch ( Interpreter.AdaptivePredict(TokenStream, TRIPLE_DES, Context) ) {
					case 1:
						{
						State = 5549; Match(WITH);
						State = 5580;
						ErrorHandler.Sync(this);
						_alt = Interpreter.AdaptivePredict(TokenStream, TRANSFORM_NOISE_WORDS, Context);
						while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
							if ( _alt==1 ) {
								{
								State = 5578;
								ErrorHandler.Sync(this);
								// Four options may repeat in any order: DEFAULT_SCHEMA,
								// DEFAULT_LANGUAGE, SID and SYSTEM_USER.
								switch ( Interpreter.AdaptivePredict(TokenStream, TRACKING, Context) ) {
								case 1:
									{
									State = 5551;
									ErrorHandler.Sync(this);
									_la = TokenStream.LA(1);
									if (_la==COMMA) {
										{
										State = 5550; Match(COMMA);
										}
									}

									State = 5553; Match(DEFAULT_SCHEMA);
									State = 5554; Match(EQUAL);
									State = 5555; _localctx.schema_name = id_();
									}
									break;
								case 2:
									{
									State = 5557;
									ErrorHandler.Sync(this);
									_la = TokenStream.LA(1);
									if (_la==COMMA) {
										{
										State = 5556; Match(COMMA);
										}
									}

									State = 5559; Match(DEFAULT_LANGUAGE);
									State = 5560; Match(EQUAL);
									State = 5564;
									ErrorHandler.Sync(this);
									// The language value is either the NONE keyword, a DECIMAL
									// token, or an identifier; only the identifier is kept, in
									// language_name_or_alias.
									switch ( Interpreter.AdaptivePredict(TokenStream, TIMER, Context) ) {
									case 1:
										{
										State = 5561; Match(NONE);
										}
										break;
									case 2:
										{
										State = 5562; Match(DECIMAL);
										}
										break;
									case 3:
										{
										State = 5563; _localctx.language_name_or_alias = id_();
										}
										break;
									}
									}
									break;
								case 3:
									{
									State = 5567;
									ErrorHandler.Sync(this);
									_la = TokenStream.LA(1);
									if (_la==COMMA) {
										{
										State = 5566; Match(COMMA);
										}
									}

									State = 5569; Match(SID);
									State = 5570; Match(EQUAL);
									// SID takes a BINARY token, which is matched but stored in no
									// field.
									State = 5571; Match(BINARY);
									}
									break;
								case 4:
									{
									State = 5573;
									ErrorHandler.Sync(this);
									_la = TokenStream.LA(1);
									if (_la==COMMA) {
										{
										State = 5572; Match(COMMA);
										}
									}

									State = 5575; Match(SYSTEM_USER);
									State = 5576; Match(EQUAL);
									State = 5577;
									_la = TokenStream.LA(1);
									if ( !(_la==OFF || _la==ON) ) {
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
							State = 5582;
							ErrorHandler.Sync(this);
							_alt = Interpreter.AdaptivePredict(TokenStream, TRANSFORM_NOISE_WORDS, Context);
						}
						}
						break;
					}
					}
					break;
				case 2:
					{
					State = 5585; _localctx.user_name = id_();
					State = 5586; Match(WITH);
					State = 5587; Match(PASSWORD);
					State = 5588; Match(EQUAL);
					// The password is kept as the raw STRING token, quotes included as the lexer
					// produced them, in the password field.
					State = 5589; _localctx.password = Match(STRING);
					State = 5620;
					ErrorHandler.Sync(this);
					// These options follow the required PASSWORD clause, so in "WITH PASSWORD =
					// 'p', DEFAULT_SCHEMA = dbo" the first loop pass consumes the comma before
					// DEFAULT_SCHEMA.
					_alt = Interpreter.AdaptivePredict(TokenStream, TYPE_WARNING, Context);
					while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
						if ( _alt==1 ) {
							{
							State = 5618;
							ErrorHandler.Sync(this);
							switch ( Interpreter.AdaptivePredict(TokenStream, TYPE, Context) ) {
							case 1:
								{
								State = 5591;
								ErrorHandler.Sync(this);
								_la = TokenStream.LA(1);
								if (_la==COMMA) {
									{
									State = 5590; Match(COMMA);
									}
								}

								State = 5593; Match(DEFAULT_SCHEMA);
								State = 5594; Match(EQUAL);
								State = 5595; _localctx.schema_name = id_();
								}
								break;
							case 2:
								{
								State = 5597;
								ErrorHandler.Sync(this);
								_la = TokenStream.LA(1);
								if (_la==COMMA) {
									{
									State = 5596; Match(COMMA);
									}
								}

								State = 5599; Match(DEFAULT_LANGUAGE);
								State = 5600; Match(EQUAL);
								State = 5604;
								ErrorHandler.Sync(this);
								// The same three-way language choice as in the principal form,
								// using its own decision point.
								switch ( Interpreter.AdaptivePredict(TokenStream, TRY, Context) ) {
								case 1:
									{
									State = 5601; Match(NONE);
									}
									break;
								case 2:
									{
									State = 5602; Match(DECIMAL);
									}
									break;
								case 3:
									{
									State = 5603; _localctx.language_name_or_alias = id_();
									}
									break;
								}
								}
								break;
							case 3:
								{
								State = 5607;
								ErrorHandler.Sync(this);
								_la = TokenStream.LA(1);
								if (_la==COMMA) {
									{
									State = 5606; Match(COMMA);
									}
								}

								State = 5609; Match(SID);
								State = 5610; Match(EQUAL);
								State = 5611; Match(BINARY);
								}
								break;
							case 4:
								{
								State = 5613;
								ErrorHandler.Sync(this);
								_la = TokenStream.LA(1);
								if (_la==COMMA) {
									{
									State = 5612; Match(COMMA);
									}
								}

								State = 5615; Match(SYSTEM_USER);
								State = 5616; Match(EQUAL);
								State = 5617;
								_la = TokenStream.LA(1);
								if ( !(_la==OFF || _la==ON) ) {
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
						State = 5622;
						ErrorHandler.Sync(this);
						_alt = Interpreter.AdaptivePredict(TokenStream, TYPE_WARNING, Context);
					}
					}
					break;
				case 3:
					{
					// This form has no WITH options; the statement ends after PROVIDER.
					State = 5623; _localctx.Azure_Active_Directory_principal = id_();
					State = 5624; Match(FROM);
					State = 5625; Match(EXTERNAL);
					State = 5626; Match(PROVIDER);
					}
					break;
				}
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 5630; Match(CREATE);
				State = 5631; Match(USER);
				State = 5632; _localctx.user_name = id_();
				State = 5659;
				ErrorHandler.Sync(this);
				// Three sub-forms after the user name: WITHOUT LOGIN with optional options,
				// FOR/FROM CERTIFICATE, or FOR/FROM ASYMMETRIC KEY.
				switch ( Interpreter.AdaptivePredict(TokenStream, UOW, Context) ) {
				case 1:
					{
					State = 5633; Match(WITHOUT);
					State = 5634; Match(LOGIN);
					State = 5649;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream, UNMASK, Context);
					// Only DEFAULT_SCHEMA and SYSTEM_USER are accepted in this loop, each with an
					// optional leading comma; zero passes are allowed.
					while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
						if ( _alt==1 ) {
							{
							State = 5647;
							ErrorHandler.Sync(this);
							switch ( Interpreter.AdaptivePredict(TokenStream, UNLIMITED, Context) ) {
							case 1:
								{
								State = 5636;
								ErrorHandler.Sync(this);
								_la = TokenStream.LA(1);
								if (_la==COMMA) {
									{
									State = 5635; Match(COMMA);
									}
								}

								State = 5638; Match(DEFAULT_SCHEMA);
								State = 5639; Match(EQUAL);
								State = 5640; _localctx.schema_name = id_();
								}
								break;
							case 2:
								{
								State = 5642;
								ErrorHandler.Sync(this);
								_la = TokenStream.LA(1);
								if (_la==COMMA) {
									{
									State = 5641; Match(COMMA);
									}
								}

								State = 5644; Match(SYSTEM_USER);
								State = 5645; Match(EQUAL);
								State = 5646;
								_la = TokenStream.LA(1);
								if ( !(_la==OFF || _la==ON) ) {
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
						State = 5651;
						ErrorHandler.Sync(this);
						_alt = Interpreter.AdaptivePredict(TokenStream, UNMASK, Context);
					}
					}
					break;
				case 2:
					{
					State = 5652;
					_la = TokenStream.LA(1);
					// FOR and FROM are interchangeable before CERTIFICATE; the certificate name
					// goes to cert_name.
					if ( !(_la==FOR || _la==FROM) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					State = 5653; Match(CERTIFICATE);
					State = 5654; _localctx.cert_name = id_();
					}
					break;
				case 3:
					{
					State = 5655;
					_la = TokenStream.LA(1);
					// Same FOR/FROM set match, followed by ASYMMETRIC KEY and the key name in
					// asym_key_name.
					if ( !(_la==FOR || _la==FROM) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					State = 5656; Match(ASYMMETRIC);
					State = 5657; Match(KEY);
					State = 5658; _localctx.asym_key_name = id_();
					}
					break;
				}
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				// Bare form: only user_name is set, and every optional field of the context stays
				// null.
				State = 5661; Match(CREATE);
				State = 5662; Match(USER);
				State = 5663; _localctx.user_name = id_();
				}
				break;
			}
		}
		catch (RecognitionException re) {
			// The exception is kept on the context so callers can tell a partially parsed
			// statement apart, and Recover skips tokens so parsing can continue after the
			// statement.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// ExitRule pops this context whether the rule succeeded or failed.
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Parses the two Azure SQL data warehouse forms of CREATE USER. The first takes a name, then
	/// either FOR/FROM LOGIN with a login name or WITHOUT LOGIN, then an optional WITH
	/// DEFAULT_SCHEMA. The second takes a principal FROM EXTERNAL PROVIDER and an optional WITH
	/// DEFAULT_SCHEMA. Unlike create_user there is no repeating option list, so at most one schema
	/// is set.
	/// </summary>
	[RuleVersion(0)]
	public Create_user_azure_sql_dwContext create_user_azure_sql_dw() {
		Create_user_azure_sql_dwContext _localctx = new Create_user_azure_sql_dwContext(Context, State);
		EnterRule(_localctx, 416, RULE_create_user_azure_sql_dw);
		int _la;
		try {
			State = 5694;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, VALUE, Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 5666; Match(CREATE);
				State = 5667; Match(USER);
				State = 5668; _localctx.user_name = id_();
				State = 5674;
				ErrorHandler.Sync(this);
				// This switch has no default, so if the prediction is neither 1 nor 2 no login
				// clause is parsed and login_name stays null.
				switch ( Interpreter.AdaptivePredict(TokenStream, USING, Context) ) {
				case 1:
					{
					State = 5669;
					_la = TokenStream.LA(1);
					// Either FOR or FROM introduces the login mapping; the keyword itself is not
					// stored.
					if ( !(_la==FOR || _la==FROM) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					State = 5670; Match(LOGIN);
					State = 5671; _localctx.login_name = id_();
					}
					break;
				case 2:
					{
					State = 5672; Match(WITHOUT);
					State = 5673; Match(LOGIN);
					}
					break;
				}
				State = 5680;
				ErrorHandler.Sync(this);
				// The WITH DEFAULT_SCHEMA clause is optional; when skipped, schema_name is null.
				switch ( Interpreter.AdaptivePredict(TokenStream, VALID_XML, Context) ) {
				case 1:
					{
					State = 5676; Match(WITH);
					State = 5677; Match(DEFAULT_SCHEMA);
					State = 5678; Match(EQUAL);
					State = 5679; _localctx.schema_name = id_();
					}
					break;
				}
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 5682; Match(CREATE);
				State = 5683; Match(USER);
				State = 5684; _localctx.Azure_Active_Directory_principal = id_();
				State = 5685; Match(FROM);
				State = 5686; Match(EXTERNAL);
				State = 5687; Match(PROVIDER);
				State = 5692;
				ErrorHandler.Sync(this);
				// The optional schema for the external-provider form uses its own decision point
				// but the same syntax as the first form.
				switch ( Interpreter.AdaptivePredict(TokenStream, VALIDATION, Context) ) {
				case 1:
					{
					State = 5688; Match(WITH);
					State = 5689; Match(DEFAULT_SCHEMA);
					State = 5690; Match(EQUAL);
					State = 5691; _localctx.schema_name = id_();
					}
					break;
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
	/// Parses ALTER USER name WITH followed by one or more options: NAME, DEFAULT_SCHEMA, LOGIN and
	/// SYSTEM_USER, each with an optional leading comma, in any order. The do-while requires at
	/// least one option, unlike the option loops in create_user.
	/// </summary>
	[RuleVersion(0)]
	public Alter_user_azure_sqlContext alter_user_azure_sql() {
		Alter_user_azure_sqlContext _localctx = new Alter_user_azure_sqlContext(Context, State);
		EnterRule(_localctx, 418, RULE_alter_user_azure_sql);
		int _la;
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 5696; Match(ALTER);
			State = 5697; Match(USER);
			State = 5698; _localctx.username = id_();
			State = 5699; Match(WITH);
			State = 5724;
			ErrorHandler.Sync(this);
			// Starting with 1 forces the first pass, so at least one option must follow WITH.
			_alt = 1;
			do {
				// Only 1 reaches the option parser; any other value that gets past the loop
				// condition throws NoViableAltException, which the catch below records and
				// recovers from.
				switch (_alt) {
				case 1:
					{
					State = 5724;
					ErrorHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(TokenStream, VIEWS, Context) ) {
					case 1:
						{
						State = 5701;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						if (_la==COMMA) {
							{
							State = 5700; Match(COMMA);
							}
						}

						State = 5703; Match(NAME);
						State = 5704; Match(EQUAL);
						// A repeated NAME option overwrites newusername, and the last one wins;
						// schema_name and loginame behave the same way.
						State = 5705; _localctx.newusername = id_();
						}
						break;
					case 2:
						{
						State = 5707;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						if (_la==COMMA) {
							{
							State = 5706; Match(COMMA);
							}
						}

						State = 5709; Match(DEFAULT_SCHEMA);
						State = 5710; Match(EQUAL);
						State = 5711; _localctx.schema_name = id_();
						}
						break;
					case 3:
						{
						State = 5713;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						if (_la==COMMA) {
							{
							State = 5712; Match(COMMA);
							}
						}

						State = 5715; Match(LOGIN);
						State = 5716; Match(EQUAL);
						State = 5717; _localctx.loginame = id_();
						}
						break;
					case 4:
						{
						State = 5719;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						if (_la==COMMA) {
							{
							State = 5718; Match(COMMA);
							}
						}

						State = 5721; Match(SYSTEM_USER);
						State = 5722; Match(EQUAL);
						State = 5723;
						_la = TokenStream.LA(1);
						// The new SYSTEM_USER setting must be ON or OFF and is not stored in a
						// field.
						if ( !(_la==OFF || _la==ON) ) {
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
					break;
				default:
					throw new NoViableAltException(this);
				}
				State = 5726;
				ErrorHandler.Sync(this);
				// After each option, prediction 2 or an invalid result ends the list; 1 parses
				// another option.
				_alt = Interpreter.AdaptivePredict(TokenStream, WAIT, Context);
			} while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER );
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
	/// Parses ALTER WORKLOAD GROUP with a group name or DEFAULT, an optional parenthesized WITH
	/// list of resource settings, and an optional USING clause that names a pool or DEFAULT.
	/// Numeric settings are stored as DECIMAL tokens; their text is not converted or range-checked
	/// here.
	/// </summary>
	[RuleVersion(0)]
	public Alter_workload_groupContext alter_workload_group() {
		Alter_workload_groupContext _localctx = new Alter_workload_groupContext(Context, State);
		EnterRule(_localctx, 420, RULE_alter_workload_group);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 5728; Match(ALTER);
			State = 5729; Match(WORKLOAD);
			State = 5730; Match(GROUP);
			State = 5733;
			ErrorHandler.Sync(this);
			// Prediction 1 stores the identifier in workload_group_group_name; prediction 2 takes
			// the DEFAULT keyword, leaving that field null.
			switch ( Interpreter.AdaptivePredict(TokenStream, WEEKS, Context) ) {
			case 1:
				{
				State = 5731; _localctx.workload_group_group_name = id_();
				}
				break;
			case 2:
				{
				State = 5732; Match(DEFAULT);
				}
				break;
			}
			State = 5766;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, XLOCK, Context) ) {
			case 1:
				{
				State = 5735; Match(WITH);
				State = 5736; Match(LR_BRACKET);
				State = 5761;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The do-while requires at least one setting inside the brackets; after each one,
				// one token of lookahead decides whether another follows.
				do {
					{
					State = 5761;
					ErrorHandler.Sync(this);
					// Only the two REQUEST_MAX_... settings accept a leading comma in this rule;
					// IMPORTANCE, REQUEST_MEMORY_GRANT_TIMEOUT_SEC, MAX_DOP and GROUP_MAX_REQUESTS
					// start directly with their keyword.
					switch ( Interpreter.AdaptivePredict(TokenStream, WORK, Context) ) {
					case 1:
						{
						State = 5737; Match(IMPORTANCE);
						State = 5738; Match(EQUAL);
						State = 5739;
						_la = TokenStream.LA(1);
						// Set membership test: subtract the base token type, use & ~0x3f to check
						// that the offset is in 0..63, then test that bit of the 64-bit mask. For
						// example, a token type of 385 gives offset 5 and passes only if bit 5 is
						// set, while a type below 380 gives a negative offset that fails the range
						// check.
						if ( !(((((_la - 380)) & ~0x3f) == 0 && ((1L << (_la - 380)) & -9223301668110598143L) != 0)) ) {
						ErrorHandler.RecoverInline(this);
						}
						else {
							ErrorHandler.ReportMatch(this);
						    Consume();
						}
						}
						break;
					case 2:
						{
						State = 5741;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						if (_la==COMMA) {
							{
							State = 5740; Match(COMMA);
							}
						}

						State = 5743; Match(REQUEST_MAX_MEMORY_GRANT_PERCENT);
						State = 5744; Match(EQUAL);
						// Each numeric setting keeps its DECIMAL token, and a repeated setting
						// replaces the earlier token.
						State = 5745; _localctx.request_max_memory_grant = Match(DECIMAL);
						}
						break;
					case 3:
						{
						State = 5747;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						if (_la==COMMA) {
							{
							State = 5746; Match(COMMA);
						}
						}

						State = 5749; Match(REQUEST_MAX_CPU_TIME_SEC);
						State = 5750; Match(EQUAL);
						State = 5751; _localctx.request_max_cpu_time_sec = Match(DECIMAL);
						}
						break;
					case 4:
						{
						State = 5752; Match(REQUEST_MEMORY_GRANT_TIMEOUT_SEC);
						State = 5753; Match(EQUAL);
						State = 5754; _localctx.request_memory_grant_timeout_sec = Match(DECIMAL);
						}
						break;
					case 5:
						{
						State = 5755; Match(MAX_DOP);
						State = 5756; Match(EQUAL);
						State = 5757; _localctx.max_dop = Match(DECIMAL);
						}
						break;
					case 6:
						{
						State = 5758; Match(GROUP_MAX_REQUESTS);
						State = 5759; Match(EQUAL);
						State = 5760; _localctx.group_max_requests = Match(DECIMAL);
						}
						break;
					}
					}
					State = 5763;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				} while ( ((((_la - 374)) & ~0x3f) == 0 && ((1L << (_la - 374)) & 288230376151744513L) != 0) || ((((_la - 555)) & ~0x3f) == 0 && ((1L << (_la - 555)) & 7L) != 0) || _la==COMMA );
				State = 5765; Match(RR_BRACKET);
				}
				break;
			}
			State = 5773;
			ErrorHandler.Sync(this);
			// The USING clause is optional; a pool identifier goes to workload_group_pool_name,
			// while DEFAULT leaves that field null.
			switch ( Interpreter.AdaptivePredict(TokenStream, XMLDATA, Context) ) {
			case 1:
				{
				State = 5768; Match(USING);
				State = 5771;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream, XML, Context) ) {
				case 1:
					{
					State = 5769; _localctx.workload_group_pool_name = id_();
					}
					break;
				case 2:
					{
					State = 5770; Match(DEFAULT);
					}
					break;
				}
				}
				break;
			}
			}
		}
		catch (RecognitionException re) {
			// As in the other rules, the error stays on the context and recovery lets the caller
			// go on with the following input.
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
