/*
 * Holds the columns a statement writes out, the tables they go into and, optionally, the target
 * columns they map to. The overloads without a target list give TargetColumns an empty list.
 */
using System.Collections.Generic;

namespace Parsers.Domain
{
    public class Output
    {
        public IList<Column> Columns { get; internal init; }
        public IList<Table> IntoTables { get; internal init; }
        public IList<Column> TargetColumns { get; set; }

        public Output(IList<Column> columns, Table intoTable) : this(columns, intoTable, new List<Column>())
        {
        }

        public Output(IList<Column> columns, Table intoTable, IList<Column> targetColumns)
        {
            Columns = columns;
            // A single destination is wrapped in a one-element list, so IntoTables reads as a list
            // whichever constructor was used.
            IntoTables = new List<Table>(1) { intoTable };
            TargetColumns = targetColumns; 
        }

        /// <summary>
        /// Chains to the two-list constructor, which sets an empty TargetColumns, then replaces it
        /// with the given list.
        /// </summary>
        public Output(IList<Column> columns, IList<Table> intoTables, IList<Column> targetColumns) : this(columns, intoTables)
        {
            TargetColumns = targetColumns;
        }

        public Output(IList<Column> columns, IList<Table> intoTables)
        {
            Columns = columns;
            IntoTables = intoTables;
            TargetColumns = new List<Column>();
        }
    }
}
