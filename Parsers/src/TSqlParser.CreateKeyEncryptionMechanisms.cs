/*
 * Parses T-SQL statements that create a master key or a symmetric key, along with the key options
 * and the ENCRYPTION BY clauses they contain. Each method creates a context node, enters its rule
 * and picks an alternative from one lookahead token or from adaptive prediction. It then matches
 * tokens and calls sub-rules, saving named pieces such as key name, user, provider and password on
 * the context. create_key loops over key_options and encryption_mechanism, and key_options calls
 * algorithm. Recognition errors are caught per method, stored on the context, reported and
 * recovered from, while ExitRule in finally keeps the rule stack balanced.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;

using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {
	[RuleVersion(0)]
	public Create_keyContext create_key() {
		Create_keyContext _localctx = new Create_keyContext(Context, State);
		EnterRule(_localctx, 724, RULE_create_key);
		int _la;
		int _alt;
		try {
			State = 9172;
			ErrorHandler.Sync(this);
			// Both statement forms begin with CREATE, so one token of lookahead cannot choose
			// between them. Decision 1267 looks further ahead: alternative 1 is the master-key
			// form and alternative 2 is the symmetric-key form.
			switch ( Interpreter.AdaptivePredict(TokenStream,1267,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 9137; Match(CREATE);
				State = 9138; Match(MASTER);
				State = 9139; Match(KEY);
				State = 9140; Match(ENCRYPTION);
				State = 9141; Match(BY);
				State = 9142; Match(PASSWORD);
				State = 9143; Match(EQUAL);
				State = 9144; _localctx.password = Match(STRING);
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 9145; Match(CREATE);
				State = 9146; Match(SYMMETRIC);
				State = 9147; Match(KEY);
				State = 9148; _localctx.key_name = id_();
				State = 9151;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The AUTHORIZATION clause is optional and is taken only when it is the very next
				// token. Otherwise user_name stays unset on the context.
				if (_la==AUTHORIZATION) {
					{
					State = 9149; Match(AUTHORIZATION);
					State = 9150; _localctx.user_name = id_();
					}
				}

				State = 9156;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// In the same way, provider_name is set only when FROM is the next token.
				if (_la==FROM) {
					{
					State = 9153; Match(FROM);
					State = 9154; Match(PROVIDER);
					State = 9155; _localctx.provider_name = id_();
					}
				}

				State = 9158; Match(WITH);
				State = 9168;
				ErrorHandler.Sync(this);
				// Starting with _alt set to 1 forces one pass through the body, so WITH must be
				// followed by at least one key option or ENCRYPTION BY clause.
				_alt = 1;
				do {
					switch (_alt) {
					case 1:
						{
						State = 9163;
						ErrorHandler.Sync(this);
						// The five option keywords here are exactly the tokens key_options
						// switches on. ENCRYPTION leads to encryption_mechanism, and any other
						// token throws, to be handled by the catch below.
						switch (TokenStream.LA(1)) {
						case ALGORITHM:
						case IDENTITY_VALUE:
						case CREATION_DISPOSITION:
						case KEY_SOURCE:
						case PROVIDER_KEY_NAME:
							{
							State = 9159; key_options();
							}
							break;
						case ENCRYPTION:
							{
							State = 9160; Match(ENCRYPTION);
							State = 9161; Match(BY);
							State = 9162; encryption_mechanism();
							}
							break;
						default:
							throw new NoViableAltException(this);
						}
						State = 9166;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						// The comma is optional, so items may also follow each other without
						// separators, and a comma after the last item is consumed too.
						if (_la==COMMA) {
							{
							State = 9165; Match(COMMA);
							}
						}

						}
						break;
					default:
						throw new NoViableAltException(this);
					}
					State = 9170;
					ErrorHandler.Sync(this);
					// Decision 1266 decides whether another item follows. The loop ends when it
					// returns 2 or INVALID_ALT_NUMBER.
					_alt = Interpreter.AdaptivePredict(TokenStream,1266,Context);
				} while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER );
				}
				break;
			}
		}
		catch (RecognitionException re) {
			// The exception is kept on the returned context, so a caller can tell that this
			// subtree is partial even after Recover has skipped tokens.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// ExitRule runs whether the rule succeeds or fails, which pops the context that
			// EnterRule pushed.
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public Key_optionsContext key_options() {
		Key_optionsContext _localctx = new Key_optionsContext(Context, State);
		EnterRule(_localctx, 726, RULE_key_options);
		int _la;
		try {
			State = 9189;
			ErrorHandler.Sync(this);
			// Every option has the form keyword = value, so the keyword alone selects the
			// alternative. Three of them store the raw STRING token on the context.
			switch (TokenStream.LA(1)) {
			case KEY_SOURCE:
				EnterOuterAlt(_localctx, 1);
				{
				State = 9174; Match(KEY_SOURCE);
				State = 9175; Match(EQUAL);
				State = 9176; _localctx.pass_phrase = Match(STRING);
				}
				break;
			case ALGORITHM:
				EnterOuterAlt(_localctx, 2);
				{
				State = 9177; Match(ALGORITHM);
				State = 9178; Match(EQUAL);
				State = 9179; algorithm();
				}
				break;
			case IDENTITY_VALUE:
				EnterOuterAlt(_localctx, 3);
				{
				State = 9180; Match(IDENTITY_VALUE);
				State = 9181; Match(EQUAL);
				State = 9182; _localctx.identity_phrase = Match(STRING);
				}
				break;
			case PROVIDER_KEY_NAME:
				EnterOuterAlt(_localctx, 4);
				{
				State = 9183; Match(PROVIDER_KEY_NAME);
				State = 9184; Match(EQUAL);
				State = 9185; _localctx.key_name_in_provider = Match(STRING);
				}
				break;
			case CREATION_DISPOSITION:
				EnterOuterAlt(_localctx, 5);
				{
				State = 9186; Match(CREATION_DISPOSITION);
				State = 9187; Match(EQUAL);
				State = 9188;
				_la = TokenStream.LA(1);
				// The value must be CREATE_NEW or OPEN_EXISTING. On a mismatch, RecoverInline
				// either repairs the single token or throws into the catch below; on a match, the
				// token is reported and consumed.
				if ( !(_la==CREATE_NEW || _la==OPEN_EXISTING) ) {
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

	[RuleVersion(0)]
	public AlgorithmContext algorithm() {
		AlgorithmContext _localctx = new AlgorithmContext(Context, State);
		EnterRule(_localctx, 728, RULE_algorithm);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 9191;
			_la = TokenStream.LA(1);
			// This is a bitset membership test. Subtracting a base of 220 or 528 brings nearby
			// token types into a 64-bit mask, and the ~0x3f check rejects offsets outside 0..63,
			// negative ones included, before the shift. For example, AES_192 gives an in-range
			// offset whose bit is set. The accepted names are the three AES sizes, DES, DESX, RC2,
			// RC4, RC4_128, TRIPLE_DES and TRIPLE_DES_3KEY.
			if ( !(((((_la - 220)) & ~0x3f) == 0 && ((1L << (_la - 220)) & ((1L << (AES_128 - 220)) | (1L << (AES_192 - 220)) | (1L << (AES_256 - 220)))) != 0) || _la==DES || _la==DESX || ((((_la - 528)) & ~0x3f) == 0 && ((1L << (_la - 528)) & ((1L << (RC2 - 528)) | (1L << (RC4 - 528)) | (1L << (RC4_128 - 528)))) != 0) || _la==TRIPLE_DES || _la==TRIPLE_DES_3KEY) ) {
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

	[RuleVersion(0)]
	public Encryption_mechanismContext encryption_mechanism() {
		Encryption_mechanismContext _localctx = new Encryption_mechanismContext(Context, State);
		EnterRule(_localctx, 730, RULE_encryption_mechanism);
		try {
			State = 9204;
			ErrorHandler.Sync(this);
			// The four forms each begin with a distinct keyword. In the PASSWORD form the STRING
			// is matched but not stored on the context.
			switch (TokenStream.LA(1)) {
			case CERTIFICATE:
				EnterOuterAlt(_localctx, 1);
				{
				State = 9193; Match(CERTIFICATE);
				State = 9194; _localctx.certificate_name = id_();
				}
				break;
			case ASYMMETRIC:
				EnterOuterAlt(_localctx, 2);
				{
				State = 9195; Match(ASYMMETRIC);
				State = 9196; Match(KEY);
				State = 9197; _localctx.asym_key_name = id_();
				}
				break;
			case SYMMETRIC:
				EnterOuterAlt(_localctx, 3);
				{
				State = 9198; Match(SYMMETRIC);
				State = 9199; Match(KEY);
				State = 9200; _localctx.decrypting_Key_name = id_();
				}
				break;
			case PASSWORD:
				EnterOuterAlt(_localctx, 4);
				{
				State = 9201; Match(PASSWORD);
				State = 9202; Match(EQUAL);
				State = 9203; Match(STRING);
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

	[RuleVersion(0)]
	public Decryption_mechanismContext decryption_mechanism() {
		Decryption_mechanismContext _localctx = new Decryption_mechanismContext(Context, State);
		EnterRule(_localctx, 732, RULE_decryption_mechanism);
		try {
			State = 9229;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case CERTIFICATE:
				EnterOuterAlt(_localctx, 1);
				{
				State = 9206; Match(CERTIFICATE);
				State = 9207; _localctx.certificate_name = id_();
				State = 9212;
				ErrorHandler.Sync(this);
				// Decision 1270 decides whether a WITH PASSWORD clause belongs to this
				// certificate. Any prediction other than 1 leaves it unmatched and the rule ends
				// after the name.
				switch ( Interpreter.AdaptivePredict(TokenStream,1270,Context) ) {
				case 1:
					{
					State = 9208; Match(WITH);
					State = 9209; Match(PASSWORD);
					State = 9210; Match(EQUAL);
					State = 9211; Match(STRING);
					}
					break;
				}
				}
				break;
			case ASYMMETRIC:
				EnterOuterAlt(_localctx, 2);
				{
				State = 9214; Match(ASYMMETRIC);
				State = 9215; Match(KEY);
				State = 9216; _localctx.asym_key_name = id_();
				State = 9221;
				ErrorHandler.Sync(this);
				// Decision 1271 makes the same choice for the optional password after an
				// asymmetric key name.
				switch ( Interpreter.AdaptivePredict(TokenStream,1271,Context) ) {
				case 1:
					{
					State = 9217; Match(WITH);
					State = 9218; Match(PASSWORD);
					State = 9219; Match(EQUAL);
					State = 9220; Match(STRING);
					}
					break;
				}
				}
				break;
			case SYMMETRIC:
				EnterOuterAlt(_localctx, 3);
				{
				// Unlike the certificate and asymmetric forms, the symmetric-key form accepts no
				// WITH PASSWORD suffix here.
				State = 9223; Match(SYMMETRIC);
				State = 9224; Match(KEY);
				State = 9225; _localctx.decrypting_Key_name = id_();
				}
				break;
			case PASSWORD:
				EnterOuterAlt(_localctx, 4);
				{
				State = 9226; Match(PASSWORD);
				State = 9227; Match(EQUAL);
				State = 9228; Match(STRING);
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
}
