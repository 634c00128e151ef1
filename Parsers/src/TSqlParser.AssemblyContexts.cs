using System.Diagnostics;
using DFA = Antlr4.Runtime.Dfa.DFA;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DefaultErrorStrategy = Antlr4.Runtime.DefaultErrorStrategy;
using IToken = Antlr4.Runtime.IToken;

public partial class TSqlParser : Parser {

		public partial class Alter_assembly_drop_multiple_filesContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterAlter_assembly_drop_multiple_files(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitAlter_assembly_drop_multiple_files(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Alter_assembly_dropContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode DROP() { return GetToken(62, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public Alter_assembly_dropContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 40; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterAlter_assembly_drop(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitAlter_assembly_drop(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Alter_assembly_add_clauseContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public Alter_asssembly_add_clause_startContext alter_asssembly_add_clause_start() {
				return GetRuleContext<Alter_asssembly_add_clause_startContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Alter_assembly_client_file_clauseContext alter_assembly_client_file_clause() {
				return GetRuleContext<Alter_assembly_client_file_clauseContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Alter_assembly_add_clauseContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 41; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterAlter_assembly_add_clause(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitAlter_assembly_add_clause(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Alter_asssembly_add_clause_startContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode ADD() { return GetToken(2, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode FILE() { return GetToken(75, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode FROM() { return GetToken(81, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public Alter_asssembly_add_clause_startContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 42; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterAlter_asssembly_add_clause_start(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitAlter_asssembly_add_clause_start(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Alter_assembly_client_file_clauseContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public Alter_assembly_file_nameContext alter_assembly_file_name() {
				return GetRuleContext<Alter_assembly_file_nameContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Alter_assembly_asContext alter_assembly_as() {
				return GetRuleContext<Alter_assembly_asContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Id_Context id_() {
				return GetRuleContext<Id_Context>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Alter_assembly_client_file_clauseContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 43; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterAlter_assembly_client_file_clause(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitAlter_assembly_client_file_clause(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Alter_assembly_file_nameContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public Alter_assembly_file_nameContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 44; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterAlter_assembly_file_name(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitAlter_assembly_file_name(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Alter_assembly_file_bitsContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public Alter_assembly_asContext alter_assembly_as() {
				return GetRuleContext<Alter_assembly_asContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Id_Context id_() {
				return GetRuleContext<Id_Context>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Alter_assembly_file_bitsContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 45; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterAlter_assembly_file_bits(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitAlter_assembly_file_bits(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Alter_assembly_asContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode AS() { return GetToken(8, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public Alter_assembly_asContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 46; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterAlter_assembly_as(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitAlter_assembly_as(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Alter_assembly_with_clauseContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public Alter_assembly_withContext alter_assembly_with() {
				return GetRuleContext<Alter_assembly_withContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Assembly_optionContext assembly_option() {
				return GetRuleContext<Assembly_optionContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Alter_assembly_with_clauseContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 47; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterAlter_assembly_with_clause(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitAlter_assembly_with_clause(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Alter_assembly_withContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode WITH() { return GetToken(208, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public Alter_assembly_withContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 48; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterAlter_assembly_with(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitAlter_assembly_with(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Client_assembly_specifierContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public Network_file_shareContext network_file_share() {
				return GetRuleContext<Network_file_shareContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Local_fileContext local_file() {
				return GetRuleContext<Local_fileContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode STRING() { return GetToken(TSqlParser.STRING, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public Client_assembly_specifierContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 49; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterClient_assembly_specifier(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitClient_assembly_specifier(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Assembly_optionContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode PERMISSION_SET() { return GetToken(TSqlParser.PERMISSION_SET, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode SAFE() { return GetToken(TSqlParser.SAFE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode EXTERNAL_ACCESS() { return GetToken(TSqlParser.EXTERNAL_ACCESS, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode UNSAFE() { return GetToken(TSqlParser.UNSAFE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode VISIBILITY() { return GetToken(TSqlParser.VISIBILITY, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode ON() { return GetToken(120, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode OFF() { return GetToken(118, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode UNCHECKED() { return GetToken(TSqlParser.UNCHECKED, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode DATA() { return GetToken(295, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public Assembly_optionContext assembly_option() {
				return GetRuleContext<Assembly_optionContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode COMMA() { return GetToken(TSqlParser.COMMA, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public Assembly_optionContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 50; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterAssembly_option(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitAssembly_option(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Network_file_shareContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public Network_file_startContext network_file_start() {
				return GetRuleContext<Network_file_startContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Network_computerContext network_computer() {
				return GetRuleContext<Network_computerContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public File_pathContext file_path() {
				return GetRuleContext<File_pathContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Network_file_shareContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 51; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterNetwork_file_share(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitNetwork_file_share(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Network_computerContext : ParserRuleContext {
			public Id_Context computer_name;
			[System.Diagnostics.DebuggerNonUserCode]
			public Id_Context id_() {
				return GetRuleContext<Id_Context>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Network_computerContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 52; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterNetwork_computer(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitNetwork_computer(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Network_file_startContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode DOUBLE_BACK_SLASH() { return GetToken(60, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public Network_file_startContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 53; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterNetwork_file_start(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitNetwork_file_start(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class File_pathContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public File_directory_path_separatorContext file_directory_path_separator() {
				return GetRuleContext<File_directory_path_separatorContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public File_pathContext file_path() {
				return GetRuleContext<File_pathContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Id_Context id_() {
				return GetRuleContext<Id_Context>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public File_pathContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 54; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterFile_path(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitFile_path(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class File_directory_path_separatorContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode BACKSLASH() { return GetToken(12, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public File_directory_path_separatorContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 55; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterFile_directory_path_separator(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitFile_directory_path_separator(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Local_fileContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public Local_driveContext local_drive() {
				return GetRuleContext<Local_driveContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public File_pathContext file_path() {
				return GetRuleContext<File_pathContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Local_fileContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 56; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterLocal_file(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitLocal_file(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Local_driveContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode DISK_DRIVE() { return GetToken(324, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public Local_driveContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 57; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterLocal_drive(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitLocal_drive(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Multiple_local_filesContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public Multiple_local_file_startContext multiple_local_file_start() {
				return GetRuleContext<Multiple_local_file_startContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Local_fileContext local_file() {
				return GetRuleContext<Local_fileContext>(0);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode SINGLE_QUOTE() { return GetToken(TSqlParser.SINGLE_QUOTE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode COMMA() { return GetToken(TSqlParser.COMMA, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public Multiple_local_filesContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 58; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterMultiple_local_files(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitMultiple_local_files(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public class Multiple_local_file_startContext : ParserRuleContext {
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode SINGLE_QUOTE() { return GetToken(TSqlParser.SINGLE_QUOTE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public Multiple_local_file_startContext(ParserRuleContext parent, int invokingState)
				: base(parent, invokingState)
			{
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override int RuleIndex { get { return 59; } }
			[System.Diagnostics.DebuggerNonUserCode]
			public override void EnterRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.EnterMultiple_local_file_start(this);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public override void ExitRule(IParseTreeListener listener) {
				ITSqlParserListener typedListener = listener as ITSqlParserListener;
				if (typedListener != null) typedListener.ExitMultiple_local_file_start(this);
			}
		}

		[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
		public partial class Create_assemblyContext : ParserRuleContext {
			public Id_Context assembly_name;
			public Id_Context owner_name;
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode CREATE() { return GetToken(39, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode ASSEMBLY() { return GetToken(237, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode FROM() { return GetToken(81, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public Id_Context[] id_() {
				return GetRuleContexts<Id_Context>();
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public Id_Context id_(int i) {
				return GetRuleContext<Id_Context>(i);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode AUTHORIZATION() { return GetToken(10, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode WITH() { return GetToken(208, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode PERMISSION_SET() { return GetToken(TSqlParser.PERMISSION_SET, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode EQUAL() { return GetToken(TSqlParser.EQUAL, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode[] STRING() { return GetTokens(TSqlParser.STRING); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode STRING(int i) {
				return GetToken(TSqlParser.STRING, i);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode[] BINARY() { return GetTokens(TSqlParser.BINARY); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode BINARY(int i) {
				return GetToken(TSqlParser.BINARY, i);
			}
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode SAFE() { return GetToken(TSqlParser.SAFE, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode EXTERNAL_ACCESS() { return GetToken(TSqlParser.EXTERNAL_ACCESS, 0); }
			[System.Diagnostics.DebuggerNonUserCode]
			public ITerminalNode UNSAFE() { return GetToken(TSqlParser.UNSAFE, 0); }
		}
}
