/*
 * Helpers around the SQL parser. They pick statements of a given kind out of a parse result and
 * follow a parsed column back through single source columns to find its transformation text or
 * position. They copy changed transformations onto database column rows and run the parser on a
 * background thread under a timeout. The public SetComputedFormula finds the result columns of the
 * first view or query, then the private iterator updates and yields only the rows whose formula
 * differs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading;
using Brivitro.App.Classes.Synchronize;
using Brivitro.App.Classes.Synchronize.DataLineage;
using Brivitro.App.Tools;
using Brivitro.Helpers.Extensions;
using Brivitro.Import.Interfaces.Tracking;
using Parsers;
using Parsers.Domain;
using Parsers.Domain.Statements;

namespace Brivitro.App.UserControls.DataLineage
{
    public static class SQLParserHelper
    {
        /// <summary>
        /// Falls back to 300 seconds when there is no login info or it has no timeout.
        /// </summary>
        public static int ParsingTimeoutInSeconds =>
            LastConnectionInfo.LoginInfo?.ParserTimeout ?? 300;

        public static int ParsingTimeoutInMilliSeconds => ParsingTimeoutInSeconds * 1000;

        internal static CreateProcedure GetFirstCreateProcedure(IEnumerable<IStatement> statements) =>
            statements?.FirstOrDefault(stmt => stmt is CreateProcedure) as CreateProcedure;


        internal static T GetFirstStatementOfType<T>(IEnumerable<IStatement> statements) where T : class, IStatement =>
            statements?.FirstOrDefault(stmt => stmt is T) as T;


        /// <summary>
        /// Returns the View of the first CreateView; null for a null or empty list or when none is
        /// present.
        /// </summary>
        internal static View GetFirstView(List<IStatement> statements)
        {
            if (statements == null || statements.Count == 0)
            {
                return null;
            }

            return (statements.FirstOrDefault(stmt => stmt is CreateView) as CreateView)?.View;
        }

        /// <summary>
        /// Walks down single-source chains until a column defines its own text. For example, alias
        /// b with empty Def whose one source is expression a with Def x+1 gives x+1. Star columns,
        /// missing columns and the depth limit give an empty string.
        /// </summary>
        public static string GetTransformation(Column column, int recursionLevel = 0)
        {
            if (recursionLevel >= DataFlowGenerator.MAX_RECURSION_LEVEL || column == null || column.IsStar)
                return string.Empty;

            // A function, an expression or a column fed by several sources is itself the
            // transformation, so its Def is returned even when empty.
            if (column.IsFunction || column.IsExpression || column.Source?.Columns?.Count > 1)
                return column.Def;

            // Reached with zero or no source columns, so the result is empty even when this column
            // has a Def.
            if (column.Source?.Columns?.Count != 1)
                return string.Empty;

            if (!string.IsNullOrEmpty(column.Def))
                return column.Def;

            return GetTransformation(column.Source.Columns[0], recursionLevel + 1);
        }

        /// <summary>
        /// Same walk as GetTransformation, but the first column carrying a Position wins. A
        /// function, an expression or a column without exactly one source ends the walk with null.
        /// </summary>
        public static Position GetPosition(Column column, int recursionLevel = 0)
        {
            if (recursionLevel >= DataFlowGenerator.MAX_RECURSION_LEVEL || column == null)
                return null;

            if (column.Position != null)
                return column.Position;

            if (column.IsFunction || column.IsExpression || column.Source?.Columns?.Count > 1)
                return null;

            if (column.Source?.Columns?.Count != 1)
                return null;

            return GetPosition(column.Source.Columns[0], recursionLevel + 1);
        }

        public static List<ColumnRow> SetComputedFormula(IEnumerable<ColumnRow> columns, List<IStatement> data, IImportProgressManager progressManager = null)
        {
            var createView = SQLParserHelper.GetFirstView(data);
            var select = GetFirstStatementOfType<Query>(data);

            // A view's query columns take precedence over those of a standalone query.
            var dataColumns = createView?.Query?.ResultColumns ?? select?.ResultColumns;

            // ToList drives the lazy iterator, so the row updates happen during this call.
            return SQLParserHelper.SetComputedFormula(columns, dataColumns, progressManager).ToList();

        }

        private static IEnumerable<ColumnRow> SetComputedFormula(IEnumerable<ColumnRow> dbColumns,
            IEnumerable<Column> parsedColumns,
            IImportProgressManager progressManager)
        {
            if (dbColumns == null)
                yield break;
            if (parsedColumns == null)
                yield break;

            // Progress is reported once per call, not per column.
            progressManager?.UpdateRowObjects(Brivitro.Import.Interfaces.ImportProgressTaskEnum.ImportProgressTask.ParseObductColumn, 1);

            foreach (var column in dbColumns)
            {
                // Matches by exact, case-sensitive name and takes the first hit.
                var currentParsedColumn = parsedColumns.Where(x => x.Name == column.Name).FirstOrDefault();

                if (currentParsedColumn == null)
                    continue;

                var transformation = SQLParserHelper.GetTransformation(currentParsedColumn);

                // Null and empty count alike here, so a null formula with no transformation is
                // left untouched.
                if (string.IsNullOrEmpty(transformation) && string.IsNullOrEmpty(column.ComputedFormula))
                    continue;

                // An unchanged value is skipped, so SetModified runs only on real changes.
                if (transformation == column.ComputedFormula)
                    continue;

                // An empty transformation also overwrites an existing formula and marks the row
                // modified.
                column.ComputedFormula = transformation;
                column.SetModified();
                yield return column;
            }
        }

        /// <summary>
        /// Runs GetStatements on a background thread and waits up to the timeout. Parser exceptions
        /// come back wrapped. On timeout the method either throws TimeoutException or returns null.
        /// </summary>
        public static List<IStatement> TimedParse(SqlInterpreter interpreter, bool throwOnTimeout = false)
        {
            List<IStatement> interpreterData = null;
            Exception catched = null;
            var thread = new Thread(() =>
            {
                try
                {
                    // ToList runs inside the thread so the whole enumeration falls under the
                    // timeout.
                    interpreterData = interpreter.GetStatements().ToList();
                }
                catch (ThreadInterruptedException)
                {
                }
                catch (Exception ex)
                {
                    // An interrupt is swallowed above and leaves interpreterData null.
                    catched = ex;
                }
            });
            // A background thread that outlives the timeout does not keep the process alive.
            thread.IsBackground = true;
            thread.Start();

            var stopwatch = new System.Diagnostics.Stopwatch();
            stopwatch.Start();
            var joined = thread.Join(ParsingTimeoutInMilliSeconds);
            stopwatch.Stop();
            if (joined)
            {
                if (catched != null)
                {
                    throw new Exception("Exception in SQL Parser", catched);
                }

                return interpreterData;
            }

            if (throwOnTimeout)
            {
                // Interrupt only takes effect when the thread blocks, waits or sleeps; a thread
                // busy computing keeps running.
                thread.Interrupt();
                throw new TimeoutException("Parsing is taking too long and has been aborted");
            }
            thread.Interrupt();
            // Null here means the parse ran past the timeout.
            return null;
        }
    }
}
