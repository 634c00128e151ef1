/*
 * Recognizes four T-SQL statements by recursive descent: CREATE SEARCH PROPERTY LIST, CREATE
 * SECURITY POLICY, ALTER SEQUENCE and CREATE SEQUENCE. Each rule method builds a context node and
 * enters the rule. It then matches keywords in a fixed order, delegates names to id_() and types
 * to data_type(), and records selected sub-results on labelled context fields. Optional and
 * repeated parts are chosen either by peeking one token with TokenStream.LA(1) or by
 * Interpreter.AdaptivePredict at a numbered decision point. Every method sets State before each
 * step so error reporting knows the position, stores, reports and recovers from a
 * RecognitionException, and runs ExitRule in finally.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {
	/// <summary>
	/// Parses CREATE SEARCH PROPERTY LIST name, then an optional FROM [database.]source clause,
	/// then an optional AUTHORIZATION owner, storing each name on the context. The caller gets the
	/// context back even when parsing failed, with its exception field set.
	/// </summary>
	[RuleVersion(0)]
	public Create_search_property_listContext create_search_property_list() {
		Create_search_property_listContext _localctx = new Create_search_property_listContext(Context, State);
		EnterRule(_localctx, 378, RULE_create_search_property_list);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4655; Match(CREATE);
			State = 4656; Match(SEARCH);
			State = 4657; Match(PROPERTY);
			State = 4658; Match(LIST);
			State = 4659; _localctx.new_list_name = id_();
			State = 4667;
			// Sync lets the error strategy resynchronize before the one-token FROM check; if the
			// next token is not FROM, the whole clause is skipped and source_list_name stays null.
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==FROM) {
				{
				State = 4660; Match(FROM);
				State = 4664;
				ErrorHandler.Sync(this);
				// One token cannot tell whether the first identifier is a database prefix or the
				// source list itself, so AdaptivePredict looks further ahead; only prediction 1
				// takes the database_name DOT path, as in FROM db.list versus FROM list.
				switch ( Interpreter.AdaptivePredict(TokenStream, 485, Context) ) {
				case 1:
					{
					State = 4661; _localctx.database_name = id_();
					State = 4662; Match(DOT);
					}
					break;
				}
				State = 4666; _localctx.source_list_name = id_();
				}
			}

			State = 4671;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==AUTHORIZATION) {
				{
				State = 4669; Match(AUTHORIZATION);
				State = 4670; _localctx.owner_name = id_();
				}
			}

			}
		}
		catch (RecognitionException re) {
			// Storing the exception and letting Recover skip tokens means the method returns a
			// partial context instead of throwing to its caller.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// ExitRule in finally pops the rule even after an exception, keeping the parser's
			// context stack balanced.
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Parses CREATE SECURITY POLICY [schema.]name, one or more ADD predicate clauses, an optional
	/// WITH (STATE = ON|OFF [SCHEMABINDING ON|OFF]) and an optional NOT FOR REPLICATION. The
	/// labelled fields hold single values, so when several ADD clauses or arguments appear, each
	/// assignment overwrites the previous one and the context keeps only the last.
	/// </summary>
	[RuleVersion(0)]
	public Create_security_policyContext create_security_policy() {
		Create_security_policyContext _localctx = new Create_security_policyContext(Context, State);
		EnterRule(_localctx, 380, RULE_create_security_policy);
		int _la;
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 4673; Match(CREATE);
			State = 4674; Match(SECURITY);
			State = 4675; Match(POLICY);
			State = 4679;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 488, Context) ) {
			case 1:
				{
				State = 4676; _localctx.schema_name = id_();
				State = 4677; Match(DOT);
				}
				break;
			}
			State = 4681; _localctx.security_policy_name = id_();
			State = 4722;
			ErrorHandler.Sync(this);
			// Starting _alt at 1 makes the do-while run the ADD clause at least once; afterwards
			// decision 497 chooses whether another clause follows, and prediction 2 or an invalid
			// alternative ends the loop. A prediction other than 1 or 2 reaches the default
			// branch, whose NoViableAltException is handled by the catch below.
			_alt = 1;
			do {
				switch (_alt) {
				case 1:
					{
					State = 4683;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					// The comma before ADD is optional, so clauses may be written with or without
					// separators.
					if (_la==COMMA) {
						{
						State = 4682; Match(COMMA);
						}
					}

					State = 4685; Match(ADD);
					State = 4687;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					// The predicate kind keyword is optional; when present it is matched as a set
					// of two token types rather than by a Match call.
					if (_la==FILTER || _la==BLOCK) {
						{
						State = 4686;
						_la = TokenStream.LA(1);
						// On a mismatch, RecoverInline either repairs the stream by a single-token
						// insertion or deletion or throws; on a match, ReportMatch ends any
						// error-recovery mode before Consume advances the stream.
						if ( !(_la==FILTER || _la==BLOCK) ) {
						ErrorHandler.RecoverInline(this);
						}
						else {
							ErrorHandler.ReportMatch(this);
						    Consume();
						}
						}
					}

					State = 4689; Match(PREDICATE);
					State = 4690; _localctx.tvf_schema_name = id_();
					State = 4691; Match(DOT);
					State = 4692; _localctx.security_predicate_function_name = id_();
					State = 4693; Match(LR_BRACKET);
					State = 4698;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					// The argument list is one or more identifiers, each optionally preceded by a
					// comma; the do-while calls id_() at least once, so an empty pair of brackets
					// produces an error inside id_().
					do {
						{
						State = 4695;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						if (_la==COMMA) {
							{
							State = 4694; Match(COMMA);
							}
						}

						State = 4697; _localctx.column_name_or_arguments = id_();
						}
						State = 4700;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
					} while ( _la==ADD || _la==46 || ((((_la - 76)) & ~0x3f) == 0 && ((1L << (_la - 76)) & 4612248968515035137L) != 0) || ((((_la - 202)) & ~0x3f) == 0 && ((1L << (_la - 202)) & -105553116267519L) != 0) || ((((_la - 266)) & ~0x3f) == 0 && ((1L << (_la - 266)) & -2251799813686277L) != 0) || ((((_la - 330)) & ~0x3f) == 0 && ((1L << (_la - 330)) & -108095195806957605L) != 0) || ((((_la - 394)) & ~0x3f) == 0 && ((1L << (_la - 394)) & -1575937L) != 0) || ((((_la - 458)) & ~0x3f) == 0 && ((1L << (_la - 458)) & -274878562369L) != 0) || ((((_la - 522)) & ~0x3f) == 0 && ((1L << (_la - 522)) & -4611831156118634505L) != 0) || ((((_la - 586)) & ~0x3f) == 0 && ((1L << (_la - 586)) & -9013800619999233L) != 0) || ((((_la - 650)) & ~0x3f) == 0 && ((1L << (_la - 650)) & -18230321013063721L) != 0) || ((((_la - 714)) & ~0x3f) == 0 && ((1L << (_la - 714)) & -11258999095951457L) != 0) || ((((_la - 778)) & ~0x3f) == 0 && ((1L << (_la - 778)) & -6917546619827391505L) != 0) || ((((_la - 842)) & ~0x3f) == 0 && ((1L << (_la - 842)) & -19140436937408577L) != 0) || ((((_la - 907)) & ~0x3f) == 0 && ((1L << (_la - 907)) & 36028800391708663L) != 0) );
					State = 4702; Match(RR_BRACKET);
					State = 4703; Match(ON);
					State = 4704; _localctx.table_schema_name = id_();
					State = 4705; Match(DOT);
					State = 4706; _localctx.name = id_();
					State = 4719;
					ErrorHandler.Sync(this);
					// After the target table, decision 496 drives zero or more operation
					// qualifiers; prediction 2 or an invalid alternative stops, and decision 495
					// picks AFTER INSERT|UPDATE or BEFORE UPDATE|DELETE for each one.
					_alt = Interpreter.AdaptivePredict(TokenStream, 496, Context);
					while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
						if ( _alt==1 ) {
							{
							State = 4717;
							ErrorHandler.Sync(this);
							switch ( Interpreter.AdaptivePredict(TokenStream, 495, Context) ) {
							case 1:
								{
								State = 4708;
								ErrorHandler.Sync(this);
								_la = TokenStream.LA(1);
								if (_la==COMMA) {
									{
									State = 4707; Match(COMMA);
									}
								}

								State = 4710; Match(AFTER);
								State = 4711;
								_la = TokenStream.LA(1);
								if ( !(_la==INSERT || _la==UPDATE) ) {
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
								State = 4713;
								ErrorHandler.Sync(this);
								_la = TokenStream.LA(1);
								if (_la==COMMA) {
									{
									State = 4712; Match(COMMA);
									}
								}

								State = 4715; Match(BEFORE);
								State = 4716;
								_la = TokenStream.LA(1);
								if ( !(_la==UPDATE || _la==DELETE) ) {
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
						State = 4721;
						ErrorHandler.Sync(this);
						_alt = Interpreter.AdaptivePredict(TokenStream, 496, Context);
					}
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				State = 4724;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream, 497, Context);
			} while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER );
			State = 4736;
			ErrorHandler.Sync(this);
			// The WITH options block is optional and parsed only on prediction 1; inside it STATE
			// = ON|OFF is required while SCHEMABINDING ON|OFF is optional.
			switch ( Interpreter.AdaptivePredict(TokenStream, 499, Context) ) {
			case 1:
				{
				{
				State = 4726; Match(WITH);
				State = 4727; Match(LR_BRACKET);
				State = 4728; Match(STATE);
				State = 4729; Match(EQUAL);
				State = 4730;
				_la = TokenStream.LA(1);
				if ( !(_la==OFF || _la==ON) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				State = 4733;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==SCHEMABINDING) {
					{
					State = 4731; Match(SCHEMABINDING);
					State = 4732;
					_la = TokenStream.LA(1);
					if ( !(_la==OFF || _la==ON) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					}
				}

				State = 4735; Match(RR_BRACKET);
				}
				}
				break;
			}
			State = 4741;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// NOT FOR REPLICATION is taken only when the next token is NOT, and then all three
			// keywords must follow.
			if (_la==NOT) {
				{
				State = 4738; Match(NOT);
				State = 4739; Match(FOR);
				State = 4740; Match(REPLICATION);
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
	/// Parses ALTER SEQUENCE [schema.]name, then the optional options RESTART [WITH n], INCREMENT
	/// BY n, MINVALUE n or NO MINVALUE, MAXVALUE n or NO MAXVALUE, CYCLE or NO CYCLE, and CACHE n
	/// or NO CACHE. Each option is tried once in that order, so within this rule a later option
	/// cannot be followed by an earlier one. Only the increment value is kept on a labelled field.
	/// </summary>
	[RuleVersion(0)]
	public Alter_sequenceContext alter_sequence() {
		Alter_sequenceContext _localctx = new Alter_sequenceContext(Context, State);
		EnterRule(_localctx, 382, RULE_alter_sequence);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4743; Match(ALTER);
			State = 4744; Match(SEQUENCE);
			State = 4748;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 501, Context) ) {
			case 1:
				{
				State = 4745; _localctx.schema_name = id_();
				State = 4746; Match(DOT);
				}
				break;
			}
			State = 4750; _localctx.sequence_name = id_();
			State = 4756;
			ErrorHandler.Sync(this);
			// Decision 503 decides whether RESTART is present, and the nested decision 502 whether
			// WITH DECIMAL follows it, so RESTART alone is accepted.
			switch ( Interpreter.AdaptivePredict(TokenStream, 503, Context) ) {
			case 1:
				{
				State = 4751; Match(RESTART);
				State = 4754;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream, 502, Context) ) {
				case 1:
					{
					State = 4752; Match(WITH);
					State = 4753; Match(DECIMAL);
					}
					break;
				}
				}
				break;
			}
			State = 4761;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 504, Context) ) {
			case 1:
				{
				State = 4758; Match(INCREMENT);
				State = 4759; Match(BY);
				// Here INCREMENT BY takes an unsigned DECIMAL, unlike create_sequence, which
				// accepts a leading MINUS; the token is kept on sequnce_increment under that
				// spelling.
				State = 4760; _localctx.sequnce_increment = Match(DECIMAL);
				}
				break;
			}
			State = 4767;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 505, Context) ) {
			// Prediction 1 takes MINVALUE with a value, prediction 2 takes NO MINVALUE, and any
			// other prediction omits the option; the same two-way pattern repeats for MAXVALUE,
			// CYCLE and CACHE.
			case 1:
				{
				State = 4763; Match(MINVALUE);
				State = 4764; Match(DECIMAL);
				}
				break;
			case 2:
				{
				State = 4765; Match(NO);
				State = 4766; Match(MINVALUE);
				}
				break;
			}
			State = 4773;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 506, Context) ) {
			case 1:
				{
				State = 4769; Match(MAXVALUE);
				State = 4770; Match(DECIMAL);
				}
				break;
			case 2:
				{
				State = 4771; Match(NO);
				State = 4772; Match(MAXVALUE);
				}
				break;
			}
			State = 4778;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 507, Context) ) {
			case 1:
				{
				State = 4775; Match(CYCLE);
				}
				break;
			case 2:
				{
				State = 4776; Match(NO);
				State = 4777; Match(CYCLE);
				}
				break;
			}
			State = 4784;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 508, Context) ) {
			case 1:
				{
				State = 4780; Match(CACHE);
				State = 4781; Match(DECIMAL);
				}
				break;
			case 2:
				{
				State = 4782; Match(NO);
				State = 4783; Match(CACHE);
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
	/// Parses CREATE SEQUENCE [schema.]name [AS data_type], then optional START WITH, INCREMENT BY,
	/// MINVALUE, MAXVALUE, CYCLE and CACHE clauses in fixed order. Unlike alter_sequence, numeric
	/// values may carry a leading MINUS, and MINVALUE, MAXVALUE and CACHE may appear without a
	/// value.
	/// </summary>
	[RuleVersion(0)]
	public Create_sequenceContext create_sequence() {
		Create_sequenceContext _localctx = new Create_sequenceContext(Context, State);
		EnterRule(_localctx, 384, RULE_create_sequence);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 4786; Match(CREATE);
			State = 4787; Match(SEQUENCE);
			State = 4791;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 509, Context) ) {
			case 1:
				{
				State = 4788; _localctx.schema_name = id_();
				State = 4789; Match(DOT);
				}
				break;
			}
			State = 4793; _localctx.sequence_name = id_();
			State = 4796;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// AS is decided by one token of lookahead; data_type() parses the type, but its result
			// is not kept on a labelled field.
			if (_la==AS) {
				{
				State = 4794; Match(AS);
				State = 4795; data_type();
				}
			}

			State = 4801;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 511, Context) ) {
			case 1:
				{
				State = 4798; Match(START);
				State = 4799; Match(WITH);
				State = 4800; Match(DECIMAL);
				}
				break;
			}
			State = 4809;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 513, Context) ) {
			case 1:
				{
				State = 4803; Match(INCREMENT);
				State = 4804; Match(BY);
				State = 4806;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The parser expects a negative value as a MINUS token followed by DECIMAL, so
				// INCREMENT BY -1 matches MINUS and then DECIMAL.
				if (_la==MINUS) {
					{
					State = 4805; Match(MINUS);
					}
				}

				State = 4808; Match(DECIMAL);
				}
				break;
			}
			State = 4820;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 516, Context) ) {
			case 1:
				{
				State = 4811; Match(MINVALUE);
				State = 4816;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The value after MINVALUE is optional: the guard enters only when the next token
				// is DECIMAL or MINUS, so MINVALUE followed by any other token takes no value.
				if (_la==DECIMAL || _la==MINUS) {
					{
					State = 4813;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==MINUS) {
						{
						State = 4812; Match(MINUS);
						}
					}

					State = 4815; Match(DECIMAL);
					}
				}

				}
				break;
			case 2:
				{
				State = 4818; Match(NO);
				State = 4819; Match(MINVALUE);
				}
				break;
			}
			State = 4831;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 519, Context) ) {
			case 1:
				{
				State = 4822; Match(MAXVALUE);
				State = 4827;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==DECIMAL || _la==MINUS) {
					{
					State = 4824;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==MINUS) {
						{
						State = 4823; Match(MINUS);
						}
					}

					State = 4826; Match(DECIMAL);
					}
				}

				}
				break;
			case 2:
				{
				State = 4829; Match(NO);
				State = 4830; Match(MAXVALUE);
				}
				break;
			}
			State = 4836;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 520, Context) ) {
			case 1:
				{
				State = 4833; Match(CYCLE);
				}
				break;
			case 2:
				{
				State = 4834; Match(NO);
				State = 4835; Match(CYCLE);
				}
				break;
			}
			State = 4844;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream, 522, Context) ) {
			case 1:
				{
				State = 4838; Match(CACHE);
				State = 4840;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// CACHE may stand alone; a DECIMAL is consumed only when it directly follows.
				if (_la==DECIMAL) {
					{
					State = 4839; Match(DECIMAL);
					}
				}

				}
				break;
			case 2:
				{
				State = 4842; Match(NO);
				State = 4843; Match(CACHE);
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
}
