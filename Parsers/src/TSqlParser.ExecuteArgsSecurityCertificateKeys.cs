/*
 * Recursive-descent rules of the T-SQL parser for EXECUTE arguments, dynamic-SQL string
 * concatenation, GRANT and REVERT security statements, certificate creation, and opening or
 * closing symmetric and master keys. Each method builds a context node for its rule and enters it
 * with EnterRule. It then consumes tokens with Match or calls sub-rules, and it always leaves
 * through ExitRule in a finally block, so the parser's context stack stays balanced even after an
 * error. Where one token of lookahead settles the branch, the code switches on TokenStream.LA(1);
 * where it does not, it asks Interpreter.AdaptivePredict with a fixed decision number. Each rule
 * catches its own syntax errors: it stores the exception on the context, reports it, recovers, and
 * still returns the partly filled context to the caller.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

using ErrorNode = Antlr4.Runtime.Tree.ErrorNode;
using IErrorNode = Antlr4.Runtime.Tree.IErrorNode;

public partial class TSqlParser : Parser {
	[RuleVersion(0)]
	public Execute_statement_argContext execute_statement_arg() {
		Execute_statement_argContext _localctx = new Execute_statement_argContext(Context, State);
		EnterRule(_localctx, 696, RULE_execute_statement_arg);
		int _alt;
		try {
			State = 8924;
			ErrorHandler.Sync(this);
			// Prediction 1228 picks between the leading unnamed and leading named forms; both can
			// begin with a LOCAL_ID (`@x` versus `@x = 1`), so one token of lookahead cannot
			// decide.
			switch ( Interpreter.AdaptivePredict(TokenStream,1228,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 8908;
				execute_statement_arg_unnamed();
				State = 8913;
				ErrorHandler.Sync(this);
				// The loop runs while prediction 1226 returns 1, meaning another comma plus
				// argument follows; 2 ends the list, and INVALID_ALT_NUMBER also stops it.
				_alt = Interpreter.AdaptivePredict(TokenStream,1226,Context);
				while ( _alt!=2 && _alt!=ATN.INVALID_ALT_NUMBER ) {
					if ( _alt==1 ) {
						{
						{
						State = 8909;
						Match(COMMA);
						State = 8910;
						// Recursion consumes the rest of the list here, so each comma nests one
						// more execute_statement_arg context inside this one in the tree.
						execute_statement_arg();
						}
						}
					}
					State = 8915;
					ErrorHandler.Sync(this);
					// The loop predicts again at its end, after State is moved to the loop-back
					// position, so each iteration decides afresh whether another argument follows.
					_alt = Interpreter.AdaptivePredict(TokenStream,1226,Context);
				}
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 8916;
				execute_statement_arg_named();
				State = 8921;
				ErrorHandler.Sync(this);
				// Same loop shape as alternative 1, with decision 1227, and only
				// execute_statement_arg_named is accepted after each comma.
				_alt = Interpreter.AdaptivePredict(TokenStream,1227,Context);
				while ( _alt!=2 && _alt!=ATN.INVALID_ALT_NUMBER ) {
					if ( _alt==1 ) {
						{
						{
						State = 8917;
						Match(COMMA);
						State = 8918;
						execute_statement_arg_named();
						}
						}
					}
					State = 8923;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream,1227,Context);
				}
				}
				break;
			}
		}
		catch (RecognitionException re) {
			// On a syntax error the exception is kept on the context for later inspection and
			// reported, and Recover skips tokens so the caller can carry on; the context is
			// returned either way.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// ExitRule sits in finally so the context stack unwinds whether the rule succeeded,
			// recovered, or threw an exception other than RecognitionException.
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public Execute_statement_arg_namedContext execute_statement_arg_named() {
		Execute_statement_arg_namedContext _localctx = new Execute_statement_arg_namedContext(Context, State);
		EnterRule(_localctx, 698, RULE_execute_statement_arg_named);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 8926;
			_localctx.name = Match(LOCAL_ID);
			State = 8927;
			Match(EQUAL);
			State = 8928;
			_localctx.value = execute_parameter();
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
	/// Wraps a bare execute_parameter so positional arguments get their own node type, distinct
	/// from named ones; the parameter lands in value.
	/// </summary>
	[RuleVersion(0)]
	public Execute_statement_arg_unnamedContext execute_statement_arg_unnamed() {
		Execute_statement_arg_unnamedContext _localctx = new Execute_statement_arg_unnamedContext(Context, State);
		EnterRule(_localctx, 700, RULE_execute_statement_arg_unnamed);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 8930;
			_localctx.value = execute_parameter();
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
	/// Parses one argument value in one of five forms: a constant, a variable with an optional
	/// OUTPUT or OUT marker, an identifier, DEFAULT, or NULL. Prediction 1230 selects the form.
	/// </summary>
	[RuleVersion(0)]
	public Execute_parameterContext execute_parameter() {
		Execute_parameterContext _localctx = new Execute_parameterContext(Context, State);
		EnterRule(_localctx, 702, RULE_execute_parameter);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 8940;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,1230,Context) ) {
			case 1:
				{
				State = 8932;
				constant();
				}
				break;
			case 2:
				{
				State = 8933;
				Match(LOCAL_ID);
				State = 8935;
				ErrorHandler.Sync(this);
				// Prediction 1229 decides whether the next token is taken as the OUTPUT/OUT marker
				// for the variable just matched.
				switch ( Interpreter.AdaptivePredict(TokenStream,1229,Context) ) {
				case 1:
					{
					State = 8934;
					// Token-set match: if LA(1) is neither OUTPUT nor OUT, RecoverInline either
					// repairs the stream in place or throws into the catch below; otherwise the
					// token is reported as matched and consumed. The same pattern recurs for the
					// other two-token choices in this class.
					_la = TokenStream.LA(1);
					if ( !(_la==OUTPUT || _la==OUT) ) {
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
			case 3:
				{
				State = 8937;
				id_();
				}
				break;
			case 4:
				{
				State = 8938;
				Match(DEFAULT);
				}
				break;
			case 5:
				{
				State = 8939;
				Match(NULL);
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

	[RuleVersion(0)]
	public Execute_var_stringContext execute_var_string() {
		Execute_var_stringContext _localctx = new Execute_var_stringContext(Context, State);
		EnterRule(_localctx, 704, RULE_execute_var_string);
		int _la;
		try {
			State = 8963;
			ErrorHandler.Sync(this);
			// One token decides the branch; any token other than LOCAL_ID or STRING throws
			// NoViableAltException, which the catch below handles.
			switch (TokenStream.LA(1)) {
			case LOCAL_ID:
				EnterOuterAlt(_localctx, 1);
				{
				State = 8942;
				Match(LOCAL_ID);
				State = 8944;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,1231,Context) ) {
				case 1:
					{
					State = 8943;
					_la = TokenStream.LA(1);
					if ( !(_la==OUTPUT || _la==OUT) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
					    Consume();
					}
					}
					break;
				}
				State = 8952;
				ErrorHandler.Sync(this);
				// Optional `+ @var` extension: after the first plus only a LOCAL_ID is matched
				// directly, and a second plus hands the rest to a recursive call, which may start
				// with either a variable or a string.
				switch ( Interpreter.AdaptivePredict(TokenStream,1233,Context) ) {
				case 1:
					{
					State = 8946;
					Match(PLUS);
					State = 8947;
					Match(LOCAL_ID);
					State = 8950;
					ErrorHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(TokenStream,1232,Context) ) {
					case 1:
						{
						State = 8948;
						Match(PLUS);
						State = 8949;
						execute_var_string();
						}
						break;
					}
					}
					break;
				}
				}
				break;
			case STRING:
				EnterOuterAlt(_localctx, 2);
				{
				State = 8954;
				Match(STRING);
				State = 8961;
				ErrorHandler.Sync(this);
				// Same optional extension for the string-literal branch, decided by predictions
				// 1235 and 1234 instead of 1233 and 1232.
				switch ( Interpreter.AdaptivePredict(TokenStream,1235,Context) ) {
				case 1:
					{
					State = 8955;
					Match(PLUS);
					State = 8956;
					Match(LOCAL_ID);
					State = 8959;
					ErrorHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(TokenStream,1234,Context) ) {
					case 1:
						{
						State = 8957;
						Match(PLUS);
						State = 8958;
						execute_var_string();
						}
						break;
					}
					}
					break;
				}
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
	/// Dispatches on the first token to an execute_clause, GRANT, REVERT, an OPEN key or a CLOSE
	/// key statement. The first three handle their own optional trailing semicolon here.
	/// </summary>
	[RuleVersion(0)]
	public Security_statementContext security_statement() {
		Security_statementContext _localctx = new Security_statementContext(Context, State);
		EnterRule(_localctx, 706, RULE_security_statement);
		int _la;
		try {
			State = 9027;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case EXECUTE:
				EnterOuterAlt(_localctx, 1);
				{
				State = 8965;
				execute_clause();
				State = 8967;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,1237,Context) ) {
				case 1:
					{
					State = 8966;
					Match(SEMI);
					}
					break;
				}
				}
				break;
			case GRANT:
				EnterOuterAlt(_localctx, 2);
				{
				State = 8969;
				Match(GRANT);
				State = 8981;
				ErrorHandler.Sync(this);
				// The permission part is ALL with optional PRIVILEGES, or one grant_permission
				// (its possible first tokens are listed as cases) with an optional parenthesised
				// column list; any other token throws.
				switch (TokenStream.LA(1)) {
				case ALL:
					{
					State = 8970;
					Match(ALL);
					State = 8972;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==PRIVILEGES) {
						{
						State = 8971;
						Match(PRIVILEGES);
						}
					}

					}
					break;
				case ALTER:
				case BACKUP:
				case CHECKPOINT:
				case CREATE:
				case DELETE:
				case EXECUTE:
				case EXTERNAL:
				case INSERT:
				case KILL:
				case REFERENCES:
				case SELECT:
				case SHUTDOWN:
				case UPDATE:
				case VIEW:
				case CONTROL:
				case IMPERSONATE:
				case RECEIVE:
				case SEND:
				case SHOWPLAN:
				case SUBSCRIBE:
				case TAKE:
				case UNMASK:
				case AUTHENTICATE:
				case CONNECT:
				case ADMINISTER:
					{
					State = 8974;
					grant_permission();
					State = 8979;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
					if (_la==LR_BRACKET) {
						{
						State = 8975;
						Match(LR_BRACKET);
						State = 8976;
						column_name_list();
						State = 8977;
						Match(RR_BRACKET);
						}
					}

					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				State = 8990;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// Optional ON target. The class prefix followed by `::` is taken only when
				// prediction 1241 selects it; otherwise the target goes straight to table_name,
				// stored in on_id.
				if (_la==ON) {
					{
					State = 8983;
					Match(ON);
					State = 8987;
					ErrorHandler.Sync(this);
					switch ( Interpreter.AdaptivePredict(TokenStream,1241,Context) ) {
					case 1:
						{
						State = 8984;
						class_type_for_grant();
						State = 8985;
						Match(DOUBLE_COLON);
						}
						break;
					}
					State = 8989;
					_localctx.on_id = table_name();
					}
				}

				State = 8992;
				Match(TO);
				State = 8993;
				// Each grantee is appended to _to_principal, while _principal_id is overwritten on
				// every pass, so after `TO a, b` it holds b and the list holds both.
				_localctx._principal_id = principal_id();
				_localctx._to_principal.Add(_localctx._principal_id);
				State = 8998;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				while (_la==COMMA) {
					{
					{
					State = 8994;
					Match(COMMA);
					State = 8995;
					_localctx._principal_id = principal_id();
					_localctx._to_principal.Add(_localctx._principal_id);
					}
					}
					State = 9000;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
				State = 9004;
				ErrorHandler.Sync(this);
				// Optional WITH GRANT OPTION, chosen by prediction 1244, followed by an optional
				// AS principal stored in as_principal.
				switch ( Interpreter.AdaptivePredict(TokenStream,1244,Context) ) {
				case 1:
					{
					State = 9001;
					Match(WITH);
					State = 9002;
					Match(GRANT);
					State = 9003;
					Match(OPTION);
					}
					break;
				}
				State = 9008;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==AS) {
					{
					State = 9006;
					Match(AS);
					State = 9007;
					_localctx.as_principal = principal_id();
					}
				}

				State = 9011;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,1246,Context) ) {
				case 1:
					{
					State = 9010;
					Match(SEMI);
					}
					break;
				}
				}
				break;
			case REVERT:
				EnterOuterAlt(_localctx, 3);
				{
				// REVERT takes an optional `(WITH COOKIE = @var)` clause whose value must be a
				// LOCAL_ID, then an optional semicolon.
				State = 9013;
				Match(REVERT);
				State = 9020;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,1247,Context) ) {
				case 1:
					{
					State = 9014;
					Match(LR_BRACKET);
					State = 9015;
					Match(WITH);
					State = 9016;
					Match(COOKIE);
					State = 9017;
					Match(EQUAL);
					State = 9018;
					Match(LOCAL_ID);
					State = 9019;
					Match(RR_BRACKET);
					}
					break;
				}
				State = 9023;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,1248,Context) ) {
				case 1:
					{
					State = 9022;
					Match(SEMI);
					}
					break;
				}
				}
				break;
			// OPEN and CLOSE delegate entirely to their own rules; no semicolon is matched for
			// them in this rule.
			case OPEN:
				EnterOuterAlt(_localctx, 4);
				{
				State = 9025;
				open_key();
				}
				break;
			case CLOSE:
				EnterOuterAlt(_localctx, 5);
				{
				State = 9026;
				close_key();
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
	/// Prediction 1250 picks among three alternatives; the second parses a general identifier and
	/// the third the PUBLIC keyword.
	/// </summary>
	[RuleVersion(0)]
	public Principal_idContext principal_id() {
		Principal_idContext _localctx = new Principal_idContext(Context, State);
		EnterRule(_localctx, 708, RULE_principal_id);
		try {
			State = 9032;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,1250,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 9030;
				id_();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 9031;
				Match(PUBLIC);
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
	/// Parses CREATE CERTIFICATE name with an optional AUTHORIZATION owner, then either a FROM
	/// source of existing keys or new-key generation, then an optional ACTIVE FOR BEGIN DIALOG =
	/// ON|OFF setting. certificate_name and user_name hold the two identifiers.
	/// </summary>
	[RuleVersion(0)]
	public Create_certificateContext create_certificate() {
		Create_certificateContext _localctx = new Create_certificateContext(Context, State);
		EnterRule(_localctx, 710, RULE_create_certificate);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 9034;
			Match(CREATE);
			State = 9035;
			Match(CERTIFICATE);
			State = 9036;
			_localctx.certificate_name = id_();
			State = 9039;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==AUTHORIZATION) {
				{
				State = 9037;
				Match(AUTHORIZATION);
				State = 9038;
				_localctx.user_name = id_();
				}
			}

			State = 9044;
			ErrorHandler.Sync(this);
			// WITH and ENCRYPTION both lead to generate_new_keys, because its optional ENCRYPTION
			// BY PASSWORD clause may come before the required WITH SUBJECT; any token other than
			// these and FROM throws.
			switch (TokenStream.LA(1)) {
			case FROM:
				{
				State = 9041;
				Match(FROM);
				State = 9042;
				existing_keys();
				}
				break;
			case WITH:
			case ENCRYPTION:
				{
				State = 9043;
				generate_new_keys();
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
			State = 9052;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,1253,Context) ) {
			case 1:
				{
				State = 9046;
				Match(ACTIVE);
				State = 9047;
				Match(FOR);
				State = 9048;
				Match(BEGIN);
				State = 9049;
				Match(DIALOG);
				State = 9050;
				Match(EQUAL);
				State = 9051;
				_la = TokenStream.LA(1);
				// Same token-set match as elsewhere, here accepting ON or OFF.
				if ( !(_la==ON || _la==OFF) ) {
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
	/// Parses ASSEMBLY name, or a file source. EXECUTABLE and FILE both lead into alternative 2
	/// because EXECUTABLE is an optional prefix to FILE. path_to_file keeps the quoted path token,
	/// and WITH PRIVATE KEY (...) follows only when prediction 1255 selects it.
	/// </summary>
	[RuleVersion(0)]
	public Existing_keysContext existing_keys() {
		Existing_keysContext _localctx = new Existing_keysContext(Context, State);
		EnterRule(_localctx, 712, RULE_existing_keys);
		int _la;
		try {
			State = 9071;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case ASSEMBLY:
				EnterOuterAlt(_localctx, 1);
				{
				State = 9054;
				Match(ASSEMBLY);
				State = 9055;
				_localctx.assembly_name = id_();
				}
				break;
			case EXECUTABLE:
			case FILE:
				EnterOuterAlt(_localctx, 2);
				{
				State = 9057;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==EXECUTABLE) {
					{
					State = 9056;
					Match(EXECUTABLE);
					}
				}

				State = 9059;
				Match(FILE);
				State = 9060;
				Match(EQUAL);
				State = 9061;
				_localctx.path_to_file = Match(STRING);
				State = 9069;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,1255,Context) ) {
				case 1:
					{
					State = 9062;
					Match(WITH);
					State = 9063;
					Match(PRIVATE);
					State = 9064;
					Match(KEY);
					State = 9065;
					Match(LR_BRACKET);
					State = 9066;
					private_key_options();
					State = 9067;
					Match(RR_BRACKET);
					}
					break;
				}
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
	/// Parses `FILE|BINARY = 'value'`, optionally followed by one `, DECRYPTION|ENCRYPTION BY
	/// PASSWORD = 'text'` clause. The quoted value lands in path and the password token in
	/// password. At most one password clause is read, since the comma is checked with an if rather
	/// than a loop.
	/// </summary>
	[RuleVersion(0)]
	public Private_key_optionsContext private_key_options() {
		Private_key_optionsContext _localctx = new Private_key_optionsContext(Context, State);
		EnterRule(_localctx, 714, RULE_private_key_options);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 9073;
			_la = TokenStream.LA(1);
			if ( !(_la==FILE || _la==BINARY) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
			}
			State = 9074;
			Match(EQUAL);
			State = 9075;
			_localctx.path = Match(STRING);
			State = 9082;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==COMMA) {
				{
				State = 9076;
				Match(COMMA);
				State = 9077;
				_la = TokenStream.LA(1);
				if ( !(_la==DECRYPTION || _la==ENCRYPTION) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				State = 9078;
				Match(BY);
				State = 9079;
				Match(PASSWORD);
				State = 9080;
				Match(EQUAL);
				State = 9081;
				_localctx.password = Match(STRING);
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
	/// Parses an optional ENCRYPTION BY PASSWORD = 'x' (stored in password), a required WITH
	/// SUBJECT = 'name' (stored in certificate_subject_name), then zero or more `, date_option`
	/// items. The loop only checks for a comma, so `WITH SUBJECT = 's', START_DATE = 'd',
	/// EXPIRY_DATE = 'e'` runs it twice.
	/// </summary>
	[RuleVersion(0)]
	public Generate_new_keysContext generate_new_keys() {
		Generate_new_keysContext _localctx = new Generate_new_keysContext(Context, State);
		EnterRule(_localctx, 716, RULE_generate_new_keys);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 9089;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==ENCRYPTION) {
				{
				State = 9084;
				Match(ENCRYPTION);
				State = 9085;
				Match(BY);
				State = 9086;
				Match(PASSWORD);
				State = 9087;
				Match(EQUAL);
				State = 9088;
				_localctx.password = Match(STRING);
				}
			}

			State = 9091;
			Match(WITH);
			State = 9092;
			Match(SUBJECT);
			State = 9093;
			Match(EQUAL);
			State = 9094;
			_localctx.certificate_subject_name = Match(STRING);
			State = 9099;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			while (_la==COMMA) {
				{
				{
				State = 9095;
				Match(COMMA);
				State = 9096;
				date_options();
				}
				}
				State = 9101;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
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
	/// Matches START_DATE or EXPIRY_DATE followed by `= 'text'`; the date string is neither checked
	/// nor stored in a field, only kept as a token in the tree.
	/// </summary>
	[RuleVersion(0)]
	public Date_optionsContext date_options() {
		Date_optionsContext _localctx = new Date_optionsContext(Context, State);
		EnterRule(_localctx, 718, RULE_date_options);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 9102;
			_la = TokenStream.LA(1);
			if ( !(_la==EXPIRY_DATE || _la==START_DATE) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
			}
			State = 9103;
			Match(EQUAL);
			State = 9104;
			Match(STRING);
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
	/// Both alternatives begin with OPEN, so prediction 1260 looks past it to SYMMETRIC or MASTER.
	/// The symmetric form stores key_name and leaves the decryption method to decryption_mechanism;
	/// the master form accepts only a password, stored in password.
	/// </summary>
	[RuleVersion(0)]
	public Open_keyContext open_key() {
		Open_keyContext _localctx = new Open_keyContext(Context, State);
		EnterRule(_localctx, 720, RULE_open_key);
		try {
			State = 9122;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,1260,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 9106;
				Match(OPEN);
				State = 9107;
				Match(SYMMETRIC);
				State = 9108;
				Match(KEY);
				State = 9109;
				_localctx.key_name = id_();
				State = 9110;
				Match(DECRYPTION);
				State = 9111;
				Match(BY);
				State = 9112;
				decryption_mechanism();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 9114;
				Match(OPEN);
				State = 9115;
				Match(MASTER);
				State = 9116;
				Match(KEY);
				State = 9117;
				Match(DECRYPTION);
				State = 9118;
				Match(BY);
				State = 9119;
				Match(PASSWORD);
				State = 9120;
				Match(EQUAL);
				State = 9121;
				_localctx.password = Match(STRING);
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
	/// Parses one of three forms that all start with CLOSE: a named symmetric key (stored in
	/// key_name), ALL SYMMETRIC KEYS, or MASTER KEY. Prediction 1261 reads the following tokens to
	/// choose between them.
	/// </summary>
	[RuleVersion(0)]
	public Close_keyContext close_key() {
		Close_keyContext _localctx = new Close_keyContext(Context, State);
		EnterRule(_localctx, 722, RULE_close_key);
		try {
			State = 9135;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,1261,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 9124;
				Match(CLOSE);
				State = 9125;
				Match(SYMMETRIC);
				State = 9126;
				Match(KEY);
				State = 9127;
				_localctx.key_name = id_();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 9128;
				Match(CLOSE);
				State = 9129;
				Match(ALL);
				State = 9130;
				Match(SYMMETRIC);
				State = 9131;
				Match(KEYS);
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 9132;
				Match(CLOSE);
				State = 9133;
				Match(MASTER);
				State = 9134;
				Match(KEY);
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
}
