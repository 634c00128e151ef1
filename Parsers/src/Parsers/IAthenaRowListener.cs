namespace Parsers {
using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;
using Interval = Antlr4.Runtime.Misc.Interval;

/// <summary>
/// This class defines a complete listener for a parse tree produced by
/// <see cref="AthenaRowParser"/>.
/// </summary>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.13.1")]
[System.CLSCompliant(false)]
public interface IAthenaRowListener : IParseTreeListener {
	/// <summary>
	/// Enter a parse tree produced by <see cref="AthenaRowParser.start"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterStart([NotNull] AthenaRowParser.StartContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="AthenaRowParser.start"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitStart([NotNull] AthenaRowParser.StartContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="AthenaRowParser.type_set"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterType_set([NotNull] AthenaRowParser.Type_setContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="AthenaRowParser.type_set"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitType_set([NotNull] AthenaRowParser.Type_setContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="AthenaRowParser.simple_type"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterSimple_type([NotNull] AthenaRowParser.Simple_typeContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="AthenaRowParser.simple_type"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitSimple_type([NotNull] AthenaRowParser.Simple_typeContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="AthenaRowParser.param"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterParam([NotNull] AthenaRowParser.ParamContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="AthenaRowParser.param"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitParam([NotNull] AthenaRowParser.ParamContext context);
	/// <summary>
	/// Enter a parse tree produced by <see cref="AthenaRowParser.data_type"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void EnterData_type([NotNull] AthenaRowParser.Data_typeContext context);
	/// <summary>
	/// Exit a parse tree produced by <see cref="AthenaRowParser.data_type"/>.
	/// <para>The default implementation does nothing.</para>
	/// </summary>
	/// <param name="context">The parse tree.</param>
	void ExitData_type([NotNull] AthenaRowParser.Data_typeContext context);
}
} // namespace Parsers
