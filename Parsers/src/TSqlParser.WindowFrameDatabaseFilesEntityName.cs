using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {
	/// <summary>
	/// Picks an alternative from one token of lookahead: tokens 41, UNBOUNDED or DECIMAL start a
	/// single preceding bound, and token 15 starts a form with two bounds separated by token 6.
	/// </summary>
	[RuleVersion(0)]
	public Window_frame_extentContext window_frame_extent() {
		Window_frame_extentContext _localctx = new Window_frame_extentContext(Context, State);
		EnterRule(_localctx, 1034, RULE_window_frame_extent);
		try {
			State = 12076;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 41:
			case UNBOUNDED:
			case DECIMAL:
				EnterOuterAlt(_localctx, 1);
				{
				State = 12070; window_frame_preceding();
				}
				break;
			case 15:
				EnterOuterAlt(_localctx, 2);
				{
				State = 12071; Match(15);
				State = 12072; window_frame_bound();
				State = 12073; Match(6);
				State = 12074; window_frame_bound();
				}
				break;
			default:
				// Reached when the lookahead starts neither form; the catch below turns the
				// exception into a reported error, and the rule returns a context with nothing
				// matched.
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			// The exception is kept on the context so tree consumers can tell a recovered node
			// from a clean one, then reported and recovered from so parsing can go on.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// ExitRule runs in finally so the context is popped on every path, including after
			// recovery.
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Both alternatives can begin with UNBOUNDED or DECIMAL, so one token cannot decide; decision
	/// 1656 of the predictor reads further ahead to choose between preceding and following.
	/// </summary>
	[RuleVersion(0)]
	public Window_frame_boundContext window_frame_bound() {
		Window_frame_boundContext _localctx = new Window_frame_boundContext(Context, State);
		EnterRule(_localctx, 1036, RULE_window_frame_bound);
		try {
			State = 12080;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,1656,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 12078; window_frame_preceding();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 12079; window_frame_following();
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
	/// Each of the three alternatives is exactly two tokens, and the first token alone selects the
	/// alternative.
	/// </summary>
	[RuleVersion(0)]
	public Window_frame_precedingContext window_frame_preceding() {
		Window_frame_precedingContext _localctx = new Window_frame_precedingContext(Context, State);
		EnterRule(_localctx, 1038, RULE_window_frame_preceding);
		try {
			State = 12088;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case UNBOUNDED:
				EnterOuterAlt(_localctx, 1);
				{
				State = 12082; Match(UNBOUNDED);
				State = 12083; Match(509);
				}
				break;
			case DECIMAL:
				EnterOuterAlt(_localctx, 2);
				{
				State = 12084; Match(DECIMAL);
				State = 12085; Match(509);
				}
				break;
			case 41:
				EnterOuterAlt(_localctx, 3);
				{
				State = 12086; Match(41);
				State = 12087; Match(568);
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
	/// Accepts UNBOUNDED or DECIMAL followed by token 359; unlike window_frame_preceding it has no
	/// alternative starting with token 41.
	/// </summary>
	[RuleVersion(0)]
	public Window_frame_followingContext window_frame_following() {
		Window_frame_followingContext _localctx = new Window_frame_followingContext(Context, State);
		EnterRule(_localctx, 1040, RULE_window_frame_following);
		try {
			State = 12094;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case UNBOUNDED:
				EnterOuterAlt(_localctx, 1);
				{
				State = 12090; Match(UNBOUNDED);
				State = 12091; Match(359);
				}
				break;
			case DECIMAL:
				EnterOuterAlt(_localctx, 2);
				{
				State = 12092; Match(DECIMAL);
				State = 12093; Match(359);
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
	/// Eight alternatives, each selected by its first token; any other leading token throws
	/// NoViableAltException and is handled by the catch.
	/// </summary>
	[RuleVersion(0)]
	public Create_database_optionContext create_database_option() {
		Create_database_optionContext _localctx = new Create_database_optionContext(Context, State);
		EnterRule(_localctx, 1042, RULE_create_database_option);
		int _la;
		int _alt;
		try {
			State = 12130;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 354:
				EnterOuterAlt(_localctx, 1);
				{
				State = 12096; Match(354);
				State = 12097; database_filestream_option();
				State = 12102;
				ErrorHandler.Sync(this);
				// Reads zero or more further filestream options, each preceded by COMMA; the
				// predictor returns 1 to take another pair and 2 to stop, so a comma that does not
				// start another option is left for the enclosing rule.
				_alt = Interpreter.AdaptivePredict(TokenStream,1659,Context);
				while (_alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER) {
					if ( _alt==1 ) {
						{
						{
						State = 12098; Match(COMMA);
						State = 12099; database_filestream_option();
						}
						} 
					}
					State = 12104;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream,1659,Context);
				}
				}
				break;
			case 307:
				EnterOuterAlt(_localctx, 2);
				{
				State = 12105; Match(307);
				State = 12106; Match(EQUAL);
				State = 12109;
				ErrorHandler.Sync(this);
				// After EQUAL the value is either an identifier through id_ or a STRING token, and
				// decision 1660 chooses between them.
				switch ( Interpreter.AdaptivePredict(TokenStream,1660,Context) ) {
				case 1:
					{
					State = 12107; id_();
					}
					break;
				case 2:
					{
					State = 12108; Match(STRING);
					}
					break;
				}
				}
				break;
			case 306:
				EnterOuterAlt(_localctx, 3);
				{
				State = 12111; Match(306);
				State = 12112; Match(EQUAL);
				State = 12115;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,1661,Context) ) {
				case 1:
					{
					State = 12113; id_();
					}
					break;
				case 2:
					{
					State = 12114; Match(STRING);
					}
					break;
				}
				}
				break;
			case 460:
				EnterOuterAlt(_localctx, 4);
				{
				State = 12117; Match(460);
				State = 12118; Match(EQUAL);
				State = 12119;
				// Set match: the current token must be 118 or 120; if it is, it is reported and
				// consumed, otherwise RecoverInline tries single-token recovery or throws.
				_la = TokenStream.LA(1);
				if ( !(_la==118 || _la==120) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				}
				break;
			case TRANSFORM_NOISE_WORDS:
				EnterOuterAlt(_localctx, 5);
				{
				State = 12120; Match(TRANSFORM_NOISE_WORDS);
				State = 12121; Match(EQUAL);
				State = 12122;
				_la = TokenStream.LA(1);
				if ( !(_la==118 || _la==120) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				}
				break;
			case TWO_DIGIT_YEAR_CUTOFF:
				EnterOuterAlt(_localctx, 6);
				{
				State = 12123; Match(TWO_DIGIT_YEAR_CUTOFF);
				State = 12124; Match(EQUAL);
				// The value here is a single DECIMAL token with no other form allowed.
				State = 12125; Match(DECIMAL);
				}
				break;
			case 302:
				EnterOuterAlt(_localctx, 7);
				{
				// Unlike the previous set matches, this alternative and the TRUSTWORTHY one take
				// the value directly with no EQUAL between.
				State = 12126; Match(302);
				State = 12127;
				_la = TokenStream.LA(1);
				if ( !(_la==118 || _la==120) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				}
				break;
			case TRUSTWORTHY:
				EnterOuterAlt(_localctx, 8);
				{
				State = 12128; Match(TRUSTWORTHY);
				State = 12129;
				_la = TokenStream.LA(1);
				if ( !(_la==118 || _la==120) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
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
	/// Always one parenthesised key and value: key 320 takes EQUAL and a STRING, while key 472
	/// takes EQUAL and one token from 82, 118 or 532; any other key throws.
	/// </summary>
	[RuleVersion(0)]
	public Database_filestream_optionContext database_filestream_option() {
		Database_filestream_optionContext _localctx = new Database_filestream_optionContext(Context, State);
		EnterRule(_localctx, 1044, RULE_database_filestream_option);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 12132; Match(LR_BRACKET);
			State = 12139;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 320:
				{
				State = 12136; Match(320);
				State = 12137; Match(EQUAL);
				State = 12138; Match(STRING);
				}
				break;
			case 472:
				{
				State = 12133; Match(472);
				State = 12134; Match(EQUAL);
				State = 12135;
				_la = TokenStream.LA(1);
				if ( !(_la==82 || _la==118 || _la==532) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
			State = 12141; Match(RR_BRACKET);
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
	/// Token 350 leads to file_group, which itself begins by matching 350, and LR_BRACKET leads to
	/// file_spec, which begins with LR_BRACKET.
	/// </summary>
	[RuleVersion(0)]
	public Database_file_specContext database_file_spec() {
		Database_file_specContext _localctx = new Database_file_specContext(Context, State);
		EnterRule(_localctx, 1046, RULE_database_file_spec);
		try {
			State = 12145;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case 350:
				EnterOuterAlt(_localctx, 1);
				{
				State = 12143; file_group();
				}
				break;
			case LR_BRACKET:
				EnterOuterAlt(_localctx, 2);
				{
				State = 12144; file_spec();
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
	/// Matches token 350 and an identifier, then optional markers, then one or more file_spec
	/// entries separated by COMMA.
	/// </summary>
	[RuleVersion(0)]
	public File_groupContext file_group() {
		File_groupContext _localctx = new File_groupContext(Context, State);
		EnterRule(_localctx, 1048, RULE_file_group);
		int _la;
		int _alt;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 12147; Match(350);
			State = 12148; id_();
			State = 12151;
			ErrorHandler.Sync(this);
			// The optional pair 35 354 is chosen by the predictor rather than by checking for
			// token 35, because the later optional pair 35 444 also starts with 35.
			switch ( Interpreter.AdaptivePredict(TokenStream,1665,Context) ) {
			case 1:
				{
				State = 12149; Match(35);
				State = 12150; Match(354);
				}
				break;
			}
			State = 12154;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Token 52 is optional and taken only if it is the current token.
			if (_la==52) {
				{
				State = 12153; Match(52);
				}
			}

			State = 12158;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// By this point the 35 354 pair has been handled, so a plain check for token 35 is
			// enough to start the 35 444 pair.
			if (_la==35) {
				{
				State = 12156; Match(35);
				State = 12157; Match(444);
				}
			}

			State = 12160; file_spec();
			State = 12165;
			ErrorHandler.Sync(this);
			// Decision 1668 controls the list of further file specs: 1 consumes COMMA plus another
			// file_spec, 2 ends the loop, so a comma not followed by a spec stays for the caller.
			_alt = Interpreter.AdaptivePredict(TokenStream,1668,Context);
			while (_alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER) {
				if ( _alt==1 ) {
					{
					{
					State = 12161; Match(COMMA);
					State = 12162; file_spec();
					}
					} 
				}
				State = 12167;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(TokenStream,1668,Context);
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
	/// Parses a parenthesised file description whose clauses must appear in a fixed order: token
	/// 459 with a name, token 352 with the file STRING, then optional SIZE, 441 and 351 clauses.
	/// </summary>
	[RuleVersion(0)]
	public File_specContext file_spec() {
		File_specContext _localctx = new File_specContext(Context, State);
		EnterRule(_localctx, 1050, RULE_file_spec);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 12168; Match(LR_BRACKET);
			State = 12169; Match(459);
			State = 12170; Match(EQUAL);
			State = 12173;
			ErrorHandler.Sync(this);
			// The name after token 459 may be an identifier or a STRING, chosen by decision 1669.
			switch ( Interpreter.AdaptivePredict(TokenStream,1669,Context) ) {
			case 1:
				{
				State = 12171; id_();
				}
				break;
			case 2:
				{
				State = 12172; Match(STRING);
				}
				break;
			}
			State = 12176;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Commas between clauses are each optional, so clauses may also follow one another
			// with no separator.
			if (_la==COMMA) {
				{
				State = 12175; Match(COMMA);
				}
			}

			State = 12178; Match(352);
			State = 12179; Match(EQUAL);
			// The STRING token is saved in the context's file field so callers can read the path
			// directly without walking the children.
			State = 12180; ((File_specContext)_localctx).@file = Match(STRING);
			State = 12182;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==COMMA) {
				{
				State = 12181; Match(COMMA);
				}
			}

			State = 12190;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			// Each optional clause is entered only if its leading token is next, and each may end
			// in its own comma, so a comma just before the closing bracket is also accepted.
			if (_la==SIZE) {
				{
				State = 12184; Match(SIZE);
				State = 12185; Match(EQUAL);
				State = 12186; file_size();
				State = 12188;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==COMMA) {
					{
					State = 12187; Match(COMMA);
					}
				}

				}
			}

			State = 12201;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==441) {
				{
				State = 12192; Match(441);
				State = 12193; Match(EQUAL);
				State = 12196;
				ErrorHandler.Sync(this);
				// The 441 clause takes either UNLIMITED or a size; the DECIMAL case goes to
				// file_size, and any other token throws.
				switch (TokenStream.LA(1)) {
				case UNLIMITED:
					{
					State = 12195; Match(UNLIMITED);
					}
					break;
				case DECIMAL:
					{
					State = 12194; file_size();
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				State = 12199;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==COMMA) {
					{
					State = 12198; Match(COMMA);
					}
				}

				}
			}

			State = 12209;
			ErrorHandler.Sync(this);
			_la = TokenStream.LA(1);
			if (_la==351) {
				{
				State = 12203; Match(351);
				State = 12204; Match(EQUAL);
				State = 12205; file_size();
				State = 12207;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==COMMA) {
					{
					State = 12206; Match(COMMA);
					}
				}

				}
			}

			// A clause given out of order is not matched by any optional check above, so the
			// closing bracket match fails on it.
			State = 12211; Match(RR_BRACKET);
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
	/// Parses a name with an optional prefix before the final table identifier; the prefix parts
	/// are stored in the server, database and schema fields, and any part that is not written stays
	/// unset.
	/// </summary>
	[RuleVersion(0)]
	public Entity_nameContext entity_name() {
		Entity_nameContext _localctx = new Entity_nameContext(Context, State);
		EnterRule(_localctx, 1052, RULE_entity_name);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 12230;
			ErrorHandler.Sync(this);
			// Decision 1680 picks among server.database.schema., database. with an optional schema
			// then another dot, and schema.; when it returns any other alternative no prefix is
			// read and only the table identifier is parsed.
			switch ( Interpreter.AdaptivePredict(TokenStream,1680,Context) ) {
			case 1:
				{
				State = 12213; ((Entity_nameContext)_localctx).server = id_();
				State = 12214; Match(DOT);
				State = 12215; ((Entity_nameContext)_localctx).database = id_();
				State = 12216; Match(DOT);
				State = 12217; ((Entity_nameContext)_localctx).schema = id_();
				State = 12218; Match(DOT);
				}
				break;
			case 2:
				{
				State = 12220; ((Entity_nameContext)_localctx).database = id_();
				State = 12221; Match(DOT);
				State = 12223;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// Set test over the lookahead token: for each 64-bit window the offset from the
				// window's base must be 0 to 63, and the bit at that offset in the constant must
				// be set; only tokens in the set are taken as the start of the optional schema
				// identifier.
				if ((((_la) & ~0x3f) == 0 && ((1L << _la) & 70368744177668L) != 0) || (((_la - 76)) & ~0x3f) == 0 && ((1L << (_la - 76)) & 4612248968515035137L) != 0 || (((_la - 202)) & ~0x3f) == 0 && ((1L << (_la - 202)) & -105553116267519L) != 0 || (((_la - 266)) & ~0x3f) == 0 && ((1L << (_la - 266)) & -2251799813686277L) != 0 || (((_la - 330)) & ~0x3f) == 0 && ((1L << (_la - 330)) & -108095195806957605L) != 0 || (((_la - 394)) & ~0x3f) == 0 && ((1L << (_la - 394)) & -1575937L) != 0 || (((_la - 458)) & ~0x3f) == 0 && ((1L << (_la - 458)) & -274878562369L) != 0 || (((_la - 522)) & ~0x3f) == 0 && ((1L << (_la - 522)) & -4611831156118634505L) != 0 || (((_la - SECURITY_LOG)) & ~0x3f) == 0 && ((1L << (_la - SECURITY_LOG)) & -9013800619999233L) != 0 || (((_la - UNCOMMITTED)) & ~0x3f) == 0 && ((1L << (_la - UNCOMMITTED)) & -18230321013063721L) != 0 || (((_la - CHECK_POLICY)) & ~0x3f) == 0 && ((1L << (_la - CHECK_POLICY)) & -11258999095951457L) != 0 || (((_la - KEY_STORE_PROVIDER_NAME)) & ~0x3f) == 0 && ((1L << (_la - KEY_STORE_PROVIDER_NAME)) & -6917546619827391505L) != 0 || (((_la - REGENERATE)) & ~0x3f) == 0 && ((1L << (_la - REGENERATE)) & -19140436937408577L) != 0 || (((_la - WINDOWS)) & ~0x3f) == 0 && ((1L << (_la - WINDOWS)) & 3372744695L) != 0) {
					{
					State = 12222; ((Entity_nameContext)_localctx).schema = id_();
					}
				}

				// When the schema was skipped, this second DOT directly follows the first, so the
				// database and table are separated by two adjacent dots and schema stays unset.
				State = 12225; Match(DOT);
				}
				break;
			case 3:
				{
				State = 12227; ((Entity_nameContext)_localctx).schema = id_();
				State = 12228; Match(DOT);
				}
				break;
			}
			// The table identifier is required on every path, including the one with no prefix.
			State = 12232; ((Entity_nameContext)_localctx).table = id_();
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
	/// Three consecutive set matches follow GENERATED and token 8: ALWAYS or NEVER, then one of
	/// 169, 188 or 568, then 65 or 885; each uses RecoverInline when the token is outside its set.
	/// </summary>
	[RuleVersion(0)]
	public Generated_column_constraintContext generated_column_constraint() {
		Generated_column_constraintContext _localctx = new Generated_column_constraintContext(Context, State);
		EnterRule(_localctx, 1054, RULE_generated_column_constraint);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 12234; Match(GENERATED);
			State = 12235;
			_la = TokenStream.LA(1);
			if ( !(_la==ALWAYS || _la==NEVER) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
			}
			State = 12236; Match(8);
			State = 12237;
			_la = TokenStream.LA(1);
			if ( !(_la==169 || _la==188 || _la==568) ) {
			ErrorHandler.RecoverInline(this);
			}
			else {
				ErrorHandler.ReportMatch(this);
			    Consume();
			}
			State = 12238;
			_la = TokenStream.LA(1);
			if ( !(_la==65 || _la==885) ) {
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

	/// <summary>
	/// A fixed sequence with no decisions: MASKED, token 208, then a bracketed 83 = value pair; a
	/// missing token is handled by Match's own recovery or an exception caught below.
	/// </summary>
	[RuleVersion(0)]
	public Dynamic_masked_columnContext dynamic_masked_column() {
		Dynamic_masked_columnContext _localctx = new Dynamic_masked_columnContext(Context, State);
		EnterRule(_localctx, 1056, RULE_dynamic_masked_column);
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 12240; Match(MASKED);
			State = 12241; Match(208);
			State = 12242; Match(LR_BRACKET);
			State = 12243; Match(83);
			State = 12244; Match(EQUAL);
			// The value goes through id_or_string and is saved in the context's masked_with_valuje
			// field for later readers.
			State = 12245; ((Dynamic_masked_columnContext)_localctx).masked_with_valuje = id_or_string();
			State = 12246; Match(RR_BRACKET);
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
	public Entity_name_for_azure_dwContext entity_name_for_azure_dw() {
		Entity_name_for_azure_dwContext _localctx = new Entity_name_for_azure_dwContext(Context, State);
		EnterRule(_localctx, 1058, RULE_entity_name_for_azure_dw);
		try {
			State = 12253;
			ErrorHandler.Sync(this);
			// Both alternatives start with an identifier, so decision 1681 looks past it to see
			// whether a DOT and a second identifier follow.
			switch ( Interpreter.AdaptivePredict(TokenStream,1681,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 12248; ((Entity_name_for_azure_dwContext)_localctx).schema = id_();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 12249; ((Entity_name_for_azure_dwContext)_localctx).schema = id_();
				State = 12250; Match(DOT);
				State = 12251; ((Entity_name_for_azure_dwContext)_localctx).object_name = id_();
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

	[RuleVersion(0)]
	public Entity_name_for_parallel_dwContext entity_name_for_parallel_dw() {
		Entity_name_for_parallel_dwContext _localctx = new Entity_name_for_parallel_dwContext(Context, State);
		EnterRule(_localctx, 1060, RULE_entity_name_for_parallel_dw);
		try {
			State = 12260;
			ErrorHandler.Sync(this);
			// When only one identifier is present it is stored in schema_database, not in schema,
			// so callers must check a different field depending on which form was parsed.
			switch ( Interpreter.AdaptivePredict(TokenStream,1682,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 12255; ((Entity_name_for_parallel_dwContext)_localctx).schema_database = id_();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 12256; ((Entity_name_for_parallel_dwContext)_localctx).schema = id_();
				State = 12257; Match(DOT);
				State = 12258; ((Entity_name_for_parallel_dwContext)_localctx).object_name = id_();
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
