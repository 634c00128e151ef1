/*
 * Defines the parse-tree node classes for the login and master key statements, nested in the
 * TSqlParser partial class and built on the ANTLR runtime. Each context stands for one rule match,
 * and its accessors search that node's children for terminals of a given token type or for
 * Id_Context subtrees. The single-valued accessors return null when nothing matches, and the array
 * forms return an empty array. Labelled fields such as password or login_name hold specific tokens
 * or subtrees picked out during parsing and are null until assigned. A tree walker calls EnterRule
 * and then ExitRule on each node, and these forward to the matching ITSqlParserListener callback.
 */
using System.Diagnostics;

using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {
	public partial class Create_login_sql_serverContext : ParserRuleContext {
		/// <summary>
		/// DebuggerNonUserCode makes the debugger step over this accessor, and the same attribute
		/// marks every accessor and listener hook below. GetToken(39, 0) returns the first child
		/// terminal whose token type is 39, or null when this match has none.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREATE() { return GetToken(39, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOGIN() { return GetToken(424, 0); }
		/// <summary>
		/// Returns every Id_Context child in the order matched, so index 0 is the first identifier
		/// met in the statement; the array is empty when there are none.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		/// <summary>
		/// Zero-based pick from the same children: with two identifiers, id_(1) is the second and
		/// id_(2) is null rather than an exception.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH() { return GetToken(208, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FROM() { return GetToken(81, 0); }
		/// <summary>
		/// Named TSqlParser constants and literal numbers are interchangeable here, since both are
		/// just token types compared against each child's symbol type.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SID() { return GetToken(TSqlParser.SID, 0); }
		/// <summary>
		/// Collects every EQUAL child in source order; the length of the array tells how many such
		/// terminals this one match holds.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] EQUAL() { return GetTokens(TSqlParser.EQUAL); }
		/// <summary>
		/// Indexed form over the same EQUAL children: EQUAL(0) is the first, and an index past the
		/// end yields null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL(int i) {
			return GetToken(TSqlParser.EQUAL, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DEFAULT_DATABASE() { return GetToken(TSqlParser.DEFAULT_DATABASE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DEFAULT_LANGUAGE() { return GetToken(307, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CHECK_EXPIRATION() { return GetToken(TSqlParser.CHECK_EXPIRATION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CHECK_POLICY() { return GetToken(TSqlParser.CHECK_POLICY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREDENTIAL() { return GetToken(290, 0); }
		/// <summary>
		/// BINARY has array and indexed forms because the match can hold more than one BINARY
		/// terminal.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] BINARY() { return GetTokens(TSqlParser.BINARY); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BINARY(int i) {
			return GetToken(TSqlParser.BINARY, i);
		}
		/// <summary>
		/// ON and OFF each count their own children independently, so ON(0) and OFF(0) can both be
		/// non-null in one match, and neither index says which option it belongs to.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] ON() { return GetTokens(120); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ON(int i) {
			return GetToken(120, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] OFF() { return GetTokens(118); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OFF(int i) {
			return GetToken(118, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WINDOWS() { return GetToken(TSqlParser.WINDOWS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CERTIFICATE() { return GetToken(TSqlParser.CERTIFICATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ASYMMETRIC() { return GetToken(TSqlParser.ASYMMETRIC, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KEY() { return GetToken(101, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PASSWORD() { return GetToken(TSqlParser.PASSWORD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode HASHED() { return GetToken(TSqlParser.HASHED, 0); }
		/// <summary>
		/// MUST_CHANGE and UNLOCK can each occur more than once here, so both get array and indexed
		/// accessors.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] MUST_CHANGE() { return GetTokens(TSqlParser.MUST_CHANGE); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MUST_CHANGE(int i) {
			return GetToken(TSqlParser.MUST_CHANGE, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] UNLOCK() { return GetTokens(TSqlParser.UNLOCK); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode UNLOCK(int i) {
			return GetToken(TSqlParser.UNLOCK, i);
		}
		/// <summary>
		/// Only the first STRING child is reachable through this accessor; any later STRING
		/// terminals are still children and can be found with GetChild.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		/// <summary>
		/// Passes the parent context and the invoking ATN state to the ParserRuleContext base,
		/// which stores both.
		/// </summary>
		public Create_login_sql_serverContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Identifies which grammar rule this node matched; the runtime uses it, for example, to
		/// look up the rule name when printing a tree. The values 165 to 171 in this file are each
		/// distinct.
		/// </summary>
		public override int RuleIndex { get { return 165; } }
		/// <summary>
		/// Called by a tree walker before the children are visited. The as-cast yields null for a
		/// listener that does not implement ITSqlParserListener, and then the call does nothing
		/// instead of throwing.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_login_sql_server(this);
		}
		/// <summary>
		/// Counterpart of EnterRule, called after all children have been walked, so the listener
		/// sees the complete subtree at this point.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_login_sql_server(this);
		}
	}

	/// <summary>
	/// Node for one ALTER LOGIN form; its labelled fields expose the login identifier and the
	/// password tokens directly, so callers need not search the children by position.
	/// </summary>
	public class Alter_login_azure_sqlContext : ParserRuleContext {
		/// <summary>
		/// Labelled Id_Context for the login. Like every label field it starts null by default and
		/// holds a value only once parsing assigns it.
		/// </summary>
		public Id_Context login_name;
		/// <summary>
		/// Kept apart from old_password so the two tokens can be told apart without counting STRING
		/// children.
		/// </summary>
		public IToken password;
		public IToken old_password;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ALTER() { return GetToken(5, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOGIN() { return GetToken(424, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH() { return GetToken(208, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PASSWORD() { return GetToken(TSqlParser.PASSWORD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] EQUAL() { return GetTokens(TSqlParser.EQUAL); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL(int i) {
			return GetToken(TSqlParser.EQUAL, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NAME() { return GetToken(459, 0); }
		/// <summary>
		/// Several STRING children can occur in this form; STRING(i) walks them in source order and
		/// returns null past the end.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] STRING() { return GetTokens(TSqlParser.STRING); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING(int i) {
			return GetToken(TSqlParser.STRING, i);
		}
		/// <summary>
		/// ENABLE and DISABLE are separate single-valued lookups, so a caller tests which one is
		/// non-null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ENABLE() { return GetToken(330, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DISABLE() { return GetToken(321, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OLD_PASSWORD() { return GetToken(TSqlParser.OLD_PASSWORD, 0); }
		public Alter_login_azure_sqlContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index for this form, distinct from the CREATE LOGIN variants around it.
		/// </summary>
		public override int RuleIndex { get { return 166; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterAlter_login_azure_sql(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitAlter_login_azure_sql(this);
		}
	}

	/// <summary>
	/// Node for another CREATE LOGIN form; it holds at most one identifier, so id_() takes only
	/// child 0, unlike the array accessors of the ALTER forms.
	/// </summary>
	public class Create_login_azure_sqlContext : ParserRuleContext {
		public Id_Context login_name;
		/// <summary>
		/// Labelled token, separate from the STRING accessor, so the two values are read from
		/// different fields.
		/// </summary>
		public IToken sid;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREATE() { return GetToken(39, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOGIN() { return GetToken(424, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH() { return GetToken(208, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PASSWORD() { return GetToken(TSqlParser.PASSWORD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] EQUAL() { return GetTokens(TSqlParser.EQUAL); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL(int i) {
			return GetToken(TSqlParser.EQUAL, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		/// <summary>
		/// Returns the first Id_Context child or null; any further Id_Context children are not
		/// reachable through this accessor.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SID() { return GetToken(TSqlParser.SID, 0); }
		/// <summary>
		/// Single-valued here, unlike the BINARY array in Create_login_sql_serverContext.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BINARY() { return GetToken(TSqlParser.BINARY, 0); }
		public Create_login_azure_sqlContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index read by the runtime for this CREATE LOGIN form.
		/// </summary>
		public override int RuleIndex { get { return 167; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_login_azure_sql(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_login_azure_sql(this);
		}
	}

	/// <summary>
	/// Carries the same labels as Alter_login_azure_sqlContext, plus MUST_CHANGE and UNLOCK arrays;
	/// the two classes share only the ParserRuleContext base, so one cannot be cast to the other.
	/// </summary>
	public class Alter_login_azure_sql_dw_and_pdwContext : ParserRuleContext {
		public Id_Context login_name;
		public IToken password;
		public IToken old_password;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ALTER() { return GetToken(5, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOGIN() { return GetToken(424, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH() { return GetToken(208, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PASSWORD() { return GetToken(TSqlParser.PASSWORD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] EQUAL() { return GetTokens(TSqlParser.EQUAL); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL(int i) {
			return GetToken(TSqlParser.EQUAL, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode NAME() { return GetToken(459, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] STRING() { return GetTokens(TSqlParser.STRING); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING(int i) {
			return GetToken(TSqlParser.STRING, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ENABLE() { return GetToken(330, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DISABLE() { return GetToken(321, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OLD_PASSWORD() { return GetToken(TSqlParser.OLD_PASSWORD, 0); }
		/// <summary>
		/// Array form because this match can hold more than one MUST_CHANGE terminal; index through
		/// MUST_CHANGE(i).
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] MUST_CHANGE() { return GetTokens(TSqlParser.MUST_CHANGE); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MUST_CHANGE(int i) {
			return GetToken(TSqlParser.MUST_CHANGE, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] UNLOCK() { return GetTokens(TSqlParser.UNLOCK); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode UNLOCK(int i) {
			return GetToken(TSqlParser.UNLOCK, i);
		}
		public Alter_login_azure_sql_dw_and_pdwContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index for this ALTER LOGIN form.
		/// </summary>
		public override int RuleIndex { get { return 168; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterAlter_login_azure_sql_dw_and_pdw(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitAlter_login_azure_sql_dw_and_pdw(this);
		}
	}

	/// <summary>
	/// This class labels the login as loginName rather than login_name, so code reading labels must
	/// use the exact field name of each class.
	/// </summary>
	public class Create_login_pdwContext : ParserRuleContext {
		public Id_Context loginName;
		/// <summary>
		/// Labelled password token; the STRING accessor returns only the first STRING child, which
		/// need not be this token.
		/// </summary>
		public IToken password;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREATE() { return GetToken(39, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode LOGIN() { return GetToken(424, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH() { return GetToken(208, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FROM() { return GetToken(81, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WINDOWS() { return GetToken(TSqlParser.WINDOWS, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PASSWORD() { return GetToken(TSqlParser.PASSWORD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] EQUAL() { return GetTokens(TSqlParser.EQUAL); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL(int i) {
			return GetToken(TSqlParser.EQUAL, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		/// <summary>
		/// MUST_CHANGE, ON and OFF are single-valued in this form, each returning the first match
		/// or null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MUST_CHANGE() { return GetToken(TSqlParser.MUST_CHANGE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CHECK_POLICY() { return GetToken(TSqlParser.CHECK_POLICY, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ON() { return GetToken(120, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode OFF() { return GetToken(118, 0); }
		public Create_login_pdwContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index for this CREATE LOGIN form.
		/// </summary>
		public override int RuleIndex { get { return 169; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_login_pdw(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_login_pdw(this);
		}
	}

	/// <summary>
	/// Node for ALTER MASTER KEY; MASTER and KEY come in array form because one match can hold more
	/// than one of each, read in order with the indexed overloads.
	/// </summary>
	public class Alter_master_key_sql_serverContext : ParserRuleContext {
		public IToken password;
		/// <summary>
		/// Second labelled token, held apart from password so each is reachable directly without
		/// positional lookups.
		/// </summary>
		public IToken encryption_password;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ALTER() { return GetToken(5, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] MASTER() { return GetTokens(TSqlParser.MASTER); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MASTER(int i) {
			return GetToken(TSqlParser.MASTER, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] KEY() { return GetTokens(101); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KEY(int i) {
			return GetToken(101, i);
		}
		/// <summary>
		/// REGENERATE, ADD and DROP are separate lookups; a caller tests which is non-null to learn
		/// which action was matched.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode REGENERATE() { return GetToken(TSqlParser.REGENERATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH() { return GetToken(208, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ENCRYPTION() { return GetToken(334, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BY() { return GetToken(19, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PASSWORD() { return GetToken(TSqlParser.PASSWORD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		/// <summary>
		/// Returns the first STRING child only; the labelled fields name specific tokens directly.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ADD() { return GetToken(2, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DROP() { return GetToken(62, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SERVICE() { return GetToken(TSqlParser.SERVICE, 0); }
		/// <summary>
		/// FORCE is optional, so null here means the match carries no FORCE terminal.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FORCE() { return GetToken(360, 0); }
		public Alter_master_key_sql_serverContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index for this ALTER MASTER KEY form.
		/// </summary>
		public override int RuleIndex { get { return 170; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterAlter_master_key_sql_server(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitAlter_master_key_sql_server(this);
		}
	}

	/// <summary>
	/// All accessors of this CREATE MASTER KEY node are single-valued, each returning the first
	/// matching child or null.
	/// </summary>
	public class Create_master_key_sql_serverContext : ParserRuleContext {
		/// <summary>
		/// Labelled token for the value that follows the password keyword in this statement form.
		/// </summary>
		public IToken password;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode CREATE() { return GetToken(39, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MASTER() { return GetToken(TSqlParser.MASTER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KEY() { return GetToken(101, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ENCRYPTION() { return GetToken(334, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BY() { return GetToken(19, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PASSWORD() { return GetToken(TSqlParser.PASSWORD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		public Create_master_key_sql_serverContext(ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Rule index for this CREATE MASTER KEY form.
		/// </summary>
		public override int RuleIndex { get { return 171; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterCreate_master_key_sql_server(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitCreate_master_key_sql_server(this);
		}
	}

	public partial class Alter_master_key_azure_sqlContext : ParserRuleContext {
		/// <summary>
		/// The labels match those of Alter_master_key_sql_serverContext, but the two types are
		/// unrelated apart from ParserRuleContext, so code handling both must read each separately.
		/// </summary>
		public IToken password;
		public IToken encryption_password;
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ALTER() { return GetToken(5, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] MASTER() { return GetTokens(TSqlParser.MASTER); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode MASTER(int i) {
			return GetToken(TSqlParser.MASTER, i);
		}
		/// <summary>
		/// KEY can appear more than once in this form, hence the array and the indexed KEY(i).
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode[] KEY() { return GetTokens(101); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode KEY(int i) {
			return GetToken(101, i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode REGENERATE() { return GetToken(TSqlParser.REGENERATE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode WITH() { return GetToken(208, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ENCRYPTION() { return GetToken(334, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode BY() { return GetToken(19, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode PASSWORD() { return GetToken(TSqlParser.PASSWORD, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode ADD() { return GetToken(2, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode DROP() { return GetToken(62, 0); }
		/// <summary>
		/// Returns the first STRING child; a specific password is read through the labelled fields
		/// instead.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode SERVICE() { return GetToken(TSqlParser.SERVICE, 0); }
		/// <summary>
		/// Null when the match carries no FORCE terminal.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public ITerminalNode FORCE() { return GetToken(360, 0); }
	}
}
