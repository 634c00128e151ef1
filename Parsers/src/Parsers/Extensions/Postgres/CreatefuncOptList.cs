using Antlr4.Runtime;
using Parsers.Domain.Statements;
using Parsers.Extensions.Postgres;
using Parsers.Logging;


namespace Parsers.Extensions.Postgres
{

    internal static class CreatefuncOptList
    {
        // underscore removed, this is an artifact from the old parser... which was huge.
        internal static IEnumerable<IStatement>? GetStatements(this PostgreSQLParser.Createfunc_opt_listContext context)
        {
            #region internal state static context to parent 
            /* stored procedures and functions can call other stored procedures 
             * or functions, this is more naturally "Linq-supported" if
             * the grammar were a class which derived the types of the parameters
             * rather than text.
             * This is an artifact from the current grammar and does not
             * support context of the statements every single level.
             * 
             * Therefore, because the position of other possible calls to procedures
             * or functions, we need to track the position in the stack to
             * allow the condition to determine whether the call is part of something greater or not.
             * and whether it is of the same namespace
             */
            if (context is null)
                return null;

            // Guards against deep recursion before any shared state is touched.
            Helpers.CallStackHelper.ThrowIfAboveCallStackCap(context);
            // This static flag and the position below are shared state; every exit after this
            // point must reset them, or later standalone statements would be read as nested.
            StandaloneContext = false;

            // function routines are not the same as dml label and name, a function is routine block... idk.
            var root = context.createfunc_opt_item()?
                    .FirstOrDefault(item => item?.func_as() != null)?.func_as();
            Antlr4.Runtime.ParserRuleContext? programBlock = root?.Definition;

            // The body's start line is stored zero-based together with its start index, so nested
            // positions can be shifted relative to the parent script.
            ParentScriptRelativePosition = (root is not null ? root.StartLine - 1 : 0, root is not null ? root.IndexStart : 0);
            #endregion
            // A PL block body is parsed straight from its first block; any other body falls back
            // to plain statement lists.
            if (programBlock is PostgreSQLParser.PlsqlrootContext root1)
            {
                var statements = root1.GetFirstDescendant<PostgreSQLParser.Pl_blockContext>().GetStatements();
                ResetStandaloneContext();
                return statements;
            }

            var definitionStmtsCtx = RetrieveStmtsContext(programBlock, context);

            // Parsing still continues after the warning, and the null list is passed on to
            // GetStatements.
            if (definitionStmtsCtx is null)
                Logger.Warn($"Cannot retrieve procedure/function body. Provided language: {root?.Language}");

            var result = definitionStmtsCtx.GetStatements();
            ResetStandaloneContext();

            return result;
        }

        /// <summary>
        /// Restores the defaults so later statements are read as standalone.
        /// </summary>
        private static void ResetStandaloneContext()
        { 
              ParentScriptRelativePosition = (0, 0);
              StandaloneContext = true;
        }

        /* External callable's body can reside in 2 different forms
         * A string, which is the name of the internal subroutine
         * contained in the external program... here we go again.
         * 
         * <funname> [ ( [ { argname argtype } [, ...] ] )] [<language>] 
         * Or
         * A block DO statement, put into the function body when the
         * procedure is used as a trigger metamorphically speaking.
         */
        private static IList<PostgreSQLParser.StmtContext>? RetrieveStmtsContext(ParserRuleContext? root, PostgreSQLParser.Createfunc_opt_listContext context)
        {
            PostgreSQLParser.StmtContext[]? commonStmts = context
                .createfunc_opt_item()
                ?.FirstOrDefault(item => item?.common_func_opt_item() is not null)
                ?.common_func_opt_item()
                ?.stmt();

            // Statements in common options win over those found under the body when any exist.
            IList<PostgreSQLParser.StmtContext>? rootStmts = root is not null ? root.GetEveryChildExcept<PostgreSQLParser.StmtContext, PostgreSQLParser.StmtContext>() : null;

            if (commonStmts is not null && commonStmts.Length != 0)
                return commonStmts;

            return rootStmts;
        }

        /// <summary>
        /// Zero-based line and start index of the enclosing body, and (0, 0) outside one.
        /// </summary>
        internal static (int, int) ParentScriptRelativePosition { get; set; } = (0, 0);

        /// <summary>
        /// Whether the parent context (Procedure/Function call) should be used instead.
        /// </summary>
        internal static bool StandaloneContext { get; private set; } = true;
    }
}
