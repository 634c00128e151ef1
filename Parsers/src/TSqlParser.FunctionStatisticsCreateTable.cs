/*
 * Recognises T-SQL CREATE/ALTER FUNCTION statements with their bodies, parameters and options,
 * plus CREATE STATISTICS, UPDATE STATISTICS and CREATE TABLE, as recursive-descent rule methods on
 * the ANTLR runtime. Each method creates a context node, enters its rule, consumes tokens with
 * Match or calls sub-rule methods, and returns the node for the caller to link into the parse
 * tree. create_or_alter_function calls func_body, which picks one of three body methods; those
 * call function_option, and the parameter list calls procedure_param for each entry. All methods
 * share the parser's input stream, State and Context, so they run strictly in token order; each
 * one catches recognition errors, reports and recovers, and calls ExitRule in finally.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {

	/// <summary>
	/// Parses CREATE [OR ALTER] FUNCTION or ALTER FUNCTION, then the name, an optional parameter
	/// list, the body and an optional semicolon; funcName on the returned context holds the name
	/// subtree.
	/// </summary>
	[RuleVersion(0)]
	public Create_or_alter_functionContext create_or_alter_function() {
		Create_or_alter_functionContext _localctx = new Create_or_alter_functionContext(Context, State);
		EnterRule(_localctx, 510, RULE_create_or_alter_function);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			// Each State assignment records the grammar state about to be matched, which the error
			// handler uses when reporting and recovering; Sync gives it a chance to resynchronise
			// before a decision.
			State = 6890;
			ErrorHandler.Sync(this);
			// One token of lookahead picks the leading keyword; any token other than CREATE or
			// ALTER throws NoViableAltException, which the catch block below handles.
			switch (_input.LA(1)) {
			case CREATE:
				{
				State = 6884;
				Match(CREATE);
				State = 6887;
				ErrorHandler.Sync(this);
				_la = _input.LA(1);
				// OR is optional, but once it is consumed ALTER must follow, so "CREATE OR
				// FUNCTION" fails inside Match(ALTER).
				if (_la==OR) {
					{
					State = 6885;
					Match(OR);
					State = 6886;
					Match(ALTER);
					}
				}

				}
				break;
			case ALTER:
				{
				State = 6889;
				Match(ALTER);
				}
				break;
			default:
				throw new NoViableAltException(this);
			}
			State = 6892;
			Match(FUNCTION);
			State = 6893;
			_localctx.funcName = func_proc_name_schema();
			State = 6907;
			ErrorHandler.Sync(this);
			// Both alternatives begin with LR_BRACKET, so one token cannot decide: alt 1 has at
			// least one parameter, alt 2 is the empty "()" pair, and any other prediction falls
			// through the switch and skips the list.
			switch ( Interpreter.AdaptivePredict(_input,SUPPORTED,Context) ) {
			case 1:
				{
				State = 6894;
				Match(LR_BRACKET);
				State = 6895;
				procedure_param();
				State = 6900;
				ErrorHandler.Sync(this);
				_la = _input.LA(1);
				// Consumes comma-parameter pairs while the next token is a comma; for "(@a int, @b
				// int)" the loop runs once before RR_BRACKET is matched.
				while (_la==COMMA) {
					{
					{
					State = 6896;
					Match(COMMA);
					State = 6897;
					procedure_param();
					}
					}
					State = 6902;
					ErrorHandler.Sync(this);
					_la = _input.LA(1);
				}
				State = 6903;
				Match(RR_BRACKET);
				}
				break;
			case 2:
				{
				State = 6905;
				Match(LR_BRACKET);
				State = 6906;
				Match(RR_BRACKET);
				}
				break;
			}
			State = 6909;
			func_body();
			State = 6911;
			ErrorHandler.Sync(this);
			// The trailing semicolon is optional; prediction decides whether a following SEMI
			// belongs to this statement.
			switch ( Interpreter.AdaptivePredict(_input,SWITCH,Context) ) {
			case 1:
				{
				State = 6910;
				Match(SEMI);
				}
				break;
			}
			}
		}
		catch (RecognitionException re) {
			// Storing the exception on the context marks the node as partly parsed; ReportError
			// then Recover lets the caller go on with the returned context instead of receiving
			// the exception.
			_localctx.exception = re;
			ErrorHandler.ReportError(this, re);
			ErrorHandler.Recover(this, re);
		}
		finally {
			// Running ExitRule in finally keeps the parser's rule stack balanced even when an
			// exception leaves the try block.
			ExitRule();
		}
		return _localctx;
	}

	/// <summary>
	/// Chooses between the scalar, inline-select and table-variable return forms of a function
	/// body.
	/// </summary>
	[RuleVersion(0)]
	public Func_bodyContext func_body() {
		Func_bodyContext _localctx = new Func_bodyContext(Context, State);
		EnterRule(_localctx, 512, RULE_func_body);
		try {
			State = 6916;
			ErrorHandler.Sync(this);
			// All three forms start with RETURNS, so full prediction is used: 1 is scalar, 2 is
			// select, 3 is table; any other result enters no alternative.
			switch ( Interpreter.AdaptivePredict(_input,TAPE,Context) ) {
			case 1:
				// The context is swapped for a labelled subclass built from the original so
				// listeners and visitors can tell which form matched; EnterOuterAlt follows the
				// swap so the new object is the one placed in the tree.
				_localctx = new ReturnScalarContext(_localctx);
				EnterOuterAlt(_localctx, 1);
				{
				State = 6913;
				func_body_returns_scalar();
				}
				break;
			case 2:
				_localctx = new ReturnSelectContext(_localctx);
				EnterOuterAlt(_localctx, 2);
				{
				State = 6914;
				func_body_returns_select();
				}
				break;
			case 3:
				_localctx = new ReturnTableContext(_localctx);
				EnterOuterAlt(_localctx, 3);
				{
				State = 6915;
				func_body_returns_table();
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
	/// Parses RETURNS TABLE, optional WITH options and AS, then either an EXTERNAL name or RETURN
	/// with a select statement.
	/// </summary>
	[RuleVersion(0)]
	public Func_body_returns_selectContext func_body_returns_select() {
		Func_body_returns_selectContext _localctx = new Func_body_returns_selectContext(Context, State);
		EnterRule(_localctx, 514, RULE_func_body_returns_select);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 6918;
			Match(RETURNS);
			State = 6919;
			Match(TABLE);
			State = 6929;
			ErrorHandler.Sync(this);
			_la = _input.LA(1);
			// WITH must be followed by at least one function_option, then any number of
			// comma-separated further options.
			if (_la==WITH) {
				{
				State = 6920;
				Match(WITH);
				State = 6921;
				function_option();
				State = 6926;
				ErrorHandler.Sync(this);
				_la = _input.LA(1);
				while (_la==COMMA) {
					{
					{
					State = 6922;
					Match(COMMA);
					State = 6923;
					function_option();
					}
					}
					State = 6928;
					ErrorHandler.Sync(this);
					_la = _input.LA(1);
				}
				}
			}

			State = 6932;
			ErrorHandler.Sync(this);
			_la = _input.LA(1);
			if (_la==AS) {
				{
				State = 6931;
				Match(AS);
				}
			}

			State = 6943;
			ErrorHandler.Sync(this);
			// EXTERNAL leads to as_external_name and RETURN to the select; any other token throws
			// NoViableAltException.
			switch (_input.LA(1)) {
			case EXTERNAL:
				{
				State = 6934;
				as_external_name();
				}
				break;
			case RETURN:
				{
				State = 6935;
				Match(RETURN);
				State = 6941;
				ErrorHandler.Sync(this);
				// Both alternatives end in select_statement_standalone; prediction decides whether
				// a leading bracket belongs to this rule (alt 1, matched with its closing bracket)
				// or is left for the select (alt 2).
				switch ( Interpreter.AdaptivePredict(_input,TRACK_CAUSALITY,Context) ) {
				case 1:
					{
					State = 6936;
					Match(LR_BRACKET);
					State = 6937;
					select_statement_standalone();
					State = 6938;
					Match(RR_BRACKET);
					}
					break;
				case 2:
					{
					State = 6940;
					select_statement_standalone();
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

	/// <summary>
	/// Parses RETURNS with a table variable and its definition, optional WITH options and AS, then
	/// either an EXTERNAL name or a BEGIN ... END block that ends with a return statement.
	/// </summary>
	[RuleVersion(0)]
	public Func_body_returns_tableContext func_body_returns_table() {
		Func_body_returns_tableContext _localctx = new Func_body_returns_tableContext(Context, State);
		EnterRule(_localctx, 516, RULE_func_body_returns_table);
		int _la;
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 6945;
			Match(RETURNS);
			State = 6946;
			// The LOCAL_ID names the returned table variable and is followed directly by its
			// column definition.
			Match(LOCAL_ID);
			State = 6947;
			table_type_definition();
			State = 6957;
			ErrorHandler.Sync(this);
			_la = _input.LA(1);
			if (_la==WITH) {
				{
				State = 6948;
				Match(WITH);
				State = 6949;
				function_option();
				State = 6954;
				ErrorHandler.Sync(this);
				_la = _input.LA(1);
				while (_la==COMMA) {
					{
					{
					State = 6950;
					Match(COMMA);
					State = 6951;
					function_option();
					}
					}
					State = 6956;
					ErrorHandler.Sync(this);
					_la = _input.LA(1);
				}
				}
			}

			State = 6960;
			ErrorHandler.Sync(this);
			_la = _input.LA(1);
			if (_la==AS) {
				{
				State = 6959;
				Match(AS);
				}
			}

			State = 6975;
			ErrorHandler.Sync(this);
			switch (_input.LA(1)) {
			case EXTERNAL:
				{
				State = 6962;
				as_external_name();
				}
				break;
			case BEGIN:
				{
				State = 6963;
				Match(BEGIN);
				State = 6967;
				ErrorHandler.Sync(this);
				// Zero-or-more loop: prediction returns 1 to parse another sql_clauses and 2 to
				// stop, and INVALID_ALT_NUMBER also ends it; prediction runs again after each
				// clause, and on exit the remaining tokens go to return_statement and END, which
				// must come last.
				_alt = Interpreter.AdaptivePredict(_input,URL,Context);
				while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
					if ( _alt==1 ) {
						{
						{
						State = 6964;
						sql_clauses();
						}
						}
					}
					State = 6969;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(_input,URL,Context);
				}
				State = 6970;
				return_statement();
				State = 6971;
				Match(END);
				State = 6973;
				ErrorHandler.Sync(this);
				// Only this form allows an optional semicolon directly after END; the scalar form
				// matches END and returns.
				switch ( Interpreter.AdaptivePredict(_input,USED,Context) ) {
				case 1:
					{
					State = 6972;
					Match(SEMI);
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

	/// <summary>
	/// Parses RETURNS with a data type, optional WITH options and AS, then either an EXTERNAL name
	/// or BEGIN, any number of clauses, a return statement and END.
	/// </summary>
	[RuleVersion(0)]
	public Func_body_returns_scalarContext func_body_returns_scalar() {
		Func_body_returns_scalarContext _localctx = new Func_body_returns_scalarContext(Context, State);
		EnterRule(_localctx, 518, RULE_func_body_returns_scalar);
		int _la;
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 6977;
			Match(RETURNS);
			State = 6978;
			data_type();
			State = 6988;
			ErrorHandler.Sync(this);
			_la = _input.LA(1);
			if (_la==WITH) {
				{
				State = 6979;
				Match(WITH);
				State = 6980;
				function_option();
				State = 6985;
				ErrorHandler.Sync(this);
				_la = _input.LA(1);
				while (_la==COMMA) {
					{
					{
					State = 6981;
					Match(COMMA);
					State = 6982;
					function_option();
					}
					}
					State = 6987;
					ErrorHandler.Sync(this);
					_la = _input.LA(1);
				}
				}
			}

			State = 6991;
			ErrorHandler.Sync(this);
			_la = _input.LA(1);
			if (_la==AS) {
				{
				State = 6990;
				Match(AS);
				}
			}

			State = 7004;
			ErrorHandler.Sync(this);
			switch (_input.LA(1)) {
			case EXTERNAL:
				{
				State = 6993;
				as_external_name();
				}
				break;
			case BEGIN:
				{
				State = 6994;
				Match(BEGIN);
				State = 6998;
				ErrorHandler.Sync(this);
				// Same zero-or-more clause loop as the table form, driven by its own decision
				// number; the body must still close with return_statement then END.
				_alt = Interpreter.AdaptivePredict(_input,WITHOUT,Context);
				while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
					if ( _alt==1 ) {
						{
						{
						State = 6995;
						sql_clauses();
						}
						}
					}
					State = 7000;
					ErrorHandler.Sync(this);
					_alt = Interpreter.AdaptivePredict(_input,WITHOUT,Context);
				}
				State = 7001;
				return_statement();
				State = 7002;
				Match(END);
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

	[RuleVersion(0)]
	public Procedure_paramContext procedure_param() {
		Procedure_paramContext _localctx = new Procedure_paramContext(Context, State);
		EnterRule(_localctx, 520, RULE_procedure_param);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7006;
			Match(LOCAL_ID);
			State = 7008;
			ErrorHandler.Sync(this);
			_la = _input.LA(1);
			if (_la==AS) {
				{
				State = 7007;
				Match(AS);
				}
			}

			State = 7010;
			data_type();
			State = 7012;
			ErrorHandler.Sync(this);
			_la = _input.LA(1);
			if (_la==VARYING) {
				{
				State = 7011;
				Match(VARYING);
				}
			}

			State = 7016;
			ErrorHandler.Sync(this);
			_la = _input.LA(1);
			if (_la==EQUAL) {
				{
				State = 7014;
				Match(EQUAL);
				State = 7015;
				_localctx.default_val = default_value();
				}
			}

			State = 7019;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(_input,MONTH,Context) ) {
			case 1:
				{
				State = 7018;
				_la = _input.LA(1);
				// Set test for OUT, OUTPUT or READONLY: subtracting 491 maps token types into a
				// 64-bit window, the first check rejects anything outside that window, and the
				// shift tests the token's bit against a mask built from the three types; with _la
				// equal to OUTPUT, OUTPUT minus 491 lies in the window and its bit is in the mask,
				// so the token is consumed.
				if ( !(((((_la - 491)) & ~0x3f) == 0 && ((1L << (_la - 491)) & ((1L << (OUT - 491)) | (1L << (OUTPUT - 491)) | (1L << (READONLY - 491)))) != 0)) ) {
				// A token outside the set goes to RecoverInline, which tries to repair the
				// mismatch in place; a token in the set is reported as matched and consumed.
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
	/// Parses one procedure option, choosing among five alternatives from a single lookahead token;
	/// EXECUTE is handed to execute_clause and any other token throws.
	/// </summary>
	[RuleVersion(0)]
	public Procedure_optionContext procedure_option() {
		Procedure_optionContext _localctx = new Procedure_optionContext(Context, State);
		EnterRule(_localctx, 522, RULE_procedure_option);
		try {
			State = 7026;
			ErrorHandler.Sync(this);
			switch (_input.LA(1)) {
			case ENCRYPTION:
				EnterOuterAlt(_localctx, 1);
				{
				State = 7021;
				Match(ENCRYPTION);
				}
				break;
			case NATIVE_COMPILATION:
				EnterOuterAlt(_localctx, 2);
				{
				State = 7022;
				Match(NATIVE_COMPILATION);
				}
				break;
			case RECOMPILE:
				EnterOuterAlt(_localctx, 3);
				{
				State = 7023;
				Match(RECOMPILE);
				}
				break;
			case SCHEMABINDING:
				EnterOuterAlt(_localctx, 4);
				{
				State = 7024;
				Match(SCHEMABINDING);
				}
				break;
			case EXECUTE:
				EnterOuterAlt(_localctx, 5);
				{
				State = 7025;
				execute_clause();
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
	/// Parses one function option; the first token alone picks the alternative, after which
	/// "RETURNS NULL ON NULL INPUT" and "CALLED ON NULL INPUT" are matched token by token, so a
	/// partial phrase fails in Match.
	/// </summary>
	[RuleVersion(0)]
	public Function_optionContext function_option() {
		Function_optionContext _localctx = new Function_optionContext(Context, State);
		EnterRule(_localctx, 524, RULE_function_option);
		try {
			State = 7040;
			ErrorHandler.Sync(this);
			switch (_input.LA(1)) {
			case ENCRYPTION:
				EnterOuterAlt(_localctx, 1);
				{
				State = 7028;
				Match(ENCRYPTION);
				}
				break;
			case SCHEMABINDING:
				EnterOuterAlt(_localctx, 2);
				{
				State = 7029;
				Match(SCHEMABINDING);
				}
				break;
			case RETURNS:
				EnterOuterAlt(_localctx, 3);
				{
				State = 7030;
				Match(RETURNS);
				State = 7031;
				Match(NULL_);
				State = 7032;
				Match(ON);
				State = 7033;
				Match(NULL_);
				State = 7034;
				Match(INPUT);
				}
				break;
			case CALLED:
				EnterOuterAlt(_localctx, 4);
				{
				State = 7035;
				Match(CALLED);
				State = 7036;
				Match(ON);
				State = 7037;
				Match(NULL_);
				State = 7038;
				Match(INPUT);
				}
				break;
			case EXECUTE:
				EnterOuterAlt(_localctx, 5);
				{
				State = 7039;
				execute_clause();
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
	/// Parses CREATE STATISTICS name ON table, a bracketed column list, an optional WITH block and
	/// an optional semicolon.
	/// </summary>
	[RuleVersion(0)]
	public Create_statisticsContext create_statistics() {
		Create_statisticsContext _localctx = new Create_statisticsContext(Context, State);
		EnterRule(_localctx, 526, RULE_create_statistics);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7042;
			Match(CREATE);
			State = 7043;
			Match(STATISTICS);
			State = 7044;
			id_();
			State = 7045;
			Match(ON);
			State = 7046;
			table_name();
			State = 7047;
			Match(LR_BRACKET);
			State = 7048;
			column_name_list();
			State = 7049;
			Match(RR_BRACKET);
			State = 7068;
			ErrorHandler.Sync(this);
			// The WITH block needs exactly one of FULLSCAN, SAMPLE with a number, or STATS_STREAM,
			// then optionally ", NORECOMPUTE", then optionally ", INCREMENTAL = on/off"; the
			// options are accepted only in that order.
			switch ( Interpreter.AdaptivePredict(_input,MINUTE,Context) ) {
			case 1:
				{
				State = 7050;
				Match(WITH);
				State = 7056;
				ErrorHandler.Sync(this);
				switch (_input.LA(1)) {
				case FULLSCAN:
					{
					State = 7051;
					Match(FULLSCAN);
					}
					break;
				case SAMPLE:
					{
					State = 7052;
					Match(SAMPLE);
					State = 7053;
					Match(DECIMAL);
					State = 7054;
					_la = _input.LA(1);
					// SAMPLE must end in ROWS or PERCENT, as in "SAMPLE 50 PERCENT"; another token
					// goes to inline recovery.
					if ( !(_la==ROWS || _la==PERCENT) ) {
					ErrorHandler.RecoverInline(this);
					}
					else {
						ErrorHandler.ReportMatch(this);
						Consume();
					}
					}
					break;
				case STATS_STREAM:
					{
					State = 7055;
					Match(STATS_STREAM);
					}
					break;
				default:
					throw new NoViableAltException(this);
				}
				State = 7060;
				ErrorHandler.Sync(this);
				// Both trailing clauses begin with a comma, so prediction looks past it to tell ",
				// NORECOMPUTE" from ", INCREMENTAL".
				switch ( Interpreter.AdaptivePredict(_input,WEEKDAY,Context) ) {
				case 1:
					{
					State = 7058;
					Match(COMMA);
					State = 7059;
					Match(NORECOMPUTE);
					}
					break;
				}
				State = 7066;
				ErrorHandler.Sync(this);
				_la = _input.LA(1);
				if (_la==COMMA) {
					{
					State = 7062;
					Match(COMMA);
					State = 7063;
					Match(INCREMENTAL);
					State = 7064;
					Match(EQUAL);
					State = 7065;
					on_off();
					}
				}

				}
				break;
			}
			State = 7071;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(_input,SECOND,Context) ) {
			case 1:
				{
				State = 7070;
				Match(SEMI);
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
	/// Parses UPDATE [ALL | INDEX] STATISTICS, a full table name, an optional statistics name and
	/// an optional "USING number VALUES" clause.
	/// </summary>
	[RuleVersion(0)]
	public Update_statisticsContext update_statistics() {
		Update_statisticsContext _localctx = new Update_statisticsContext(Context, State);
		EnterRule(_localctx, 528, RULE_update_statistics);
		int _la;
		try {
			EnterOuterAlt(_localctx, 1);
			{
			State = 7073;
			Match(UPDATE);
			State = 7075;
			ErrorHandler.Sync(this);
			_la = _input.LA(1);
			// The outer test makes the ALL/INDEX keyword optional; the inner test then consumes it
			// as a two-token set.
			if (_la==ALL || _la==INDEX) {
				{
				State = 7074;
				_la = _input.LA(1);
				if ( !(_la==ALL || _la==INDEX) ) {
				ErrorHandler.RecoverInline(this);
				}
				else {
					ErrorHandler.ReportMatch(this);
					Consume();
				}
				}
			}

			State = 7077;
			Match(STATISTICS);
			State = 7078;
			full_table_name();
			State = 7080;
			ErrorHandler.Sync(this);
			// Prediction decides whether the next identifier is a statistics name belonging to
			// this statement.
			switch ( Interpreter.AdaptivePredict(_input,MICROSECOND,Context) ) {
			case 1:
				{
				State = 7079;
				id_();
				}
				break;
			}
			State = 7085;
			ErrorHandler.Sync(this);
			switch ( Interpreter.AdaptivePredict(_input,NANOSECOND,Context) ) {
			case 1:
				{
				State = 7082;
				Match(USING);
				State = 7083;
				Match(DECIMAL);
				State = 7084;
				Match(VALUES);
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
	/// Parses CREATE [EXTERNAL] TABLE name, a bracketed body of column definitions and index
	/// entries, then optional lock, option, storage and text-image clauses and a semicolon.
	/// </summary>
	[RuleVersion(0)]
	public Create_tableContext create_table() {
		Create_tableContext _localctx = new Create_tableContext(Context, State);
		EnterRule(_localctx, 530, RULE_create_table);
		int _la;
		try {
			int _alt;
			EnterOuterAlt(_localctx, 1);
			{
			State = 7087;
			Match(CREATE);
			State = 7089;
			ErrorHandler.Sync(this);
			_la = _input.LA(1);
			if (_la==EXTERNAL) {
				{
				State = 7088;
				Match(EXTERNAL);
				}
			}

			State = 7091;
			Match(TABLE);
			State = 7092;
			table_name();
			State = 7093;
			Match(LR_BRACKET);
			State = 7094;
			column_def_table_constraints();
			State = 7101;
			ErrorHandler.Sync(this);
			// Loops over table_indices, each optionally preceded by a comma; prediction decides
			// whether a comma starts another index entry or is the trailing comma just before
			// RR_BRACKET.
			_alt = Interpreter.AdaptivePredict(_input,SPACE,Context);
			while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
				if ( _alt==1 ) {
					{
					State = 7096;
					ErrorHandler.Sync(this);
					_la = _input.LA(1);
					if (_la==COMMA) {
						{
						State = 7095;
						Match(COMMA);
						}
					}

					State = 7098;
					table_indices();
					}
				}
				State = 7103;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(_input,SPACE,Context);
			}
			State = 7105;
			ErrorHandler.Sync(this);
			_la = _input.LA(1);
			// One trailing comma is allowed before the closing bracket, so "(a int, )" is accepted
			// here.
			if (_la==COMMA) {
				{
				State = 7104;
				Match(COMMA);
				}
			}

			State = 7107;
			Match(RR_BRACKET);
			State = 7110;
			ErrorHandler.Sync(this);
			// Optional LOCK clause, followed by a simple identifier.
			switch ( Interpreter.AdaptivePredict(_input,TICK,Context) ) {
			case 1:
				{
				State = 7108;
				Match(LOCK);
				State = 7109;
				simple_id();
				}
				break;
			}
			State = 7115;
			ErrorHandler.Sync(this);
			// Zero or more table_options, using the same predict-and-loop pattern as the index
			// entries.
			_alt = Interpreter.AdaptivePredict(_input,COMMENT,Context);
			while ( _alt!=2 && _alt!=global::Antlr4.Runtime.Atn.ATN.INVALID_ALT_NUMBER ) {
				if ( _alt==1 ) {
					{
					State = 7112;
					table_options();
					}
				}
				State = 7117;
				ErrorHandler.Sync(this);
				_alt = Interpreter.AdaptivePredict(_input,COMMENT,Context);
			}
			State = 7127;
			ErrorHandler.Sync(this);
			// Storage placement is either ON id with an optional bracketed column, or DEFAULT; a
			// prediction other than 1 or 2 omits it.
			switch ( Interpreter.AdaptivePredict(_input,DOUBLE_QUOTE_ID,Context) ) {
			case 1:
				{
				State = 7118;
				Match(ON);
				State = 7119;
				id_();
				State = 7124;
				ErrorHandler.Sync(this);
				switch ( Interpreter.AdaptivePredict(_input,LINE_COMMENT,Context) ) {
				case 1:
					{
					State = 7120;
					Match(LR_BRACKET);
					State = 7121;
					full_column_name();
					State = 7122;
					Match(RR_BRACKET);
					}
					break;
				}
				}
				break;
			case 2:
				{
				State = 7126;
				Match(DEFAULT);
				}
				break;
			}
			State = 7132;
			ErrorHandler.Sync(this);
			// TEXTIMAGE_ON with an identifier, or DEFAULT, may follow the storage clause; either
			// clause may be absent.
			switch ( Interpreter.AdaptivePredict(_input,SINGLE_QUOTE,Context) ) {
			case 1:
				{
				State = 7129;
				Match(TEXTIMAGE_ON);
				State = 7130;
				id_();
				}
				break;
			case 2:
				{
				State = 7131;
				Match(DEFAULT);
				}
				break;
			}
			State = 7135;
			ErrorHandler.Sync(this);
			// An optional closing semicolon, chosen by prediction as in the other statements.
			switch ( Interpreter.AdaptivePredict(_input,SQUARE_BRACKET_XML,Context) ) {
			case 1:
				{
				State = 7134;
				Match(SEMI);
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
