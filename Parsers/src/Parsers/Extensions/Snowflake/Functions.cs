/*
 * Converts a Snowflake function call into a function Column whose source columns are its
 * arguments. A STAR argument becomes a single star column, a date or time part becomes a date/time
 * column, and each nested expression is converted recursively. GetName takes the function name
 * from the first of three places in the parse tree that has one. A CASE expression marks the
 * result as Expression.
 */
using System;
using Parsers.Domain;
using Parsers.Helpers;

namespace Parsers.Extensions.Snowflake
{
    internal static class Functions
    {
        internal static Column GetColumn(this SnowflakeParser.FunctionsContext context)
        {
            if (context is null)
            {
                return Column.Empty;
            }

            var name = context.GetName();
            // The function's name becomes the column name; the call text is kept in def.
            var column = Column.NewFunction(
                def: context.GetFullText(),
                position: context.GetPosition(),
                alias: null,
                name: name);

            // COLUMN: COUNT( * ) AS `countAll`
            if (context.STAR() is not null)
            {
                // The call's alias text, or an empty string, is given to the star column.
                var aliasName = context.alias()?.GetText()?.RemoveWrapping() ?? string.Empty;
                var all = Column.NewStar(aliasName, null, null, null);
                column.Source.Columns.Add(all);
                // Returning here means a starred call keeps no other source columns and is never
                // re-typed as Expression.
                return column;
            }

            if (context.date_or_timepart() is not null)
            {
                var dateTimeName = context.date_or_timepart().GetText().RemoveWrapping();
                var position = context.date_or_timepart().GetPosition();
                var sql = context.date_or_timepart().GetFullText();

                var dateOrTime = Column.NewDateOrTime(dateTimeName, position, sql);

                column.Source.Columns.Add(dateOrTime);
            }

            // Each expression child found under the call is converted recursively and added as a
            // source column, after any date/time part.
            foreach (var functionsReferencedColumn in context.GetEveryChildExcept<SnowflakeParser.ExprContext, SnowflakeParser.ExprContext>())
            {
                var functionsColumn = functionsReferencedColumn.GetColumn();
                column.Source.Columns.Add(functionsColumn);
            }

            // The type change happens last, so the name, def and source columns built above are
            // kept.
            if (context.case_expression() is not null)
            {
                column.Type = ColumnType.Expression;
            }

            return column;
        }

        /// <summary>
        /// Looks first at the call's own id, then at an aggregate function's id, then at a plain
        /// call's object name. When none of them is present it returns an empty string, never null.
        /// </summary>
        private static string GetName(this SnowflakeParser.FunctionsContext context)
        {
            if (context is null)
            {
                return string.Empty;
            }

            var contextName = context.id_()?.GetText()?.RemoveWrapping();
            if (contextName is null)
            {
                contextName = context
                    .function_call()?
                    .aggregate_function()?
                    .id_()?
                    .GetText()?
                    .RemoveWrapping();

                if (contextName is null)
                {
                    contextName = context
                        .function_call()?
                        .object_name()?
                        .GetName();
                    contextName ??= string.Empty;
                }
            }

            return contextName;
        }
    }
}
