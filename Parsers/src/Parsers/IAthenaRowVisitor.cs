namespace Parsers {
using System;
using Antlr4.Runtime;
using Antlr4.Runtime.Atn;
using Antlr4.Runtime.Misc;
using Antlr4.Runtime.Tree;
using DFA = Antlr4.Runtime.Dfa.DFA;
using Interval = Antlr4.Runtime.Misc.Interval;
using IToken = Antlr4.Runtime.IToken;

/// <summary>
/// This interface defines a complete generic visitor for a parse tree produced
/// by <see cref="AthenaRowParser"/>.
/// </summary>
/// <typeparam name="Result">The return type of the visit operation.</typeparam>
[System.CodeDom.Compiler.GeneratedCode("ANTLR", "4.10.1")]
[System.CLSCompliant(false)]
public interface IAthenaRowVisitor<Result> : IParseTreeVisitor<Result> {
	/// <summary>
	/// Visit a parse tree produced by <see cref="AthenaRowParser.start"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitStart([NotNull] AthenaRowParser.StartContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AthenaRowParser.type_set"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitType_set([NotNull] AthenaRowParser.Type_setContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AthenaRowParser.simple_type"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitSimple_type([NotNull] AthenaRowParser.Simple_typeContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AthenaRowParser.param"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitParam([NotNull] AthenaRowParser.ParamContext context);
	/// <summary>
	/// Visit a parse tree produced by <see cref="AthenaRowParser.data_type"/>.
	/// </summary>
	/// <param name="context">The parse tree.</param>
	/// <return>The visitor result.</return>
	Result VisitData_type([NotNull] AthenaRowParser.Data_typeContext context);
}
} // namespace Parsers
