using Parsers.Domain;

namespace Parsers.Extensions.Postgres
{

    internal static class ColumnRef
    {
        /// <summary>
        /// Returns null only for a null context; an array reference such as item[index] resolves to
        /// its inner reference.
        /// </summary>
        internal static Column? GetColumn(this PostgreSQLParser.ColumnrefContext? context)
        {
            if (context is null)
                return null;

            if (context.columnref() is not null)
                return context.GetArrayColumn();

            string? table = context.table?.GetText()?.RemoveWrapping();

            // A star keeps the table qualifier, so t.* and * stay apart.
            if (context.colName is not null && context.colName.STAR() is not null)
                return Column.NewStar(table);

            string? colName = context.colName?.GetText()?.RemoveWrapping();
            return Column.NewReference(colName, table);
        }

        /// <summary>
        /// Columns without a name get a one-based positional name, e.g. the third unnamed one
        /// becomes column_3.
        /// </summary>
        internal static IEnumerable<Column> GetColumns(this IEnumerable<PostgreSQLParser.ColumnrefContext> contexts)
        {
            int idx = 1;
            foreach (PostgreSQLParser.ColumnrefContext context in contexts)
            {
                Column col = context.GetColumn();
                if (string.IsNullOrEmpty(col.Name))
                    col.Name = $"column_{idx}";

                // The index grows for named columns too, so it always matches the position in the
                // list.
                idx++;
                yield return col;
            }
        }

        /// <summary>
        /// Falls back to the empty column when the nested reference yields nothing.
        /// </summary>
        private static Column GetArrayColumn(this PostgreSQLParser.ColumnrefContext context)
        {
            /*
             * A columnref composed of different expressions results in a
             * tree of columnref grammar since each item is symbol-separated
             * recursively.
             * 
             * Although is possible to have several “levels” of concatenation, 
             * SELECT item[index] → one item
             * 
             * a cannonical structure is as follows:
             * SELECT first_item[index] “others” → multiples items
             */

            return context
                .columnref()
                ?.GetColumn()
                ?? Column.Empty;

        }

    }
}
