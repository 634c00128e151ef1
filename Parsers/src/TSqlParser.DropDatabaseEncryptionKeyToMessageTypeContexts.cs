/*
 * Defines the parse-tree node classes that a TSqlParser builds for DROP statements, one class per
 * grammar rule, each nested in the parser class. Each node records its parent and the ATN state
 * that invoked it through the base constructor, and reports its rule through RuleIndex. Its typed
 * accessors search the node's own children: token accessors return the first matching terminal or
 * null, and Id_Context accessors return one child by position or all of them in source order. When
 * a tree walker visits a node, EnterRule and ExitRule cast the listener to ITSqlParserListener and
 * call the matching rule-specific callback; listeners of any other type are skipped without error.
 * Named Id_Context fields are plain public slots that these classes never fill themselves.
 */
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using DFA = Antlr4.Runtime.Dfa.DFA;

public partial class TSqlParser : Parser {
	public partial class Drop_database_encryption_keyContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Passes the parent node and the invoking ATN state straight to the base context, which
		/// records them. The constructor adds nothing of its own, so everything a caller reads
		/// later comes from children attached after construction.
		/// </summary>
		public Drop_database_encryption_keyContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// Ties this node to its rule constant, so runtime helpers that map rule indexes to rule
		/// names, such as tree printing, identify it by this value.
		/// </summary>
		public override int RuleIndex { get { return RULE_drop_database_encryption_key; } }
		/// <summary>
		/// Called when a walk enters this node. The as cast yields null for a listener that does
		/// not implement ITSqlParserListener, and the null check then turns the call into a no-op
		/// instead of an exception.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_database_encryption_key(this);
		}
		/// <summary>
		/// Counterpart of EnterRule for leaving the node. A standard walker calls it after all
		/// children have been visited, so the exit callback sees the whole subtree.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_database_encryption_key(this);
		}
	}

	/// <summary>
	/// Node for one match of the drop-database-scoped-credential rule. Every accessor here reads
	/// index 0, so if several matching children were present, only the first would be returned.
	/// </summary>
	public class Drop_database_scoped_credentialContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Label slot for the credential identifier, stored apart from the children that id_()
		/// reads. No member of this class assigns it, so it stays null until it is set from
		/// elsewhere.
		/// </summary>
		public Id_Context credential_name;
		/// <summary>
		/// Each token accessor asks the base class for the first terminal child of the given token
		/// type. It returns null when there is none, so callers must null-check before using the
		/// result.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DATABASE() { return GetToken(TSqlParser.DATABASE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode SCOPED() { return GetToken(TSqlParser.SCOPED, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode CREDENTIAL() { return GetToken(TSqlParser.CREDENTIAL, 0); }
		/// <summary>
		/// Returns the first Id_Context child each time it is called, or null if the node has none.
		/// Unlike the credential_name field, it always reflects the current child list.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public Drop_database_scoped_credentialContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_database_scoped_credential; } }
		/// <summary>
		/// Dispatches to EnterDrop_database_scoped_credential with this node already typed, so
		/// listener code can use the accessors above without casting.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_database_scoped_credential(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_database_scoped_credential(this);
		}
	}

	/// <summary>
	/// Node whose identifiers can be read through an array accessor, an indexed accessor and two
	/// label fields that name particular identifiers.
	/// </summary>
	public class Drop_defaultContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// schema_name and default_name are independent label slots, not views into id_(). Nothing
		/// in this class fills them, so reading them before they are assigned gives null.
		/// </summary>
		public Id_Context schema_name;
		public Id_Context default_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DEFAULT() { return GetToken(TSqlParser.DEFAULT, 0); }
		/// <summary>
		/// Returns null when no IF token is a child, so a null check tells whether the keyword
		/// appears in this match; EXISTS() below works the same way.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode IF() { return GetToken(TSqlParser.IF, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode EXISTS() { return GetToken(TSqlParser.EXISTS, 0); }
		/// <summary>
		/// Collects every Id_Context child in source order. With two identifiers the array has
		/// length 2, id_(0) is the first and id_(1) the second. When there are none, an empty array
		/// comes back rather than null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		/// <summary>
		/// The indexed lookup counts only Id_Context children, so id_(1) skips over any tokens
		/// between identifiers, such as a DOT. An index past the last identifier, for example
		/// id_(2) with two present, returns null instead of throwing.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		/// <summary>
		/// COMMA and DOT have only single accessors here, so each returns just the first such
		/// token, even if several occur among the children.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode COMMA() { return GetToken(TSqlParser.COMMA, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DOT() { return GetToken(TSqlParser.DOT, 0); }
		public Drop_defaultContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// RuleIndex has to agree with the Drop_default callbacks below. A node reporting another
		/// rule's index would be named as that rule by runtime helpers while still dispatching to
		/// these callbacks.
		/// </summary>
		public override int RuleIndex { get { return RULE_drop_default; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_default(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_default(this);
		}
	}

	/// <summary>
	/// Single-identifier node. id_() reads the children directly on each call, while endPointName
	/// is a stored field that stays null unless it is assigned.
	/// </summary>
	public class Drop_endpointContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Label slot for the endpoint identifier. It is not kept in sync with id_() by any code in
		/// this class.
		/// </summary>
		public Id_Context endPointName;
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode ENDPOINT() { return GetToken(TSqlParser.ENDPOINT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public Drop_endpointContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_endpoint; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			// The callback receives this node as Drop_endpointContext, so a listener can reach
			// id_() and the endPointName label directly.
			if (typedListener != null) typedListener.EnterDrop_endpoint(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_endpoint(this);
		}
	}

	/// <summary>
	/// Four keyword accessors plus one identifier accessor. Each keyword accessor scans the child
	/// list for its token type, so the cost grows with the number of children rather than being a
	/// stored lookup.
	/// </summary>
	public class Drop_external_data_sourceContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Label slot for the data source identifier; it is null until assigned, whatever id_()
		/// returns.
		/// </summary>
		public Id_Context external_data_source_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode EXTERNAL() { return GetToken(TSqlParser.EXTERNAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DATA() { return GetToken(TSqlParser.DATA, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode SOURCE() { return GetToken(TSqlParser.SOURCE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public Drop_external_data_sourceContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_external_data_source; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_external_data_source(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_external_data_source(this);
		}
	}

	/// <summary>
	/// FORMAT() and FILE() are looked up by token type, not by position, so their order among the
	/// children does not change what they return.
	/// </summary>
	public class Drop_external_file_formatContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Label slot for the file format identifier, separate from the child list that id_()
		/// reads.
		/// </summary>
		public Id_Context external_file_format_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode EXTERNAL() { return GetToken(TSqlParser.EXTERNAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode FORMAT() { return GetToken(TSqlParser.FORMAT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode FILE() { return GetToken(TSqlParser.FILE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public Drop_external_file_formatContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_external_file_format; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_external_file_format(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_external_file_format(this);
		}
	}

	/// <summary>
	/// Exposes two label fields alongside positional access to all identifier children.
	/// library_name and owner_name are separate fields, while id_(0) and id_(1) are positional, so
	/// code should not assume the two views agree unless both were set to match.
	/// </summary>
	public class Drop_external_libraryContext : Antlr4.Runtime.ParserRuleContext {
		public Id_Context library_name;
		public Id_Context owner_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode EXTERNAL() { return GetToken(TSqlParser.EXTERNAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode LIBRARY() { return GetToken(TSqlParser.LIBRARY, 0); }
		/// <summary>
		/// Returns all Id_Context children in source order; use its Length to tell how many
		/// identifiers this match holds before indexing.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		/// <summary>
		/// Null when the node has no AUTHORIZATION token child. A non-null result is the way to
		/// detect that this keyword appears in the match.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode AUTHORIZATION() { return GetToken(TSqlParser.AUTHORIZATION, 0); }
		public Drop_external_libraryContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_external_library; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_external_library(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_external_library(this);
		}
	}

	/// <summary>
	/// Node holding one identifier and four keywords. Each keyword accessor returns the first token
	/// of its type, or null.
	/// </summary>
	public class Drop_external_resource_poolContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Label slot for the pool identifier, null until assigned.
		/// </summary>
		public Id_Context pool_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode EXTERNAL() { return GetToken(TSqlParser.EXTERNAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode RESOURCE() { return GetToken(TSqlParser.RESOURCE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode POOL() { return GetToken(TSqlParser.POOL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public Drop_external_resource_poolContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_external_resource_pool; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_external_resource_pool(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_external_resource_pool(this);
		}
	}

	/// <summary>
	/// Three label fields for separate identifiers, while id_() and DOT() return whatever
	/// identifier and dot children exist. The labels are not derived from those children in this
	/// class.
	/// </summary>
	public class Drop_external_tableContext : Antlr4.Runtime.ParserRuleContext {
		public Id_Context database_name;
		public Id_Context schema_name;
		public Id_Context table;
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode EXTERNAL() { return GetToken(TSqlParser.EXTERNAL, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode TABLE() { return GetToken(TSqlParser.TABLE, 0); }
		/// <summary>
		/// The length of id_() tells how many identifier children this match holds. For example,
		/// three identifiers give a length of 3, and id_(3) then returns null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		/// <summary>
		/// Returns every DOT child in order, or an empty array when there are none. With two dots,
		/// DOT().Length is 2, DOT(1) is the second dot and DOT(2) returns null.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode[] DOT() { return GetTokens(TSqlParser.DOT); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DOT(int i) {
			return GetToken(TSqlParser.DOT, i);
		}
		public Drop_external_tableContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_external_table; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			// Dispatches to EnterDrop_external_table; a listener can read the label fields or walk
			// id_() and DOT() from the node it receives.
			if (typedListener != null) typedListener.EnterDrop_external_table(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_external_table(this);
		}
	}

	/// <summary>
	/// Uses array accessors for both identifiers and commas. A listener that needs every identifier
	/// iterates id_() rather than relying on the two label fields.
	/// </summary>
	public class Drop_event_notificationsContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// notification_name and queue_name are stored labels, null until assigned, and separate
		/// from id_().
		/// </summary>
		public Id_Context notification_name;
		public Id_Context queue_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode EVENT() { return GetToken(TSqlParser.EVENT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode NOTIFICATION() { return GetToken(TSqlParser.NOTIFICATION, 0); }
		/// <summary>
		/// ON, SERVER, DATABASE and QUEUE each return the first token of their type or null. A
		/// caller can test SERVER() and DATABASE() against null to see which of them this match
		/// contains.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode ON() { return GetToken(TSqlParser.ON, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode SERVER() { return GetToken(TSqlParser.SERVER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DATABASE() { return GetToken(TSqlParser.DATABASE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode QUEUE() { return GetToken(TSqlParser.QUEUE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		/// <summary>
		/// If the node has two COMMA children, COMMA().Length is 2, COMMA(1) returns the second one
		/// and COMMA(2) returns null rather than throwing.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode[] COMMA() { return GetTokens(TSqlParser.COMMA); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode COMMA(int i) {
			return GetToken(TSqlParser.COMMA, i);
		}
		public Drop_event_notificationsContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_event_notifications; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_event_notifications(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_event_notifications(this);
		}
	}

	/// <summary>
	/// Node with one identifier; ON() and SERVER() are null when those tokens are absent from the
	/// children.
	/// </summary>
	public class Drop_event_sessionContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Label slot for the session identifier, separate from id_().
		/// </summary>
		public Id_Context event_session_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode EVENT() { return GetToken(TSqlParser.EVENT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode SESSION() { return GetToken(TSqlParser.SESSION, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode ON() { return GetToken(TSqlParser.ON, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode SERVER() { return GetToken(TSqlParser.SERVER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public Drop_event_sessionContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_event_session; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_event_session(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_event_session(this);
		}
	}

	/// <summary>
	/// Node with FULLTEXT and CATALOG keyword accessors and one identifier.
	/// </summary>
	public class Drop_fulltext_catalogContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Label slot for the catalog identifier, null until assigned.
		/// </summary>
		public Id_Context catalog_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode FULLTEXT() { return GetToken(TSqlParser.FULLTEXT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode CATALOG() { return GetToken(TSqlParser.CATALOG, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public Drop_fulltext_catalogContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_fulltext_catalog; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_fulltext_catalog(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_fulltext_catalog(this);
		}
	}

	/// <summary>
	/// id_(0) and id_(1) follow source order, so when a DOT separates two identifiers, id_(0) is
	/// the one before it. With only one identifier child, id_(1) returns null.
	/// </summary>
	public class Drop_fulltext_indexContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// schema and table are label slots, not positional views. They stay null unless assigned,
		/// even when id_() returns two identifiers.
		/// </summary>
		public Id_Context schema;
		public Id_Context table;
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode FULLTEXT() { return GetToken(TSqlParser.FULLTEXT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode INDEX() { return GetToken(TSqlParser.INDEX, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode ON() { return GetToken(TSqlParser.ON, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context[] id_() {
			return GetRuleContexts<Id_Context>();
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_(int i) {
			return GetRuleContext<Id_Context>(i);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DOT() { return GetToken(TSqlParser.DOT, 0); }
		public Drop_fulltext_indexContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_fulltext_index; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_fulltext_index(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_fulltext_index(this);
		}
	}

	/// <summary>
	/// Node with FULLTEXT and STOPLIST keyword accessors and one identifier.
	/// </summary>
	public class Drop_fulltext_stoplistContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Label slot for the stoplist identifier, separate from id_().
		/// </summary>
		public Id_Context stoplist_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode FULLTEXT() { return GetToken(TSqlParser.FULLTEXT, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode STOPLIST() { return GetToken(TSqlParser.STOPLIST, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public Drop_fulltext_stoplistContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_fulltext_stoplist; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_fulltext_stoplist(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_fulltext_stoplist(this);
		}
	}

	/// <summary>
	/// Node with one keyword after DROP and one identifier.
	/// </summary>
	public class Drop_loginContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Label slot for the login identifier, null until assigned.
		/// </summary>
		public Id_Context login_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode LOGIN() { return GetToken(TSqlParser.LOGIN, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		public Drop_loginContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_login; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_login(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_login(this);
		}
	}

	/// <summary>
	/// Carries no Id_Context accessor or label field, so a listener gets no name from this node's
	/// members, only its keywords.
	/// </summary>
	public class Drop_master_keyContext : Antlr4.Runtime.ParserRuleContext {
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode MASTER() { return GetToken(TSqlParser.MASTER, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode KEY() { return GetToken(TSqlParser.KEY, 0); }
		public Drop_master_keyContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		/// <summary>
		/// This node's identity comes entirely from its rule index and the callbacks it dispatches
		/// to.
		/// </summary>
		public override int RuleIndex { get { return RULE_drop_master_key; } }
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_master_key(this);
		}
		[System.Diagnostics.DebuggerNonUserCode]
		public override void ExitRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.ExitDrop_master_key(this);
		}
	}

	public partial class Drop_message_typeContext : Antlr4.Runtime.ParserRuleContext {
		/// <summary>
		/// Label slot for the message type identifier; it stays null until assigned, independent of
		/// id_().
		/// </summary>
		public Id_Context message_type_name;
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode DROP() { return GetToken(TSqlParser.DROP, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode MESSAGE() { return GetToken(TSqlParser.MESSAGE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Antlr4.Runtime.Tree.ITerminalNode TYPE() { return GetToken(TSqlParser.TYPE, 0); }
		[System.Diagnostics.DebuggerNonUserCode]
		public Id_Context id_() {
			return GetRuleContext<Id_Context>(0);
		}
		/// <summary>
		/// Records the parent and invoking state through the base constructor, like the other
		/// contexts here.
		/// </summary>
		public Drop_message_typeContext(Antlr4.Runtime.ParserRuleContext parent, int invokingState)
			: base(parent, invokingState)
		{
		}
		public override int RuleIndex { get { return RULE_drop_message_type; } }
		/// <summary>
		/// Dispatches to EnterDrop_message_type for listeners that implement ITSqlParserListener.
		/// Other listeners are passed over silently.
		/// </summary>
		[System.Diagnostics.DebuggerNonUserCode]
		public override void EnterRule(Antlr4.Runtime.Tree.IParseTreeListener listener) {
			ITSqlParserListener typedListener = listener as ITSqlParserListener;
			if (typedListener != null) typedListener.EnterDrop_message_type(this);
		}
	}
}
