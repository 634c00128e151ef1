/*
 * Recursive-descent parsing for three T-SQL grammar rules: the permission phrase in a GRANT
 * statement, the forms of a SET statement, and the transaction-control statements. Each method
 * creates a context object and registers it with EnterRule. It then picks an alternative, either
 * from one token of lookahead (TokenStream.LA(1)) or from the adaptive predictor, and matches
 * tokens or calls other rule methods. The State property is set before each step so that error
 * reporting and recovery know the parser's position. Each RecognitionException is caught, stored
 * on the context, reported and recovered from, and ExitRule runs in finally, so each method
 * returns a context, possibly only partly filled, instead of throwing.
 */
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {
	/// <summary>
	/// Parses one permission phrase, such as ADMINISTER BULK OPERATIONS, ALTER ANY LOGIN or VIEW
	/// SERVER STATE. The first token alone chooses one of 25 alternatives, and EnterOuterAlt
	/// records which one was taken. Deeper switches then consume the words that may follow. Some
	/// suffixes are optional and fall through on ON, TO, COMMA or any other token. Others are
	/// required and throw NoViableAltException, which the catch block turns into a reported error.
	/// </summary>
	[RuleVersion(0)]
	public Grant_permissionContext grant_permission() {
		Grant_permissionContext _localctx = new Grant_permissionContext(Context, State);
		EnterRule(_localctx, 734, RULE_grant_permission);
		// Holds the lookahead token type for the set checks and the single optional-token tests
		// below.
		int _la;
		try {
			State = 9442;
			// Gives the error strategy a chance to handle extraneous tokens before the decision is
			// made; the same call precedes each later decision.
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case ADMINISTER:
				EnterOuterAlt(_localctx, 1);
				{
				State = 9231; Match(ADMINISTER);
				State = 9237;
				ErrorHandler.Sync(this);
				// After ADMINISTER, the only valid suffixes are BULK OPERATIONS or DATABASE BULK
				// OPERATIONS; any other token throws.
				switch (TokenStream.LA(1)) {
				case BULK:
					{
					State = 9232; Match(BULK);
					State = 9233; Match(OPERATIONS);
					}
					break;
				case DATABASE:
					{
					State = 9234; Match(DATABASE);
					State = 9235; Match(BULK);
					State = 9236; Match(OPERATIONS);
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				break;
			case ALTER:
				EnterOuterAlt(_localctx, 2);
				{
				State = 9239; Match(ALTER);
				State = 9310;
				ErrorHandler.Sync(this);
				// The suffix after ALTER is optional. ON, TO, COMMA and every other token break
				// out without consuming anything, so in "GRANT ALTER TO x" the context holds just
				// ALTER.
				switch (TokenStream.LA(1)) {
				case ANY:
					{
					State = 9240; Match(ANY);
					State = 9303;
					ErrorHandler.Sync(this);
					// Once ANY is matched, a securable class is required; an unlisted token
					// throws, unlike the optional suffix one level up.
					switch (TokenStream.LA(1)) {
					case APPLICATION:
						{
						State = 9241; Match(APPLICATION);
						State = 9242; Match(ROLE);
						}
						break;
					case ASSEMBLY:
						{
						State = 9243; Match(ASSEMBLY);
						}
						break;
					case ASYMMETRIC:
						{
						State = 9244; Match(ASYMMETRIC);
						State = 9245; Match(KEY);
						}
						break;
					case AVAILABILITY:
						{
						State = 9246; Match(AVAILABILITY);
						State = 9247; Match(GROUP);
						}
						break;
					case CERTIFICATE:
						{
						State = 9248; Match(CERTIFICATE);
						}
						break;
					case COLUMN:
						{
						State = 9249; Match(COLUMN);
						State = 9254;
						ErrorHandler.Sync(this);
						switch (TokenStream.LA(1)) {
						case ENCRYPTION:
							{
							State = 9250; Match(ENCRYPTION);
							State = 9251; Match(KEY);
							}
							break;
						case MASTER:
							{
							State = 9252; Match(MASTER);
							State = 9253; Match(KEY);
							}
							break;
						default:
							throw new NoViableAltException(this);
						}
						}
						break;
					case CONNECTION:
						{
						State = 9256; Match(CONNECTION);
						}
						break;
					case CONTRACT:
						{
						State = 9257; Match(CONTRACT);
						}
						break;
					case CREDENTIAL:
						{
						State = 9258; Match(CREDENTIAL);
						}
						break;
					case DATABASE:
						{
						State = 9259; Match(DATABASE);
						State = 9267;
						ErrorHandler.Sync(this);
						// ALTER ANY DATABASE may take a sub-class (AUDIT, DDL TRIGGER, EVENT …,
						// SCOPED CONFIGURATION). Otherwise nothing more is consumed, so ALTER ANY
						// DATABASE alone is accepted.
						switch (TokenStream.LA(1)) {
						case AUDIT:
							{
							State = 9260; Match(AUDIT);
							}
							break;
						case DDL:
							{
							State = 9261; Match(DDL);
							State = 9262; Match(TRIGGER);
							}
							break;
						case EVENT:
							{
							State = 9263; Match(EVENT);
							State = 9264;
							// Set match: the next token must be NOTIFICATION or SESSION. If it is
							// neither, RecoverInline lets the error strategy repair the input or
							// throw. On a match, ReportMatch and Consume advance past the token.
							_la = TokenStream.LA(1);
							if ( !(_la==NOTIFICATION || _la==SESSION) ) {
							ErrorHandler.RecoverInline(this);
							}
							else {
								ErrorHandler.ReportMatch(this);
							    Consume();
							}
							}
							break;
						case SCOPED:
							{
							State = 9265; Match(SCOPED);
							State = 9266; Match(CONFIGURATION);
							}
							break;
						case ON:
						case TO:
						case COMMA:
							break;
						default:
							break;
						}
						}
						break;
					case DATASPACE:
						{
						State = 9269; Match(DATASPACE);
						}
						break;
					case ENDPOINT:
						{
						State = 9270; Match(ENDPOINT);
						}
						break;
					case EVENT:
						{
						State = 9271; Match(EVENT);
						State = 9272;
						// Same two-way set match as above, here for ALTER ANY EVENT NOTIFICATION
						// or ALTER ANY EVENT SESSION.
						_la = TokenStream.LA(1);
						if ( !(_la==NOTIFICATION || _la==SESSION) ) {
						ErrorHandler.RecoverInline(this);
						}
						else {
							ErrorHandler.ReportMatch(this);
						    Consume();
						}
						}
						break;
					case EXTERNAL:
						{
						State = 9273; Match(EXTERNAL);
						State = 9279;
						ErrorHandler.Sync(this);
						// After ALTER ANY EXTERNAL, one of DATA SOURCE, FILE FORMAT or LIBRARY is
						// required.
						switch (TokenStream.LA(1)) {
						case DATA:
							{
							State = 9274; Match(DATA);
							State = 9275; Match(SOURCE);
							}
							break;
						case FILE:
							{
							State = 9276; Match(FILE);
							State = 9277; Match(FORMAT);
							}
							break;
						case LIBRARY:
							{
							State = 9278; Match(LIBRARY);
							}
							break;
						default:
							throw new NoViableAltException(this);
						}
						}
						break;
					case FULLTEXT:
						{
						State = 9281; Match(FULLTEXT);
						State = 9282; Match(CATALOG);
						}
						break;
					case LINKED:
						{
						State = 9283; Match(LINKED);
						State = 9284; Match(SERVER);
						}
						break;
					case LOGIN:
						{
						State = 9285; Match(LOGIN);
						}
						break;
					case MASK:
						{
						State = 9286; Match(MASK);
						}
						break;
					case MESSAGE:
						{
						State = 9287; Match(MESSAGE);
						State = 9288; Match(TYPE);
						}
						break;
					case REMOTE:
						{
						State = 9289; Match(REMOTE);
						State = 9290; Match(SERVICE);
						State = 9291; Match(BINDING);
						}
						break;
					case ROLE:
						{
						State = 9292; Match(ROLE);
						}
						break;
					case ROUTE:
						{
						State = 9293; Match(ROUTE);
						}
						break;
					case SCHEMA:
						{
						State = 9294; Match(SCHEMA);
						}
						break;
					case SECURITY:
						{
						State = 9295; Match(SECURITY);
						State = 9296; Match(POLICY);
						}
						break;
					case SERVER:
						{
						State = 9297; Match(SERVER);
						State = 9298;
						// Accepts ALTER ANY SERVER AUDIT or ALTER ANY SERVER ROLE through the same
						// set match.
						_la = TokenStream.LA(1);
						if ( !(_la==AUDIT || _la==ROLE) ) {
						ErrorHandler.RecoverInline(this);
						}
						else {
							ErrorHandler.ReportMatch(this);
						    Consume();
						}
						}
						break;
					case SERVICE:
						{
						State = 9299; Match(SERVICE);
						}
						break;
					case SYMMETRIC:
						{
						State = 9300; Match(SYMMETRIC);
						State = 9301; Match(KEY);
						}
						break;
					case USER:
						{
						State = 9302; Match(USER);
						}
						break;
					default:
						throw new NoViableAltException(this);
					}
					}
					break;
				case RESOURCES:
					{
					State = 9305; Match(RESOURCES);
					}
					break;
				case SERVER:
					{
					State = 9306; Match(SERVER);
					State = 9307; Match(STATE);
					}
					break;
				case SETTINGS:
					{
					State = 9308; Match(SETTINGS);
					}
					break;
				case TRACE:
					{
					State = 9309; Match(TRACE);
					}
					break;
				case ON:
				case TO:
				case COMMA:
					break;
				default:
					break;
				}
				}
				break;
			case AUTHENTICATE:
				EnterOuterAlt(_localctx, 3);
				{
				State = 9312; Match(AUTHENTICATE);
				// With only one optional token to test, the code compares _la directly instead of
				// switching: AUTHENTICATE or AUTHENTICATE SERVER.
				State = 9314;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==SERVER) {
					{
					State = 9313; Match(SERVER);
					}
				}

				}
				break;
			case BACKUP:
				EnterOuterAlt(_localctx, 4);
				{
				State = 9316; Match(BACKUP);
				State = 9317;
				// BACKUP must be followed by DATABASE or LOG, matched as a set.
				_la = TokenStream.LA(1);
				if ( !(_la==DATABASE || _la==LOG) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
				    Consume();
				}
				}
				break;
			case CHECKPOINT:
				EnterOuterAlt(_localctx, 5);
				{
				State = 9318; Match(CHECKPOINT);
				}
				break;
			case CONNECT:
				EnterOuterAlt(_localctx, 6);
				{
				State = 9319; Match(CONNECT);
				State = 9324;
				ErrorHandler.Sync(this);
				// CONNECT may be followed by ANY DATABASE, REPLICATION or SQL. Any other token
				// leaves plain CONNECT.
				switch (TokenStream.LA(1)) {
				case ANY:
					{
					State = 9320; Match(ANY);
					State = 9321; Match(DATABASE);
					}
					break;
				case REPLICATION:
					{
					State = 9322; Match(REPLICATION);
					}
					break;
				case SQL:
					{
					State = 9323; Match(SQL);
					}
					break;
				case ON:
				case TO:
				case COMMA:
					break;
				default:
					break;
				}
				}
				break;
			case CONTROL:
				EnterOuterAlt(_localctx, 7);
				{
				State = 9326; Match(CONTROL);
				State = 9328;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				if (_la==SERVER) {
					{
					State = 9327; Match(SERVER);
					}
				}

				}
				break;
			case CREATE:
				EnterOuterAlt(_localctx, 8);
				{
				State = 9330; Match(CREATE);
				State = 9384;
				ErrorHandler.Sync(this);
				// After CREATE an object class is required, for example CREATE TABLE or CREATE XML
				// SCHEMA COLLECTION; an unlisted token throws.
				switch (TokenStream.LA(1)) {
				case AGGREGATE:
					{
					State = 9331; Match(AGGREGATE);
					}
					break;
				case ANY:
					{
					State = 9332; Match(ANY);
					State = 9333; Match(DATABASE);
					}
					break;
				case ASSEMBLY:
					{
					State = 9334; Match(ASSEMBLY);
					}
					break;
				case ASYMMETRIC:
					{
					State = 9335; Match(ASYMMETRIC);
					State = 9336; Match(KEY);
					}
					break;
				case AVAILABILITY:
					{
					State = 9337; Match(AVAILABILITY);
					State = 9338; Match(GROUP);
					}
					break;
				case CERTIFICATE:
					{
					State = 9339; Match(CERTIFICATE);
					}
					break;
				case CONTRACT:
					{
					State = 9340; Match(CONTRACT);
					}
					break;
				case DATABASE:
					{
					State = 9341; Match(DATABASE);
					State = 9345;
					ErrorHandler.Sync(this);
					// CREATE DATABASE may be extended to CREATE DATABASE DDL EVENT NOTIFICATION.
					// The separate DDL case below covers that phrase without DATABASE.
					_la = TokenStream.LA(1);
					if (_la==DDL) {
						{
						State = 9342; Match(DDL);
						State = 9343; Match(EVENT);
						State = 9344; Match(NOTIFICATION);
						}
					}

					}
					break;
				case DDL:
					{
					State = 9347; Match(DDL);
					State = 9348; Match(EVENT);
					State = 9349; Match(NOTIFICATION);
					}
					break;
				case DEFAULT:
					{
					State = 9350; Match(DEFAULT);
					}
					break;
				case ENDPOINT:
					{
					State = 9351; Match(ENDPOINT);
					}
					break;
				case EXTERNAL:
					{
					State = 9352; Match(EXTERNAL);
					State = 9353; Match(LIBRARY);
					}
					break;
				case FULLTEXT:
					{
					State = 9354; Match(FULLTEXT);
					State = 9355; Match(CATALOG);
					}
					break;
				case FUNCTION:
					{
					State = 9356; Match(FUNCTION);
					}
					break;
				case MESSAGE:
					{
					State = 9357; Match(MESSAGE);
					State = 9358; Match(TYPE);
					}
					break;
				case PROCEDURE:
					{
					State = 9359; Match(PROCEDURE);
					}
					break;
				case QUEUE:
					{
					State = 9360; Match(QUEUE);
					}
					break;
				case REMOTE:
					{
					State = 9361; Match(REMOTE);
					State = 9362; Match(SERVICE);
					State = 9363; Match(BINDING);
					}
					break;
				case ROLE:
					{
					State = 9364; Match(ROLE);
					}
					break;
				case ROUTE:
					{
					State = 9365; Match(ROUTE);
					}
					break;
				case RULE:
					{
					State = 9366; Match(RULE);
					}
					break;
				case SCHEMA:
					{
					State = 9367; Match(SCHEMA);
					}
					break;
				case SEQUENCE:
					{
					State = 9368; Match(SEQUENCE);
					}
					break;
				case SERVER:
					{
					State = 9369; Match(SERVER);
					State = 9370; Match(ROLE);
					}
					break;
				case SERVICE:
					{
					State = 9371; Match(SERVICE);
					}
					break;
				case SYMMETRIC:
					{
					State = 9372; Match(SYMMETRIC);
					State = 9373; Match(KEY);
					}
					break;
				case SYNONYM:
					{
					State = 9374; Match(SYNONYM);
					}
					break;
				case TABLE:
					{
					State = 9375; Match(TABLE);
					}
					break;
				case TRACE:
					{
					State = 9376; Match(TRACE);
					State = 9377; Match(EVENT);
					State = 9378; Match(NOTIFICATION);
					}
					break;
				case TYPE:
					{
					State = 9379; Match(TYPE);
					}
					break;
				case VIEW:
					{
					State = 9380; Match(VIEW);
					}
					break;
				case XML:
					{
					State = 9381; Match(XML);
					State = 9382; Match(SCHEMA);
					State = 9383; Match(COLLECTION);
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				break;
			case DELETE:
				EnterOuterAlt(_localctx, 9);
				{
				State = 9386; Match(DELETE);
				}
				break;
			case EXECUTE:
				EnterOuterAlt(_localctx, 10);
				{
				State = 9387; Match(EXECUTE);
				State = 9391;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// EXECUTE alone, or EXECUTE ANY EXTERNAL SCRIPT. Once ANY is seen, Match requires
				// EXTERNAL and SCRIPT to follow.
				if (_la==ANY) {
					{
					State = 9388; Match(ANY);
					State = 9389; Match(EXTERNAL);
					State = 9390; Match(SCRIPT);
					}
				}

				}
				break;
			case EXTERNAL:
				EnterOuterAlt(_localctx, 11);
				{
				State = 9393; Match(EXTERNAL);
				State = 9394; Match(ACCESS);
				State = 9395; Match(ASSEMBLY);
				}
				break;
			case IMPERSONATE:
				EnterOuterAlt(_localctx, 12);
				{
				State = 9396; Match(IMPERSONATE);
				State = 9399;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// IMPERSONATE alone, or IMPERSONATE ANY LOGIN.
				if (_la==ANY) {
					{
					State = 9397; Match(ANY);
					State = 9398; Match(LOGIN);
					}
				}

				}
				break;
			case INSERT:
				EnterOuterAlt(_localctx, 13);
				{
				State = 9401; Match(INSERT);
				}
				break;
			case KILL:
				EnterOuterAlt(_localctx, 14);
				{
				State = 9402; Match(KILL);
				State = 9403; Match(DATABASE);
				State = 9404; Match(CONNECTION);
				}
				break;
			case RECEIVE:
				EnterOuterAlt(_localctx, 15);
				{
				State = 9405; Match(RECEIVE);
				}
				break;
			case REFERENCES:
				EnterOuterAlt(_localctx, 16);
				{
				State = 9406; Match(REFERENCES);
				}
				break;
			case SELECT:
				EnterOuterAlt(_localctx, 17);
				{
				State = 9407; Match(SELECT);
				State = 9411;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// SELECT alone, or SELECT ALL USER SECURABLES, which is chosen as soon as ALL
				// follows.
				if (_la==ALL) {
					{
					State = 9408; Match(ALL);
					State = 9409; Match(USER);
					State = 9410; Match(SECURABLES);
					}
				}

				}
				break;
			case SEND:
				EnterOuterAlt(_localctx, 18);
				{
				State = 9413; Match(SEND);
				}
				break;
			case SHOWPLAN:
				EnterOuterAlt(_localctx, 19);
				{
				State = 9414; Match(SHOWPLAN);
				}
				break;
			case SHUTDOWN:
				EnterOuterAlt(_localctx, 20);
				{
				State = 9415; Match(SHUTDOWN);
				}
				break;
			case SUBSCRIBE:
				EnterOuterAlt(_localctx, 21);
				{
				State = 9416; Match(SUBSCRIBE);
				State = 9417; Match(QUERY);
				State = 9418; Match(NOTIFICATIONS);
				}
				break;
			case UNMASK:
				EnterOuterAlt(_localctx, 22);
				{
				State = 9419; Match(UNMASK);
				}
				break;
			case UNSAFE:
				EnterOuterAlt(_localctx, 23);
				{
				State = 9420; Match(UNSAFE);
				State = 9421; Match(ASSEMBLY);
				}
				break;
			case UPDATE:
				EnterOuterAlt(_localctx, 24);
				{
				State = 9422; Match(UPDATE);
				}
				break;
			case VIEW:
				EnterOuterAlt(_localctx, 25);
				{
				State = 9423; Match(VIEW);
				State = 9440;
				ErrorHandler.Sync(this);
				// VIEW requires a suffix, unlike ALTER and CONNECT, so any unlisted token throws.
				switch (TokenStream.LA(1)) {
				case ANY:
					{
					State = 9424; Match(ANY);
					State = 9431;
					ErrorHandler.Sync(this);
					switch (TokenStream.LA(1)) {
					case DATABASE:
						{
						State = 9425; Match(DATABASE);
						}
						break;
					case DEFINITION:
						{
						State = 9426; Match(DEFINITION);
						}
						break;
					case COLUMN:
						{
						State = 9427; Match(COLUMN);
						State = 9428;
						// Covers VIEW ANY COLUMN ENCRYPTION KEY DEFINITION and VIEW ANY COLUMN
						// MASTER KEY DEFINITION. The set match takes the middle word, then KEY and
						// DEFINITION are both required.
						_la = TokenStream.LA(1);
						if ( !(_la==ENCRYPTION || _la==MASTER) ) {
						ErrorHandler.RecoverInline(this);
						}
						else {
							ErrorHandler.ReportMatch(this);
						    Consume();
						}
						State = 9429; Match(KEY);
						State = 9430; Match(DEFINITION);
						}
						break;
					default:
						throw new NoViableAltException(this);
					}
					}
					break;
				case CHANGE:
					{
					State = 9433; Match(CHANGE);
					State = 9434; Match(TRACKING);
					}
					break;
				case DATABASE:
					{
					State = 9435; Match(DATABASE);
					State = 9436; Match(STATE);
					}
					break;
				case DEFINITION:
					{
					State = 9437; Match(DEFINITION);
					}
					break;
				case SERVER:
					{
					State = 9438; Match(SERVER);
					State = 9439; Match(STATE);
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				}
				break;
			default:
				// Reached when the first token starts none of the permission phrases.
				throw new NoViableAltException(this);
			}
		}
		catch (RecognitionException re) {
			// Storing the exception on the context lets code that walks the tree see that this
			// rule failed. ReportError notifies the error listeners, and Recover skips tokens so
			// parsing can continue.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// Running ExitRule in finally restores the parent context on both the success path and
			// the error path, which keeps the rule stack balanced.
			ExitRule();
		}
		return _localctx;
	}

	[RuleVersion(0)]
	public Set_statementContext set_statement() {
		Set_statementContext _localctx = new Set_statementContext(Context, State);
		EnterRule(_localctx, 736, RULE_set_statement);
		// Holds the lookahead token type for the DOT, FOR and OF tests below.
		int _la;
		try {
			State = 9483;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,1297,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 9444; Match(SET);
				State = 9445; Match(LOCAL_ID);
				State = 9448;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// For example, SET @x.Prop = 1 takes this branch. The id_ result is kept in
				// member_name so later code can read the member name from the context.
				if (_la==DOT) {
					{
					State = 9446; Match(DOT);
					State = 9447; _localctx.member_name = id_();
					}
				}

				State = 9450; Match(EQUAL);
				State = 9451; expression(0);
				State = 9453;
				ErrorHandler.Sync(this);
				// The trailing semicolon is optional. The predictor decides whether a following
				// SEMI belongs to this statement.
				switch ( Interpreter.AdaptivePredict(TokenStream,1291,Context) ) {
				case 1:
					{
					State = 9452; Match(SEMI);
					}
					break;
				}
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 9455; Match(SET);
				State = 9456; Match(LOCAL_ID);
				// The operator rule handles forms such as +=. This alternative has no member
				// access after LOCAL_ID.
				State = 9457; assignment_operator();
				State = 9458; expression(0);
				State = 9460;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,1292,Context) ) {
				case 1:
					{
					State = 9459; Match(SEMI);
					}
					break;
				}
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 9462; Match(SET);
				State = 9463; Match(LOCAL_ID);
				State = 9464; Match(EQUAL);
				State = 9465; Match(CURSOR);
				// Cursor options after CURSOR are parsed by declare_set_cursor_common, which this
				// alternative shares.
				State = 9466; declare_set_cursor_common();
				State = 9477;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// The FOR clause is optional, but once FOR is matched either READ ONLY or UPDATE
				// must follow, or NoViableAltException is thrown.
				if (_la==FOR) {
					{
					State = 9467; Match(FOR);
					State = 9475;
					ErrorHandler.Sync(this);
					switch (TokenStream.LA(1)) {
					case READ:
						{
						State = 9468; Match(READ);
						State = 9469; Match(ONLY);
						}
						break;
					case UPDATE:
						{
						State = 9470; Match(UPDATE);
						State = 9473;
						ErrorHandler.Sync(this);
						_la = TokenStream.LA(1);
						// FOR UPDATE may be narrowed with OF followed by a column list; without OF
						// nothing more is consumed.
						if (_la==OF) {
							{
							State = 9471; Match(OF);
							State = 9472; column_name_list();
							}
						}

						}
						break;
					default:
						throw new NoViableAltException(this);
					}
					}
				}

				State = 9480;
				ErrorHandler.Sync(this);
				// As in the other alternatives, the predictor decides whether an optional SEMI
				// ends this statement.
				switch ( Interpreter.AdaptivePredict(TokenStream,1296,Context) ) {
				case 1:
					{
					State = 9479; Match(SEMI);
					}
					break;
				}
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				// Every SET form not matched by the three alternatives above is handed to
				// set_special.
				State = 9482; set_special();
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
	/// Dispatches a transaction-control statement on its first keyword: BEGIN, COMMIT, ROLLBACK or
	/// SAVE. Each keyword goes to the rule method of the same purpose, which builds its own child
	/// context. Any other first token throws NoViableAltException, which is reported and recovered
	/// from like the other rules.
	/// </summary>
	[RuleVersion(0)]
	public Transaction_statementContext transaction_statement() {
		Transaction_statementContext _localctx = new Transaction_statementContext(Context, State);
		EnterRule(_localctx, 738, RULE_transaction_statement);
		try {
			State = 9489;
			ErrorHandler.Sync(this);
			switch (TokenStream.LA(1)) {
			case BEGIN:
				EnterOuterAlt(_localctx, 1);
				{
				State = 9485; begin_transaction();
				}
				break;
			case COMMIT:
				EnterOuterAlt(_localctx, 2);
				{
				State = 9486; commit();
				}
				break;
			case ROLLBACK:
				EnterOuterAlt(_localctx, 3);
				{
				State = 9487; rollback();
				}
				break;
			case SAVE:
				EnterOuterAlt(_localctx, 4);
				{
				State = 9488; save();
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
