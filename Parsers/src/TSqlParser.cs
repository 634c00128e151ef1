/*
 * Recognizes T-SQL input with a recursive-descent parser on the ANTLR 4 runtime. tsql_file is the
 * entry rule and reads batches until end of input. Each rule method here narrows the input one
 * level further: from batch to batch_level_statement or sql_clauses, then to dml_clause or
 * ddl_clause, and from ddl_clause to alter or create_or_alter. Every rule method follows the same
 * protocol: create a context under the current Context, call EnterRule, set State to the ATN state
 * being visited, call ErrorHandler.Sync, ask Interpreter.AdaptivePredict which numbered
 * alternative to take, parse it, and call ExitRule in a finally block. State, Context and the
 * Interpreter built in the constructor are mutable state shared by all rule methods of one parser
 * instance.
 */
using System;
using System.Text.RegularExpressions;
using System.IO;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {

	/// <summary>
	/// Returns DefaultVocabulary, which the runtime uses to turn token type numbers into literal or
	/// symbolic names, for example in error messages. NotNull declares that callers may rely on a
	/// non-null result.
	/// </summary>
	[NotNull]
	public override IVocabulary Vocabulary
	{
		get {
			return DefaultVocabulary;
		}
	}

	/// <summary>
	/// Only returns a fixed string; none of the rule methods here read it.
	/// </summary>
	public override string GrammarFileName { get { return "TSqlParser.g4"; } }

	/// <summary>
	/// Rule names indexed by the RULE_ constants passed to EnterRule, so that tools and error
	/// reports can name a rule from its index.
	/// </summary>
	public override string[] RuleNames { get { return ruleNames; } }

	/// <summary>
	/// The serialized network whose state numbers are the values assigned to State throughout the
	/// rule methods.
	/// </summary>
	public override int[] SerializedAtn { get { return _serializedATN; } }

	/// <summary>
	/// Sends the parser's text output and error output to the console.
	/// </summary>
	public TSqlParser(ITokenStream input)
	  : this(input, Console.Out, Console.Error) { }

	/// <summary>
	/// Lets callers redirect both output streams, which are handed straight to the base Parser.
	/// </summary>
	public TSqlParser(ITokenStream input, System.IO.TextWriter output, System.IO.TextWriter errorOutput)
	  : base(input, output, errorOutput)
	{
		// Every AdaptivePredict call below runs through this simulator. It is built from _ATN and
		// records resolved decisions in decisionToDFA, so later predictions for the same decision
		// number can be answered from that cache instead of by full simulation.
		Interpreter = new ParserATNSimulator(this, _ATN, decisionToDFA, sharedContextCache);
	}

	/// <summary>
	/// Entry rule for a whole input. Decision 2 picks one of two shapes. Alternative 1 is any
	/// number of batches, including none, then end of input. Alternative 2 is one
	/// execute_body_batch, then any number of go_batch_statement, then end of input. Both shapes
	/// end by matching Eof, so tokens left over are reported rather than ignored. On a
	/// RecognitionException the partly built context is still returned, with its exception field
	/// set.
	/// </summary>
	[RuleVersion(0)]
	public Tsql_fileContext tsql_file() {
		Tsql_fileContext _localctx = new Tsql_fileContext(Context, State);
		EnterRule(_localctx, 0, RULE_tsql_file);
		int _la;
		try {
			// State records the ATN state the parser is in, so that Sync, error reporting and
			// recovery know which tokens may validly come next.
			State = 1162;
			// Sync gives the error strategy a chance to report and skip tokens that cannot start
			// any alternative before prediction looks at the input.
			ErrorHandler.Sync(this);
			// AdaptivePredict returns the 1-based number of the alternative to take at decision 2,
			// looking ahead as far as needed; the case labels below match those numbers.
			switch ( Interpreter.AdaptivePredict(TokenStream,2,Context) ) {
			case 1:
				// EnterOuterAlt records the chosen alternative on the context before any child is
				// parsed.
				EnterOuterAlt(_localctx, 1);
				{
				State = 1149;
				ErrorHandler.Sync(this);
				// LA(1) peeks at the next token type without consuming it; the loop condition
				// tests it against a set of token types that can start a batch.
				_la = TokenStream.LA(1);
				// Set membership test split into 64-bit windows. Each clause subtracts its window
				// base and checks that the difference lies in 0 to 63; the & ~0x3f test fails both
				// for negative differences and for 64 or more. It then tests that bit of the
				// window's mask. For a token type of 70, the first clause fails because 70 & ~0x3f
				// is 64. The second computes 70 - 65 = 5, which is in range, and tests bit 5 of
				// its mask. A type outside every window ends the loop.
				while ((((_la) & ~0x3f) == 0 && ((1L << _la) & 4624704925468024868L) != 0) || ((((_la - 65)) & ~0x3f) == 0 && ((1L << (_la - 65)) & 1224988309354711569L) != 0) || ((((_la - 138)) & ~0x3f) == 0 && ((1L << (_la - 138)) & 1450159200424629317L) != 0) || ((((_la - 202)) & ~0x3f) == 0 && ((1L << (_la - 202)) & -105553116267419L) != 0) || ((((_la - 266)) & ~0x3f) == 0 && ((1L << (_la - 266)) & -2251799813686277L) != 0) || ((((_la - 330)) & ~0x3f) == 0 && ((1L << (_la - 330)) & -108086399713935397L) != 0) || ((((_la - 394)) & ~0x3f) == 0 && ((1L << (_la - 394)) & -1575937L) != 0) || ((((_la - 458)) & ~0x3f) == 0 && ((1L << (_la - 458)) & -274878562369L) != 0) || ((((_la - 522)) & ~0x3f) == 0 && ((1L << (_la - 522)) & -4611831156118634505L) != 0) || ((((_la - 586)) & ~0x3f) == 0 && ((1L << (_la - 586)) & -9013800619999233L) != 0) || ((((_la - 650)) & ~0x3f) == 0 && ((1L << (_la - 650)) & -18230321013063721L) != 0) || ((((_la - 714)) & ~0x3f) == 0 && ((1L << (_la - 714)) & -11258999095951457L) != 0) || ((((_la - 778)) & ~0x3f) == 0 && ((1L << (_la - 778)) & -6917546619827391505L) != 0) || ((((_la - 842)) & ~0x3f) == 0 && ((1L << (_la - 842)) & -19140436937408577L) != 0) || ((((_la - 907)) & ~0x3f) == 0 && ((1L << (_la - 907)) & 81064796665413623L) != 0)) {
					{
					{
					State = 1146;
					batch();
					}
					}
					// The lookahead is read again after each batch, because batch consumed tokens
					// and the new next type decides whether to loop.
					State = 1151;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
				State = 1152;
				// Requires the whole token stream to be consumed; a leftover token goes to the
				// error strategy instead of being dropped.
				Match(Eof);
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1153;
				execute_body_batch();
				State = 1157;
				ErrorHandler.Sync(this);
				_la = TokenStream.LA(1);
				// go_batch_statement repeats only while the next token type is 372; any other
				// type, including end of input, ends the loop, and Eof must then follow.
				while (_la==372) {
					{
					{
					State = 1154;
					go_batch_statement();
					}
					}
					State = 1159;
					ErrorHandler.Sync(this);
					_la = TokenStream.LA(1);
				}
				State = 1160;
				Match(Eof);
				}
				break;
			}
		}
		catch (RecognitionException re) {
			// The exception is kept on the returned context so callers can find which rule failed
			// even though the method returns normally.
			_localctx.exception = re;
			// ReportError notifies the error listeners; Recover then consumes tokens until one
			// that can follow this rule, so the caller can continue parsing after the error.
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// Restores Context to the parent context. It runs in finally so the rule stack stays
			// balanced even when an exception other than RecognitionException escapes.
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Parses one batch as one of four alternatives chosen at decision 8. These are a lone
	/// go_batch_statement; an optional execute_body_batch followed, per decision 5, by a
	/// go_batch_statement or one or more sql_clauses, then zero or more go_statement; a
	/// batch_level_statement followed by zero or more go_statement; or a single go_statement. It
	/// does not match Eof, so tsql_file can call it repeatedly.
	/// </summary>
	[RuleVersion(0)]
	public BatchContext batch() {
		BatchContext _localctx = new BatchContext(Context, State);
		EnterRule(_localctx, 2, RULE_batch);
		int _alt;
		try {
			State = 1190;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,8,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1164;
				go_batch_statement();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1166;
				ErrorHandler.Sync(this);
				// Only alternative 1 of decision 3 parses anything; any other prediction skips
				// execute_body_batch, which makes it optional.
				switch ( Interpreter.AdaptivePredict(TokenStream,3,Context) ) {
				case 1:
					{
					State = 1165;
					execute_body_batch();
					}
					break;
				}
				State = 1174;
				ErrorHandler.Sync(this);
				// Decision 5 chooses between a go_batch_statement and a run of sql_clauses at this
				// point of the batch.
				switch ( Interpreter.AdaptivePredict(TokenStream,5,Context) ) {
				case 1:
					{
					State = 1168;
					go_batch_statement();
					}
					break;
				case 2:
					{
					State = 1170;
					ErrorHandler.Sync(this);
					// Because _alt starts at 1, sql_clauses is parsed at least once before
					// decision 4 is asked whether to repeat.
					_alt = 1;
					do {
						switch (_alt) {
						case 1:
							{
							{
							State = 1169;
							sql_clauses();
							}
							}
							break;
						default:
							// Reached only if prediction yields a number other than 1 inside the
							// loop, since the loop condition already exits on 2 and on
							// INVALID_ALT_NUMBER.
							throw new NoViableAltException(this);
						}
						State = 1172;
						ErrorHandler.Sync(this);
						// Decision 4 returns 1 to parse another sql_clauses and 2 to stop. For
						// three statements in a row it yields 1, 1, then 2, so sql_clauses runs
						// three times.
						_alt = Interpreter.AdaptivePredict(TokenStream,4,Context);
					} while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER );
					}
					break;
				}
				State = 1179;
				ErrorHandler.Sync(this);
				// Zero-or-more loop: prediction runs before the first go_statement, so a batch
				// with no trailing go_statement is accepted. A result of 2 or INVALID_ALT_NUMBER
				// ends the loop.
				_alt = Interpreter.AdaptivePredict(TokenStream,6,Context);
				while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
					if ( _alt==1 ) {
						{
						{
						State = 1176;
						go_statement();
						}
						}
					}
					State = 1181;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream,6,Context);
				}
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 1182;
				batch_level_statement();
				State = 1186;
				ErrorHandler.Sync(this);
				// Same zero-or-more pattern as in the second alternative, driven by decision 7.
				_alt = Interpreter.AdaptivePredict(TokenStream,7,Context);
				while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
					if ( _alt==1 ) {
						{
						{
						State = 1183;
						go_statement();
						}
						}
					}
					State = 1188;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(TokenStream,7,Context);
				}
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 1189;
				go_statement();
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
	/// Picks one of four create-or-alter forms at decision 9. No trailing semicolon is matched
	/// here; batch follows this rule only with go_statement.
	/// </summary>
	[RuleVersion(0)]
	public Batch_level_statementContext batch_level_statement() {
		Batch_level_statementContext _localctx = new Batch_level_statementContext(Context, State);
		EnterRule(_localctx, 4, RULE_batch_level_statement);
		try {
			State = 1196;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,9,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1192;
				create_or_alter_function();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1193;
				create_or_alter_procedure();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 1194;
				create_or_alter_trigger();
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 1195;
				create_or_alter_view();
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
	/// Parses one statement of eight kinds. The first seven each take an optional trailing
	/// semicolon decided by their own prediction, decisions 10 to 16. The eighth is a bare
	/// semicolon, so an empty statement is accepted. Each alternative replaces the generic context
	/// with a labeled subclass such as DmlContext or EmptyContext, so listeners and visitors can
	/// tell the kinds apart by type.
	/// </summary>
	[RuleVersion(0)]
	public Sql_clausesContext sql_clauses() {
		Sql_clausesContext _localctx = new Sql_clausesContext(Context, State);
		EnterRule(_localctx, 6, RULE_sql_clauses);
		try {
			State = 1227;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,17,Context) ) {
			case 1:
				// The labeled context is built from the generic one before EnterOuterAlt, which
				// attaches _localctx to the tree; replacing it afterward would leave the generic
				// context as the parent's child.
				_localctx = new DmlContext(_localctx);
				EnterOuterAlt(_localctx, 1);
				{
				State = 1198;
				dml_clause();
				State = 1200;
				ErrorHandler.Sync(this);
				// Only alternative 1 matches SEMI; any other prediction leaves the semicolon
				// unconsumed.
				switch ( Interpreter.AdaptivePredict(TokenStream,10,Context) ) {
				case 1:
					{
					State = 1199;
					Match(SEMI);
					}
					break;
				}
				}
				break;
			case 2:
				_localctx = new CflContext(_localctx);
				EnterOuterAlt(_localctx, 2);
				{
				State = 1202;
				cfl_statement();
				State = 1204;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,11,Context) ) {
				case 1:
					{
					State = 1203;
					Match(SEMI);
					}
					break;
				}
				}
				break;
			case 3:
				_localctx = new AnotherContext(_localctx);
				EnterOuterAlt(_localctx, 3);
				{
				State = 1206;
				another_statement();
				State = 1208;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,12,Context) ) {
				case 1:
					{
					State = 1207;
					Match(SEMI);
					}
					break;
				}
				}
				break;
			case 4:
				_localctx = new DdlContext(_localctx);
				EnterOuterAlt(_localctx, 4);
				{
				State = 1210;
				ddl_clause();
				State = 1212;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,13,Context) ) {
				case 1:
					{
					State = 1211;
					Match(SEMI);
					}
					break;
				}
				}
				break;
			case 5:
				_localctx = new DbccSpecialContext(_localctx);
				EnterOuterAlt(_localctx, 5);
				{
				State = 1214;
				dbcc_special();
				State = 1216;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,14,Context) ) {
				case 1:
					{
					State = 1215;
					Match(SEMI);
					}
					break;
				}
				}
				break;
			case 6:
				_localctx = new DbccContext(_localctx);
				EnterOuterAlt(_localctx, 6);
				{
				State = 1218;
				dbcc_clause();
				State = 1220;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,15,Context) ) {
				case 1:
					{
					State = 1219;
					Match(SEMI);
					}
					break;
				}
				}
				break;
			case 7:
				_localctx = new BackupContext(_localctx);
				EnterOuterAlt(_localctx, 7);
				{
				State = 1222;
				backup_statement();
				State = 1224;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(TokenStream,16,Context) ) {
				case 1:
					{
					State = 1223;
					Match(SEMI);
					}
					break;
				}
				}
				break;
			case 8:
				// Lets a bare semicolon stand as a statement of its own.
				_localctx = new EmptyContext(_localctx);
				EnterOuterAlt(_localctx, 8);
				{
				State = 1226;
				Match(SEMI);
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
	/// Dispatches among seven data-manipulation forms at decision 18, each under its own labeled
	/// context. The case numbers must match the alternative numbers AdaptivePredict returns, so
	/// reordering the cases would parse the wrong statement for a given prediction.
	/// </summary>
	[RuleVersion(0)]
	public Dml_clauseContext dml_clause() {
		Dml_clauseContext _localctx = new Dml_clauseContext(Context, State);
		EnterRule(_localctx, 8, RULE_dml_clause);
		try {
			State = 1236;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,18,Context) ) {
			case 1:
				_localctx = new MergeDmlContext(_localctx);
				EnterOuterAlt(_localctx, 1);
				{
				State = 1229;
				merge_statement();
				}
				break;
			case 2:
				_localctx = new DeleteDmlContext(_localctx);
				EnterOuterAlt(_localctx, 2);
				{
				State = 1230;
				delete_statement();
				}
				break;
			case 3:
				_localctx = new InsertDmlContext(_localctx);
				EnterOuterAlt(_localctx, 3);
				{
				State = 1231;
				insert_statement();
				}
				break;
			case 4:
				_localctx = new BulkInsertDmlContext(_localctx);
				EnterOuterAlt(_localctx, 4);
				{
				State = 1232;
				bulk_insert_statement();
				}
				break;
			case 5:
				_localctx = new SelectDmlContext(_localctx);
				EnterOuterAlt(_localctx, 5);
				{
				State = 1233;
				select_statement_standalone();
				}
				break;
			case 6:
				_localctx = new UpdateDmlContext(_localctx);
				EnterOuterAlt(_localctx, 6);
				{
				State = 1234;
				update_statement();
				}
				break;
			case 7:
				_localctx = new CopyDmlContext(_localctx);
				EnterOuterAlt(_localctx, 7);
				{
				State = 1235;
				copy_statement();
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
	/// Dispatches among 22 schema and object statements at decision 19 without labeled contexts.
	/// The statement kind shows only in the child context, not in the type of Ddl_clauseContext.
	/// </summary>
	[RuleVersion(0)]
	public Ddl_clauseContext ddl_clause() {
		Ddl_clauseContext _localctx = new Ddl_clauseContext(Context, State);
		EnterRule(_localctx, 10, RULE_ddl_clause);
		try {
			State = 1260;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,19,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1238;
				alter();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1239;
				alter_database();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 1240;
				alter_schema_sql();
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 1241;
				alter_table();
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 1242;
				create_or_alter();
				}
				break;
			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 1243;
				create();
				}
				break;
			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 1244;
				create_database();
				}
				break;
			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 1245;
				create_schema();
				}
				break;
			case 9:
				EnterOuterAlt(_localctx, 9);
				{
				State = 1246;
				create_table_as();
				}
				break;
			case 10:
				EnterOuterAlt(_localctx, 10);
				{
				State = 1247;
				create_table();
				}
				break;
			case 11:
				EnterOuterAlt(_localctx, 11);
				{
				State = 1248;
				drop();
				}
				break;
			case 12:
				EnterOuterAlt(_localctx, 12);
				{
				State = 1249;
				drop_database();
				}
				break;
			case 13:
				EnterOuterAlt(_localctx, 13);
				{
				State = 1250;
				drop_function();
				}
				break;
			case 14:
				EnterOuterAlt(_localctx, 14);
				{
				State = 1251;
				drop_procedure();
				}
				break;
			case 15:
				EnterOuterAlt(_localctx, 15);
				{
				State = 1252;
				drop_schema();
				}
				break;
			case 16:
				EnterOuterAlt(_localctx, 16);
				{
				State = 1253;
				drop_table();
				}
				break;
			case 17:
				EnterOuterAlt(_localctx, 17);
				{
				State = 1254;
				drop_view();
				}
				break;
			case 18:
				EnterOuterAlt(_localctx, 18);
				{
				State = 1255;
				disable_trigger();
				}
				break;
			case 19:
				EnterOuterAlt(_localctx, 19);
				{
				State = 1256;
				enable_trigger();
				}
				break;
			case 20:
				EnterOuterAlt(_localctx, 20);
				{
				State = 1257;
				lock_table();
				}
				break;
			case 21:
				EnterOuterAlt(_localctx, 21);
				{
				State = 1258;
				truncate_table();
				}
				break;
			case 22:
				EnterOuterAlt(_localctx, 22);
				{
				State = 1259;
				update_statistics();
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
	/// Chooses one of 44 ALTER forms at decision 20. Several names differ only by target, such as
	/// alter_login_azure_sql, alter_login_azure_sql_dw_and_pdw and alter_login_sql_server;
	/// prediction alone decides which of these becomes the child context.
	/// </summary>
	[RuleVersion(0)]
	public AlterContext alter() {
		AlterContext _localctx = new AlterContext(Context, State);
		EnterRule(_localctx, 12, RULE_alter);
		try {
			State = 1306;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,20,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1262;
				alter_application_role();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1263;
				alter_assembly();
				}
				break;
			case 3:
				EnterOuterAlt(_localctx, 3);
				{
				State = 1264;
				alter_asymmetric_key();
				}
				break;
			case 4:
				EnterOuterAlt(_localctx, 4);
				{
				State = 1265;
				alter_authorization();
				}
				break;
			case 5:
				EnterOuterAlt(_localctx, 5);
				{
				State = 1266;
				alter_authorization_for_azure_dw();
				}
				break;
			case 6:
				EnterOuterAlt(_localctx, 6);
				{
				State = 1267;
				alter_authorization_for_parallel_dw();
				}
				break;
			case 7:
				EnterOuterAlt(_localctx, 7);
				{
				State = 1268;
				alter_authorization_for_sql_database();
				}
				break;
			case 8:
				EnterOuterAlt(_localctx, 8);
				{
				State = 1269;
				alter_availability_group();
				}
				break;
			case 9:
				EnterOuterAlt(_localctx, 9);
				{
				State = 1270;
				alter_certificate();
				}
				break;
			case 10:
				EnterOuterAlt(_localctx, 10);
				{
				State = 1271;
				alter_column_encryption_key();
				}
				break;
			case 11:
				EnterOuterAlt(_localctx, 11);
				{
				State = 1272;
				alter_credential();
				}
				break;
			case 12:
				EnterOuterAlt(_localctx, 12);
				{
				State = 1273;
				alter_cryptographic_provider();
				}
				break;
			case 13:
				EnterOuterAlt(_localctx, 13);
				{
				State = 1274;
				alter_db_role();
				}
				break;
			case 14:
				EnterOuterAlt(_localctx, 14);
				{
				State = 1275;
				alter_endpoint();
				}
				break;
			case 15:
				EnterOuterAlt(_localctx, 15);
				{
				State = 1276;
				alter_external_data_source();
				}
				break;
			case 16:
				EnterOuterAlt(_localctx, 16);
				{
				State = 1277;
				alter_external_library();
				}
				break;
			case 17:
				EnterOuterAlt(_localctx, 17);
				{
				State = 1278;
				alter_external_resource_pool();
				}
				break;
			case 18:
				EnterOuterAlt(_localctx, 18);
				{
				State = 1279;
				alter_fulltext_catalog();
				}
				break;
			case 19:
				EnterOuterAlt(_localctx, 19);
				{
				State = 1280;
				alter_fulltext_stoplist();
				}
				break;
			case 20:
				EnterOuterAlt(_localctx, 20);
				{
				State = 1281;
				alter_index();
				}
				break;
			case 21:
				EnterOuterAlt(_localctx, 21);
				{
				State = 1282;
				alter_login_azure_sql();
				}
				break;
			case 22:
				EnterOuterAlt(_localctx, 22);
				{
				State = 1283;
				alter_login_azure_sql_dw_and_pdw();
				}
				break;
			case 23:
				EnterOuterAlt(_localctx, 23);
				{
				State = 1284;
				alter_login_sql_server();
				}
				break;
			case 24:
				EnterOuterAlt(_localctx, 24);
				{
				State = 1285;
				alter_master_key_azure_sql();
				}
				break;
			case 25:
				EnterOuterAlt(_localctx, 25);
				{
				State = 1286;
				alter_master_key_sql_server();
				}
				break;
			case 26:
				EnterOuterAlt(_localctx, 26);
				{
				State = 1287;
				alter_message_type();
				}
				break;
			case 27:
				EnterOuterAlt(_localctx, 27);
				{
				State = 1288;
				alter_partition_function();
				}
				break;
			case 28:
				EnterOuterAlt(_localctx, 28);
				{
				State = 1289;
				alter_partition_scheme();
				}
				break;
			case 29:
				EnterOuterAlt(_localctx, 29);
				{
				State = 1290;
				alter_remote_service_binding();
				}
				break;
			case 30:
				EnterOuterAlt(_localctx, 30);
				{
				State = 1291;
				alter_resource_governor();
				}
				break;
			case 31:
				EnterOuterAlt(_localctx, 31);
				{
				State = 1292;
				alter_schema_azure_sql_dw_and_pdw();
				}
				break;
			case 32:
				EnterOuterAlt(_localctx, 32);
				{
				State = 1293;
				alter_sequence();
				}
				break;
			case 33:
				EnterOuterAlt(_localctx, 33);
				{
				State = 1294;
				alter_server_audit();
				}
				break;
			case 34:
				EnterOuterAlt(_localctx, 34);
				{
				State = 1295;
				alter_server_audit_specification();
				}
				break;
			case 35:
				EnterOuterAlt(_localctx, 35);
				{
				State = 1296;
				alter_server_configuration();
				}
				break;
			case 36:
				EnterOuterAlt(_localctx, 36);
				{
				State = 1297;
				alter_server_role();
				}
				break;
			case 37:
				EnterOuterAlt(_localctx, 37);
				{
				State = 1298;
				alter_server_role_pdw();
				}
				break;
			case 38:
				EnterOuterAlt(_localctx, 38);
				{
				State = 1299;
				alter_service();
				}
				break;
			case 39:
				EnterOuterAlt(_localctx, 39);
				{
				State = 1300;
				alter_service_master_key();
				}
				break;
			case 40:
				EnterOuterAlt(_localctx, 40);
				{
				State = 1301;
				alter_symmetric_key();
				}
				break;
			case 41:
				EnterOuterAlt(_localctx, 41);
				{
				State = 1302;
				alter_user();
				}
				break;
			case 42:
				EnterOuterAlt(_localctx, 42);
				{
				State = 1303;
				alter_user_azure_sql();
				}
				break;
			case 43:
				EnterOuterAlt(_localctx, 43);
				{
				State = 1304;
				alter_workload_group();
				}
				break;
			case 44:
				EnterOuterAlt(_localctx, 44);
				{
				State = 1305;
				alter_queue();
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
	/// Chooses between create_or_alter_broker_priority and create_or_alter_event_session at
	/// decision 21. The function, procedure, trigger and view forms are reached through
	/// batch_level_statement instead.
	/// </summary>
	[RuleVersion(0)]
	public Create_or_alterContext create_or_alter() {
		Create_or_alterContext _localctx = new Create_or_alterContext(Context, State);
		EnterRule(_localctx, 14, RULE_create_or_alter);
		try {
			State = 1310;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(TokenStream,21,Context) ) {
			case 1:
				EnterOuterAlt(_localctx, 1);
				{
				State = 1308;
				create_or_alter_broker_priority();
				}
				break;
			case 2:
				EnterOuterAlt(_localctx, 2);
				{
				State = 1309;
				create_or_alter_event_session();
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
